/*
 * Keeps one looping AudioSource for background music, reached through Instance. Instance takes the
 * first active one in the scene, or else makes an object named BackgroundMusic. Awake adds the
 * source and sets its volume from the saved music state. PlayerPrefsController.ChangeBgMusicState
 * calls CheckBgMusicState again after each toggle.
 */
using UnityEngine;

public class BackgroundMusicController : MonoBehaviour
{
    // Shared instance, filled on first use as EffectMusicController's is.
    private static BackgroundMusicController instance;

    public static BackgroundMusicController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(BackgroundMusicController)) as BackgroundMusicController;

                if (instance == null)
                {
                    // The new object is active, so Awake runs inside AddComponent and the source
                    // exists before Play is first called.
                    instance = new GameObject("BackgroundMusic").AddComponent<BackgroundMusicController>();
                }
            }
            return instance;
        }
    }

    private AudioSource audioSrc;

    void Awake()
    {
        audioSrc = gameObject.AddComponent<AudioSource>();
        audioSrc.loop = true;
        CheckBgMusicState();
    }

    // The clip takes the place of the one playing.
    public void Play(AudioClip clip)
    {
        audioSrc.clip = clip;
        audioSrc.Play();
    }

    public void CheckBgMusicState()
    {
        if (PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn)
        {
            // The saved state only picks between 0.5 and 0, which are the volumes the jobs'
            // printed lines show.
            audioSrc.volume = 0.5f;
        }
        else
        {
            audioSrc.volume = 0.0f;
        }
    }
}
