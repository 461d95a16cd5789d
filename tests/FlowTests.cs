// Through the start: Time Attack's clock, the Tournament's levels and
// checkpoints, pause and the back key, zoom and replay, the game-over choices, the Help demo and the
// stand-in calls, then the rules they rest on.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Each test runs a command script through Start.Run and then checks the output logged after
/// particular commands, fetched with Start.Nth. When a command occurs more than once, the index
/// counts every occurrence in the script, including those inside the constants below.
/// </summary>
public class FlowTests
{
	/// <summary>
	/// Menu ends in "tap Action_Type_", so each mode constant appends a digit: 2 for Arcade, 3 for
	/// Time Attack, 4 for Single Ball and 1 for the Tournament's level screen.
	/// </summary>
	const string Menu = "tap Action_Play; wait 2; tap Action_Type_";
	/// <summary>
	/// Shop holds a "wait 2.5" and a "wait 1", and Menu holds a "wait 2". A test's own first wait 1
	/// or wait 2 after them is therefore the second occurrence for Start.Nth.
	/// </summary>
	const string Shop = "; wait 2.5; tap Action_Play2; wait 1";
	/// <summary>
	/// The wait 4.5 after tapping to play lets the round begin; in the Time Attack test the timer
	/// already reads 00:60 by its end.
	/// </summary>
	const string Arcade = Menu + "2" + Shop + "; tap Action_TapToPlayButton; wait 4.5";
	const string SingleBall = Menu + "4" + Shop + "; tap Action_TapToPlayButton; wait 4.5";
	const string TimeAttack = Menu + "3" + Shop + "; tap Action_TapToPlayButton; wait 4.5";
	const string LevelScreen = Menu + "1" + Shop;
	/// <summary>
	/// Miss lands the thrown ball on the ground. This costs one ball in Arcade and ends a Single
	/// Ball round. Its "wait 2" also counts toward Start.Nth indices.
	/// </summary>
	const string Miss = "; swipe 0 180; wait 1; hit Ground; wait 2";
	/// <summary>
	/// Flawless passes the ball through Up and DummyRing with no Ring or Ground hit. The restart
	/// test scores two of these at 4 each, against 2 for a throw that touches the ring first.
	/// </summary>
	const string Flawless = "; swipe 0 180; wait 1; pass Up; pass DummyRing; wait 0.5";

	/// <summary>A save folder holding these ints; with today's date no daily bonus is paid at launch.</summary>
	static string Saved(string ints, bool today)
	{
		// The date is written as DateTime.Today in the invariant culture, so the text does not
		// depend on the machine's locale.
		string date = today ? "'lastdate': '" + DateTime.Today.ToString(CultureInfo.InvariantCulture) + "'" : "";
		return Start.Saved("{'ints': {" + ints + "}, 'strings': {" + date + "}}");
	}

	/// <summary>
	/// Tests read this file after Run has returned, so the asserts see what the game last saved in
	/// that folder.
	/// </summary>
	static string Prefs(string data) { return File.ReadAllText(Path.Combine(data, "PlayerPrefsX.json")); }

	/// <summary>
	/// For example, Repeat(Flawless, 4) gives four flawless throws in one script string.
	/// </summary>
	static string Repeat(string s, int n) { return string.Concat(Enumerable.Repeat(s, n)); }

