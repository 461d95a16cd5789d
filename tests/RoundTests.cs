// Through the start: mode choice, shop, Easy/Hard, rounds, throws, baskets, misses, game over and
// medals, the net sides; then the rules they rest on.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

public class RoundTests
{
	// One throw each (the ball flies 0.7 s after the swipe); in Arcade and Single Ball the next ball is set at the ground.
	const string Flawless = "; swipe 0 180; wait 0.8; pass Up; pass DummyRing; wait 0.3; hit Ground";
	/// <summary>
	/// A ring touch before the basket makes it plain, not flawless. In Easy it scores 2 where
	/// Flawless scores 4.
	/// </summary>
	const string Plain = "; swipe 0 180; wait 0.8; hit Ring; pass Up; pass DummyRing; wait 0.3; hit Ground";
	/// <summary>
	/// A backboard touch before the basket. With no power running it scores 2, like a plain basket.
	/// During a power it also gets the backboard extra that Powers_BackboardScoresMore checks.
	/// </summary>
	const string Board = "; swipe 0 180; wait 0.8; hit BackBoard; pass Up; pass DummyRing; wait 0.3; hit Ground";
	/// <summary>
	/// The ball reaches the ground without passing the ring. In Arcade this costs a ball, breaks
	/// the chain of baskets that fire counts and ends the running power, all checked in
	/// Miss_TakesBallBreaksFireAndPower.
	/// </summary>
	const string Miss = "; swipe 0 180; wait 0.8; hit Ground; wait 0.5";

	// Home -> Play -> the mode's shop (1 Tournament, 2 Arcade, 3 Time Attack, 4 Single Ball).
	static string Shop(int mode) { return "tap Action_Play; wait 2; tap Action_Type_" + mode + "; wait 2.5"; }

	/// <summary>
	/// Shop(mode), then the start of play. The inShop commands run before Action_Play2, so an
	/// Easy/Hard toggle or another shop choice applies to the round that follows. The closing 4.5 s
	/// wait runs until the pause and zoom buttons have been shown.
	/// </summary>
	static string Round(int mode, string inShop = "") { return Shop(mode) + inShop + "; tap Action_Play2; wait 1; tap Action_TapToPlayButton; wait 4.5"; }

	/// <summary>
	/// Repeats a step n times, so Times(3, Miss) is three misses in a row; an n of 0 gives an empty
	/// script.
	/// </summary>
	static string Times(int n, string step) { return string.Concat(Enumerable.Repeat(step, n)); }

	/// <summary>
	/// The points of each basket, in the order printed, taken from the number after '+ ' in every
	/// AnimationAddScore line. In Easy, a Flawless, Plain, Flawless round gives { 4, 2, 6 }. A run
	/// with no basket gives an empty array.
	/// </summary>
	static int[] Adds(string output)
	{
		return Regex.Matches(output, @"text AnimationAddScore: \+ (\d+)").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
	}

	/// <summary>
	/// Asserts that every line appears somewhere in block; their order is not checked.
	/// </summary>
	static void Has(string block, params string[] lines) { foreach (string line in lines) Assert.Contains(line, block); }

	/// <summary>
	/// Fails if the run printed 'error:' anywhere, so each test also checks that the steps it drove
	/// raised no error.
	/// </summary>
	static void Clean(string output) { Assert.DoesNotContain("error:", output); }

	/// <summary>
	/// The last printed line that starts with start, with any trailing carriage return removed. It
	/// throws when no line matches, since Last has no default. Used where a value is printed
	/// several times and only its final value counts.
	/// </summary>
	static string Last(string output, string start) { return output.Split('\n').Last(l => l.StartsWith(start)).TrimEnd('\r'); }

	// A save folder holding these ints, as a player's earlier sessions would have left.
	static string Folder(string ints) { return Start.Saved("{'ints':{" + ints + "}}"); }

	/// <summary>
	/// Root object of PlayerPrefsX.json in the data folder, read from disk again on each call.
	/// </summary>
	static JsonElement Saved(string data) { return JsonDocument.Parse(File.ReadAllText(Path.Combine(data, "PlayerPrefsX.json"))).RootElement; }

	/// <summary>
	/// The int saved under key, or -1 when the key is absent. Tests use -1 to show that a flag or
	/// purchase was never written, such as ClothNo15 after a refused buy or ArcadeSilver after a
	/// bronze-only round.
	/// </summary>
	static int SavedInt(string data, string key)
	{
		JsonElement v;
		return Saved(data).GetProperty("ints").TryGetProperty(key, out v) ? v.GetInt32() : -1;
	}

