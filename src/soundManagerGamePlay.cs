/*
 * Keeps one audio manager alive across scenes. It loads the music and effect volumes from
 * PlayerPrefs on startup and writes them back whenever a slider changes. Each play method copies
 * the stored volume onto its source just before playing, so a change takes effect at the next
 * play.
 */
using UnityEngine;
using UnityEngine.UI;

public class soundManagerGamePlay : MonoBehaviour 
{
	public AudioSource MainMenuMusic;
	public AudioSource SelectionScreenMusic;
	public float musicValue;
	public float soundValue;
	public AudioSource buttonClicked;
	public AudioSource levelComplete;
	public AudioSource levelFail;
	public AudioSource gp;
	public AudioSource objDialogue;

	public Slider musicBar;
	public Slider soundBar;

	public static soundManagerGamePlay instance;

	void Awake ()
	{
		if (!instance) 
		{
			instance = this;
		}
		else
		{
			// A copy from a reloaded scene goes, so the kept manager stays the only one.
			Destroy (gameObject);
			return;
		}
		// Persisting keeps playing music and the loaded volumes through scene changes.
		DontDestroyOnLoad (this);
		musicValue = PlayerPrefs.GetFloat("MusicValue", 0.6f);
		soundValue = PlayerPrefs.GetFloat("FXValue", 0.6f);
	}

	void Start ()
	{
		// The sliders are only synced in the Main_Menu scene; elsewhere they are left alone.
		if(Application.loadedLevelName.Equals("Main_Menu"))
		{
			musicBar.value = musicValue;
			soundBar.value = soundValue;
		}
	}


	public void musicValueChanged(float val)
	{
		musicValue = val;
		PlayerPrefs.SetFloat("MusicValue", musicValue);
		// In Level1 only gp is adjusted; elsewhere both menu tracks are, so music already playing
		// changes at once.
		if (Application.loadedLevelName.Equals ("Level1")) {
			gp.volume = musicValue;
		} else {
			MainMenuMusic.volume = musicValue;
			SelectionScreenMusic.volume = musicValue;
		}
	}
	public void soundValueChanged(float val)
	{
		// Effect volume is only stored here; the next effect played picks it up.
		soundValue = val;

		PlayerPrefs.SetFloat("FXValue", soundValue);
	}

	public void PlayMainMenuMusic()
	{
		MainMenuMusic.volume = musicValue;
		MainMenuMusic.Play ();

	}
	public void PlaySelectionScreenMusic()
	{
		SelectionScreenMusic.volume = musicValue;
		SelectionScreenMusic.Play ();
	}
	public void StopMainMenuMusic()
	{
		MainMenuMusic.Stop ();
	}
	public void StopSelectionScreenMusic()
	{
		SelectionScreenMusic.Stop ();
	}

	public void playGp(bool check)
	{
		if (check) {
			gp.volume = musicValue;
			gp.Play ();
		} else {
			gp.Pause ();
		}
	}
	public void dialogueBoxSound()
	{
		objDialogue.volume = soundValue;
		objDialogue.Play ();
	}

	public void playButtonClickedSound()
	{
		buttonClicked.volume = soundValue;
		buttonClicked.Play ();
	}

	public void playLevelComplete()
	{
		levelComplete.volume = soundValue;
		levelComplete.Play ();
	}

	public void playLevelFail()
	{
		levelFail.volume = soundValue;
		levelFail.Play ();
	}

}