	[Fact]
	public void TimeAttack_CountsDownFromSixtyStopsWhilePausedRedInTheLastFiveThenEnds()
	{
		// Pausing for 3 s logs no timer text, so the clock stops. Counting from the 00:60 shown,
		// 0.7 + 0.6 + 51.2 = 52.5 s of play shows 00:07. One more second shows 00:06, still
		// yellow. A further 0.99 s shows 00:05 and turns the text red, and wait 6 runs on to the
		// whistle and game over.
		string output = Start.Run(TimeAttack + "; tap Action_Pause; wait 3; tap Action_Continue; wait 0.7; wait 0.6; wait 51.2; wait 1; wait 0.99; wait 6");
		Assert.Contains("color TimerText (Instance): yellow", Start.Nth(output, "tap Action_TapToPlayButton"));
		Assert.Contains("text TimerText: 00:60", Start.Nth(output, "wait 4.5"));
		Assert.Contains("hidden TimerParent", Start.Nth(output, "tap Action_Pause"));
		Assert.DoesNotContain("TimerText", Start.Nth(output, "wait 3"));
		Assert.Contains("shown TimerParent", Start.Nth(output, "tap Action_Continue"));
		Assert.DoesNotContain("TimerText", Start.Nth(output, "wait 0.7"));
		Assert.Contains("text TimerText: 00:58", Start.Nth(output, "wait 0.6"));
		Assert.Contains("text TimerText: 00:07", Start.Nth(output, "wait 51.2"));
		// This is the second "wait 1", because Shop holds the first.
		string six = Start.Nth(output, "wait 1", 2);
		Assert.Contains("text TimerText: 00:06", six);
		Assert.DoesNotContain("color TimerText (Instance): red", six);
		string five = Start.Nth(output, "wait 0.99");
		Assert.Contains("text TimerText: 00:05", five);
		Assert.Contains("color TimerText (Instance): red", five);
		string end = Start.Nth(output, "wait 6");
		Assert.Contains("sound Whistle", end);
		Assert.Contains("text TimerText: 00:00", end);
		Assert.Contains("shown GameOverItems", end);
		Assert.Contains("hidden TimerParent", end);
		Assert.DoesNotContain("error", output);
	}

	[Fact]
	public void TimeAttack_FlyingThrowIsResetAfterFourSecondsOnlyWhileMoreThanThreeRemain()
	{
		// The first throw is still in flight at 4.4 s, with zoom hidden, and has been reset by 5.0
		// s with the camera back at CamPos. The wait 46.9 brings the clock into its last seconds
		// before the second throw.
		string output = Start.Run(TimeAttack + "; swipe 0 180; wait 4.4; wait 0.6; wait 46.9; swipe 0 180; wait 1.9; wait 3.1; wait 2.5");
		string flying = Start.Nth(output, "wait 4.4");
		Assert.Contains("sound BallThrow", flying);
		Assert.Contains("hidden Action_Zoom", flying);
		Assert.DoesNotContain("shown Action_Zoom", flying);
		string reset = Start.Nth(output, "wait 0.6");
		Assert.Contains("shown Action_Zoom", reset);
		Assert.Contains("moved PlayCamera to CamPos", reset);
		// The second throw would be reset at 00:02: too late, it stays in the air until the end.
		Assert.Contains("sound BallThrow", Start.Nth(output, "wait 1.9"));
		string late = Start.Nth(output, "wait 3.1");
		Assert.Contains("text TimerText: 00:02", late);
		Assert.DoesNotContain("shown Action_Zoom", late);
		Assert.DoesNotContain("moved PlayCamera to CamPos", late);
		// This is the second "wait 2.5", because Shop holds the first; it reaches the end of the
		// round.
		Assert.Contains("shown GameOverItems", Start.Nth(output, "wait 2.5", 2));
	}

	[Fact]
	public void Tournament_LevelsWonGiveStarsAndTheNextLevelWithACheckpointAfterTheThird()
	{
		string data = Start.NewFolder();
		// Each level starts, makes four flawless throws and then waits out the level's clock with
		// wait 16.
		string level = "; tap Action_Levelstart; wait 3.5" + Repeat(Flawless, 4) + "; wait 16";
		// The score carries from level to level. It is 20 after level one, against the next target
		// of 25, and 68 after level three, against level four's target of 55. The third cleared
		// level shows NewChekpoint and saves ChekPoint 1 with lastScore 68.
		string output = Start.Run(LevelScreen + level + level + level, data);
		string first = Start.Nth(output, "wait 16", 1);
		Assert.Contains("text NewTournament: Level Completed", first);
		Assert.Contains("text TournamentLevel: 1", first);
		Assert.Contains("shown StarY0", first);
		Assert.Contains("text CurrentlevelNo: :2", first);
		Assert.Contains("text TargetScore: :25", first);
		Assert.Contains("text YourCurrentSocre: :20", first);
		// Before any level is played, the level screen already offers the start button.
		Assert.Contains("shown Action_Levelstart", Start.Nth(output, "tap Action_Play2"));
		Assert.DoesNotContain("NewChekpoint", first);
		string second = Start.Nth(output, "wait 16", 2);
		Assert.Contains("shown StarY1", second);
		Assert.Contains("text CurrentlevelNo: :3", second);
		Assert.DoesNotContain("NewChekpoint", second);
		string third = Start.Nth(output, "wait 16", 3);
		Assert.Contains("shown NewChekpoint", third);
		Assert.Contains("shown StarY2", third);
		Assert.Contains("text CurrentlevelNo: :4", third);
		Assert.Contains("text TargetScore: :55", third);
		Assert.Contains("text YourCurrentSocre: :68", third);
		Assert.Contains("\"ChekPoint\": 1,", Prefs(data));
		Assert.Contains("\"lastScore\": 68", Prefs(data));
		Assert.DoesNotContain("error", output);
	}

