/*
 * Pause menu: on enable it hides every object tagged as music. Resume restores the HUD, joystick
 * and music. Home and Retry end the game, show an ad, display a wait background and hide the first
 * child. Two seconds later they load the main menu or the gameplay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScreen : MonoBehaviour {

    public GameObject waitBG;
    public GameObject HUD_Items;
    public GameObject joystick;
    GameObject[] musicBG;

    private void OnEnable() {
        musicBG = GameObject.FindGameObjectsWithTag(Constant.TAG.MUSIC);
        for (int i = 0; i < musicBG.Length; i++) {
            musicBG[i].SetActive(false);
        }
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            OnResumePressed();
        }
    }
    public void OnHomePressed() {
        FindObjectOfType<GameManager>().GameExit();
        ShowVideoOrCrossPromotion();
        waitBG.SetActive(true);
        // Time scale is reset before Invoke because Invoke counts scaled time, so a paused game
        // would never load the next scene.
        Time.timeScale = 1;
        transform.GetChild(0).gameObject.SetActive(false);
        Invoke("LoadMenu", 2);
    }
    public void OnResumePressed() {
        Time.timeScale = 1;
        gameObject.SetActive(false);
        HUD_Items.SetActive(true);
        joystick.SetActive(true);
        // Reactivates the music objects cached in OnEnable, since objects deactivated there can no
        // longer be found by tag.
        for (int i = 0; i < musicBG.Length; i++) {
            musicBG[i].SetActive(true);
        }
    }

    public void OnRetryPressed() {
        FindObjectOfType<GameManager>().GameExit();
        ShowVideoOrCrossPromotion();
        waitBG.SetActive(true);
        Time.timeScale = 1;
        transform.GetChild(0).gameObject.SetActive(false);
        Invoke("LoadGamePlay", 2);
    }

    void LoadGamePlay() {
        SceneManager.LoadScene(Constant.SCENE.GAME_PLAY);
    }
    void LoadMenu() {
        SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);
    }

    public void ShowVideoOrCrossPromotion() {
        if(!SingeltonBase<TapdaqManager>.Instance.IsVideoAdLoaded) {
            FindObjectOfType<TapdaqHandler>().ShowPHCrossPromotion(Constant.CurrLevel);
        }
        SingeltonBase<TapdaqManager>.Instance.ShowVideo();
    }
}