	/// <summary>
	/// Tournament, Time Attack and Single Ball are each entered and left before Arcade, so each
	/// mode's name follows its own tap and Back returns home each time. The last Back waits 2.1 s
	/// instead of 2, which gives that wait a unique command so the home screen's move can be picked
	/// out there.
	/// </summary>
	[Fact]
	public void ModeChoice_ShowsNameAndShopWithPlayerDribbling_BackReturnsHome()
	{
		string output = Start.Run(Shop(1) + "; tap Action_Back; wait 2; " + Shop(3) + "; tap Action_Back; wait 2; " + Shop(4) + "; tap Action_Back; wait 2.1; " + Shop(2));
		Has(Start.After(output, "tap Action_Type_2"), "text GameNameText: Arcade", "shown ShopCamera", "animation BallAnimation1: BallUpDown");
		Has(Start.After(output, "tap Action_Type_1"), "text GameNameText: Tournament", "shown StartUpScreen");
		Has(Start.After(output, "tap Action_Type_3"), "text GameNameText: Time Attack");
		Has(Start.After(output, "tap Action_Type_4"), "text GameNameText: Single Ball");
		Has(Start.After(output, "wait 2.5"), "shown Action_Play2", "shown Action_Back");
		Has(Start.After(output, "tap Action_Back"), "hidden ShopCamera", "shown Background", "animation BallAnimation1: BallIdle");
		Has(Start.After(output, "wait 2.1"), "moved HomeScreen to CenterPosition");
		Clean(output);
	}

	[Fact]
	public void Customise_BallStepsAndWraps_UnownedShowsPriceAndPower_SelectSaves_BackRestores()
	{
		// Only ball 7 is owned, so the shop starts on ball 0. Tap 1 steps back and tap 2 forward:
		// 0 → 9 (wrapped, locked, 10000) → 0 → 9 → 8. Back then shows ball 0 again, because
		// nothing was selected.
		string data = Folder("\"BallNo7\": 1");
		string output = Start.Run(Shop(2) + "; tap Action_BallBtn; wait 1; tap Action_BallChangeBtn_1; tap Action_BallChangeBtn_2; tap Action_BallChangeBtn_1; tap Action_BallChangeBtn_1; tap Action_Back; wait 1"
			+ "; tap Action_BallBtn; wait 1; tap Action_BallChangeBtn_1; tap Action_BallChangeBtn_1; tap Action_BallChangeBtn_1; tap Action_Select; wait 1", data);
		Has(Start.Nth(output, "tap Action_BallChangeBtn_1", 1), "texture BallMainMaterial: BallTexture9", "text PriceLabel: 10000", "shown BallLockImage", "shown Action_Buy",
			"hidden Action_Select", "text PowersFeatursLabelText: Combo +4 Score energy");
		Has(Start.Nth(output, "tap Action_BallChangeBtn_2", 1), "texture BallMainMaterial: BallTexture0", "hidden PriceLabel", "shown Action_Select", "hidden PowersFeatursLabel");
		Has(Start.After(output, "tap Action_Back"), "texture BallMainMaterial: BallTexture0");
		// The sixth back-step of the run is the third of the second visit (0 → 9 → 8 → 7). It
		// lands on ball 7, which is owned, so no price is shown.
		Has(Start.Nth(output, "tap Action_BallChangeBtn_1", 6), "texture BallMainMaterial: BallTexture7", "hidden PriceLabel", "text PowersFeatursLabelText: Score double");
		Has(Start.After(output, "tap Action_Select"), "texture PlayingBallMaterial: BallTexture7");
		Clean(output);
		// Select saved ballindex 7, and a new launch in the same folder shows ball 7 both for play
		// and in the shop.
		Assert.Equal(7, SavedInt(data, "ballindex"));
		Has(Start.Run("wait 0.1", data), "texture PlayingBallMaterial: BallTexture7", "texture BallMainMaterial: BallTexture7");
	}

