/*
 * Hosts the game scripts at the console: it builds the menu or a level scene by hand, then turns
 * each input line into taps, frame steps, eaten targets, trigger messages or a state dump. After
 * each command, Run carries out any scene load a script asked for, so scenes change only between
 * commands.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Does the engine's part: holds the scenes, runs the frames and turns typed commands into taps and contacts.
public static class Program {
	public static void Main () {
		Screen.width = 1920;
		Screen.height = 1200;
		// The menu is built first, and the loop then runs each line until standard input ends.
		Run("load SharkMenuFinal");
		for (string line; (line = Console.ReadLine()) != null; )
			Run(line);
	}

	public static void Run (string line) {
		// Only the first space splits, so "click Btn_Play" gives the command and a name, and an
		// argument may keep its own spaces; a bare command leaves arg null.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : null;
		try {
			switch (words[0]) {
				// click hands over the object found by name, which is null when it is missing or
				// inactive; press uses the overload that takes the name alone.
				case "click": ClickEventManager.CheckGUIClick(arg, GameObject.Find(arg)); break;
				case "press": ClickEventManager.CheckGUIClick(arg); break;
				case "wait":
					// Time runs in steps of 0.1 s: "wait 1.25" rounds 12.5 to 12 frames, and a
					// zero or negative value runs none.
					for (int i = (int)Math.Round(float.Parse(arg) * 10); i > 0; i--)
						Engine.Frame(0.1f);
					break;
				case "eat":
					// Stands in for eating one target: it counts the target and adds the argument
					// to the level score.
					GameManager.TargetsFinished++;
					PlayerPrefs.SetInt("LevelScore", PlayerPrefs.GetInt("LevelScore") + int.Parse(arg));
					break;
				case "enter": case "stay": case "exit":
					var seabed = GameObject.Find("Seabed");
					seabed.tag = arg;
					// The seabed is retagged with the argument first, so the sensor sees the tag
					// under test; "enter" becomes the message OnTriggerEnter.
					GameObject.Find("GroundSensor").SendMessage("OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), seabed.GetComponent<Collider>());
					break;
				case "splash": GameObject.Find("Splash").GetComponent<GuiTextureAnimation>().SplashNow(); break;
				case "load": Load(arg); break;
				case "show": Show(); break;
			}
			// Application.LoadLevel only records the name, so the load is carried out here once
			// the command has finished.
			if (Application.requestedLevel != null)
				Load(Application.requestedLevel);
		} catch (Exception e) {
			// Reflection calls wrap script exceptions, so the innermost message is printed and the
			// loop goes on.
			Console.WriteLine("error: " + e.GetBaseException().Message);
		}
	}

	/// <summary>
	/// Engine.Load empties the scene first; only the menu and scenes named Level... are rebuilt,
	/// and any other name leaves an empty scene without an ads manager.
	/// </summary>
	static void Load (string scene) {
		Engine.Load(scene);
		if (scene == "SharkMenuFinal")
			Menu();
		else if (scene.StartsWith("Level"))
			Level();
		else {
			Console.WriteLine("scene " + scene + " is not held here");
			return;
		}
		Add<OBMENOAdsManager>("AdsManager");
	}

	static void Menu () {
		var menu = Add<MenuManager>("MenuManager");
		menu._menuPage = new GameObject("MenuPage");
		menu._settingsPage = Hidden("SettingsPage");
		menu._themePage = Hidden("ThemePage");
		menu._sharkSelectionPage = Hidden("SharkSelectionPage");
		// There are six sharks; the first two cost nothing and get no buy button, while indexes 2
		// to 5 each get a hidden one.
		menu._sharkPrices = new[] { 0, 0, 1000, 2000, 3000, 5000 };
		menu._sharks = new GameObject[6];
		menu._buyButtons = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			menu._sharks[i] = new GameObject("Shark" + i);
			menu._sharks[i].SetActive(i == MenuManager._sharkNumber);
			if (i > 1)
				menu._buyButtons[i] = Hidden("Btn_buy" + i);
		}
		var camera = Add<CameraEffect>("MenuCamera");
		camera._menuView = View("MenuView", 0);
		camera._storeView = View("StoreView", -50);
		camera._themeView = View("ThemeView", 50);
		var levels = Add<CamLevelSelection>("LevelSelectionCamera");
		// The island views sit at x = 100, 200 … 500 for LevelView1 to LevelView5.
		levels._levelViews = Enumerable.Range(1, 5).Select(i => View("LevelView" + i, 100 * i)).ToArray();
		Animation("Loading", true);
	}

	static void Level () {
		PlayerPrefs.SetInt("LevelScore", 0);
		var game = Add<GameManager>("GameManager");
		game.CongratsBoard = Add<GUITexture>("CongratsBoard");
		game.NextButton = Add<GUITexture>("NextButton");
		game.Share = Add<GUITexture>("Share");
		game.WishBoard = new GameObject("WishBoard");
		game._LevelWinPage = Hidden("LevelWinPage").AddComponent<UIparent>();
		game.ScoreText = Add<GUIText>("ScoreText");
		game.TotalScore = Add<GUIText>("TotalScore");
		game.BonusScore = Add<GUIText>("BonusScore");
		Add<GUIText>("ScoreHUD");
		Add<GUIText>("CounterText");
		new GameObject("Controlls");
		// Each is tagged with its own name, so scripts can find it by tag.
		foreach (var tag in new[] { "PeopleScream", "LevelFailMusic", "WinMusic" })
			Add<AudioSource>(tag).gameObject.tag = tag;
		GameObject.Find("PeopleScream").audio.Play();
		Add<TimeManager>("TimeManager")._levelTime = 60;
		Add<GameManagerUW>("GameManagerUW")._pausePage = Hidden("PausePage");
		var pause = Add<PauseGame>("PauseGame");
		pause._pauseScreen = Hidden("PauseScreen");
		pause._hud = new GameObject("HealthBarObjs");
		Add<GroundDetection>("GroundSensor")._sharkScript = Add<SharkController>("Shark");
		Add<Collider>("Seabed");
		Animation("Splash", false).guiTexture.pixelInset = new Rect(0, 0, 400, 300);
	}

	static T Add<T> (string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	static GameObject Hidden (string name) {
		var page = new GameObject(name);
		page.SetActive(false);
		return page;
	}

	static Transform View (string name, float x) {
		var view = new GameObject(name).transform;
		view.position = new Vector3(x, 0, 0);
		return view;
	}

	static GuiTextureAnimation Animation (string name, bool loop) {
		var animation = Add<GuiTextureAnimation>(name);
		animation.gameObject.AddComponent<GUITexture>();
		animation._target = animation.gameObject;
		animation.loopAnim = loop;
		animation._loading = Enumerable.Range(1, 3).Select(i => new Texture { name = name + i }).ToArray();
		return animation;
	}

	static void Show () {
		foreach (var o in Engine.Objects)
			Console.WriteLine(o.name + (o.activeSelf ? "" : " (inactive)") + string.Concat(o.components.Select(Describe)));
		Console.WriteLine("timeScale " + Time.timeScale);
		foreach (var pref in PlayerPrefs.values)
			Console.WriteLine(pref.Key + " " + pref.Value);
		foreach (var field in typeof(StaticVariables).GetFields(BindingFlags.Static | BindingFlags.Public))
			Console.WriteLine(field.Name + " " + field.GetValue(null));
	}

	static string Describe (Component c) {
		switch (c) {
			case MonoBehaviour b:
				// A script shows its type and each public field of a primitive type, e.g. "
				// TimeManager _levelTime=60".
				return " " + b.GetType().Name + string.Concat(b.GetType().GetFields().Where(f => f.FieldType.IsPrimitive).Select(f => " " + f.Name + "=" + f.GetValue(b)));
			case GUIText t: return " text=" + t.text;
			case GUITexture t: return " texture=" + t.texture?.name + " " + t.pixelInset;
			case AudioSource a: return a.isPlaying ? " playing" : " silent";
			case Transform t: return t.position == default ? "" : " " + t.position;
		}
		return "";
	}
}