	[Fact]
	public void Tournament_ScoreEqualToTheTargetLosesAndRestartGoesBackToLevelOne()
	{
		// 4 + 4, a miss (no fire), then a plain 2: exactly the level 1 target of 10.
		string output = Start.Run(LevelScreen + "; tap Action_Levelstart; wait 3.5" + Flawless + Flawless
			+ "; swipe 0 180; wait 1; hit Ground; wait 0.5; swipe 0 180; wait 1; hit Ring; pass Up; pass DummyRing; wait 0.5; wait 20"
			+ "; tap Action_Popup_Game_Restart; tap OnOkClicked; wait 1.5; tap Action_Levelstart");
		// DispayScore is shown padded to four digits, here 0010.
		Assert.Contains("text DispayScore: 0010", output);
		// Ten against a target of ten is not enough. The round ends with the whistle and the
		// game-over items, and no Level Completed appears.
		string end = Start.Nth(output, "wait 20");
		Assert.Contains("sound Whistle", end);
		Assert.Contains("shown GameOverItems", end);
		Assert.Contains("text YourScore: 10", end);
		Assert.DoesNotContain("Level Completed", end);
		Assert.DoesNotContain("shown LevelCompatedScreen", end);
		// OK on the restart popup brings back the level screen rather than the tap-to-play button.
		// The second Levelstart tap, the first coming before the level, hides the screen again.
		string restart = Start.Nth(output, "tap OnOkClicked");
		Assert.Contains("shown LevelCompatedScreen", restart);
		string shown = Start.Nth(output, "wait 1.5");
		Assert.Contains("hidden GameOverItems", shown);
		Assert.DoesNotContain("TapToPlay", shown);
		Assert.Contains("hidden LevelCompatedScreen", Start.Nth(output, "tap Action_Levelstart", 2));
	}