	// The rules: every kind steps both ways and wraps; prices, locks and power texts per item; Select saves each kind.
	[Fact]
	public void Customise_EachKindWraps_PricesLocksPowerTexts()
	{
		// Shirt 2 and map 1 are owned; every other shirt and map is locked. No ball is owned, so
		// the five ball steps all show prices.
		string data = Folder("\"ClothNo2\": 1, \"Mapno1\": 1");
		string output = Start.Run(Shop(2) + "; tap Action_BallBtn; wait 1" + Times(5, "; tap Action_BallChangeBtn_1") + "; tap Action_Back; wait 1"
			+ "; tap Action_CharacterBtn; wait 1; tap Action_DressChangeBtn_1; tap Action_DressChangeBtn_2; tap Action_DressChangeBtn_2; tap Action_DressChangeBtn_2"
			+ "; tap Action_CharChangeBtn_1; tap Action_CharChangeBtn_2; tap Action_CharChangeBtn_2; tap Action_Back; wait 1"
			+ "; tap Action_CharacterBtn; wait 1; tap Action_DressChangeBtn_2; tap Action_DressChangeBtn_2; tap Action_CharChangeBtn_1; tap Action_Select; wait 1"
			+ "; tap Action_MapBtn; wait 1; tap Action_MapChangeBtn_1; tap Action_Select; wait 1", data);
		// From ball 0, five back-steps land on balls 9, 8, 7, 6 and 5. The prices and the particle
		// emitters 4 down to 0 are listed in that same order.
		string[] prices = { "10000", "7500", "5000", "4000", "3000" };
		string[] powers = { "Combo +4 Score energy", "+3 Score energy", "Score double", "Increases the hit ratio.", "Increases the hit ratio." };
		for (int i = 0; i < 5; i++)
		{
			string step = Start.Nth(output, "tap Action_BallChangeBtn_1", i + 1);
			Has(step, "text PriceLabel: " + prices[i], "emission BallParticles" + (4 - i) + " on");
			// Balls 6 and 5 have the same power text, so the test expects the text line only when
			// it differs from the previous step's.
			if (i == 0 || powers[i] != powers[i - 1]) Has(step, "text PowersFeatursLabelText: " + powers[i]);
		}
		// Shirts step the same way as balls. Back from shirt 0 wraps to 16 (locked, 6400,
		// sleeveless). Forward goes 0 → 1 (400) → 2, which is owned and shows no lock.
		Has(Start.Nth(output, "tap Action_DressChangeBtn_1", 1), "texture CharTshirtMaterial: CharTshirtsTexture16", "text PriceLabel: 6400", "shown TshirtLockImage", "shown Tshirt_SleveLess0");
		Has(Start.Nth(output, "tap Action_DressChangeBtn_2", 2), "text PriceLabel: 400");
		Has(Start.Nth(output, "tap Action_DressChangeBtn_2", 3), "texture CharTshirtMaterial: CharTshirtsTexture2", "hidden TshirtLockImage");
		// Bodies wrap over three: back from body 0 gives 2, then forward gives 0 and then 1.
		Has(Start.Nth(output, "tap Action_CharChangeBtn_1", 1), "texture CharBodyMaterial: CharBodyTexture2");
		Has(Start.Nth(output, "tap Action_CharChangeBtn_2", 1), "texture CharBodyMaterial: CharBodyTexture0");
		Has(Start.Nth(output, "tap Action_CharChangeBtn_2", 2), "texture CharBodyMaterial: CharBodyTexture1");
		// The second Back comes after browsing shirts and bodies without Select, so shirt 0 is put
		// back on.
		Has(Start.Nth(output, "tap Action_Back", 2), "texture CharTshirtMaterial: CharTshirtsTexture0");
		Has(Start.After(output, "tap Action_MapChangeBtn_1"), "texture MapBoard: MapImage1");
		Has(Start.After(output, "tap Action_Select"), "shown Map1", "hidden Map0");
		Clean(output);
		// The second character visit steps the shirt 0 → 1 → 2 and the body back from 0 to 2
		// before Select, so both save as 2. The map's back-step from 0 wraps to map 1, which is
		// owned, so Select shows it.
		Assert.Equal(2, SavedInt(data, "clothindex"));
		Assert.Equal(2, SavedInt(data, "charindex"));
		Assert.Equal(1, SavedInt(data, "Mapindex"));
	}

	// The body selected stays the default on the next visit (a second Select keeps it) and Back restores it.
	[Fact]
	public void Customise_SelectedBodyStaysOnNextVisit_BackRestoresIt()
	{
		// A new folder, so body 0 is the default until the first Select.
		string data = Start.NewFolder();
		string output = Start.Run(Shop(2) + "; tap Action_CharacterBtn; wait 1; tap Action_CharChangeBtn_2; tap Action_CharChangeBtn_2; tap Action_Select; wait 1"
			+ "; tap Action_CharacterBtn; wait 1; tap Action_Select; wait 1; tap Action_CharacterBtn; wait 1; tap Action_CharChangeBtn_1; tap Action_Back; wait 1", data);
		// On the second visit, Select keeps body 2: no body-0 texture appears after it and
		// charindex stays 2. The third visit steps back to body 1, and Back restores the selected
		// body 2.
		Assert.DoesNotContain("CharBodyTexture0", Start.After(output, "tap Action_Select"));
		Assert.Equal(2, SavedInt(data, "charindex"));
		Has(Start.After(output, "tap Action_CharChangeBtn_1"), "texture CharBodyMaterial: CharBodyTexture1");
		Has(Start.After(output, "tap Action_Back"), "texture CharBodyMaterial: CharBodyTexture2");
	}

