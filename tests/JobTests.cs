/*
 * Drives the program through the same text commands a console user would type, then checks the
 * scripts' effects on objects, statics, PlayerPrefs and the log. The constructor gives each test a
 * fresh start: statics are put back, collections are emptied, console output is captured and Main
 * runs with empty input, so every test opens on the menu scene. Play returns only the output of
 * its own commands, and Each reads a value after every single command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static state, so each test starts the program afresh from the statics' first values.
public class JobTests {
	/// <summary>
	/// Taken once, when the class is first used, from each static field that is neither constant
	/// nor readonly in the assemblies of these types.
	/// </summary>
	static readonly Dictionary<FieldInfo, object> initial = new[] { typeof(Engine), typeof(GameManager), typeof(Program) }
		.SelectMany(t => t.Assembly.GetTypes()).SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
	readonly StringWriter output = new StringWriter();

	public JobTests () {
		foreach (var (field, value) in initial) {
			// A field holding a list or dictionary gets back the same object the scripts have been
			// filling, so that object is also emptied.
			field.SetValue(null, value);
			(value as IList)?.Clear();
			(value as IDictionary)?.Clear();
		}
		Console.SetOut(output);
		Console.SetIn(new StringReader(""));
		Program.Main();
	}

	string Play (string commands) {
		int start = output.GetStringBuilder().Length;
		foreach (var line in commands.Split(';'))
			Program.Run(line);
		return output.ToString().Substring(start);
	}

	T[] Each<T> (string commands, Func<T> read) => commands.Split(';').Select(c => { Play(c); return read(); }).ToArray();
	static GameObject Obj (string name) => Engine.Objects.Find(o => o.name == name);
	static bool On (string name) => Obj(name).activeSelf;
	static string Text (string name) => Obj(name).guiText.text;
	static int Count (string log, string line) => log.Split('\n').Count(l => l == line);
	static int Cash => PlayerPrefs.GetInt(SharkGameEnum._inGameCash);
	/// <summary>
	/// wait 0.1 lets Start run, three eats meet the target of 3 that a fresh start gives, and wait
	/// 1.2 covers the win steps that run later.
	/// </summary>
	const string Complete = "wait 0.1; eat 0; eat 0; eat 0; wait 1.2";

	[Fact]
	public void LevelStartSetsTargetLevelBoardAndAd () {
		var log = Play("load Level3; wait 0.1");
		var game = GameManager._gameManagerScript;
		// Level3 from fresh statics: the target stays 3 and _limitInc goes from 4 to 5.
		Assert.Equal((3, 3, 3, 5), (game.LevelTarget, game.CurrentLevel, PlayerPrefs.GetInt("Level"), StaticVariables._limitInc));
		Assert.Equal((new Rect(0, 0, 1278, 909), new Vector3(0.2f, 0.15f, 0)), (game.CongratsBoard.pixelInset, game.CongratsBoard.transform.position));
		Assert.Equal(1, Count(log, "ad: GAME_PLAY"));
	}

	[Fact]
	public void FreshTargetRunsFromPreviousToLimitWhichGrowsToFifteenAndRetryKeepsIt () {
		StaticVariables._presentKillTask = 5;
		StaticVariables._limitInc = 9;
		Play("load Level1; wait 0.1");
		// With a previous target of 5 and a limit of 9, the new target lies in 5..8, the limit
		// becomes 10 and the target is stored as the next previous one.
		Assert.InRange(GameManager._gameManagerScript.LevelTarget, 5, 8);
		Assert.Equal((10, GameManager._gameManagerScript.LevelTarget), (StaticVariables._limitInc, StaticVariables._presentKillTask));
		StaticVariables._limitInc = 15;
		var afterLimit = Enumerable.Range(0, 20).Select(i => {
			StaticVariables._presentKillTask = 14;
			Play("load Level1; wait 0.1");
			return GameManager._gameManagerScript.LevelTarget;
		}).ToArray();
		// Once the limit is 15 it stops growing and targets fall in 3..14; twenty draws make a
		// target below 12 all but certain, and a retry then reuses the stored 7.
		Assert.All(afterLimit, target => Assert.InRange(target, 3, 14));
		Assert.Contains(afterLimit, target => target < 12);
		Assert.Equal(15, StaticVariables._limitInc);
		StaticVariables._retryMission = true;
		StaticVariables._presentKillTask = 7;
		Play("load Level1; wait 0.1");
		Assert.Equal((7, 15), (GameManager._gameManagerScript.LevelTarget, StaticVariables._limitInc));
	}

	[Fact]
	public void HudShowsScoreAndEatenOverTarget () {
		Play("load Level1; wait 0.1; eat 120; wait 0.1");
		Assert.Equal(("120", "1/3"), (Text("ScoreHUD"), Text("CounterText")));
	}

	[Fact]
	public void LevelCompleteShowsTheWinPageAndPays () {
		// Three eats score 600 + 600 + 0 = 1200; music, HUD and controls change at once, but the
		// win page appears only after another 1.1 s.
		var log = Play("load Level2; wait 0.1; eat 600; eat 600; eat 0; wait 0.1");
		Assert.Equal((true, false, false, true), (Obj("WinMusic").audio.isPlaying, Obj("PeopleScream").audio.isPlaying, On("HealthBarObjs"), On("Controlls")));
		log += Play("wait 1.1");
		int bonus = GameManager._gameManagerScript.Bonus;
		Assert.Contains(bonus, new[] { 80, 100 });
		// A score of 1200 pays 500 cash, and the island pref becomes the level plus one.
		Assert.Equal((true, false, 3, 500), (On("LevelWinPage"), On("Controlls"), PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked), Cash));
		Assert.Equal(("1200", (1200 + bonus).ToString(), bonus.ToString()), (Text("ScoreText"), Text("TotalScore"), Text("BonusScore")));
		// The popup ad comes with the win, and the plain ad only within the following 1.3 s.
		Assert.Equal((1, 0), (Count(log, "popup ad: LEVEL_COMPLETE"), Count(log, "ad: LEVEL_COMPLETE")));
		Assert.Equal(1, Count(Play("wait 1.3"), "ad: LEVEL_COMPLETE"));
	}

	[Theory]
	[InlineData(0, 250)]
	[InlineData(500, 300)]
	[InlineData(1000, 500)]
	[InlineData(2000, 750)]
	[InlineData(3000, 1000)]
	public void CashTierFollowsTheLevelScore (int score, int cash) {
		Play("load Level1; eat " + score + "; " + Complete);
		Assert.Equal(cash, Cash);
	}

	[Fact]
	public void IslandUnlockOnlyRises () {
		PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, 5);
		Play("load Level2; " + Complete);
		Assert.Equal(5, PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked));
	}

	[Theory]
	[InlineData(1, 1, true)]
	[InlineData(1, 0, false)]
	[InlineData(2, 1, true)]
	[InlineData(3, 0, true)]
	[InlineData(3, 1, false)]
	public void RatingPromptByLevelAndPlayedCount (int level, int played, bool asked) {
		// The counter is set by name, e.g. _lvl3played; the prompt shows up as SHOWRATING in the
		// output.
		typeof(StaticVariables).GetField("_lvl" + level + "played").SetValue(null, played);
		Assert.Equal(asked, Play("load Level" + level + "; " + Complete).Contains("SHOWRATING"));
	}

	[Fact]
	public void TimeRunningOutFailsTheLevelOnceAndForGood () {
		// The 60 s countdown is still above zero after 599 steps of 0.1 s, and the next 0.2 s ends
		// it; _presentKillTask is set to 0 to see the failure put it back to 3.
		Play("load Level1; wait 59.9");
		StaticVariables._presentKillTask = 0;
		var log = Play("wait 0.2");
		Assert.Equal((true, 3), (TimeManager.LevelFailed, StaticVariables._presentKillTask));
		Assert.Equal((true, false, false, false), (Obj("LevelFailMusic").audio.isPlaying, Obj("PeopleScream").audio.isPlaying, On("HealthBarObjs"), On("Controlls")));
		Assert.Equal((1, 0), (Count(log, "popup ad: LEVEL_FAIL"), Count(log, "ad: LEVEL_FAIL")));
		Obj("LevelFailMusic").audio.Stop();
		// A second failure call and three later eats must neither repeat the popup or the music
		// nor complete the level.
		GameManager._gameManagerScript.LevelHasFailed();
		log = Play("wait 0.3; eat 0; eat 0; eat 0; wait 1.1");
		Assert.Equal((1, 0), (Count(log, "ad: LEVEL_FAIL"), Count(log, "popup ad: LEVEL_FAIL")));
		Assert.Equal((false, false, false), (Obj("LevelFailMusic").audio.isPlaying, GameManager.LevelCompleted, On("LevelWinPage")));
	}

	[Fact]
	public void UnderwaterPauseStopsAndRunsTimeThroughBothOverloads () {
		foreach (var tap in new[] { "click", "press" }) {
			// Each pass loads the level afresh, so both taps start unpaused; click passes the
			// button object, press only its name.
			Play("load Level1; wait 0.1; " + tap + " Btn_Pause");
			Assert.Equal((0f, true), (Time.timeScale, On("PausePage")));
			Play(tap + " Btn_Close");
			Assert.Equal((1f, false), (Time.timeScale, On("PausePage")));
		}
	}

	[Fact]
	public void SurfacePauseSwapsScreenAndHudAndHoldsTheCountdown () {
		// With timeScale 0, each frame's deltaTime is 0.1 × 0 = 0, so 61 s of frames leave the
		// countdown untouched until the level is resumed.
		Play("load Level1; wait 0.1; click Btn_PauseSurface; wait 61");
		Assert.Equal((0f, true, false, false), (Time.timeScale, On("PauseScreen"), On("HealthBarObjs"), TimeManager.LevelFailed));
		Play("click Btn_Resume");
		Assert.Equal((1f, false, true), (Time.timeScale, On("PauseScreen"), On("HealthBarObjs")));
		Play("wait 61");
		Assert.True(TimeManager.LevelFailed);
	}

	[Theory]
	[InlineData("Btn_Settings", "SettingsPage", -50, null)]
	[InlineData("Btn_Play", "ThemePage", 50, null)]
	[InlineData("Btn_HomeMenu", "MenuPage", 0, "Home")]
	[InlineData("Btn_BackMenuTheme", "MenuPage", 0, null)]
	[InlineData("Btn_Surface", "SharkSelectionPage", 0, "LevelSelection")]
	[InlineData("Btn_UnderWater", "SharkSelectionPage", 0, "UnderWaterScene")]
	[InlineData("Btn_BackTheme", "ThemePage", 50, null)]
	public void MenuButtonsMoveTheCameraAndShowOnePage (string button, string page, float x, string goToMenu) {
		// Settings is opened first so each button is tested from another page, and exactly one of
		// the four pages may then be active.
		Play("click Btn_Settings; click " + button);
		Assert.Equal(new[] { page }, new[] { "MenuPage", "SettingsPage", "ThemePage", "SharkSelectionPage" }.Where(p => On(p)));
		// The camera goes to the store view at -50, the theme view at 50 or the menu view at 0.
		Assert.Equal((x, goToMenu), (Obj("MenuCamera").transform.position.x, StaticVariables._goToMenu));
	}

	[Fact]
	public void SharkBrowsingStaysWithinTheSixSharks () {
		// Lists the active sharks followed by the index, so [5, 5] means only Shark5 is shown and
		// the index is 5; six taps each way stop at the ends.
		Func<int[]> shown = () => Enumerable.Range(0, 6).Where(i => On("Shark" + i)).Append(MenuManager._sharkNumber).ToArray();
		Assert.Equal(new[] { 5, 5 }, Each(string.Join(";", Enumerable.Repeat("click Btn_NextShark", 6)), shown).Last());
		Assert.Equal(new[] { 0, 0 }, Each(string.Join(";", Enumerable.Repeat("click Btn_PrevShark", 6)), shown).Last());
	}

	[Fact]
	public void BuyingTakesThePriceOnlyWhenTheCashIsThere () {
		PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 1500);
		Play("click Btn_Surface; click Btn_NextShark; click Btn_NextShark");
		Assert.True(On("Btn_buy2"));
		Play("click Btn_buy2");
		Assert.Equal((500, false), (Cash, On("Btn_buy2")));
		Play("click Btn_NextShark; click Btn_buy3");
		Assert.Equal((500, true), (Cash, On("Btn_buy3")));
	}

	[Fact]
	public void SceneButtonsLoadTheScenesTheCodeAsksFor () {
		Play("load Level4; wait 0.1; click Btn_RetryLevel");
		Assert.Equal(("Level4", true), (Application.loadedLevelName, StaticVariables._retryMission));
		Play("click Btn_PauseSurface; click Btn_Retry");
		Assert.Equal(("Level4", 1f), (Application.loadedLevelName, Time.timeScale));
		Play("click Btn_PauseSurface; click Btn_Home");
		Assert.Equal(("LoadingScene", "SharkMenuFinal", 1f), (Application.loadedLevelName, StaticVariables._loadScene, Time.timeScale));
		Play("load Level1; click Btn_SharkSelection");
		Assert.Equal(("LoadingScene", "SharkSelection"), (Application.loadedLevelName, StaticVariables._goToMenu));
	}

	[Theory]
	[InlineData(1, 0, "Level1", 1)]
	[InlineData(5, 1, "Level5", 2)]
	[InlineData(5, 2, "Level6", 2)]
	public void NextLevelReplaysLevelsOneToFiveUntilPlayedTwice (int level, int played, string loads, int playedAfter) {
		var counter = typeof(StaticVariables).GetField("_lvl" + level + "played");
		counter.SetValue(null, played);
		Play("load Level" + level + "; wait 0.1");
		StaticVariables._retryMission = true;
		Play("click Btn_NextLevel");
		// Level 1 or 5 with fewer than two plays reloads itself and counts the play; at two plays
		// level 5 moves on to Level6, and the retry flag is cleared either way.
		Assert.Equal((loads, playedAfter, false), (Application.loadedLevelName, counter.GetValue(null), StaticVariables._retryMission));
	}

	[Fact]
	public void IslandViewsWrapBothWays () {
		var camera = CamLevelSelection._camLSscript.transform;
		// Views sit at x = 100·n; from island 1, Prev wraps to 5 (500), then Next wraps to 1 (100)
		// and goes on to 2 (200).
		Assert.Equal(new[] { 500f, 100f, 200f }, Each("click Btn_PrevIsland; click Btn_NextIsland; click Btn_NextIsland", () => camera.position.x));
	}

	[Fact]
	public void CameraAngleCyclesOneToThree () {
		Assert.Equal(new[] { 2, 3, 1 }, Each("click CameraChange; click CameraChange; click CameraChange", () => StaticVariables._selectedCamAngle));
	}

	[Fact]
	public void ShareAndMoreGamesAskTheAdsServiceWhenItIsInTheScene () {
		var log = Play("click Btn_fb; click Btn_Share; click Btn_MoreGames; click Btn_Promo; click Btn_fbmsg; click Btn_Twt; click Btn_WhatsApp");
		// In the menu, two buttons log a share, one asks for more games and WhatsApp logs its own
		// line; LoadingScene has no ads manager, so the same taps log nothing.
		Assert.Equal((2, 1, 1), (Count(log, "share"), Count(log, "more games"), Count(log, "WhatsApp Pressed")));
		log = Play("load LoadingScene; click Btn_fb; click Btn_MoreGames");
		Assert.Equal((0, 0), (Count(log, "share"), Count(log, "more games")));
	}

	[Fact]
	public void OnlyGroundTaggedCollidersSetAndClearTheGroundState () {
		Play("load Level1");
		var shark = Obj("Shark").GetComponent<SharkController>();
		// Only Ground changes the state: enter Ground sets it, exit Rock keeps it, exit Ground
		// clears it, enter and stay Rock keep it clear, and stay Ground sets it again.
		Assert.Equal(new[] { true, true, false, false, false, true }, Each("enter Ground; exit Rock; exit Ground; enter Rock; stay Rock; stay Ground", () => shark._onGround));
	}

	[Fact]
	public void SplashShowsEachFrameOnceCentredAndLoopStartsAgain () {
		var loading = Obj("Loading").guiTexture;
		// The looping menu animation reaches frame 3 after 0.3 s and is back at frame 1 after 0.1
		// s more; the splash inset of 400 × 300 is centred to -200, -150.
		Assert.Equal(new[] { "Loading3", "Loading1" }, Each("wait 0.3; wait 0.1", () => loading.texture.name));
		Play("load Level1");
		var splash = Obj("Splash").guiTexture;
		Assert.Equal(new[] { "Splash1", "Splash2", "Splash3" }, Each("splash; wait 0.1; wait 0.5", () => splash.texture.name));
		Assert.Equal(new Rect(-200, -150, 400, 300), splash.pixelInset);
	}

	[Fact]
	public void NullUnknownAndOneArgumentMenuNamesChangeNothing () {
		var before = Play("show");
		ClickEventManager.CheckGUIClick(null);
		ClickEventManager.CheckGUIClick(null, null);
		// Unknown names are only echoed, and the one-argument menu names print but change nothing,
		// as the unchanged dump shows.
		Assert.Equal("Nope\nNope\nBtn_Play\nBtn_Settings\nsetting clicked\n", Play("click Nope; press Nope; press Btn_Play; press Btn_Settings"));
		Assert.Equal(before, Play("show"));
	}
}
