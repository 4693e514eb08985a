using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gameplay HUD: level-end panels, alert mode, the tool buttons, the stun gun's charge and the
/// pause button.
/// </summary>
public class HUD : MonoBehaviour
{
    public GameObject HUD_Items;
    public GameObject levelFailPanel;
    public GameObject levelWinPanel;
    public GameObject rateUsPanel;
    public GameObject alertMode;
    public GameObject dogToysBtn;
    public GameObject stunGunBtn;
    public GameObject pauseScreen;
    public GameObject joystick;
    public Image stunGunCharge;
    public float stunGunRechargeTime = 5f;

    void Update()
    {
        // The charge refills on game time, so it waits while the game is paused.
        if (stunGunCharge.fillAmount < 1)
        {
            stunGunCharge.fillAmount = System.Math.Min(1f, stunGunCharge.fillAmount + Time.deltaTime / stunGunRechargeTime);
        }
    }

    public void ShowLevelFail(float delay)
    {
        StartCoroutine(ShowPanelAfter(levelFailPanel, delay));
    }

    public void ShowLevelWin()
    {
        // Winning the level the player is on unlocks the next one.
        if (Constant.CurrLevel >= PreferenceManager.getLevelLockingIndex())
        {
            PreferenceManager.setLevelLockingIndex(Constant.CurrLevel + 1);
        }
        levelWinPanel.SetActive(true);
    }

    IEnumerator ShowPanelAfter(GameObject panel, float delay)
    {
        // Counted in unscaled time, since the game is paused while the panel waits.
        for (float waited = 0; waited < delay; waited += Time.unscaledDeltaTime)
        {
            yield return null;
        }
        panel.SetActive(true);
    }

    public void ShowRateUsPanel()
    {
        rateUsPanel.SetActive(true);
    }

    public void enableAlertMode()
    {
        alertMode.SetActive(true);
    }

    public void disableAlertMode()
    {
        alertMode.SetActive(false);
    }

    public void EnableDogToysBtn()
    {
        dogToysBtn.SetActive(true);
    }

    public void EnableStunGunBtn()
    {
        stunGunBtn.SetActive(true);
    }

    public bool EmptyStunGun()
    {
        return stunGunCharge.fillAmount < 1;
    }

    public void resetStunGun()
    {
        stunGunCharge.fillAmount = 0;
    }

    /// <summary>
    /// The pause button; PauseScreen's resume undoes it.
    /// </summary>
    public void OnPausePressed()
    {
        Time.timeScale = 0;
        pauseScreen.SetActive(true);
        HUD_Items.SetActive(false);
        joystick.SetActive(false);
    }
}