	[Fact]
	public void Tournament_CheckpointResumeCostsFiveHundredElseTheCoinOfferAndResetStartsAtLevelOne()
	{
		// No date saved: the launch pays 500, exactly the cost of resuming checkpoint 1 (level 4).
		string paid = Saved("\"money\": 0, \"ChekPoint\": 1, \"lastScore\": 68", false);
		// The resume costs 500 - 500 = 0 coins left. The popup closes and the start button shows,
		// and the level starts from the saved 68 with 00:20 on the clock. The save then holds
		// money 0 and ChekPoint 0.
		string output = Start.Run(LevelScreen + "; tap Action_LevelContinue; wait 0.5; tap Action_YesPopup; wait 0.5; tap Action_Levelstart; wait 3.5", paid);
		string screen = Start.Nth(output, "tap Action_Play2");
		Assert.Contains("text NewTournament: Chekpoint", screen);
		Assert.Contains("text CurrentlevelNo: :4", screen);
		Assert.Contains("text TargetScore: :55", screen);
		Assert.Contains("shown Action_LevelReset", screen);
		Assert.Contains("shown Text_Conformation0", Start.Nth(output, "tap Action_LevelContinue"));
		string yes = Start.Nth(output, "tap Action_YesPopup");
		Assert.Contains("text NoofCoins: 0", yes);
		Assert.Contains("hidden ConformationWindow", yes);
		Assert.Contains("shown Action_Levelstart", yes);
		Assert.Contains("text DispayScore: 68", Start.Nth(output, "tap Action_Levelstart"));
		Assert.Contains("text TimerText: 00:20", Start.Nth(output, "wait 3.5"));
		Assert.Contains("\"money\": 0,", Prefs(paid));
		Assert.Contains("\"ChekPoint\": 0,", Prefs(paid));

		// ChekPoint 2 puts the screen at level 7 with target 100. With today's date no bonus is
		// paid, so 100 coins fall short of the resume. The first Yes swaps in the coin offer text
		// without touching NoofCoins, and the second Yes closes the popup and slides in the coin
		// purchase screen.
		string poor = Saved("\"money\": 100, \"ChekPoint\": 2, \"lastScore\": 99", true);
		string level = "; tap Action_Levelstart; wait 3.5" + Repeat(Flawless, 4) + "; wait 16";
		output = Start.Run(LevelScreen + "; tap Action_LevelContinue; wait 0.5; tap Action_YesPopup; wait 0.5; tap Action_YesPopup; wait 1"
			+ "; tap Action_CoinBack; wait 1; tap Action_LevelReset; wait 0.5; tap Action_YesPopup; wait 0.5" + level + level + level, poor);
		Assert.Contains("text CurrentlevelNo: :7", Start.Nth(output, "tap Action_Play2"));
		Assert.Contains("text TargetScore: :100", Start.Nth(output, "tap Action_Play2"));
		string offer = Start.Nth(output, "tap Action_YesPopup", 1);
		Assert.Contains("shown Text_Conformation2", offer);
		Assert.Contains("hidden Text_Conformation0", offer);
		Assert.DoesNotContain("NoofCoins", offer);
		Assert.Contains("hidden ConformationWindow", Start.Nth(output, "tap Action_YesPopup", 2));
		// This is the second "wait 1", because Shop holds the first.
		Assert.Contains("moved CoinPurchaseScreen to CenterPosition", Start.Nth(output, "wait 1", 2));
		Assert.Contains("shown Text_Conformation1", Start.Nth(output, "tap Action_LevelReset"));
		// The third Yes confirms the reset: level 1, target 10, the continue button hidden and the
		// 100 coins kept.
		string reset = Start.Nth(output, "tap Action_YesPopup", 3);
		Assert.Contains("text CurrentlevelNo: :1", reset);
		Assert.Contains("text TargetScore: 10", reset);
		Assert.Contains("hidden Action_LevelContinue", reset);
		Assert.Contains("\"money\": 100,", Prefs(poor));
		// After the reset, three levels cleared save checkpoint 1 again.
		Assert.Contains("shown NewChekpoint", Start.Nth(output, "wait 16", 3));
		Assert.Contains("\"ChekPoint\": 1,", Prefs(poor));
		Assert.DoesNotContain("error", output);
	}

	[Fact]
	public void Pause_ContinueBackgroundRestartAndMainMenu()
	{
		// The first background comes before any screen is up, so only its echoed "> background"
		// appears. After Miss, the Arcade ball counter goes from 5 to 4.
		string output = Start.Run("background; " + Arcade + "; tap Action_Pause; wait 0.9; tap Action_Continue; wait 0.8" + Miss
			+ "; background; wait 0.7; background; wait 0.6; tap Action_Popup_Game_PauseRestart; tap OnOkClicked; wait 1.5"
			+ "; tap Action_TapToPlayButton; wait 4.4; background; wait 1.1; tap Action_PauseMainMenu; wait 2");
		Assert.Equal("> background", Start.Nth(output, "background", 1).Trim());
		string pause = Start.Nth(output, "tap Action_Pause");
		Assert.Contains("shown PauseScreen", pause);
		Assert.Contains("hidden Action_Pause", pause);
		Assert.Contains("hidden Action_Zoom", pause);
		Assert.Contains("hidden Scoreparent", pause);
		Assert.Contains("moved GameOverScreen to PauseTarDef", Start.Nth(output, "wait 0.9"));
		string resume = Start.Nth(output, "tap Action_Continue");
		Assert.Contains("shown Action_Pause", resume);
		Assert.Contains("shown Scoreparent", resume);
		Assert.Contains("hidden PauseScreen", Start.Nth(output, "wait 0.8"));
		Assert.Contains("sound BallThrow", Start.Nth(output, "wait 1", 2));
		Assert.Contains("text BallCounterText: 4", Start.Nth(output, "hit Ground"));
		// Going to the background mid-round pauses it, like the pause button does.
		Assert.Contains("shown PauseScreen", Start.Nth(output, "background", 2));
		// A second trip to the background while paused changes nothing.
		Assert.Equal("> background", Start.Nth(output, "background", 3).Trim());
		// OK on the pause-restart popup plays BallUpDown on the ball. After 1.5 s the tap-to-play
		// button is back, and the counter again shows 5.
		Assert.Contains("animation BallAnimation1: BallUpDown", Start.Nth(output, "tap OnOkClicked"));
		string restarted = Start.Nth(output, "wait 1.5");
		Assert.Contains("shown Action_TapToPlayButton", restarted);
		Assert.Contains("hidden PauseScreen", restarted);
		Assert.Contains("text BallCounterText: 5", Start.Nth(output, "tap Action_TapToPlayButton", 2));
		Assert.Contains("shown PauseScreen", Start.Nth(output, "background", 4));
		Assert.Contains("camera PlayCamera off", Start.Nth(output, "tap Action_PauseMainMenu"));
		// This is the third wait 2, because Menu and Miss hold the first two.
		string home = Start.Nth(output, "wait 2", 3);
		Assert.Contains("moved HomeScreen to CenterPosition", home);
		Assert.Contains("hidden PauseScreen", home);
		Assert.DoesNotContain("error", output);
	}