	[Fact]
	public void Buy_EnoughCoinsOwnsAndSaves_TooFewOpensCoinPopupThenCoinScreen()
	{
		// The 25000 saved coins plus the launch's 500 make 25500. Ball 9 at 10000 leaves 15500,
		// map 1 at 5000 leaves 10500, and shirt 16 at 6400 leaves 4100. Shirt 15 costs more than
		// what is left, so the fourth Buy opens the confirmation popup and the coin count is not
		// redrawn.
		string data = Folder("\"money\": 25000");
		string output = Start.Run(Shop(2) + "; tap Action_BallBtn; wait 1; tap Action_BallChangeBtn_1; tap Action_Buy; tap Action_Back; wait 1"
			+ "; tap Action_MapBtn; wait 1; tap Action_MapChangeBtn_2; tap Action_Buy; tap Action_Back; wait 1"
			+ "; tap Action_CharacterBtn; wait 1; tap Action_DressChangeBtn_1; tap Action_Buy; tap Action_DressChangeBtn_1; tap Action_Buy; wait 0.5"
			+ "; tap Action_YesPopup; wait 1; tap Action_CoinBack; wait 1", data);
		Has(Start.Nth(output, "tap Action_Buy", 1), "text NoofCoins: 15500", "hidden BallLockImage", "shown Action_Select", "renderer Action_M_1Earned on");
		Has(Start.After(output, "tap Action_MapChangeBtn_2"), "text PriceLabel: 5000", "shown MapLockImage");
		Has(Start.Nth(output, "tap Action_Buy", 2), "text NoofCoins: 10500", "hidden MapLockImage");
		Has(Start.Nth(output, "tap Action_Buy", 3), "text NoofCoins: 4100", "renderer Action_M_6Earned on");
		string tooFew = Start.Nth(output, "tap Action_Buy", 4);
		Has(tooFew, "shown Text_Conformation2", "shown ConformationWindow");
		Assert.DoesNotContain("NoofCoins", tooFew);
		Has(Start.After(output, "tap Action_YesPopup"), "hidden ConformationWindow", "shown Action_CoinBack");
		// The sixth 'wait 1' of the script is the one after Action_YesPopup, by which time the
		// coin purchase screen has moved to the center.
		Has(Start.Nth(output, "wait 1", 6), "moved CoinPurchaseScreen to CenterPosition");
		Has(Start.After(output, "tap Action_CoinBack"), "hidden Action_CoinBack");
		Has(Start.After(output, "wait 1"), "moved CoinPurchaseScreen to DownPosition");
		Clean(output);
		Assert.Equal(4100, SavedInt(data, "money"));
		// Each purchase writes its own owned flag, and BallCup and jersey are written as well. The
		// refused shirt 15 leaves ClothNo15 unset (-1).
		foreach (string key in new[] { "BallNo9", "BallCup", "Mapno1", "ClothNo16", "jersey" }) Assert.Equal(1, SavedInt(data, key));
		Assert.Equal(-1, SavedInt(data, "ClothNo15"));
	}

	[Fact]
	public void EasyHard_TogglesButtons_HardScoresThreeWithoutForceBar()
	{
		// Three taps in the shop go Hard, Easy, Hard. In Hard a flawless basket scores 3 + 2 = 5
		// and a plain one 3, and the force bar is never shown.
		string output = Start.Run(Round(2, "; tap Action_Mode_TouchDown; tap Action_Mode_TouchDown; tap Action_Mode_TouchDown; wait 0.5") + Flawless + Plain);
		Has(Start.Nth(output, "tap Action_Mode_TouchDown", 1), "hidden EasyButton", "shown HardButton");
		Has(Start.Nth(output, "tap Action_Mode_TouchDown", 2), "shown EasyButton", "hidden HardButton");
		Has(Start.Nth(output, "tap Action_Mode_TouchDown", 3), "shown HardButton");
		Assert.Equal(new[] { 5, 3 }, Adds(output));
		Assert.DoesNotContain("shown ForceProgress", output);
		Clean(output);
	}

	[Fact]
	public void StartRound_EachModeSetsBallsTimeOrLevel_ScoreZeroPauseZoom()
	{
		// Arcade starts with 5 balls and a score of 0000. Time Attack starts with a yellow 60 s
		// timer and no ball count. Tournament first shows the level screen (level 1, target 10),
		// then a 20 s timer.
		string arcade = Start.Run(Round(2));
		Has(Start.After(arcade, "tap Action_Type_2"), "text DispayScore: 0000");
		Has(Start.After(arcade, "tap Action_TapToPlayButton"), "text BallCounterText: 5");
		Has(Start.After(arcade, "wait 4.5"), "shown Action_Pause", "shown Action_Zoom", "shown Scoreparent", "shown BallLeftText", "shown ForceProgress");
		Clean(arcade);

		string time = Start.Run(Round(3));
		Has(Start.After(time, "tap Action_TapToPlayButton"), "color TimerText (Instance): yellow");
		Has(Start.After(time, "wait 4.5"), "text TimerText: 00:60", "shown TimerParent", "shown Action_Pause");
		Assert.DoesNotContain("shown BallLeftText", time);

		string tournament = Start.Run(Shop(1) + "; tap Action_Play2; wait 1; tap Action_Levelstart; wait 3.5");
		Has(Start.After(tournament, "tap Action_Play2"), "shown LevelCompatedScreen", "text CurrentlevelNo: :1", "text TargetScore: 10");
		Has(Start.After(tournament, "tap Action_Levelstart"), "hidden LevelCompatedScreen");
		Has(Start.After(tournament, "wait 3.5"), "text TimerText: 00:20", "shown Action_Pause", "shown Action_Zoom");
		Clean(tournament);
	}

