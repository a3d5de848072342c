/*
 * Runs a level's flow from start to result screen. Start freezes time behind the first mission
 * dialog, creates a Timer sized from timePerLevel by scene index, preloads interstitial ads and
 * slides in the level name; OkBtnClick later restores time and the driving controls. Other scripts
 * end the level through GameOverMessage, which hides the controls, pauses the timer and starts a
 * coroutine that, after a short delay, shows the result dialog and sets Time.timeScale to 0.
 * Pause, resume and dialog handlers toggle the same groups of controls along with Time.timeScale,
 * and static flags carry isPaused, isGameover and FromReturn across scripts and scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
    /// <summary>
    /// Static, so these keep their values across scene loads; isPaused is set by ShowDialoge(1) and
    /// PauseBtnClick and cleared by OkBtnClick and OnResumeClick.
    /// </summary>
    public static bool isPaused = false;
    public static bool isGameover;
    /// <summary>
    /// Time limit per level, indexed by scene number minus 3; Start fills ten entries, so scenes 3
    /// to 12 are covered.
    /// </summary>
    public static int[] timePerLevel;
    private RaycastHit hit;
    public Camera Hcamera;
    public GameObject Pausebutton;
    public GameObject PauseDialoge;
    public GameObject Gamedialoge;
    public GameObject Nextbutton;
    public Sprite TimeUp;
    public Sprite crashed;
	private Timer t;
	private bool showads=false;
    private GameObject Siren;
    private bool sirenPlayed;
    private SpriteRenderer Sp;
    public GameObject MissionDialoug;
    public GameObject FeulDialoug;
    public GameObject okbtn;
    public GameObject CameraButton;
    public GameObject MainCamera;
    /// <summary>
    /// Position of this object at Start, the reference for the 1.8 unit test in CameraMove.
    /// </summary>
    private Vector3 StartCameraposition;
    public AudioClip GamePlaySound;
    public static bool FromReturn=false;
    public Rotation[] rotate_script;
    public Sprite[] Missions;
    public GameObject[] BtnCarControls;
    public GameObject[] UiItems;
    private bool isfocus=false;
    public Text MoneyScore,TimeScore;
    public AudioClip TouchSound,Fail,Win,FireSound;
    void Start()
    {   
		// Shown first so the level starts with time stopped and all controls hidden until
		// OkBtnClick.
		ShowDialoge (1);
        MoPubAds.loadAd(MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver);
        MoPubAds.loadAd(MoPubAds._interstitialOnPauseRestart, MoPubAds._locOnPauseRestart);
        MoPubAds.loadAd(MoPubAds._interstitialOnPauseReturn, MoPubAds._locOnPauseReturn);
        MoPubAds.hideBanner(true);
        GamePlaySound = (AudioClip)Resources.Load("Sounds/GP" , typeof(AudioClip));
        RenderSettings.fogDensity = 0;
        StartCameraposition = transform.position;
        isGameover = false;
        timePerLevel = new int[10] { 300, 300, 500, 500, 500, 500, 600, 700, 700, 800 };
        CreateTimer();
        MoneyScore.fontSize = 18;
        TimeScore.fontSize = 18;
        MoveTheLevelNumber();
    }
    private void MoveTheLevelNumber()
    {
        Sp = GameObject.Find("Names").GetComponent<SpriteRenderer>();
        // Level number is scene index minus 2, so scene 5 loads the sprite Names/l3; a GameObject
        // named Names must exist in the scene.
        Sp.sprite = (Sprite)Resources.Load("Names/l" + (Application.loadedLevel - 2), typeof(Sprite));
        // Slides the name in to x 7.06 over 2.5 seconds; oncomplete calls MoveBack on this object,
        // which slides it back out to x 20.9.
        iTween.MoveTo(Sp.gameObject, iTween.Hash("x", 7.06f, "time", 2.5f, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete", "MoveBack", "oncompletetarget", transform.gameObject));
    }
    private void MoveBack()
    {
        iTween.MoveTo(Sp.gameObject, iTween.Hash("x", 20.9f, "time", 2.5f, "easetype", iTween.EaseType.easeInOutElastic));
    }
    void LateUpdate()
    {
        CameraMove();
    }
    void Update()
    {
       
        if(PauseDialoge.activeSelf || Gamedialoge.activeSelf){
            Pausebutton.SetActive(false);
        }
        Ray ra = Hcamera.ScreenPointToRay(Input.mousePosition);
    }
    private void CameraMove()
    {
        // Fires once: after this object has moved 1.8 units past its starting x, both Counter
        // flags are set and the outer check skips every later frame.
        if (!Counter.IsCameraAnimated)
        {
            if (transform.position.x >= StartCameraposition.x+1.8f)
            {
                Counter.Complete = true;
                Counter.IsCameraAnimated = true;
            }


        }
    }
    private void CreateTimer()
    {
        t = new GameObject("TimerGame").AddComponent<Timer>();
        // Scene 5 reads index 2 and gets 500; scene 12 reads index 9 and gets 800. A scene below 3
        // or above 12 falls outside the array.
        t.SetTimeDuration(timePerLevel[Application.loadedLevel - 3]);
        t.Start();
    }
    private void RateUS()
    {
        // Counts up to 2 and then stops; ad_flag is set to 2 on every call.
        if (PlayerPrefs.GetInt("rateus") < 2)
        {
            PlayerPrefs.SetInt("rateus", (PlayerPrefs.GetInt("rateus") + 1));
        }
        PlayerPrefs.SetInt("ad_flag", 2);
    }
    public void HideSteering()
    {
        foreach (Rotation e in rotate_script)
        {
            e.enabled = false;
        }
    }
    void ShowSteering()
    {
        foreach (Rotation e in rotate_script)
        {
            e.enabled = true;
        }
    }
    /// <summary>
    /// val 1 is time up, 2 level complete and 3 crash; each hides steering, car controls and UI,
    /// pauses the timer and stops this object's audio before the result clip plays. Any other value
    /// does only that shared part and leaves isGameover unchanged.
    /// </summary>
    public void GameOverMessage(int val)
    {
        HideSteering();
        HideCarControls();
        HideUiItems();
        t.pause();
        audio.Stop();
        showads = true;
        GetComponent<AudioSource>().Stop();
        if (val == 1)
        {
           
            StartCoroutine(TimesUp());
            isGameover = true;
            audio.PlayOneShot(Fail);
        }
        if (val == 2)
        {
            StartCoroutine(GameComplete());
            isGameover = true;
            audio.PlayOneShot(Win);
        }
        if (val == 3)
        {
            StartCoroutine(gameCrashed());
            isGameover = true;
            audio.PlayOneShot(Fail);
        }
    }
    IEnumerator TimesUp()
    {
        Debug.Log("time up");
        // WaitForSeconds counts scaled time, so this delay only passes while Time.timeScale is
        // above 0.
        yield return new WaitForSeconds(2f);
        MoPubAds.loadAd(MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver);
        MoPubAds.showAd(MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver);
        Gamedialoge.SetActive(true);
        Gamedialoge.GetComponent<Image>().sprite = TimeUp;
        Nextbutton.SetActive(false);
        TimeScore.gameObject.SetActive(true);
        TimeScore.text = PlayerPrefs.GetInt("time").ToString()+" Sec";
        MoneyScore.gameObject.SetActive(true);
        MoneyScore.text = PlayerPrefs.GetInt("Score").ToString();
        // Set last, after the dialog and scores are filled in, so the scene freezes behind the
        // result screen until a button handler changes it.
        Time.timeScale = 0;
    }
    IEnumerator GameComplete()
    {
        yield return new WaitForSeconds(1.5f);
        MoPubAds.loadAd(MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver);
        MoPubAds.showAd(MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver);
        Gamedialoge.SetActive(true);
        t.pause();
        // Unlocks one more level only if the saved count has not passed this one. With "levels" at
        // 3, clearing scene 5 (level 3) saves 4; with "levels" at 4 it stays.
        if (PlayerPrefs.GetInt("levels") <= (Application.loadedLevel - 2))
        {
            PlayerPrefs.SetInt("levels", (PlayerPrefs.GetInt("levels") + 1));
            }
        // Scene 12 is the last level, so its result dialog hides the Next button.
        if (Application.loadedLevel < 12)
        {
            Nextbutton.SetActive(true);
        }
        else
        {
            Nextbutton.SetActive(false);
        }
        TimeScore.gameObject.SetActive(true);
        MoneyScore.gameObject.SetActive(true);
        // ScoreCalculate also writes the new total back to Score, whereas the time up and crash
        // paths only display the saved value.
        MoneyScore.text = ScoreCalculate().ToString();
        TimeScore.text = PlayerPrefs.GetInt("time").ToString() + " Sec";
        Time.timeScale = 0;
    }
    IEnumerator gameCrashed()
    {
        yield return new WaitForSeconds(1.5f);
        MoPubAds.loadAd(MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver);
        MoPubAds.showAd(MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver);
        t.pause();
        Gamedialoge.SetActive(true);
        Gamedialoge.GetComponent<Image>().sprite = crashed;
        Nextbutton.SetActive(false);
        TimeScore.gameObject.SetActive(true);
        TimeScore.text = PlayerPrefs.GetInt("time").ToString() + " Sec";
        MoneyScore.gameObject.SetActive(true);
        MoneyScore.text = PlayerPrefs.GetInt("Score").ToString();
        Time.timeScale = 0;
    }
    private int ScoreCalculate()
    {
        // Both branches give 1000 plus the saved value: 0 gives 1000, 2500 gives 3500.
        int score = PlayerPrefs.GetInt("Score") == 0 ? 1000 : 1000 + PlayerPrefs.GetInt("Score");
        PlayerPrefs.SetInt("Score", score);
        return score;
    }
    public void HideCarControls()
    {
        foreach (GameObject g in BtnCarControls)
        {
            g.SetActive(false);
        }
    }
   public void  ShowCarControls()
   {
        foreach (GameObject g in BtnCarControls)
        {
            g.SetActive(true);
        }
    }
    private void HideUiItems()
    {
        // Only the first three entries are toggled, so UiItems needs at least three; later entries
        // are left alone.
        for (int i = 0; i < 3; i++)
        {
            UiItems[i].SetActive(false);
        }
    }
    private void ShowUiItems()
    {
        for (int i = 0; i < 3; i++)
        {
            UiItems[i].SetActive(true);
        }

    }
	/// <summary>
	/// Mission number selects Missions[n - 1]; 1 hides everything and sets isPaused, 2 leaves
	/// steering and car controls as they are, 3 also leaves the pause button. Other numbers do
	/// nothing.
	/// </summary>
	public void ShowDialoge(int missionNumber)
    {
        switch (missionNumber)
        {
            case 1:
                isPaused = true;
                MissionDialoug.SetActive(true);
                MissionDialoug.GetComponent<Image>().sprite = Missions[0];
                Time.timeScale = 0;
                HideCarControls();
                HideSteering();
                HideUiItems();
                Pausebutton.SetActive(false);
                break;
            case 2:
                MissionDialoug.SetActive(true);
                MissionDialoug.GetComponent<Image>().sprite = Missions[1];
                HideUiItems();
                Pausebutton.SetActive(false);
                Time.timeScale = 0;
                break;
            case 3:
                MissionDialoug.SetActive(true);
                MissionDialoug.GetComponent<Image>().sprite = Missions[2];
                Time.timeScale = 0;
                HideUiItems();
                break;
        }
    }
	public void OnRestartClick()
	{
        audio.PlayOneShot(TouchSound);
		// Time.timeScale is global and survives LoadLevel, so it is set back to 1 here or the
		// reloaded scene would start with it still at 0.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);	
	}
	public void OnResumeClick()
	{
        ShowSteering();
        ShowCarControls();
        ShowUiItems();
        audio.PlayOneShot(TouchSound);
        Pausebutton.SetActive(true);
		PauseDialoge.SetActive(false);
		Time.timeScale = 1;
        isPaused = false;
	}
	public void OnMenuClick()
	{
        // Static, so the flag is still set after scene 0 loads.
        FromReturn = true;
		audio.PlayOneShot(TouchSound);
		RateUS();
		Time.timeScale = 1;
		Application.LoadLevel(0);
	}
	public void OnNextClick()
	{
        audio.PlayOneShot(TouchSound);
		Application.LoadLevel(Application.loadedLevel+1);
	}
	public void OkBtnClick()
	{
        // Undoes ShowDialoge(1): clears isPaused, restores time and brings back the pause button,
        // steering, UI items and car controls.
        isPaused = false;
       
        Pausebutton.SetActive(true);
        audio.PlayOneShot(TouchSound);
		Time.timeScale = 1;
		MissionDialoug.SetActive(false);
        ShowSteering();
        ShowUiItems();
        ShowCarControls();
	}
    public void OkBtnFeul()
    {
        // Restores car controls and steering only; UI items and the pause button keep their
        // current state.
        FeulDialoug.SetActive(false);
        Time.timeScale = 1;
        ShowCarControls();
        ShowSteering();
    }
	public void PauseBtnClick()
	{
        // Hides the same three groups that OnResumeClick shows again.
        HideSteering();
        HideUiItems();
        HideCarControls();
        audio.PlayOneShot(TouchSound);
		PauseDialoge.SetActive(true);
		Time.timeScale = 0;
        isPaused = true;
    }
    public void ShowAdMenuPause()
    {
        MoPubAds.loadAd(MoPubAds._interstitialOnPauseReturn, MoPubAds._locOnPauseReturn);
        MoPubAds.showAd(MoPubAds._interstitialOnPauseReturn, MoPubAds._locOnPauseReturn);
        // Sets FromReturn here as well, without loading a scene.
        FromReturn = true;

    }
    public void ShowAdRestartPause()
    {
        Debug.Log("adddd");
        MoPubAds.loadAd(MoPubAds._interstitialOnPauseRestart, MoPubAds._locOnPauseRestart);
        MoPubAds.showAd(MoPubAds._interstitialOnPauseRestart, MoPubAds._locOnPauseRestart);
    }
}