	[Fact]
	public void Escape_ClosesTheHomeScreensAndTheModeMenu()
	{
		// Each home screen is opened and then closed with the back key, and the first Escape on
		// the plain home screen moves nothing. BugImage scales to zero by the second wait 0.5. The
		// wait 1 count then runs through the friend list (2nd), settings (4th) and the coin screen
		// (6th).
		string output = Start.Run("key Escape; tap Action_BugShow; wait 0.5; key Escape; wait 0.5; tap Action_LoadFriends; wait 1; key Escape; wait 1"
			+ "; tap Action_Settings; wait 1; key Escape; wait 1; tap Action_Shop; wait 1; key Escape; wait 1; tap Action_Play; wait 2; key Escape; wait 2");
		Assert.DoesNotContain("moved", Start.Nth(output, "key Escape", 1));
		Assert.Contains("scaled BugImage to (0.00, 0.00, 0.00)", Start.Nth(output, "wait 0.5", 2));
		Assert.Contains("moved FriendList to DownPosition", Start.Nth(output, "wait 1", 2));
		Assert.Contains("moved SettingScreen to RightPosition", Start.Nth(output, "wait 1", 4));
		Assert.Contains("hidden Action_CoinBack", Start.Nth(output, "key Escape", 5));
		Assert.Contains("moved CoinPurchaseScreen to DownPosition", Start.Nth(output, "wait 1", 6));
		string menu = Start.Nth(output, "wait 2", 2);
		Assert.Contains("moved MainMenu to UpPosition", menu);
		Assert.Contains("moved HomeScreen to CenterPosition", menu);
		Assert.DoesNotContain("error", output);
	}

	[Fact]
	public void Escape_ClosesTheShopsPopupsCoinScreenMedalAndTheShopItself()
	{
		// In the Arcade ball shop, the first Escape closes the buy confirmation. Confirming the
		// next buy opens the coin screen, which the second Escape closes. The third closes the
		// ball picker and puts back BallTexture0, and the fourth leads home. On the medal wall,
		// Escape hides the medal and shows M_3 again, and the last Escape returns home with the
		// shop camera at its start.
		string output = Start.Run(Menu + "2; wait 2.5; tap Action_BallBtn; wait 1; tap Action_BallChangeBtn_1; wait 0.5; tap Action_Buy; wait 0.5; key Escape"
			+ "; tap Action_Buy; wait 0.5; tap Action_YesPopup; wait 1; key Escape; wait 1; key Escape; wait 1; key Escape; wait 2"
			+ "; tap Action_Achivments; wait 2; tap Action_M_3; wait 1.5; key Escape; wait 1.5; key Escape; wait 2");
		Assert.Contains("hidden ConformationWindow", Start.Nth(output, "key Escape", 1));
		Assert.Contains("hidden Action_CoinBack", Start.Nth(output, "key Escape", 2));
		string ball = Start.Nth(output, "key Escape", 3);
		Assert.Contains("hidden BallChangeBtnParent", ball);
		Assert.Contains("texture BallMainMaterial: BallTexture0", ball);
		Assert.Contains("moved HomeScreen to CenterPosition", Start.Nth(output, "wait 2", 2));
		Assert.Contains("hidden MedalScreen", Start.Nth(output, "key Escape", 5));
		Assert.Contains("shown Action_M_3", Start.Nth(output, "wait 1.5", 2));
		string wall = Start.Nth(output, "wait 2", 4);
		Assert.Contains("moved HomeScreen to CenterPosition", wall);
		Assert.Contains("moved ShopCamera to StartScreenmainpos", wall);
		Assert.DoesNotContain("error", output);
	}

