// One test for each job of the game, run through the example's scenes with the commands a player
// types, then the rules those jobs rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test drives the game through the same static engine, console and preferences file, which
/// is why the assembly attribute runs tests one at a time.
/// </summary>
public class JobTests
{
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit makes a new instance for every test, so each test starts with no saved preferences and
	/// a fresh capture of everything printed; the test's start call then resets the engine.
	/// </summary>
	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	/// <summary>
	/// Each command goes through Game.Run, so each command that is not a wait is followed by one
	/// frame.
	/// </summary>
	static void Run(params string[] commands) => Array.ForEach(commands, Game.Run);

	/// <summary>
	/// Gives the first component of T on an active object, or null. The cast goes through object
	/// because FindObjectOfType returns UnityEngine.Object.
	/// </summary>
	static T Live<T>() => (T)(object)UnityEngine.Object.FindObjectOfType(typeof(T));

	static Menus_Script_Handler Menu => Live<Menus_Script_Handler>();

	static soundManagerGamePlay Sound => soundManagerGamePlay.instance;

	/// <summary>
	/// TrimEntries also drops the carriage return that Console.WriteLine adds on Windows, so lines
	/// compare equal to plain strings.
	/// </summary>
	string[] Lines => output.ToString().Split('\n', StringSplitOptions.TrimEntries);

	[Fact]
	public void StartTheGame()
	{
		// These values are saved before the start, so the start must read them: 0.3 lands on the
		// menu track and the music slider, and 0.8 on the sound slider.
		PlayerPrefs.SetFloat("MusicValue", 0.3f);
		PlayerPrefs.SetFloat("FXValue", 0.8f);
		// Set away from its default to check that starting the game puts it back to 1.
		Time.timeScale = 0.5f;
		Game.Start();
		Assert.Equal(1, Time.timeScale);
		Assert.True(Sound.MainMenuMusic.isPlaying);
		Assert.Equal(0.3f, Sound.MainMenuMusic.volume);
		Assert.Equal(0.3f, Sound.musicBar.value);
		Assert.Equal(0.8f, Sound.soundBar.value);
		Assert.True(Menu.PrivacyDialog.activeSelf);
		Assert.True(ad.ad_instance.Advertisment_Available());
		// Back in Main_Menu, the kept sound manager stays the only one: no copy sets a second pair of sliders.
		Run("Menus_Script_Handler.ChapterSelection Free_Mode");
		SceneManager.LoadScene(0);
		SceneManager.Frame();
		Assert.Single(Lines, "MusicSlider: value 0.3");
	}

	[Fact]
	public void ThePrivacyDialogShowsUntilItIsAccepted()
	{
		Game.Start();
		Run("ad.Deny_PrivacyPolicy");
		Assert.False(Menu.PrivacyDialog.activeSelf);
		// Deny only hides the dialog without saving, so a new start shows it again. Accepting
		// saves PrivacyDialog as 1, and later starts keep the dialog hidden until the privacy
		// button shows it.
		Game.Start();
		Assert.True(Menu.PrivacyDialog.activeSelf);
		Run("ad.Link_PrivacyPolicy", "ad.Accept_PrivacyPolicy");
		Assert.Contains("open https://studio.example/privacy-policy", Lines);
		Assert.Equal(1, PlayerPrefs.GetInt("PrivacyDialog"));
		Assert.False(Menu.PrivacyDialog.activeSelf);
		Game.Start();
		Assert.False(Menu.PrivacyDialog.activeSelf);
		Run("Menus_Script_Handler.PrivacyPolicyButton");
		Assert.True(Menu.PrivacyDialog.activeSelf);
	}

