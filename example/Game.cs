// The two scenes, made in code as a Unity scene file would hold them (no art: materials and clips
// are named blanks), and the commands that stand for a player's clicks, keys, typing and waiting.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the example's two scenes in code and turns one text command at a time into a call on the
/// running game. The static constructor registers the scene builders, which run only when the scene
/// manager loads their index. Start resets the engine and runs one frame. Run carries out one
/// command and then, except after a wait, runs one more frame so the game reacts to it.
/// </summary>
public static class Game
{
	/// <summary>
	/// Returns the new object already placed under parent (a root object when parent is null) and
	/// shown or hidden as asked; hidden ones stay hidden until a script shows them.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.SetActive(active);
		return g;
	}

	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new() =>
		Make(name, parent, active).AddComponent<T>();

	static void MainMenu()
	{
		var sound = Add<soundManagerGamePlay>("SoundManager");
		sound.MainMenuMusic = Add<AudioSource>("MainMenuMusic", sound.transform);
		sound.SelectionScreenMusic = Add<AudioSource>("SelectionScreenMusic", sound.transform);
		sound.buttonClicked = Add<AudioSource>("ButtonClicked", sound.transform);
		sound.levelComplete = Add<AudioSource>("LevelComplete", sound.transform);
		sound.levelFail = Add<AudioSource>("LevelFail", sound.transform);
		sound.gp = Add<AudioSource>("GameplayMusic", sound.transform);
		sound.objDialogue = Add<AudioSource>("DialogueSound", sound.transform);
		sound.musicBar = Add<Slider>("MusicSlider", sound.transform);
		sound.soundBar = Add<Slider>("SoundSlider", sound.transform);

		var ads = Add<ad>("Ads");
		ads.UnityAd_ID = "1234567";
		ads.PrivacyPolicy = Make("PrivacyDialog", ads.transform, false);

		var menu = Add<Menus_Script_Handler>("MenuHandler");
		menu.main_menu_screen = Make("MainMenu", menu.transform);
		menu.mode_selection = Make("ModeSelection", menu.transform, false);
		menu.chapter_selection = Make("ChapterSelection", menu.transform, false);
		menu.level_selection = Make("LevelSelection", menu.transform, false);
		menu.loadingScreenObject = Make("LoadingScreen", menu.transform, false);
		menu.Setting = Make("Settings", menu.transform, false);
		menu.RateusDialoge = Make("RateUsDialog", menu.transform, false);
		// This is the same object as the ads' PrivacyPolicy, so showing or hiding it from either
		// script acts on one dialog.
		menu.PrivacyDialog = ads.PrivacyPolicy;
		// Five level buttons, all locked at first. Each gets its Label child first and its lock
		// image second, so transform.GetChild(1) on a button is its lock.
		menu.level = Enumerable.Range(1, 5).Select(n => {
			var button = Add<Button>("LevelButton" + n, menu.level_selection.transform);
			button.interactable = false;
			Make("Label", button.transform);
			Add<Image>("Lock" + n, button.transform);
			return button.gameObject;
		}).ToArray();

		var info = Add<PlayerInfoScript>("PlayerInfoDialog");
		info.nameInput = Add<InputField>("NameInput", info.transform);
		info.ageInput = Add<InputField>("AgeInput", info.transform);
		info.statusTXT = Make("StatusText", info.transform, false);
		info.select = Add<Button>("SelectButton", info.transform);
		info.select.interactable = false;
		// The license button sits on the main menu screen rather than in the info dialog, so it
		// stays in view when the dialog hides.
		info.License = Add<Button>("LicenseButton", menu.main_menu_screen.transform);
	}

	static void Level1()
	{
		var weather = Add<WeatherSystem>("WeatherSystem");
		weather.day_skybox = new Material("DaySkybox");
		weather.night_skybox = new Material("NightSkybox");
		weather.rainy_day = new Material("RainyDaySkybox");
		weather.Directional_Lights = new[] { Make("DirectionalLight1"), Make("DirectionalLight2") };
		// This is the sky the level starts with, and the one it keeps if nothing changes it.
		RenderSettings.skybox = new Material("Default-Skybox");

		Add<Rain_Handler_Script>("Rain");

		var free = Add<FreeModeManager>("FreeModeManager");
		free.gameObject.AddComponent<ParkingManager>();
		free.timeLimit = true;
		free.minutes = 1;
		free.SpwanPoint = Enumerable.Range(1, 11).Select(n => Make("SpawnPoint" + n, null, false)).ToArray();
		free._text = Add<Text>("TimerText");
		free.TimeDownMenu = free.TimerCountMen = Make("TimerMenu", null, false);
		free.FinishMenu = Make("FinishMenu", null, false);
		free.Controller = Make("Controller");
		free.CountDownText = Add<Text>("CountDownText");
		free.clipSucces = new AudioClip("Success");
		free.clipLost = new AudioClip("Lost");

		var car = Make("PlayerCar");
		// The tag lets FindGameObjectWithTag("Player") reach the car and its Rigidbody.
		car.tag = "Player";
		car.AddComponent<Rigidbody>();

		var coins = Add<LetterTyping>("CoinsText");
		coins.MyText = coins.gameObject.AddComponent<Text>();
	}

	static Game()
	{
		// List order is build order: Main_Menu is index 0, which Restart loads, and Level1 is
		// index 1.
		SceneManager.scenes.Add(("Main_Menu", MainMenu));
		SceneManager.scenes.Add(("Level1", Level1));
	}

	// Starts the game afresh: scene 0 loads and its first frame runs.
	public static void Start()
	{
		SceneManager.Restart();
		SceneManager.Frame();
	}

	// One command: "Class.method [argument]", "type OBJECT TEXT", "key KEY" or "wait SECONDS".
	public static void Run(string line)
	{
		// The split makes at most three parts, so the text after "type OBJECT" keeps its spaces.
		// "type NameInput " trims to two words, and the field is then set to an empty string.
		var words = line.Trim().Split(' ', 3);
		if (words[0] == "wait") {
			SceneManager.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
			return;
		}
		if (words[0] == "type")
			GameObject.Find(words[1]).GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
		else if (words[0] == "key")
			Input.Press(Enum.Parse<KeyCode>(words[1]));
		else {
			// For a call, the class is looked up in the assembly that holds ad. The first
			// component of that class on an active object receives the call, and the method is
			// found by its public name.
			var name = words[0].Split('.');
			var component = UnityEngine.Object.FindObjectOfType(typeof(ad).Assembly.GetType(name[0]));
			var method = component.GetType().GetMethod(name[1]);
			// Every parameter receives the same one argument, converted to its type with invariant
			// culture; for example, "musicValueChanged 0.3" gives 0.3 to a float parameter. A
			// method without parameters needs no argument, because words[1] is then never read.
			var arguments = method.GetParameters().Select(p => Convert.ChangeType(words[1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
			var result = method.Invoke(component, arguments);
			if (method.ReturnType != typeof(void))
				Console.WriteLine(words[0] + " returns " + result);
		}
		// The frame lets Update see a key pressed by the command, and then clears it; it also runs
		// Start on objects the command showed or loaded.
		SceneManager.Frame();
	}
}
