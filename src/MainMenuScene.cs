/*
 * Drives the main menu. Start resets the time scale, preloads the six interstitials, shows the
 * top-left banner, and shows the start interstitial unless GameController.FromReturn is set. On
 * Android it also builds the native exit dialog, and it may open the rate-us dialog. Update
 * handles the Escape key and raycast taps from this object's camera on the play, feedback and
 * more-apps objects, and all three taps are blocked while isDisable is true. isDisable is set when
 * the rate-us dialog opens and cleared by either of its buttons.
 */
using UnityEngine;

public class MainMenuScene : MonoBehaviour
{
	public GameObject backGroundImage;
	public GameObject PlayButton;
	RaycastHit hit;
	public AudioClip Click;
	public GameObject MoreApps;
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
	private bool isDisable;
	public GameObject rateUsDialoge;
	public GameObject FeedBack;

	void Start ()
	{
		// Restores normal speed in case an earlier scene left timeScale changed.
		Time.timeScale = 1;
		MoPubAds.loadAd (MoPubAds._interstitialOnStartId, MoPubAds._locOnStart);
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId, MoPubAds._locOnSelection);
		MoPubAds.loadAd (MoPubAds._interstitialOnPauseRestart, MoPubAds._locOnPauseRestart);
		MoPubAds.loadAd (MoPubAds._interstitialOnPauseReturn, MoPubAds._locOnPauseReturn);
		MoPubAds.loadAd (MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver);
		MoPubAds.loadAd (MoPubAds._interstitialOnExit, MoPubAds._locOnExit);
		MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.hideBanner (false);
		if (!GameController.FromReturn) {
			MoPubAds.showAd (MoPubAds._interstitialOnStartId, MoPubAds._locOnStart);
		}
		isDisable = false;
		if (Application.platform == RuntimePlatform.Android) {
			exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");  
			// On other platforms exitClassObject stays null, which Update checks before calling
			// ShowExitDialog.
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			exitClassObject.Call ("CreateExitDialog");
		}
		ShowDailoge ();
	}

	void ShowDailoge ()
	{
		// On an integer the two bounds match only 2, so the dialog opens when "rateus" is exactly
		// 2, and the counter is then reset to 0.
		if (PlayerPrefs.GetInt ("rateus") > 1 && PlayerPrefs.GetInt ("rateus") < 3) {
			rateUsDialoge.SetActive (true);
			PlayerPrefs.SetInt ("rateus", 0);
			isDisable = true;
		} else if (PlayerPrefs.GetInt ("rateus") == 2) {
			PlayerPrefs.SetInt ("rateus", 0);
		}
	}

	void OnApplicationQuit ()
	{
		FlurryAgent.Instance.logEvent ("End Of Session");
		FlurryAgent.Instance.onEndSession ();
	}

	void LikeUS ()
	{
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			MoPubAds.showAd (MoPubAds._interstitialOnExit, MoPubAds._locOnExit);
			if (exitClassObject != null) {
				exitClassObject.Call ("ShowExitDialog");
			}
		}

		Ray ray = GetComponent<Camera> ().ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
			if (Input.GetMouseButtonDown (0)) {
				if (hit.collider.gameObject == PlayButton && !isDisable) {
					GetComponent<AudioSource> ().PlayOneShot (Click);
					// Loads build index 1, as PlayBtnClick does; the level selection scene's back
					// button returns one index down from there.
					Application.LoadLevel (1);
				}
				if (hit.collider.gameObject == FeedBack && !isDisable) {
					FeedBackClick ();
				}
				if (hit.collider.gameObject == MoreApps && !isDisable) {
					MoreAppsClick ();
				}
			}
		}
	}

	public void PlayBtnClick ()
	{
		GetComponent<AudioSource> ().PlayOneShot (Click);
		Application.LoadLevel (1);

	}

	public void FeedBackClick ()
	{
		GetComponent<AudioSource> ().PlayOneShot (Click);
		AGameUtils.SendFeedbackMail ();
		using AndroidJavaClass emailClass = new AndroidJavaClass ("com.oas.emailcompose.EmailActivity");
		using AndroidJavaObject emailObject = emailClass.CallStatic<AndroidJavaObject> ("instance");
	}

	public void MoreAppsClick ()
	{
		GetComponent<AudioSource> ().PlayOneShot (Click);
		AGameUtils.moreAppsLink ();
	}

	public void YesRateClick ()
	{
		AGameUtils.rateUsLink ();
		rateUsDialoge.SetActive (false);
		GetComponent<AudioSource> ().PlayOneShot (Click);
		// Stores 3, a value for which ShowDailoge does not open the dialog.
		PlayerPrefs.SetInt ("rateus", 3);
		isDisable = false;
	}

	public void NoRateClick ()
	{
		rateUsDialoge.SetActive (false);
		GetComponent<AudioSource> ().PlayOneShot (Click);
		// Leaves "rateus" at the 0 that ShowDailoge already wrote.
		isDisable = false;
	}
}
