/*
 * Drives the menus, music and high-score table. Start loads three saved best distances and
 * subscribes to GameStart and GameOver. The private button handlers switch overlays, pause by
 * setting Time.timeScale and fire the game events. On GameOver it plays the end music and reorders
 * the saved top three, and Update copies the cached values into the text meshes every frame.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public GameObject startBG;
    public GameObject helpBG;
    public tk2dSprite overBG;
    public tk2dSprite pauseBG;
    public GameObject player;
    public tk2dTextMesh top1;
    public tk2dTextMesh top2;
    public tk2dTextMesh top3;
    public tk2dTextMesh startBest;
    public AudioClip startMusic;
    public AudioClip gameMusic;
    public AudioClip overMusic;
    public GameObject quitBG;
 
    private int best1;
    private int best2;
    private int best3;
	// Use this for initialization
	void Start () {
        BackgroundMusicController.Instance.Play(startMusic);

        best1 = PlayerPrefs.GetInt("best1");
        best2 = PlayerPrefs.GetInt("best2");
        best3 = PlayerPrefs.GetInt("best3");
        GameEventManager.GameStart += GameStart;
        GameEventManager.GameOver += GameOver;
	}

    private void changeMusic()
    {
        PlayerPrefsController.Instance.ChangeBgMusicState();

        PlayerPrefsController.Instance.ChangeSoundEffectState();
    }

    private void ShareButton()
    {
        string messageText = "我在“游泳达人”中下游了" + PlayerPrefs.GetInt("bestscore") + "米!你能超过我么？来试试吧！";
    }

    private void fankui()
    {
    }

    private void help()
    {
        helpBG.SetActive(true);
    }

    /// <summary>
    /// Moves the third saved entry up the table: 100, 50, 80 becomes 100, 80, 50, and 100, 50, 120
    /// becomes 120, 100, 50.
    /// </summary>
    private void changeBest()
    {


        best1 = PlayerPrefs.GetInt("best1");
        best2 = PlayerPrefs.GetInt("best2");
        best3 = PlayerPrefs.GetInt("best3");
      
        // If the third entry is below the second, the order already holds and nothing is written;
        // equal values just swap.
        if (best3 >= best2)
        {
          
            PlayerPrefs.SetInt("best3",best2);
            // best3 still holds the old third value here, because the write above only changed the
            // saved key.
            if (best3 < best1)
            {
                
                PlayerPrefs.SetInt("best2", best3);
            }
            else
            {
                PlayerPrefs.SetInt("best2", best1);
                PlayerPrefs.SetInt("best1", best3);
            }
        }
        else
        {
            return;
        }
        // The fields are reloaded so that Update shows the reordered values.
        best1 = PlayerPrefs.GetInt("best1");
        best2 = PlayerPrefs.GetInt("best2");
        best3 = PlayerPrefs.GetInt("best3");
    }

    private void GameStart()
    { 
    }
	private void GameOver()
	{

        BackgroundMusicController.Instance.Play(overMusic);
        changeBest();
	}
    private void newGame()
    {
        BackgroundMusicController.Instance.Play(gameMusic);
        overBG.gameObject.SetActive (false);
        startBG.gameObject.SetActive (false);
        // The overlays are hidden first; the event then lets subscribers such as the enemy spawner
        // begin.
        GameEventManager.triggerGameStart();

    }
    private void pauseButton()
    {
        // A zero time scale halts deltaTime-based movement and the scaled waits in the spawn
        // coroutines until pauseContinue or returnSatrtBG sets it back to 1.
        Time.timeScale = 0;
        pauseBG.gameObject.SetActive (true);
    }
    private void pauseContinue()
    {
        Time.timeScale = 1;

        pauseBG.gameObject.SetActive(false);
    }
    private void returnSatrtBG()
    {
        // Time is restored first, since this is reached from the paused screen.
        Time.timeScale = 1;

        pauseBG.gameObject.SetActive(false);
        // The GameOver subscribers stop the spawn coroutines, and this class's GameOver runs as
        // well, playing overMusic; startMusic follows it.
        GameEventManager.triggerGameOver();
        BackgroundMusicController.Instance.Play(startMusic);
        overBG.gameObject.SetActive(false);
        startBG.gameObject.SetActive(true);
    }
    private void overReturnStartBG()
    {
        BackgroundMusicController.Instance.Play(startMusic);

        overBG.gameObject.SetActive(false);
        startBG.gameObject.SetActive(true);
    }
    private void quitButton()
    {
        Application.Quit ();
    }
    private void noButton()
    {
        quitBG.gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update ()
	{
        
		// Every label is rewritten each frame from the cached fields, so 80 shows as "80m".
		startBest.text = string.Empty + best1+"m";
		top1.text=string.Empty+best1+"m";
		top2.text=string.Empty+best2+"m";
		top3.text=string.Empty+best3+"m";
	}
}