	[Fact]
	public void Escape_PausesAndResumesARoundThenClosesTheMedalGameOverAndLevelScreens()
	{
		// Ball 9 scores 8 a flawless basket: eleven of them pass 100, the bronze medal.
		string data = Saved("\"BallNo9\": 1, \"ballindex\": 9", false);
		// Escape on the tap-to-play screen shows and hides nothing. Once the round runs, Escape
		// pauses it and a second Escape resumes it. The closing Miss ends the round with the medal
		// up, Escape swaps the medal for the game-over items, and a second Escape leaves for home.
		string output = Start.Run(Menu + "4" + Shop + "; key Escape; tap Action_TapToPlayButton; wait 4.5; key Escape; wait 1; key Escape; wait 1"
			+ Repeat(Flawless + "; hit Ground; wait 2", 11) + Miss + "; key Escape; wait 1; key Escape; wait 2", data);
		string tapToPlay = Start.Nth(output, "key Escape", 1);
		Assert.DoesNotContain("shown", tapToPlay);
		Assert.DoesNotContain("hidden", tapToPlay);
		Assert.Contains("shown PauseScreen", Start.Nth(output, "key Escape", 2));
		Assert.Contains("shown Action_Pause", Start.Nth(output, "key Escape", 3));
		Assert.Contains("hidden PauseScreen", Start.Nth(output, "wait 1", 3));
		Assert.Contains("shown MedalScreen", output);
		string medal = Start.Nth(output, "key Escape", 4);
		Assert.Contains("hidden MedalScreen", medal);
		Assert.Contains("shown GameOverItems", medal);
		string over = Start.Nth(output, "key Escape", 5);
		Assert.Contains("camera PlayCamera off", over);
		// This is the fourteenth wait 2: one in Menu, eleven in the repeated throws, one in Miss,
		// then the last.
		Assert.Contains("moved HomeScreen to CenterPosition", Start.Nth(output, "wait 2", 14));

		// In a second run with no folder given, Escape on the Tournament level screen hides it and
		// goes home.
		output = Start.Run(LevelScreen + "; key Escape; wait 2");
		Assert.Contains("hidden LevelCompatedScreen", Start.Nth(output, "key Escape"));
		Assert.Contains("moved HomeScreen to CenterPosition", Start.Nth(output, "wait 2", 2));
		Assert.DoesNotContain("error", output);
	}

	[Fact]
	public void Escape_ClosesTheCheckpointPopups()
	{
		// With 1000 coins, the first Escape only closes the reset confirmation. Paying 500 to
		// resume leaves 500 saved and a starting score of 50.
		string data = Saved("\"money\": 1000, \"ChekPoint\": 1, \"lastScore\": 50", true);
		string output = Start.Run(LevelScreen + "; tap Action_LevelReset; wait 0.5; key Escape; tap Action_LevelContinue; wait 0.5; tap Action_YesPopup; wait 0.5"
			+ "; key Escape; tap Action_Levelstart", data);
		string reset = Start.Nth(output, "key Escape", 1);
		Assert.Contains("hidden ConformationWindow", reset);
		Assert.DoesNotContain("LevelCompatedScreen", reset);
		// After paying, the back key leaves the level screen up and the resume paid.
		Assert.DoesNotContain("LevelCompatedScreen", Start.Nth(output, "key Escape", 2));
		Assert.Contains("text DispayScore: 50", Start.Nth(output, "tap Action_Levelstart"));
		Assert.Contains("\"money\": 500,", Prefs(data));

		// The resume popup is the topmost screen: the back key must close it, not the level screen under it.
		output = Start.Run(LevelScreen + "; tap Action_LevelContinue; wait 0.5; key Escape", Saved("\"money\": 1000, \"ChekPoint\": 1", true));
		string popup = Start.Nth(output, "key Escape");
		Assert.Contains("hidden ConformationWindow", popup);
		Assert.DoesNotContain("hidden LevelCompatedScreen", popup);
	}

