/*
 * Holds the two audio on/off states in one lazily made instance, reading each from PlayerPrefs
 * when the instance is created. Each Change method flips its state, saves it as an int, then makes
 * the matching controller reapply its volume.
 */
using UnityEngine;

// The background-music and sound-effect states, saved in PlayerPrefs; a missing key reads as turnOn.
public class PlayerPrefsController
{
    private static PlayerPrefsController instance;

    public static PlayerPrefsController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PlayerPrefsController();
            }
            return instance;
        }
    }

    public AudioState bgMusicState = (AudioState)PlayerPrefs.GetInt("bgMusicState");
    public AudioState soundEffectState = (AudioState)PlayerPrefs.GetInt("soundEffectState");

    public void ChangeBgMusicState()
    {
        // Two calls bring the state back to where it started, as the effects test does to leave
        // sound on.
        bgMusicState = bgMusicState == AudioState.turnOn ? AudioState.turnOff : AudioState.turnOn;
        PlayerPrefs.SetInt("bgMusicState", (int)bgMusicState);
        // Saving comes before the volume update, so the new state holds for the next run even if
        // that update prints or fails.
        BackgroundMusicController.Instance.CheckBgMusicState();
    }

    public void ChangeSoundEffectState()
    {
        soundEffectState = soundEffectState == AudioState.turnOn ? AudioState.turnOff : AudioState.turnOn;
        PlayerPrefs.SetInt("soundEffectState", (int)soundEffectState);
        EffectMusicController.Instance.CheckSoundEffectState();
    }
}