	[Fact]
	public void Swipe_ForceBarFollows_UpwardThrows_SidewaysOrWeakDoesNot()
	{
		// In order the script makes a sideways swipe, a weak one, a medium one that throws, a
		// strong one during flight, then a ground hit, a swipe held for 1.5 s, another ground hit
		// and a last strong swipe. Round's own wait after Play2 is the first 'wait 1', so waits 2
		// and 3 follow the sideways and weak swipes, and wait 4 follows the medium one.
		string output = Start.Run(Round(2) + "; swipe 300 50; wait 1; swipe 0 30; wait 1; swipe 0 100; wait 1; swipe 0 180; wait 1; hit Ground; wait 2"
			+ "; swipe 0 180 1.5; wait 1; hit Ground; wait 2; swipe 0 180; wait 1");
		// A sideways swipe still moves the force bar, to 0.86, but like the weak swipe it throws
		// nothing.
		Has(Start.After(output, "swipe 300 50"), "_CutOff ForceProgress (Instance): 0.86");
		Assert.DoesNotContain("BallThrow", Start.Nth(output, "wait 1", 2) + Start.Nth(output, "wait 1", 3));
		Has(Start.After(output, "swipe 0 100"), "_CutOff ForceProgress (Instance): 0.72", "color ForceProgress (Instance): (1, 0.5, 0)", "input off");
		Has(Start.Nth(output, "wait 1", 4), "sound BallThrow");
		// Not taken while the ball flies; the next ball comes at the ground (Arcade).
		Assert.DoesNotContain("BallThrow", Start.Nth(output, "swipe 0 180", 1) + Start.Nth(output, "wait 1", 5));
		// The medium throw reached the ground with no basket, so Arcade's 5 balls become 4.
		Has(Start.Nth(output, "hit Ground", 1), "text BallCounterText: 4", "_CutOff ForceProgress (Instance): 0.95", "color ForceProgress (Instance): red");
		// Held: thrown after 1 s at the strength then (1/3), before the release.
		string held = Start.After(output, "swipe 0 180 1.5");
		Has(held, "_CutOff ForceProgress (Instance): 0.66", "color ForceProgress (Instance): yellow");
		Assert.Matches("moved PlayCamera to CamThrowUpPos[0-5]", held);
		Has(Start.Nth(output, "wait 1", 6), "sound BallThrow");
		// On the last ball the strong swipe gives 0.5, green. By the numbers here the cutoff falls
		// as the upward part of the swipe grows: 0.86 at 50, 0.72 at 100, 0.66 when held to a
		// third, 0.5 at 180.
		Has(Start.Nth(output, "swipe 0 180", 2), "_CutOff ForceProgress (Instance): 0.5", "color ForceProgress (Instance): green");
		Clean(output);
	}

	[Fact]
	public void Basket_FlawlessPlainFire_ZeroPadded_PowerEverySecond()
	{
		// In Easy, flawless is 2 + 2 = 4 and plain is 2. The third basket in a row lights fire for
		// + 2, so 4 + 2 = 6, and the totals run 0004, 0006, 0012. The power bar first grows at the
		// second basket.
		string output = Start.Run(Round(2) + Flawless + Plain + Flawless);
		Assert.Equal(new[] { 4, 2, 6 }, Adds(output));
		Has(output, "text DispayScore: 0004", "text DispayScore: 0006", "text DispayScore: 0012", "text FlawLessBasket: 2");
		Has(Start.Nth(output, "pass DummyRing", 1), "scaled FlawLessText");
		Has(Start.Nth(output, "pass DummyRing", 2), "text NoOfBasket: 2", "scaled Powers1 to");
		Assert.DoesNotContain("RingFireParticles", Start.Nth(output, "pass DummyRing", 2));
		Has(Start.Nth(output, "pass DummyRing", 3), "emission RingFireParticles on", "sound Applouse", "vibrate");
		Clean(output);
	}

	[Fact]
	public void Miss_TakesBallBreaksFireAndPower_LastBallEndsWithWhistle()
	{
		// Of the ground hits, 1-3 follow baskets and cost nothing. Hit 4 is the miss (5 → 4
		// balls), hit 5 follows a basket, and hits 6-9 are misses taking 4 → 0. The eighth leaves
		// 1 ball and no whistle; the ninth ends the round. The points 4, 4, 6, then 4 show that
		// the miss restarted the fire count.
		string output = Start.Run(Round(2) + Times(3, Flawless) + Miss + Flawless + Times(4, Miss));
		Has(Start.Nth(output, "hit Ground", 4), "text BallCounterText: 4", "emission RingFireParticles off");
		Has(Start.Nth(output, "wait 0.5", 1), "scaled Powers1 to (0.00, 0.00, 0.00)");
		Assert.Equal(new[] { 4, 4, 6, 4 }, Adds(output));
		Has(Start.Nth(output, "hit Ground", 8), "text BallCounterText: 1");
		Assert.DoesNotContain("Whistle", Start.Nth(output, "hit Ground", 8));
		Has(Start.After(output, "hit Ground"), "sound Whistle", "text BallCounterText: 0", "shown GameOverItems");
		Clean(output);

		// Single Ball starts with one ball. A basket keeps it, and the first miss ends the round.
		string single = Start.Run(Round(4) + Flawless + Miss);
		Has(Start.After(single, "tap Action_TapToPlayButton"), "text BallCounterText: 1");
		Assert.DoesNotContain("Whistle", Start.Nth(single, "hit Ground", 1));
		Has(Start.Nth(single, "hit Ground", 2), "sound Whistle", "shown GameOverItems");
	}

