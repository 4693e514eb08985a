using UnityEngine;

/// <summary>
/// Plays the game's sound effects and the looping CCTV alarm, unless sounds are turned off.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public enum SoundEfect
    {
        CLICK, CHECKPOINT, COLLECTION, TYPING, IRONGATE, HURT_SOUND, CAMERA_FLASH, STUN_GUN
    }

    public AudioSource effectSource;
    public AudioSource alarmSource;
    /// <summary>
    /// One clip per SoundEfect, in the enum's order.
    /// </summary>
    public AudioClip[] effectClips;

    public void PlaySound(SoundEfect effect)
    {
        if (Constant.sound)
        {
            effectSource.PlayOneShot(effectClips[(int)effect]);
        }
    }

    public void startCCTVAlarm()
    {
        alarmSource.loop = true;
        if (Constant.sound && !alarmSource.isPlaying)
        {
            alarmSource.Play();
        }
    }

    public void stopCCTVAlarm()
    {
        alarmSource.Stop();
    }

    public void TurnOffSounds()
    {
        Constant.sound = false;
    }

    public void TurnOnSounds()
    {
        Constant.sound = true;
    }
}