	[Fact]
	public void ZoomMovesTheCameraBothWaysAndReplayIsNeverShown()
	{
		// Zoom toggles the camera between CamZoomPos3 and CamPos3. A throw hides the zoom button
		// until the ball lands, and tapping Replay only logs that no such button is shown.
		string output = Start.Run(Arcade + "; tap Action_Zoom; wait 0.5; tap Action_Zoom; wait 0.4; swipe 0 180; wait 1; tap Action_Replay; hit Ground; wait 2");
		Assert.Contains("shown Action_Zoom", Start.Nth(output, "wait 4.5"));
		Assert.Contains("moved PlayCamera to CamZoomPos3", Start.Nth(output, "wait 0.5"));
		Assert.Contains("moved PlayCamera to CamPos3", Start.Nth(output, "wait 0.4"));
		Assert.Contains("hidden Action_Zoom", Start.Nth(output, "wait 1", 2));
		Assert.Contains("no button shown: Action_Replay", Start.Nth(output, "tap Action_Replay"));
		Assert.Contains("shown Action_Zoom", Start.Nth(output, "hit Ground"));
		Assert.DoesNotContain("shown Action_Replay", output);
		Assert.DoesNotContain("error", output);
	}

	[Fact]
	public void GameOver_CancelDoesNothingOkRestartsAndMainMenuGoesHome()
	{
		// In Single Ball one miss ends the round. Cancel logs nothing and nothing follows within
		// 1.9 s, while OK restarts with the counter at 1. The second miss ends the round again,
		// and Main Menu turns off the play camera and goes home.
		string output = Start.Run(SingleBall + Miss + "; tap Action_Popup_Game_Restart; tap OnCancelClicked; wait 1.9; tap OnOkClicked; wait 2"
			+ "; tap Action_TapToPlayButton; wait 4.5" + Miss + "; tap Action_MainMenu; wait 2.1");
		Assert.Contains("shown GameOverItems", Start.Nth(output, "hit Ground", 1));
		Assert.Equal("> tap OnCancelClicked", Start.Nth(output, "tap OnCancelClicked").Trim());
		Assert.DoesNotContain("TapToPlay", Start.Nth(output, "wait 1.9"));
		Assert.Contains("animation BallAnimation1: BallUpDown", Start.Nth(output, "tap OnOkClicked"));
		// This is the third wait 2, because Menu and Miss hold the first two.
		string restart = Start.Nth(output, "wait 2", 3);
		Assert.Contains("shown Action_TapToPlayButton", restart);
		Assert.Contains("hidden GameOverItems", restart);
		Assert.Contains("text BallCounterText: 1", Start.Nth(output, "tap Action_TapToPlayButton", 2));
		Assert.Contains("shown GameOverItems", Start.Nth(output, "hit Ground", 2));
		Assert.Contains("camera PlayCamera off", Start.Nth(output, "tap Action_MainMenu"));
		Assert.Contains("moved HomeScreen to CenterPosition", Start.Nth(output, "wait 2.1"));
		Assert.DoesNotContain("error", output);
	}

	[Fact]
	public void Demo_PlaysTwoThrowsEarnsTheTutorialCupAndReturnsHome()
	{
		string data = Start.NewFolder();
		// The Help demo plays Single Ball. By 5 s the title and one ball show, and by 12 s the
		// first throw is made with StopDemo up and no pause button. The second throw comes by 18
		// s, and by 24 s the demo is back home with Tutorial saved as 1.
		string output = Start.Run("tap Action_HelpShow; wait 5; wait 7; wait 6; wait 6", data);
		string start = Start.Nth(output, "wait 5");
		Assert.Contains("text GameNameText: Single Ball", start);
		Assert.Contains("text BallCounterText: 1", start);
		string first = Start.Nth(output, "wait 7");
		Assert.Contains("sound BallThrow", first);
		Assert.Contains("shown StopDemo", first);
		Assert.DoesNotContain("Action_Pause", first);
		Assert.Contains("sound BallThrow", Start.Nth(output, "wait 6", 1));
		string end = Start.Nth(output, "wait 6", 2);
		Assert.Contains("moved HomeScreen to CenterPosition", end);
		Assert.Contains("hidden StopDemo", end);
		Assert.DoesNotContain("PauseScreen", output);
		Assert.Contains("\"Tutorial\": 1", Prefs(data));
		Assert.DoesNotContain("error", output);
	}