	[Fact]
	public void GameOver_SavesHighScorePerMode_ShowsStats_Uploads()
	{
		string data = Start.NewFolder();
		string account = Path.Combine(data, "account.json");
		File.WriteAllText(account, "{\"id\":\"1001\",\"name\":\"Sam Player\",\"score\":\"0$0$0$0\",\"friends\":[]}");
		// The points are 4, 4 and 4 (the plain third gets fire's + 2), so 12. Eight shots are
		// three baskets and five misses. The uploaded string lists Tournament$Arcade$Time
		// Attack$Single Ball, so 12 sits second.
		string output = Start.Run(Round(2) + Flawless + Flawless + Plain + Times(5, Miss), data, new Dictionary<string, string> { { "BASKETBALL_ACCOUNT", account } });
		Has(Start.After(output, "hit Ground"), "sound Whistle", "upload score 0$12$0$0", "text HighScore: 12", "shown NewHighScore", "shown GameOverItems", "text TotalShot: 8");
		Assert.Equal("text NoOfBasket: 3", Last(output, "text NoOfBasket: "));
		Assert.Equal("text FlawLessBasket: 2", Last(output, "text FlawLessBasket: "));
		Clean(output);
		Assert.Equal(12, SavedInt(data, "Arcade"));

		// A later Arcade round of 4 keeps the saved 12 and shows no new high score. A Single Ball
		// round of 4 is then saved for that mode only and fills the last slot of FinalScore.
		string lower = Start.Run(Round(2) + Flawless + Times(5, Miss), data);
		Has(Start.After(lower, "tap Action_TapToPlayButton"), "text HighScore: 12");
		Has(Start.After(lower, "hit Ground"), "shown GameOverItems");
		Assert.DoesNotContain("NewHighScore", lower);
		Assert.Equal(12, SavedInt(data, "Arcade"));

		string single = Start.Run(Round(4) + Flawless + Miss, data);
		Has(Start.After(single, "hit Ground"), "shown NewHighScore");
		Assert.Equal(4, SavedInt(data, "Single_Ball"));
		Assert.Equal(12, SavedInt(data, "Arcade"));
		Assert.Equal("0$12$0$4", Saved(data).GetProperty("strings").GetProperty("FinalScore").GetString());
	}

	// A player with no synced medal flags is paid, once.
	[Fact]
	public void Medals_PaidAboveThreshold_WithNoFlags_Once()
	{
		string data = Start.NewFolder();
		// Fire bonuses decide the total. Eleven flawless baskets make 74, the plain twelfth 2 + 6
		// = 8 (82), the flawless thirteenth 4 + 6 = 10 (92) and the plain fourteenth 8. That is
		// exactly 100, which pays no medal.
		string hundred = Start.Run(Round(2) + Times(11, Flawless) + Plain + Flawless + Plain + Times(5, Miss), data);
		Has(hundred, "text DispayScore: 0100", "shown NewHighScore");
		Assert.DoesNotContain("MedalScreen", hundred);
		// From the first command on no coin count is printed, so the launch's display is the only
		// one and the round paid nothing.
		Assert.DoesNotContain("NoofCoins", hundred.Substring(hundred.IndexOf("\n> ")));

		// Fourteen flawless baskets make 74 + 10 + 10 + 10 = 104, which is above 100. Bronze pays
		// 100 on the launch's 500, giving 600, and the medal screen takes the place of the
		// game-over items.
		string first = Start.Run(Round(2) + Times(14, Flawless) + Times(5, Miss), data);
		string over = Start.After(first, "hit Ground");
		Has(first, "text DispayScore: 0104");
		Has(over, "shown MedalScreen", "text YouEarnCoins: You earn 100 Coins", "text NoofCoins: 600", "texture MedalObject: Medals0");
		Assert.DoesNotContain("GameOverItems", over);
		Assert.Equal(1, SavedInt(data, "ArcadeBrowns"));
		Assert.Equal(-1, SavedInt(data, "ArcadeSilver"));
		Assert.Equal(600, SavedInt(data, "money"));

		// The fifteenth flawless basket gets a fire bonus of 8 (4 + 8 = 12), so the round ends at
		// 116 with a new high score. Bronze is already flagged, so nothing more is paid and money
		// stays 600.
		string second = Start.Run(Round(2) + Times(15, Flawless) + Times(5, Miss), data);
		over = Start.After(second, "hit Ground");
		Has(over, "text HighScore: 116", "shown NewHighScore", "shown GameOverItems");
		Assert.DoesNotContain("MedalScreen", over);
		Assert.DoesNotContain("NoofCoins", over);
		Assert.Equal(600, SavedInt(data, "money"));
		Clean(hundred + first + second);
	}

