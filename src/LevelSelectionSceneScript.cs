/*
 * Runs the level picker. On start it shows an interstitial, reads the unlocked count from the
 * "levels" preference and turns on lock overlays. It then turns taps on level pictures or UI
 * buttons into a saved "level" preference and a scene load. There are two ways to select a level:
 * a raycast tap on a picture passes a zero-based index to CheckLevelLocked, while the levelNClick
 * buttons set a one-based levelselected and a preview sprite that SelectBtnClick later acts on.
 * Both paths compare against unlockedLevels and store the one-based level number before loading.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelSelectionSceneScript : MonoBehaviour
{
	int totalLevels = 10;
	int levelselected = 1;

	public AudioClip sound_touch;
	RaycastHit hit;
	public GameObject[] LevelPictures;
	public GameObject levelLockedDialogue;
	public GameObject[] Locks;
	int selectedLevel=1;
	public GameObject Backbutton;
	public GameObject loading;
	public GameObject levelObj;
	public Sprite[] LevelRefrence;
	/// <summary>
	/// Count of playable levels, read once in Start; the picture with zero-based index i is
	/// playable when i &lt; unlockedLevels.
	/// </summary>
	int unlockedLevels;
	bool IsShowLevelLockDialogue;

	void Start ()
	{	
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId, MoPubAds._locOnSelection);
		MoPubAds.showAd (MoPubAds._interstitialOnSelectionId, MoPubAds._locOnSelection);

		// A missing or zero preference is raised to 1, so on a fresh install the first level is
		// open.
		if (PlayerPrefs.GetInt ("levels", 0) == 0) {
			PlayerPrefs.SetInt ("levels", 1);
		}
		unlockedLevels = PlayerPrefs.GetInt ("levels");
		Debug.Log (unlockedLevels);
		LevelLockDisplay (unlockedLevels);
			
	}

	void Update ()
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {
			if (Physics.Raycast (ray, out hit)) {
				for (int i=0; i<LevelPictures.Length; i++) {
					// Taps are ignored while IsShowLevelLockDialogue is true.
					if (hit.collider.gameObject == LevelPictures [i].gameObject && !IsShowLevelLockDialogue) {
						CheckLevelLocked (i); 
					}
				}

			}
		}
	}

	public void sound_click ()
	{
		GetComponent<AudioSource> ().PlayOneShot (sound_touch);
	}

	public void CheckLevelLocked (int levelIndex)
	{
		Debug.Log (unlockedLevels);
		GetComponent<AudioSource> ().PlayOneShot (sound_touch);
		// With unlockedLevels 3, indices 0 to 2 load a level and index 3 only logs its index.
		if (levelIndex < unlockedLevels) {
			if (Application.platform == RuntimePlatform.Android && !Application.isEditor) {
				FlurryAgent.Instance.logEvent ("selectedLevel" + levelIndex);
			}
			// The stored level is one-based, so picture index 0 saves 1, the same value
			// SelectBtnClick writes for level one.
			PlayerPrefs.SetInt ("level", levelIndex + 1);
			PlayerPrefs.Save ();
			loading.SetActive (true);
			MoPubAds.hideBanner (true);
			// Level scenes start at build index 3, so picture index 0 loads scene 3. The build
			// order must keep the level scenes consecutive.
			Application.LoadLevel (levelIndex + 3);
		} else {
			Debug.Log (levelIndex);
		}
	}

	public void LevelLockDisplay (int unlockedCount)
	{
		// Locks are shown from index unlockedCount onward. With unlockedCount 3, Locks[3] and later
		// are activated and Locks[0] to Locks[2] keep their scene state.
		for (int i = unlockedCount; i < Locks.Length; i++) {
			Locks [i].SetActive (true);
		}
	}

	IEnumerator WaitForLevel ()
	{
		yield return new WaitForSeconds (0.5f);
		// The half-second wait lets the click sound start before the scene changes; this then
		// loads the scene one build index before the current one.
		Application.LoadLevel (Application.loadedLevel - 1);

	}

	public void BackBtnClick ()
	{
		GetComponent<AudioSource> ().PlayOneShot (sound_touch);
		StartCoroutine (WaitForLevel ());
		// Setting this to false makes MainMenuScene show its start interstitial when it next
		// starts.
		GameController.FromReturn = false;

	}

	public void SelectBtnClick ()
	{

		// A level past the unlocked count loads nothing, as a tap on its picture does.
		if (levelselected <= unlockedLevels) {
			PlayerPrefs.SetInt ("level", levelselected);
			PlayerPrefs.Save ();
			loading.SetActive (true);
			// Level scenes start at build index 3, so a levelselected of 1 loads scene 3.
			Application.LoadLevel (levelselected + 2);
		}
		sound_click ();

	}

	/// <summary>
	/// Sets the preview image and the one-based choice that SelectBtnClick uses; levelNClick reads
	/// LevelRefrence[N-1], so levelTenClick needs at least ten sprites in the array.
	/// </summary>
	public void levelOneClick ()
	{
		levelObj.GetComponent<Image> ().sprite = LevelRefrence [0];
		levelselected = 1;
		sound_click ();
	}

	public void levelTwoClick ()
	{
		levelObj.GetComponent<Image> ().sprite = LevelRefrence [1];
		levelselected = 2;
		sound_click ();
	}

	public void levelThreeClick ()
	{
		levelObj.GetComponent<Image> ().sprite = LevelRefrence [2];
		levelselected = 3;
		sound_click ();
	}

	public void levelFourClick ()
	{
		levelObj.GetComponent<Image> ().sprite = LevelRefrence [3];
		levelselected = 4;
		sound_click ();
	}

	public void levelFiveClick ()
	{
		levelObj.GetComponent<Image> ().sprite = LevelRefrence [4];
		levelselected = 5;
		sound_click ();
	}

	public void levelSixClick ()
	{
		levelObj.GetComponent<Image> ().sprite = LevelRefrence [5];
		levelselected = 6;
		sound_click ();
	}

	public void levelSevenClick ()
	{
		levelObj.GetComponent<Image> ().sprite = LevelRefrence [6];
		levelselected = 7;
		sound_click ();
	}

	public void levelEightClick ()
	{
		levelObj.GetComponent<Image> ().sprite = LevelRefrence [7];
		levelselected = 8;
		sound_click ();
	}

	public void levelNineClick ()
	{
		levelObj.GetComponent<Image> ().sprite = LevelRefrence [8];
		levelselected = 9;
		sound_click ();
	}

	public void levelTenClick ()
	{
		levelObj.GetComponent<Image> ().sprite = LevelRefrence [9];
		levelselected = 10;
		sound_click ();
	}
}