	[Fact]
	public void Demo_StoppedByItsCloseButtonOrTheBackKey()
	{
		foreach (string stop in new[] { "tap StopDemo", "key Escape" })
		{
			string data = Start.NewFolder();
			// Stopping at 12 s, after the first throw, hides StopDemo and returns home with no
			// further throw and no Tutorial entry saved.
			string output = Start.Run("tap Action_HelpShow; wait 12; " + stop + "; wait 10", data);
			string stopped = Start.Nth(output, stop);
			Assert.Contains("hidden StopDemo", stopped);
			Assert.Contains("call PRIDALINExitPopupInteraction.HomeViewStarted", stopped);
			string home = Start.Nth(output, "wait 10");
			Assert.Contains("moved HomeScreen to CenterPosition", home);
			Assert.DoesNotContain("sound BallThrow", home);
			Assert.DoesNotContain("Tutorial", Prefs(data));
		}
		// Stopped in the 0.7 s between the demo's swipe and its throw: the ball is not thrown.
		string early = Start.Run("tap Action_HelpShow; wait 10.8; tap StopDemo; wait 3");
		Assert.Contains("hidden StopDemo", Start.Nth(early, "tap StopDemo"));
		Assert.DoesNotContain("sound BallThrow", early);
	}

	[Fact]
	public void StandInCalls_AtLaunchPlayModeGameOverAndBackHome()
	{
		string output = Start.Run(SingleBall + Miss + "; tap Action_MainMenu; wait 2; tap Action_Play; wait 2; key Escape; wait 2; tap Action_HelpShow; wait 5");
		// The launch output is everything before the first echoed command, which begins with "\n>
		// ".
		string launch = output.Substring(0, output.IndexOf("\n> "));
		// The trailing \n keeps the longer button name ending in 22 from satisfying this check.
		Assert.Contains("call MoreButtonManager.SetMoreButton: Action_PRIDALINMore\n", launch);
		Assert.Contains("call MoreButtonManager.SetMoreButton: Action_PRIDALINMore22", launch);
		Assert.Contains("call PRIDALINExitPopupInteraction.HomeViewStarted", launch);
		Assert.Contains("call PRIDALINAndroidNotification.ScheduleLocalNotification: ", launch);
		Assert.Contains(" | Slam Dunk", launch);
		Assert.Contains("call PRIDALINPromotion.AtGameStart", launch);
		// Tapping Play ends the home view and loads the level screen, but the interstitial comes
		// only by the first wait 2. Choosing mode 4 closes the level screen, and the game-over
		// miss shows another interstitial.
		string play = Start.Nth(output, "tap Action_Play");
		Assert.Contains("call PRIDALINExitPopupInteraction.HomeViewEnded", play);
		Assert.Contains("call PRIDALINAdmanager.LevelScreenWillLoad", play);
		Assert.DoesNotContain("StartInterstitial", play);
		Assert.Contains("call PRIDALINAdmanager.StartInterstitial", Start.Nth(output, "wait 2", 1));
		Assert.Contains("call PRIDALINAdmanager.LevelScreenWillClose", Start.Nth(output, "tap Action_Type_4"));
		Assert.Contains("call PRIDALINAdmanager.StartInterstitial", Start.Nth(output, "hit Ground"));
		// The fourth wait 2 follows the second Play tap. The fifth follows the return home by
		// Escape, where the promotion call repeats.
		Assert.Contains("call PRIDALINAdmanager.StartInterstitial", Start.Nth(output, "wait 2", 4));
		Assert.Contains("call PRIDALINExitPopupInteraction.HomeViewStarted", Start.Nth(output, "key Escape"));
		Assert.Contains("call PRIDALINPromotion.AtGameStart", Start.Nth(output, "wait 2", 5));
		// The demo goes through Play but shows no ad.
		Assert.DoesNotContain("StartInterstitial", Start.Nth(output, "wait 5"));
	}
}