	[Fact]
	public void SettingsAndVolumes()
	{
		Game.Start();
		Run("Menus_Script_Handler.SettingClicked");
		Assert.True(Menu.Setting.activeSelf);
		Run("Menus_Script_Handler.SettingClickedOff", "soundManagerGamePlay.musicValueChanged 0.3", "soundManagerGamePlay.soundValueChanged 0.2");
		Assert.False(Menu.Setting.activeSelf);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("MusicValue"));
		Assert.Equal(0.3f, Sound.MainMenuMusic.volume);
		Assert.Equal(0.3f, Sound.SelectionScreenMusic.volume);
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("FXValue"));
		// The click source keeps its earlier 0.6 after the sound slider moves; the new 0.2 reaches
		// it only when the settings open again.
		Assert.Equal(0.6f, Sound.buttonClicked.volume);
		Run("Menus_Script_Handler.SettingClicked");
		Assert.Equal(0.2f, Sound.buttonClicked.volume);
	}

	[Fact]
	public void InLevel1TheMusicValueIsSetOnTheGameplayTrackOnly()
	{
		Game.Start();
		Run("Menus_Script_Handler.ChapterSelection Free_Mode", "soundManagerGamePlay.musicValueChanged 0.3");
		// Within Level1 the music value goes to the gameplay track, while the kept menu track
		// stays at 0.6.
		Assert.Equal(0.3f, Sound.gp.volume);
		Assert.Equal(0.6f, Sound.MainMenuMusic.volume);
	}

	[Fact]
	public void RateUs()
	{
		Game.Start();
		Run("Menus_Script_Handler.SettingClicked", "Menus_Script_Handler.rateUSButton");
		Assert.False(Menu.Setting.activeSelf);
		Assert.True(Menu.RateusDialoge.activeSelf);
		Run("Menus_Script_Handler.rateUSLink", "Menus_Script_Handler.not_now_rate");
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.examplegames.realistic.car.parking.driving.test.simulator", Lines);
		Assert.False(Menu.RateusDialoge.activeSelf);
	}

	[Fact]
	public void MoreGames()
	{
		Game.Start();
		Run("Menus_Script_Handler.MoreGamesClicked");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Games", Lines);
	}

	[Fact]
	public void Play()
	{
		Game.Start();
		Run("Menus_Script_Handler.playButton");
		Assert.False(Sound.MainMenuMusic.isPlaying);
		Assert.True(Sound.SelectionScreenMusic.isPlaying);
		Assert.False(Menu.main_menu_screen.activeSelf);
		Assert.True(Menu.mode_selection.activeSelf);
	}

	[Fact]
	public void ChooseTheWeatherMode()
	{
		Game.Start();
		Run("Menus_Script_Handler.playButton", "Menus_Script_Handler.ModeSelection Night");
		Assert.Equal("Night", PlayerPrefs.GetString("Mode"));
		Assert.False(Menu.mode_selection.activeSelf);
		Assert.True(Menu.chapter_selection.activeSelf);
	}

	[Fact]
	public void AnUnknownModeKeepsTheSavedOneAndMovesOn()
	{
		PlayerPrefs.SetString("Mode", "RainyDay");
		Game.Start();
		// A mode the menu does not know is not saved, yet the chapter screen still opens.
		Run("Menus_Script_Handler.ModeSelection Foggy");
		Assert.Equal("RainyDay", PlayerPrefs.GetString("Mode"));
		Assert.True(Menu.chapter_selection.activeSelf);
	}

	[Fact]
	public void ChooseFreeMode()
	{
		Game.Start();
		Run("Menus_Script_Handler.ChapterSelection Free_Mode");
		Assert.Equal("Free_Mode", PlayerPrefs.GetString("Chapter"));
		Assert.Contains("LoadingScreen: shown", Lines);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(2, 3)]
	[InlineData(9, 5)]
	public void CampaignModeUnlocksTheButtonsUpToUnlockLevelAndNoFurther(int unlockLevel, int unlocked)
	{
		PlayerPrefs.SetInt("unlockLevel", unlockLevel);
		Game.Start();
		Run("Menus_Script_Handler.ChapterSelection Campain_Mode");
		Assert.Equal("Campain_Mode", PlayerPrefs.GetString("Chapter"));
		Assert.True(Menu.level_selection.activeSelf);
		// With unlockLevel 2, the first three buttons open (indices 0 to 2). With 9, all five
		// open, since there are only five buttons. GetChild(1) is each button's lock image, which
		// shows exactly on the locked ones.
		for (int i = 0; i < Menu.level.Length; i++) {
			Assert.Equal(i >= unlocked, Menu.level[i].transform.GetChild(1).gameObject.activeSelf);
			Assert.Equal(i < unlocked, Menu.level[i].GetComponent<UnityEngine.UI.Button>().interactable);
		}
	}

	[Fact]
	public void BackFromLevelSelection()
	{
		Game.Start();
		// Going back from level selection returns to chapter selection and swaps the selection
		// music for the menu music.
		Run("Menus_Script_Handler.playButton", "Menus_Script_Handler.ModeSelection Day", "Menus_Script_Handler.ChapterSelection Campain_Mode", "Menus_Script_Handler.backButton");
		Assert.True(Menu.chapter_selection.activeSelf);
		Assert.False(Menu.level_selection.activeSelf);
		Assert.True(Sound.MainMenuMusic.isPlaying);
		Assert.False(Sound.SelectionScreenMusic.isPlaying);
	}

	[Fact]
	public void PlayALevelShowsAnAdOnEveryOtherStart()
	{
		Game.Start();
		Run("Menus_Script_Handler.PlayLevel 3");
		Assert.Equal(3, PlayerPrefs.GetInt("LevelID"));
		Assert.Equal(1, PlayerPrefs.GetInt("LSS_ADD"));
		Assert.Contains("LoadingScreen: shown", Lines);
		Assert.Equal("Level1", Application.loadedLevelName);
		// Game.Start keeps the preferences file, so the second play sees LSS_ADD at 1, sets it to
		// 0 and shows the one ad that the whole output holds.
		Game.Start();
		Run("Menus_Script_Handler.PlayLevel 2");
		Assert.Equal(0, PlayerPrefs.GetInt("LSS_ADD"));
		Assert.Single(Lines, "ad shown");
	}

	[Fact]
	public void AdButton()
	{
		Game.Start();
		Run("Menus_Script_Handler.AD_Button");
		Assert.Contains("ad shown", Lines);
	}

	[Fact]
	public void ARewardedAdPaysFiftyCoins()
	{
		PlayerPrefs.SetInt("Coins", 120);
		Game.Start();
		Run("ad.Advertisment_Available", "ad.showRewardedAd");
		Assert.Contains("ad.Advertisment_Available returns True", Lines);
		// The 120 saved coins plus 50 for a rewarded ad watched to the end gives 170.
		Assert.Equal(170, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void AdsThatAreNotReadyAreLoggedAsFailuresAndPayNothing()
	{
		PlayerPrefs.SetInt("Coins", 120);
		// Restart loads and wakes the menu but runs no frame, and without that frame the ads are
		// not ready. Both calls log the failure, and no coins are paid.
		SceneManager.Restart();
		Assert.False(ad.ad_instance.Advertisment_Available());
		ad.ad_instance.showRewardedAd();
		ad.ad_instance.showDefaultAd();
		Assert.Equal(2, Lines.Count(line => line == "error: The ad failed to be shown."));
		Assert.DoesNotContain("ad shown", Lines);
		Assert.Equal(120, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void EscapeQuits()
	{
		Game.Start();
		// The key is pressed, and then Run's frame lets the game see it and quit.
		Run("key Escape");
		Assert.True(Application.hasQuit);
	}

	[Theory]
	[InlineData("RainyNight", "NightSkybox", false)]
	[InlineData("Foggy", "Default-Skybox", true)]
	public void TheWeatherFollowsTheModeAndAnUnknownOneKeepsTheScenes(string mode, string skybox, bool lights)
	{
		PlayerPrefs.SetString("Mode", mode);
		Game.Start();
		Run("Menus_Script_Handler.ChapterSelection Free_Mode");
		// RainyNight sets the night sky and turns both lights off. Foggy matches no mode, so the
		// sky Level1 set stays, and so do the lights that were on.
		Assert.Equal(skybox, RenderSettings.skybox.name);
		Assert.All(Live<WeatherSystem>().Directional_Lights, light => Assert.Equal(lights, light.activeSelf));
	}

	[Theory]
	[InlineData("RainyDay", true)]
	[InlineData("Day", false)]
	public void RainShowsOnlyInRainyModes(string mode, bool rain)
	{
		PlayerPrefs.SetString("Mode", mode);
		Game.Start();
		Run("Menus_Script_Handler.ChapterSelection Free_Mode");
		// Find sees only live, active objects, so rain that was hidden or destroyed gives null.
		Assert.Equal(rain, GameObject.Find("Rain") != null);
	}

	[Fact]
	public void TheFreeModeTimerRunsOutOnce()
	{
		Game.Start();
		Run("Menus_Script_Handler.ChapterSelection Free_Mode");
		var free = FreeModeManager.FreeMode_Instance;
		// Of the eleven hidden spawn points, exactly one is shown once the level starts.
		Assert.Single(free.SpwanPoint, point => point.activeSelf);
		Assert.True(free.TimeDownMenu.activeSelf);
		Assert.Equal("01:58", free._text.text);
		// 59.5 seconds are 1904 frames of 1/32 second each, and the timer reads one minute less.
		Run("wait 59.5");
		Assert.Equal("00:58", free._text.text);
		// 65 more seconds run well past zero. The Single checks on the lost clip and the ad show
		// that the end is handled only once while frames go on.
		Run("wait 65");
		Assert.True(free.FinishMenu.activeSelf);
		Assert.False(free.TimerCountMen.activeSelf);
		Assert.False(free.CountDownText.gameObject.activeSelf);
		Assert.False(free.Controller.activeSelf);
		Assert.False(free.GetComponent<ParkingManager>().enabled);
		Assert.True(GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic);
		Assert.Equal("00:00", free._text.text);
		Assert.Single(Lines, "FreeModeManager: plays Lost at volume 1");
		Assert.Single(Lines, "ad shown");
	}

	[Fact]
	public void WithoutATimeLimitTheTimerMenuIsHidden()
	{
		Game.Start();
		SceneManager.LoadScene(1);
		// Set after loading, when Awake has run, but before the next frame runs Start, so Start
		// sees no time limit.
		FreeModeManager.FreeMode_Instance.timeLimit = false;
		Run("wait 1");
		Assert.False(FreeModeManager.FreeMode_Instance.TimeDownMenu.activeSelf);
		Assert.Equal("", FreeModeManager.FreeMode_Instance._text.text);
	}

	[Fact]
	public void CoinsCountUp()
	{
		Game.Start();
		Run("Menus_Script_Handler.ChapterSelection Free_Mode", "LetterTyping.startPrinting 25", "wait 1");
		// Only the coin text and time scale lines are kept, so the order of the count-up in steps
		// of 10 and the scale changes is checked on its own.
		var coins = Lines.Where(line => line.StartsWith("CoinsText") || line.StartsWith("time scale"));
		Assert.Equal(new[] {
			"CoinsText: scale (1.4, 1.4, 1.4)", "CoinsText: text \"+0 Coins \"", "CoinsText: text \"+10 Coins \"",
			"CoinsText: text \"+20 Coins \"", "CoinsText: scale (1, 1, 1)", "time scale 1E-07" }, coins);
	}

	[Fact]
	public void PlayerInfoIsSaved()
	{
		Game.Start();
		var info = Live<PlayerInfoScript>();
		// License starts locked and opens only after a valid submit, which also saves the name,
		// the age and LicenseMenu as 1.
		Assert.False(info.License.interactable);
		Run("type NameInput Ann", "type AgeInput 30", "PlayerInfoScript.SubmitPlayerInfo");
		Assert.Equal("Ann", PlayerPrefs.GetString("PlayerName"));
		Assert.Equal(30, PlayerPrefs.GetInt("PlayerAge"));
		Assert.Equal(1, PlayerPrefs.GetInt("LicenseMenu"));
		Assert.True(info.License.interactable);
		Assert.True(info.select.interactable);
		Assert.False(info.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("", "30")]
	[InlineData("Ann", "")]
	[InlineData("Ann", "thirty")]
	[InlineData("Ann", "0")]
	public void PlayerInfoWithoutANameOrANonzeroAgeIsNotSaved(string name, string age)
	{
		Game.Start();
		var info = Live<PlayerInfoScript>();
		// An empty name trims the command to two words, so the field is set to "". "thirty", "0"
		// and an empty age are all rejected by the submit, so the status shows, the dialog stays
		// and nothing is saved.
		Run("type NameInput " + name, "type AgeInput " + age, "PlayerInfoScript.SubmitPlayerInfo");
		Assert.True(info.statusTXT.activeSelf);
		Assert.True(info.gameObject.activeSelf);
		Assert.False(info.License.interactable);
		Assert.Equal(0, PlayerPrefs.GetInt("LicenseMenu"));
		Assert.Equal("", PlayerPrefs.GetString("PlayerName"));
	}

	[Fact]
	public void ClosingPlayerInfoUnlocksLicenseWithoutSaving()
	{
		Game.Start();
		var info = Live<PlayerInfoScript>();
		// Closing the dialog unlocks License just as a submit does, but saves nothing, even with a
		// name typed.
		Run("type NameInput Ann", "PlayerInfoScript.cross");
		Assert.True(info.License.interactable);
		Assert.False(info.gameObject.activeSelf);
		Assert.Equal("", PlayerPrefs.GetString("PlayerName"));
	}

	[Fact]
	public void GameplaySounds()
	{
		Game.Start();
		Run("soundManagerGamePlay.soundValueChanged 0.4", "soundManagerGamePlay.playGp true");
		Assert.True(Sound.gp.isPlaying);
		// The sound value goes to the effect sources only; the gameplay track keeps 0.6.
		Assert.Equal(0.6f, Sound.gp.volume);
		Run("soundManagerGamePlay.playGp false", "soundManagerGamePlay.dialogueBoxSound", "soundManagerGamePlay.playLevelComplete", "soundManagerGamePlay.playLevelFail");
		Assert.Contains("GameplayMusic: paused", Lines);
		Assert.All(new[] { Sound.objDialogue, Sound.levelComplete, Sound.levelFail }, effect => Assert.True(effect.isPlaying && effect.volume == 0.4f));
		Run("Menus_Script_Handler.playButton", "soundManagerGamePlay.StopMainMenuMusic", "soundManagerGamePlay.StopSelectionScreenMusic");
		Assert.False(Sound.MainMenuMusic.isPlaying || Sound.SelectionScreenMusic.isPlaying);
	}
}
