/*
 * Drives the main menu. Play opens mode selection, and ModeSelection stores the weather Mode in
 * PlayerPrefs and opens chapter selection. ChapterSelection then either loads scene 1 in free mode
 * or opens the level grid, unlocked from the saved unlockLevel. Every handler plays the click
 * sound through soundManagerGamePlay.instance, so that manager must already exist.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menus_Script_Handler : MonoBehaviour
{
	public GameObject PlayButton;
	public GameObject loadingScreenObject;

	public GameObject main_menu_screen;
	public GameObject level_selection;
	public GameObject mode_selection;
	public GameObject chapter_selection;
	public GameObject[] level;
	public int playerPrefUnlockValue;
	Color alphaValue;
	Image img;

	public GameObject MMSound;
	public GameObject LsSound;

	public AudioSource ButtonClick;

	public GameObject RateusDialoge;
	public GameObject Setting;
	public GameObject aboutus;
	public GameObject lockImage;


	public int LevelNo ;

	public bool inLevelSelection=false;

	public bool usingSingle_LoadingScreen;

	public GameObject PrivacyDialog;

	void Awake () 
	{


	}
	void Start () 
	{
		// Time scale is reset here because the coin animation leaves the game almost paused.
		Time.timeScale =  1;


		soundManagerGamePlay.instance.PlayMainMenuMusic();


	}

	IEnumerator loadScreenDisplay()
	{
		loadingScreenObject.SetActive (true);
		yield return new WaitForSeconds (2.0f);


	}


	void Update () 
	{
		// Escape quits the application from any menu screen.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit ();
		}

	}

	public void rateUSButton()
	{
		soundManagerGamePlay.instance.playButtonClickedSound();

		Setting.SetActive (false);
		RateusDialoge.SetActive (true);
	}

	public void rateUSLink()
	{
		soundManagerGamePlay.instance.playButtonClickedSound();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplegames.realistic.car.parking.driving.test.simulator");
	}

	public void not_now_rate()
	{
		soundManagerGamePlay.instance.playButtonClickedSound();

		RateusDialoge.SetActive (false);
	}




	public void MoreGamesClicked() {
		soundManagerGamePlay.instance.playButtonClickedSound();

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Games");
	}

	public void SettingClicked() {

		soundManagerGamePlay.instance.playButtonClickedSound();

		Setting.SetActive (true);
	}

public void SettingClickedOff() {
	soundManagerGamePlay.instance.playButtonClickedSound();
	Setting.SetActive (false);
}




	public void playButton()
	{
		soundManagerGamePlay.instance.playButtonClickedSound();
		soundManagerGamePlay.instance.MainMenuMusic.Stop ();
		soundManagerGamePlay.instance.PlaySelectionScreenMusic();
		main_menu_screen.SetActive (false);
		mode_selection.SetActive (true);
	}








	public void level_selection_initaliztion()
	{
		Time.timeScale = 1;

		levelCheck ();

	}



	public void levelCheck()
	{
		playerPrefUnlockValue = PlayerPrefs.GetInt ("unlockLevel", 0);
		// Levels 0 to unlockLevel inclusive open, so a saved 2 unlocks three buttons. The Length
		// check keeps a large saved value from running past the array.
		for (int i = 0; i <= playerPrefUnlockValue && i < level.Length; i++) {
			// Child 1 of each unlocked button is hidden and the button made clickable.
			level [i].transform.GetChild (1).gameObject.SetActive (false);
			level [i].transform.GetComponent<Button> ().interactable = true;

		}
	}



	public void PlayLevel(int levelNumber)
	{
		soundManagerGamePlay.instance.playButtonClickedSound();

		// LSS_ADD flips between 0 and 1 on each level start, so showDefaultAd is called on every
		// other start, beginning with the first.
		if (PlayerPrefs.GetInt ("LSS_ADD", 0) == 0) {

			ad.ad_instance.showDefaultAd ();
			PlayerPrefs.SetInt ("LSS_ADD", 1);
		} else {
			PlayerPrefs.SetInt ("LSS_ADD", 0);
		}
		StartCoroutine (loadScreenDisplay ());
		PlayerPrefs.SetInt ("LevelID", levelNumber);
		// PlayLevel and PlayFreeMode both load build index 1 and differ only in the PlayerPrefs
		// values written before it.
		Application.LoadLevel (1);

	}
	public void PlayFreeMode()
	{

		soundManagerGamePlay.instance.playButtonClickedSound();
		StartCoroutine (loadScreenDisplay ());
		Application.LoadLevel (1);

	}




	public void backButton()
	{
		soundManagerGamePlay.instance.playButtonClickedSound();
		soundManagerGamePlay.instance.PlayMainMenuMusic();
		soundManagerGamePlay.instance.StopSelectionScreenMusic();

		chapter_selection.SetActive (true);
		level_selection.SetActive (false);
		inLevelSelection = false;
	}

	public void ModeSelection(string mode)
	{
		soundManagerGamePlay.instance.playButtonClickedSound();

		// Only the four known mode strings are stored; any other value keeps the previous Mode but
		// still moves on to chapter selection.
		if(mode == "Day")
		{
			PlayerPrefs.SetString ("Mode", "Day");
		}
		else if(mode == "Night")
		{
			PlayerPrefs.SetString ("Mode", "Night");

		}
		else if(mode == "RainyDay")
		{
			PlayerPrefs.SetString ("Mode", "RainyDay");

		}
		else if(mode == "RainyNight")
		{
			PlayerPrefs.SetString ("Mode", "RainyNight");

		}

		mode_selection.SetActive (false);
		chapter_selection.SetActive (true);

	}

	public void ChapterSelection(string chapter)
	{
		soundManagerGamePlay.instance.playButtonClickedSound();
		// An unmatched chapter string does nothing beyond the click sound.
		if (chapter == "Free_Mode") {
			PlayerPrefs.SetString ("Chapter", "Free_Mode");

			PlayFreeMode ();
		} else if (chapter == "Campain_Mode") {
			PlayerPrefs.SetString ("Chapter", "Campain_Mode");
			chapter_selection.SetActive (false);
			level_selection.SetActive (true);
			inLevelSelection = true;
			level_selection_initaliztion ();
		}



	}

	public void PrivacyPolicyButton(){

		soundManagerGamePlay.instance.playButtonClickedSound();
		PrivacyDialog.SetActive (true);
	}


	public void AD_Button()
	{
		soundManagerGamePlay.instance.playButtonClickedSound();

		ad.ad_instance.showDefaultAd ();
	}
}