	// The rules: three tiers in one round pay 100/200/300 with popups one after another;
	// Time Attack's tiers are 100/120/150.
	[Fact]
	public void Medals_TiersPopUpInTurn_TimeAttackThresholdsLower()
	{
		string data = Start.NewFolder();
		// 56 flawless baskets: 8 for the first two, fire bonuses of 2, 4, … 26 over thirteen
		// groups of four (936), and a bonus of 28 on the last two (64), for 1008 in all. That
		// passes all three tiers, so coins are 500 + 100 + 200 + 300 = 1100. Each close shows the
		// next medal, the third shows game over, and the shots are 56 + 5 = 61.
		string output = Start.Run(Round(2) + Times(56, Flawless) + Times(5, Miss) + "; tap Action_Medal_Close; wait 0.5; tap Action_Medal_Close; wait 0.5; tap Action_Medal_Close; wait 1", data);
		Has(output, "text DispayScore: 1008");
		string over = Start.After(output, "hit Ground");
		string silver = Start.Nth(output, "tap Action_Medal_Close", 1), gold = Start.Nth(output, "tap Action_Medal_Close", 2);
		Has(over, "text YouEarnCoins: You earn 100 Coins", "text NoofCoins: 1100", "text MedalScreenName: Arcade Cup");
		Has(silver, "text YouEarnCoins: You earn 200 Coins", "texture MedalObject: Medals1");
		Has(gold, "text YouEarnCoins: You earn 300 Coins", "texture MedalObject: Medals2");
		Assert.DoesNotContain("GameOverItems", over + silver + gold);
		Has(Start.Nth(output, "tap Action_Medal_Close", 3), "hidden MedalScreen", "shown GameOverItems", "text TotalShot: 61");
		Clean(output);
		Assert.Equal(1100, SavedInt(data, "money"));
		foreach (string tier in new[] { "Browns", "Silver", "Golden" }) Assert.Equal(1, SavedInt(data, "Arcade" + tier));

		// Ball 9 in Time Attack: twelve flawless baskets in the minute make 132, above silver (120), below gold (150).
		data = Folder("\"BallNo9\": 1, \"ballindex\": 9");
		// With ball 9 each basket scores 4 + 4 = 8, so twelve make 96, and fire adds 4 × 2 + 4 × 4
		// + 2 × 6 = 36, for 132. Each basket's commands wait 4.8 s in all, and the final 5 s wait
		// carries the round past its 60 s. Coins are 500 + 100 + 200 = 800, and the second close
		// goes to game over.
		string time = Start.Run(Round(3) + Times(12, "; swipe 0 180; wait 1; pass Up; pass DummyRing; wait 0.3; hit Ground; wait 3.5")
			+ "; wait 5; tap Action_Medal_Close; wait 0.5; tap Action_Medal_Close; wait 1", data);
		Assert.Equal(132, Adds(time).Sum());
		Has(time, "text YouEarnCoins: You earn 100 Coins", "text NoofCoins: 800");
		Has(Start.Nth(time, "tap Action_Medal_Close", 1), "text YouEarnCoins: You earn 200 Coins");
		Has(Start.Nth(time, "tap Action_Medal_Close", 2), "shown GameOverItems");
		Assert.DoesNotContain("300 Coins", time);
		Assert.Equal(-1, SavedInt(data, "Time_AttackGolden"));
		Clean(time);
	}

	[Fact]
	public void NetSide_CourtsAnimationNetThenDropSound_ShadowFollows()
	{
		// The first throw touches the front of the net 0.2 s into its flight, the back 0.1 s
		// later, then scores. The second throw touches the left side.
		string script = Round(2) + "; swipe 0 180; wait 0.8; wait 0.2; hit DFront; wait 0.1; hit DBack; wait 0.15; pass Up; pass DummyRing; hit Ground; wait 0.5"
			+ "; swipe 0 180; wait 1; hit DLeft; wait 0.1";
		string output = Start.Run(script);
		Has(Start.After(output, "hit DFront"), "animation Net0: Front", "sound NetBall");
		Assert.DoesNotContain("BallDrop", Start.After(output, "hit DFront"));
		// The drop sound comes with the wait after the front hit, not with the hit itself. The
		// back hit that follows brings no net animation or sound.
		Has(Start.Nth(output, "wait 0.1", 1), "sound BallDrop");
		Assert.DoesNotContain("Net", Start.After(output, "hit DBack") + Start.After(output, "wait 0.15"));
		Has(Start.After(output, "hit DLeft"), "animation Net0: Left");
		// The shadow's position is taken at three points of the first throw. Each must contain
		// -218.50, and all three must differ, so the shadow moves while that coordinate stays
		// fixed.
		string[] shadow = new[] { "wait 0.8", "wait 0.2", "hit DFront" }.Select(c => Regex.Match(Start.After(output, c), @"moved Shadow4 to \(.*-218\.50.*\)").Value).ToArray();
		Assert.All(shadow, s => Assert.NotEqual("", s));
		Assert.Equal(3, shadow.Distinct().Count());
		Clean(output);

		// With court 1 saved and owned, the same hits animate Net1 and never Net0.
		string court1 = Start.Run(script, Folder("\"Mapindex\": 1, \"Mapno1\": 1"));
		Has(Start.After(court1, "hit DFront"), "animation Net1: Front");
		Has(Start.After(court1, "hit DLeft"), "animation Net1: Left");
		Assert.DoesNotContain("Net0", court1);
	}

