/*
 * Keeps one persistent sound-effect player. The Instance getter finds or creates it, Awake keeps
 * the first copy across scene loads and destroys later ones, and Setup gives it an AudioSource.
 * Play and PlayButtonAudio move the object to the main camera's position and fire one-shot clips.
 * CheckSoundEffectState maps the saved sound-effect setting onto the source's volume.
 */
using UnityEngine;

public class EffectMusicController : MonoBehaviour
{
    private static EffectMusicController instance;

    public static EffectMusicController Instance
    {
        get
        {

            if (instance == null)
            {
                instance = FindObjectOfType(typeof(EffectMusicController)) as EffectMusicController;

                if (instance == null)
                {
                    // When the scene has none, a new object is built; AddComponent runs Awake at
                    // once, which sets instance, loads the button clip and adds the AudioSource.
                    instance = new GameObject("AudioController").AddComponent<EffectMusicController>();
                }
            }
            return instance;
        }
    }
    GameObject cameraTemp;
     void Awake()
    {
        cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
		
		// The first copy wins, and any later copy is destroyed before Setup can run on it.
		if (instance == null)
		{
			instance = this;
				
			DontDestroyOnLoad (gameObject);
			
			buttonAudioClip = (AudioClip) Resources.Load("button_click");
		}
		else if (instance != this)
		{
			Destroy(gameObject);
			
			return;
		}
	
		Setup();
	}
	
	
    void Setup()
	{
		if(audioSrc==null){
			
			audioSrc = gameObject.GetComponent<AudioSource>();
		}
		// The saved volume is applied only when the AudioSource is created here; an AudioSource
		// already on the object keeps its own volume until CheckSoundEffectState is called.
		if (audioSrc == null) {
			
			audioSrc=gameObject.AddComponent<AudioSource>();
			
			audioSrc.playOnAwake = false;

            CheckSoundEffectState();
		}     
	}

    private AudioSource audioSrc;
    private AudioClip buttonAudioClip;

    public void Play(AudioClip clip)
    {
        // Playing is skipped entirely while this shared flag is off, whatever the volume is.
        if (!buttonsManage.musicisON)
        {
            return;
        }
        if (camera == null)
        {
            cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
        }
        gameObject.transform.position = cameraTemp.transform.position;		
		audioSrc.PlayOneShot(clip);
	}
	
    public void Stop()
    {
        audioSrc.Stop();
    }

    public void PlayButtonAudio()
    {
        if (camera == null)
        {
            cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
        }
        gameObject.transform.position = cameraTemp.transform.position;

		audioSrc.PlayOneShot(buttonAudioClip);
	}

    public void CheckSoundEffectState()
    {
        if (PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn)
        {
            // With the setting off, clips still play but at zero volume.
            audioSrc.volume = 0.5f;
        }
        else
        {
            audioSrc.volume = 0.0f;
        }
    }
}
