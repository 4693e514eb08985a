/*
 * Settings panel handlers that toggle sound effects and background music, with every button first
 * playing a click sound. Sound is switched through the SoundManager, while music is switched by
 * activating or deactivating each object carrying the music tag and by setting Constant.music.
 * Each toggle keeps its own flag and swaps its button sprite to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSettings : MonoBehaviour
{
    public Image soundBtn;
    public Image musicBtn;
    /// <summary>
    /// Filled only once in Start, so music objects that appear later, or are inactive at that
    /// moment, are not toggled.
    /// </summary>
    GameObject[] musicBG;
    /// <summary>
    /// Both flags start true and are never read from saved state, so the first press of either
    /// button turns that channel off.
    /// </summary>
    bool soundOn = true;
    bool musicOn = true;
    public Sprite soundOnSprite;
    public Sprite soundOffSprite;
    public Sprite musicOnSprite;
    public Sprite musicOffSprite;
    SoundManager soundMgr;

    private void Start()
    {
        soundMgr = FindObjectOfType<SoundManager>();
        musicBG = GameObject.FindGameObjectsWithTag(Constant.TAG.MUSIC);
    }
    private void Update()
    {
        
    }

    public void CloseBtnPressed()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        gameObject.SetActive(false);
    }

    public void SoundBtnPressed()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        if(soundOn)
        {
            soundBtn.sprite = soundOffSprite;
            //turn off the sound
            soundMgr.TurnOffSounds();
            soundOn = false;
        }
        else if(!soundOn)
        {
            soundBtn.sprite = soundOnSprite;
            // turn on the sound
            soundMgr.TurnOnSounds();
            soundOn = true;
        }
    }
    
    public void MusicBtnPressed()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        if (musicOn)
        {
            Constant.music = false;
            for(int i=0;i<musicBG.Length;i++)
            {
                musicBG[i].SetActive(false);
            }
            musicBtn.sprite = musicOffSprite;
            Constant.music = false;
            musicOn = false;
        }
        else if (!musicOn)
        {
            Constant.music = true;
            for (int i = 0; i < musicBG.Length; i++)
            {
                musicBG[i].SetActive(true);
            }
            musicBtn.sprite = musicOnSprite;
            Constant.music = true;
            musicOn = true;
        }
    }

    public void PolicyBtnPressed()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CLICK);
        Application.OpenURL("https://privacy.example/privacy-policy");
    }
}