	// The rules: balls 7-9 add 2/3/4 to every basket, on top of easy 2 or hard 3.
	[Fact]
	public void BallPowers_SevenEightNineAddTwoThreeFour()
	{
		// Ball 7, plain: 2 + 2 = 4. Ball 8 in Hard, plain: 3 + 3 = 6. Ball 9, flawless: 2 + 2 + 4
		// = 8.
		Assert.Equal(new[] { 4 }, Adds(Start.Run(Round(2) + Plain, Folder("\"BallNo7\": 1, \"ballindex\": 7"))));
		Assert.Equal(new[] { 6 }, Adds(Start.Run(Round(2, "; tap Action_Mode_TouchDown; wait 0.5") + Plain, Folder("\"BallNo8\": 1, \"ballindex\": 8"))));
		Assert.Equal(new[] { 8 }, Adds(Start.Run(Round(2) + Flawless, Folder("\"BallNo9\": 1, \"ballindex\": 9"))));
	}

	// The rules: fire lights at the third basket on consecutive throws with +2 and grows by 2 every fourth basket after.
	[Fact]
	public void Fire_AddsTwoAndGrowsEveryFourthBasket()
	{
		// By these values, basket n ≥ 3 gets a fire bonus of 2 × (1 + (n − 3) / 4) with
		// whole-number division: baskets 3-6 get 2, 7-10 get 4, 11-12 get 6. Flawless baskets give
		// 4 plus that bonus, and the plain twelfth gives 2 + 6 = 8, so the sum is 82. Fire lights
		// only once and stays on.
		string output = Start.Run(Round(2) + Times(11, Flawless) + Plain);
		Assert.Equal(new[] { 4, 4, 6, 6, 6, 6, 8, 8, 8, 8, 10, 8 }, Adds(output));
		Has(output, "text DispayScore: 0082");
		Assert.Single(Regex.Matches(output, "emission RingFireParticles on"));
		Clean(output);
	}

	// The rules: a backboard basket during power 1 or 2 adds 2, during power 3 adds 4; a power ends after 6 s;
	// fire needs three baskets on consecutive throws; in Tournament the next ball comes 0.5 s after a throw.
	[Fact]
	public void Powers_BackboardScoresMore_EndAfterSixSeconds_FireNeedsConsecutive()
	{
		// In Tournament a backboard basket with no power scores 2, and the flawless second scores
		// 4 and starts power 1. The third throw never scores, and the swipe 1.5 s later is taken,
		// so the chain breaks. The backboard basket during power 1 scores 2 + 2 = 4, and fire
		// never lights.
		string output = Start.Run(Shop(1) + "; tap Action_Play2; wait 1; tap Action_Levelstart; wait 3.5"
			+ "; swipe 0 180; wait 1; hit BackBoard; pass Up; pass DummyRing; hit Ground; wait 0.5"
			+ "; swipe 0 180; wait 1; pass Up; pass DummyRing; hit Ground; wait 0.5"
			+ "; swipe 0 180; wait 1.5; swipe 0 180; wait 1; hit BackBoard; pass Up; pass DummyRing; hit Ground; wait 6");
		Assert.Equal(new[] { 2, 4, 4 }, Adds(output));
		Has(Start.Nth(output, "pass DummyRing", 2), "scaled Powers1 to");
		Has(Start.After(output, "wait 1.5"), "sound BallThrow");
		Has(Start.Nth(output, "hit BackBoard", 2), "texture BackBorad1 (Instance): Backboardballimage1");
		// Four shots are counted: three baskets and the throw that never scored.
		Has(Start.Nth(output, "pass DummyRing", 3), "text TotalShot: 4");
		Has(Start.After(output, "wait 6"), "scaled Powers1 to (0.00, 0.00, 0.00)");
		Assert.DoesNotContain("RingFireParticles", output);
		Clean(output);

		// Arcade: the miss cancels power 1; the next power drawn repeats 1, so it becomes power 3. Power 1's
		// timer ends 1.5 s later and must leave power 3 on.
		string three = Start.Run(Round(2) + Times(3, Flawless) + Miss + Flawless + "; wait 1.5" + Board);
		Has(Start.Nth(three, "pass DummyRing", 4), "scaled Powers3 to");
		Assert.DoesNotContain("scaled Powers3 to (0.00, 0.00, 0.00)", three);
		Assert.Equal(new[] { 4, 4, 6, 4, 6 }, Adds(three));
		Clean(three);

		// Paused right after the second basket: its points are still added and its power still ends.
		string paused = Start.Run(Round(2) + Flawless + "; swipe 0 180; wait 0.8; pass Up; pass DummyRing; tap Action_Pause; wait 1; tap Action_Continue; wait 6");
		Has(paused, "text DispayScore: 0008", "scaled Powers1 to (0.00, 0.00, 0.00)");
		Clean(paused);
	}
}
