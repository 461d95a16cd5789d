// Through the start: the medal wall, settings, language, Facebook login, the
// friends' leaderboard and the first-login reconciliation, sharing, the user name, the coin screen and
// the bug-report popup; then the rules they rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

public class SocialTests
{
	/// <summary>
	/// Two PNG images in base64, served as the account's picture. The first is used for the login
	/// runs, and the second replaces it later.
	/// </summary>
	const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR4nGP4z8AAQQxwFgBB0gX7h/C5SAAAAABJRU5ErkJggg==";
	const string Png9 = "iVBORw0KGgoAAAANSUhEUgAAAAkAAAAJCAIAAABv85FHAAAAEUlEQVR42mMQaPiACzEMczkAipF5gbXhJFkAAAAASUVORK5CYII=";
	/// <summary>
	/// Home → Play → Arcade's shop. The string ends with a space so that more commands can follow
	/// it directly.
	/// </summary>
	const string Shop = "tap Action_Play; wait 2; tap Action_Type_2; wait 2.5; ";

	/// <summary>Writes the account file (JSON with ' for ") and, when a picture is wanted, the web folder; returns the settings.</summary>
	static Dictionary<string, string> Account(string json, bool picture = false)
	{
		// Each call gets its own folder, so several accounts in one test share no files.
		string dir = Start.NewFolder();
		string account = Path.Combine(dir, "account.json");
		File.WriteAllText(account, json.Replace('\'', '"'));
		Dictionary<string, string> settings = new Dictionary<string, string> { { "BASKETBALL_ACCOUNT", account } };
		// The picture is placed under the account id 1001, so accounts that want it must carry
		// that id.
		if (picture)
		{
			string web = Path.Combine(dir, "web");
			Directory.CreateDirectory(Path.Combine(web, "graph.facebook.com", "1001"));
			File.WriteAllBytes(Path.Combine(web, "graph.facebook.com", "1001", "picture"), Convert.FromBase64String(Png));
			// BASKETBALL_WEB points the run at this folder; without a picture the setting is left
			// out.
			settings["BASKETBALL_WEB"] = web;
		}
		return settings;
	}

	/// <summary>
	/// Reads kind (ints, floats or strings), then key, from the save file, and throws
	/// KeyNotFoundException when either is missing. Clone is needed because the element would be
	/// unusable once using disposes the document.
	/// </summary>
	static JsonElement Prefs(string data, string kind, string key)
	{
		using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(data, "PlayerPrefsX.json"))))
			return doc.RootElement.GetProperty(kind).GetProperty(key).Clone();
	}

	/// <summary>What was printed from the last (or first) command starting with from up to the next one starting with to (null: the end).</summary>
	static string Through(string output, string from, string to, bool first = false)
	{
		// Commands are printed after '> ', so only command lines match. first picks the earliest
		// match and otherwise the latest. The search for to starts after a, so when to equals from
		// it finds the next command of that name.
		int a = first ? output.IndexOf("> " + from) : output.LastIndexOf("> " + from);
		Assert.True(a >= 0, "no command " + from + " in:\n" + output);
		int b = to == null ? -1 : output.IndexOf("> " + to, a + 1);
		return output.Substring(a, (b < 0 ? output.Length : b) - a);
	}

	/// <summary>
	/// Everything printed before the first command, up to and including the newline that ends the
	/// launch. With no command, IndexOf gives -1 and the result is empty.
	/// </summary>
	static string Launch(string output) { return output.Substring(0, output.IndexOf("\n> ") + 1); }

	[Fact]
	public void MedalWall_OpensBySwipeOrAchievementsAndShowsEachCup()
	{
		// ArcadeBrowns is saved, so medal 3 shows as earned from the launch while medal 8 never
		// does.
		string output = Start.Run(Shop + "swipe 200 0; wait 2; tap Action_M_3; wait 1.5; tap Action_Medal_Close; wait 1.5; "
			+ "tap Action_M_8; wait 1.5; tap Action_Medal_Close; wait 1.5; swipe -200 0; wait 2", Start.Saved("{'ints':{'ArcadeBrowns':1}}"));
		Assert.Contains("renderer Action_M_3Earned on", Launch(output));
		Assert.DoesNotContain("renderer Action_M_8Earned on", output);
		Assert.Contains("moved ShopCamera to StartScreenMedalFacePos", Through(output, "swipe 200 0", "tap Action_M_3"));
		string earned = Through(output, "tap Action_M_3", "tap Action_Medal_Close");
		Assert.Contains("texture AnimatedMedal (Instance): Medals0", earned);
		Assert.Contains("shown MedalScreen", earned);
		Assert.Contains("texture MedalObject: Medals0", earned);
		Assert.Contains("text MedalScreenName: Arcade Cup", earned);
		// first: true takes the earliest Medal_Close, the one after medal 3, up to the medal 8
		// tap.
		string back = Through(output, "tap Action_Medal_Close", "tap Action_M_8", true);
		Assert.Contains("hidden MedalScreen", back);
		Assert.Contains("shown Action_M_3", back);
		Assert.Contains("hidden AnimatedMedal", back);
		string locked = Through(output, "tap Action_M_8", "tap Action_Medal_Close");
		// An unearned medal still opens its screen, with texture Medals3 where the earned medal
		// showed Medals0.
		Assert.Contains("texture AnimatedMedal (Instance): Medals3", locked);
		Assert.Contains("texture MedalObject: Medals3", locked);
		Assert.Contains("moved ShopCamera to StartScreenmainpos", Through(output, "swipe -200 0", null));
		Assert.DoesNotContain("error:", output);

		// From home, the achievements button opens the start screen at the medal wall and scales
		// MadalDoor0 to 0 along x.
		string home = Start.Run("tap Action_Achivments; wait 2");
		Assert.Contains("shown StartUpScreen", home);
		Assert.Contains("moved ShopCamera to StartScreenMedalFacePos", home);
		Assert.Contains("scaled MadalDoor0 to (0.00, 1.00, 1.00)", home);
	}

	[Fact]
	public void Settings_SoundSlidersAndVibrationAreKeptAfterARestart()
	{
		string data = Start.NewFolder();
		string first = Start.Run("tap Action_Settings; wait 1; tap Action_Sound; drag MusicSlider 0.2; drag SoundSlider -0.3; "
			+ "tap Action_Vibration; tap Action_SettingsBack; wait 1", data);
		Assert.Contains("stop Music", Start.After(first, "tap Action_Sound"));
		Assert.Contains("texture SoundButton: SoundOff", Start.After(first, "tap Action_Sound"));
		Assert.Contains("volume Music: 0.74", Start.After(first, "drag MusicSlider"));
		Assert.Contains("volume Effects: 0.19", Start.After(first, "drag SoundSlider"));
		Assert.Contains("color VibrationButton (Instance): (1, 1, 1, alpha 0.7)", Start.After(first, "tap Action_Vibration"));
		// After the first run, Sound is saved as 2 and Vibration as 1; these are the states that
		// the next launch shows.
		Assert.Equal(2, Prefs(data, "ints", "Sound").GetInt32());
		Assert.Equal(1, Prefs(data, "ints", "Vibration").GetInt32());

		string second = Start.Run("tap Action_Settings; wait 1; tap Action_Sound; tap Action_Resetall", data);
		// The launch restores them: the music is paused and never started, the sound button shows
		// off, the volumes are 0.67 and 0.17, and vibration is dimmed. Tapping Sound then plays
		// the menu music.
		string launch = Launch(second);
		Assert.Contains("pause Music", launch);
		Assert.Contains("texture SoundButton: SoundOff", launch);
		Assert.DoesNotContain("SetConfig: SelectBtnClick 1", launch);
		Assert.DoesNotContain("play Music", launch);
		Assert.Contains("volume Music: 0.67", launch);
		Assert.Contains("volume Effects: 0.17", launch);
		Assert.Contains("color VibrationButton (Instance): (1, 1, 1, alpha 0.7)", launch);
		Assert.Contains("play Music: MainBgSound", Start.After(second, "tap Action_Sound"));
		// Reset All sets both volumes to 1 and turns the vibration button white again.
		string reset = Start.After(second, "tap Action_Resetall");
		Assert.Contains("volume Music: 1", reset);
		Assert.Contains("volume Effects: 1", reset);
		Assert.Contains("color VibrationButton (Instance): white", reset);
		Assert.DoesNotContain("error:", first + second);
	}

	/// <summary>Back stores the sliders' rates: they must be the ones restored at launch or set by Reset All.</summary>
	[Fact]
	public void Settings_BackKeepsTheRestoredAndTheResetVolumes()
	{
		string data = Start.NewFolder();
		// Only the music slider moves, and Back stores its rate as 0.67.
		Start.Run("tap Action_Settings; wait 1; drag MusicSlider 0.2; tap Action_SettingsBack; wait 1", data);
		Assert.Equal(0.67, Prefs(data, "floats", "MusicEffect").GetDouble(), 2);
		// A visit with no drag must store the restored 0.67 again, and the sound rate that was
		// never moved as 0.9. In a fresh folder, a drag followed by Reset All stores 0.9.
		Start.Run("tap Action_Settings; wait 1; tap Action_SettingsBack; wait 1", data);
		string fresh = Start.NewFolder();
		Start.Run("tap Action_Settings; wait 1; drag MusicSlider 0.2; tap Action_Resetall; tap Action_SettingsBack; wait 1", fresh);
		Assert.Equal(0.67, Prefs(data, "floats", "MusicEffect").GetDouble(), 2);
		Assert.Equal(0.9, Prefs(data, "floats", "SoundEffect").GetDouble(), 2);
		Assert.Equal(0.9, Prefs(fresh, "floats", "MusicEffect").GetDouble(), 2);
	}

	[Fact]
	public void Language_SpanishChangesTitleAndTextsAndIsKept()
	{
		string data = Start.NewFolder();
		string first = Start.Run("tap Action_MultiLang; tap Language_Spanish; wait 0.5; tap Action_Play; wait 2; tap Action_Type_1; wait 2.5", data);
		// The menu lists three languages. Picking Spanish changes the title at once and the mode
		// name in the shop afterwards.
		Assert.Contains("language menu: English Arabic Spanish", Start.After(first, "tap Action_MultiLang"));
		Assert.Contains("texture Title: tSpanish", Start.After(first, "tap Language_Spanish"));
		Assert.Contains("text GameNameText: Torneo", Start.After(first, "tap Action_Type_1"));
		// A new launch in the same folder keeps Spanish.
		string second = Start.Run("wait 0.1", data);
		Assert.Contains("texture Title: tSpanish", second);
		Assert.Contains(" | ¡¡¡Mate!!! En tu cara.", second);
	}

	[Fact]
	public void Facebook_LoginShowsNameAndPictureLogoutHidesRowsConnectAgain()
	{
		string data = Start.NewFolder();
		// An account with one friend and a picture. The run logs in at launch and saves the
		// picture to Photo.png, then logs out and logs back in.
		Dictionary<string, string> account = Account("{'id':'1001','name':'Sam Player','score':'1$2$3$4','friends':[{'id':'2','name':'Ann Lee','score':'5$6$7$8'}]}", true);
		string output = Start.Run("wait 6; tap Action_FBShare; wait 1; tap Action_FBShare; wait 7", data, account);
		string launch = Launch(output);
		Assert.Contains("facebook login 1001", launch);
		Assert.Contains("text LoginStatus1: Logout", launch);
		Assert.Contains("text UserName: Sam Player", launch);
		Assert.Contains("texture UserPhoto (Instance): ", launch);
		// By the PNG layout, bytes 19 and 23 are the low bytes of the width and height, so the
		// saved photo is 3 wide and 2 high.
		byte[] photo = File.ReadAllBytes(Path.Combine(data, "Photo.png"));
		Assert.Equal(3, photo[19]);
		Assert.Equal(2, photo[23]);
		// first: true with to set to 'wait' keeps the first FBShare tap alone, the logout, because
		// a wait follows it.
		string logout = Through(output, "tap Action_FBShare", "wait", true);
		Assert.Contains("facebook logout", logout);
		Assert.Contains("text LoginStatus1: Connect", logout);
		// The newline makes the line end right after Friend, so it is checked apart from
		// Friend(Clone).
		Assert.Contains("hidden Friend\n", logout);
		Assert.Contains("hidden Friend(Clone)", logout);
		Assert.Contains("shown DataNotRetrive", logout);
		string again = Through(output, "tap Action_FBShare", null);
		Assert.Contains("facebook login 1001", again);
		Assert.Contains("text LoginStatus1: Logout", again);
		Assert.Contains("hidden DataNotRetrive", again);
		Assert.Contains("shown Friend(Clone)", again);
		Assert.DoesNotContain("error:", output);

		// With no account set, login fails, yet the saved name and Photo.png are still shown.
		string next = Start.Run("wait 0.1", data);
		Assert.Contains("facebook login failed", next);
		Assert.Contains("shown DataNotRetrive", next);
		Assert.Contains("text UserName: Sam Player", next);
		Assert.DoesNotContain("File Not Exits", next);
		Assert.Contains("texture UserPhoto (Instance): ", next);

		// Serving the second picture and logging in again rewrites Photo.png as 9 by 9. The IEND
		// type plus its 4-byte CRC end the file, so no other bytes follow the new image.
		File.WriteAllBytes(Path.Combine(account["BASKETBALL_WEB"], "graph.facebook.com", "1001", "picture"), Convert.FromBase64String(Png9));
		Start.Run("wait 1", data, account);
		photo = File.ReadAllBytes(Path.Combine(data, "Photo.png"));
		Assert.Equal(9, photo[19]);
		Assert.Equal(9, photo[23]);
		Assert.Equal(photo.Length - 8, System.Text.Encoding.ASCII.GetString(photo).IndexOf("IEND"));
	}

	[Fact]
	public void Friends_ListShowsFirstNamesAndNextPrevCycleTheModes()
	{
		// Score strings are Tournament$Arcade$Time Attack$Single Ball, and rows show first names
		// only. Tournament puts the friend's 50 above the user's 10. Each Navigate_1 moves on:
		// Arcade (20 over 5), Time Attack (60 over 30), Single Ball (40 over 1), then back to
		// Tournament. Navigate_2 steps back to Single Ball.
		string output = Start.Run("wait 6; tap Action_LoadFriends; wait 1; tap Action_Navigate_1; tap Action_Navigate_1; tap Action_Navigate_1; "
			+ "tap Action_Navigate_1; tap Action_Navigate_2",
			null, Account("{'id':'1001','name':'Sam Player','score':'10$20$30$40','friends':[{'id':'2','name':'Ann Lee','score':'50$5$60$1'}]}"));
		string first = Start.After(output, "wait 6");
		Assert.Contains("text Friendname: Ann\n", first);
		Assert.Contains("text Score: 50\n", first);
		Assert.Contains("text Friendname#1: Sam\n", first);
		Assert.Contains("text Score#1: 10\n", first);
		Assert.Contains("moved FriendList to CenterPosition", Start.After(output, "wait 1"));
		// Splitting on the navigate command gives one piece per tap; Skip(1) drops what came
		// before the first tap.
		string[] pages = output.Split(new[] { "> tap Action_Navigate_" }, StringSplitOptions.None).Skip(1).ToArray();
		Assert.Equal(5, pages.Length);
		string[][] expected = {
			new[] { "text VisibalGamename: Arcade", "text Friendname: Sam", "text Score: 20", "text Score#1: 5" },
			new[] { "text VisibalGamename: Time Attack", "text Friendname: Ann", "text Score: 60", "text Score#1: 30" },
			new[] { "text VisibalGamename: Single Ball", "text Friendname: Sam", "text Score: 40", "text Score#1: 1" },
			new[] { "text VisibalGamename: Tournament", "text Friendname: Ann", "text Score: 50", "text Score#1: 10" },
			new[] { "text VisibalGamename: Single Ball", "text Friendname: Sam", "text Score: 40", "text Score#1: 1" } };
		for (int i = 0; i < 5; i++)
			foreach (string line in expected[i]) Assert.Contains(line + "\n", pages[i]);
		Assert.DoesNotContain("error:", output);
	}

	/// <summary>Twelve friends and the user: ten rows, each page sorted by its mode; friends with no score or "L1:374" dropped.</summary>
	[Fact]
	public void Friends_TenRowsSortedByEachModeWithoutScorelessFriends()
	{
		// Friend i scores i × 10 in Tournament, 200 − 10i in Arcade, 7i mod 13 in Time Attack and
		// i mod 4 in Single Ball; friend 3, for example, has 30$170$8$3.
		string friends = string.Join(",", Enumerable.Range(0, 12).Select(i =>
			"{'id':'" + (100 + i) + "','name':'F" + i + " Last','score':'" + (i * 10) + "$" + (200 - i * 10) + "$" + (i * 7 % 13) + "$" + (i % 4) + "'}"));
		string output = Start.Run("wait 6; tap Action_Navigate_1; tap Action_Navigate_1", null, Account("{'id':'1001','name':'Sam Player','score':'55$600$0$3','friends':["
			+ friends + ",{'id':'90','name':'Nos Core'},{'id':'91','name':'Lev El','score':'L1:374'}]}"));
		// Tournament lists friends 110 down to 60, then the user's 55, then 50, 40 and 30. The
		// eleventh, friend 2 at 20, is cut.
		string tournament = Start.After(output, "wait 6");
		string[] rows = { "F11", "F10", "F9", "F8", "F7", "F6", "Sam", "F5", "F4", "F3" };
		string[] scores = { "110", "100", "90", "80", "70", "60", "55", "50", "40", "30" };
		for (int i = 0; i < 10; i++)
		{
			// Row 0 has no suffix; the later rows are #1 to #9.
			string row = i == 0 ? "" : "#" + i;
			Assert.Contains("text Friendname" + row + ": " + rows[i] + "\n", tournament);
			Assert.Contains("text Score" + row + ": " + scores[i] + "\n", tournament);
		}
		Assert.DoesNotContain(": F2\n", tournament);
		string arcade = Through(output, "tap Action_Navigate_1", "tap Action_Navigate_1", true);
		// Arcade puts the user's 600 first, friend 0's 200 second and friend 8's 120 tenth.
		foreach (string line in new[] { "text Friendname: Sam", "text Score: 600", "text Friendname#1: F0", "text Score#1: 200", "text Friendname#9: F8", "text Score#9: 120" })
			Assert.Contains(line + "\n", arcade);
		string timeAttack = Start.After(output, "tap Action_Navigate_1");
		// Time Attack by 7i mod 13 goes 12 (friend 11), 11 (friend 9), 10, 9, 8, 7, 5, 4, 3, then
		// 2 (friend 4) tenth.
		foreach (string line in new[] { "text Friendname: F11", "text Score: 12", "text Friendname#1: F9", "text Score#1: 11", "text Friendname#9: F4", "text Score#9: 2" })
			Assert.Contains(line + "\n", timeAttack);
		Assert.DoesNotContain("Nos", output);
		Assert.DoesNotContain("Lev", output);
		Assert.DoesNotContain("error:", output);
	}

	/// <summary>First login: each mode keeps the higher of the local and online score, uploaded when they differ or when there is no online score.</summary>
	[Fact]
	public void FirstLogin_ReconcilesLocalAndOnlineScores()
	{
		string friend = "'friends':[{'id':'2','name':'Ann Lee','score':'50$5$60$1'}]}";
		string differ = Start.Saved("{'ints':{'Tournament':5,'Arcade':5,'Time_Attack':5,'Single_Ball':5},'strings':{'FinalScore':'5$5$5$5'}}");
		// Local 5 in each mode against online 55$600$0$3: the higher score per mode gives
		// 55$600$5$5, which is uploaded and saved.
		string output = Start.Run("wait 6", differ, Account("{'id':'1001','name':'Sam Player','score':'55$600$0$3'," + friend));
		Assert.Contains("upload score 55$600$5$5", output);
		Assert.Equal(55, Prefs(differ, "ints", "Tournament").GetInt32());
		Assert.Equal(600, Prefs(differ, "ints", "Arcade").GetInt32());
		Assert.Equal(5, Prefs(differ, "ints", "Time_Attack").GetInt32());
		Assert.Equal("55$600$5$5", Prefs(differ, "strings", "FinalScore").GetString());
		Assert.DoesNotContain("error:", output);

		string equal = Start.Saved("{'ints':{'Tournament':55,'Arcade':600,'Time_Attack':0,'Single_Ball':3},'strings':{'FinalScore':'55$600$0$3'}}");
		// The same scores on both sides: nothing is uploaded, and the list is still drawn.
		output = Start.Run("wait 6", equal, Account("{'id':'1001','name':'Sam Player','score':'55$600$0$3'," + friend));
		Assert.DoesNotContain("upload score", output);
		Assert.Contains("text Friendname: Sam\n", output);
		Assert.DoesNotContain("error:", output);

		// No local FinalScore (a player who never set a high score): the list is still drawn, medals follow the online score.
		string none = Start.NewFolder();
		// The saved string becomes the online 0$600$0$0, and the user shows second with 0 under
		// the friend's 50. Arcade's 600 earns medals 3 and 8 but not 13, and ArcadeGolden is
		// written as 0.
		output = Start.Run("wait 6", none, Account("{'id':'1001','name':'Sam Player','score':'0$600$0$0'," + friend));
		Assert.DoesNotContain("error:", output);
		Assert.Contains("text Friendname#1: Sam\n", output);
		Assert.Contains("text Score#1: 0\n", output);
		Assert.Equal("0$600$0$0", Prefs(none, "strings", "FinalScore").GetString());
		Assert.Contains("renderer Action_M_3Earned on", output);
		Assert.Contains("renderer Action_M_8Earned on", output);
		Assert.DoesNotContain("renderer Action_M_13Earned on", output);
		Assert.Equal(0, Prefs(none, "ints", "ArcadeGolden").GetInt32());

		// Neither a local nor an online score: zeros are kept and uploaded.
		string blank = Start.NewFolder();
		output = Start.Run("wait 6", blank, Account("{'id':'1001','name':'Sam Player'," + friend));
		Assert.DoesNotContain("error:", output);
		Assert.Contains("upload score 0$0$0$0", output);
		Assert.Contains("text Friendname#1: Sam\n", output);
		Assert.Equal("0$0$0$0", Prefs(blank, "strings", "FinalScore").GetString());
	}

	/// <summary>Medal flags from the score string: 100/500/1000 (Time Attack 100/120/150), set and cleared.</summary>
	[Fact]
	public void FirstLogin_MedalFlagsFollowTheScoreThresholds()
	{
		string data = Start.Saved("{'ints':{'TournamentBrowns':1,'ArcadeSilver':1,'ArcadeGolden':1},'strings':{'FinalScore':'1$1$1$1'}}");
		// The saved flags disagree with the online scores, and after login the flags follow the
		// online scores. Tournament 99 clears bronze, Arcade 499 keeps bronze only, and Time
		// Attack 150 and Single Ball 1000 set all three. Medal 13 shows at launch from its saved
		// flag and is switched off after login.
		string output = Start.Run("wait 6", data, Account("{'id':'1001','name':'Sam Player','score':'99$499$150$1000','friends':[]}"));
		Assert.Contains("renderer Action_M_13Earned on", Launch(output));
		string after = Start.After(output, "wait 6");
		Assert.Contains("renderer Action_M_13Earned off", after);
		Assert.Contains("renderer Action_M_14Earned on", after);
		Assert.Contains("renderer Action_M_15Earned on", after);
		string[] flags = { "TournamentBrowns", "ArcadeBrowns", "ArcadeSilver", "ArcadeGolden", "Time_AttackBrowns", "Time_AttackSilver", "Time_AttackGolden",
			"Single_BallBrowns", "Single_BallSilver", "Single_BallGolden" };
		int[] expected = { 0, 1, 0, 0, 1, 1, 1, 1, 1, 1 };
		for (int i = 0; i < flags.Length; i++) Assert.True(expected[i] == Prefs(data, "ints", flags[i]).GetInt32(), flags[i]);
	}

	[Fact]
	public void Share_PostsWhenLoggedInAndLogsInFirstWhenNot()
	{
		// Logged in at launch, the first share posts at once. FBShare then logs out, so the second
		// share logs in before it posts.
		string output = Start.Run("wait 6; tap Action_Facebook; wait 0.5; tap Action_FBShare; tap Action_Facebook; wait 1", null,
			Account("{'id':'1001','name':'Sam Player','score':'0$600$0$0','friends':[]}"));
		string post = Through(output, "tap Action_Facebook", "tap Action_FBShare", true), scores = " | My Score:Tournament - 0 | Arcade - 600 | Time Attack - 0 | Single Ball - 0 | https://";
		Assert.Contains("facebook feed: ", post);
		Assert.Contains(scores, post);
		Assert.Contains("call PRIDALINHud.HideProcessingWithSuccess: Done", post);
		string second = Through(output, "tap Action_Facebook", null);
		// In the second share's output, the login must come before the feed post.
		int login = second.IndexOf("facebook login 1001"), feed = second.IndexOf("facebook feed: ");
		Assert.True(login >= 0 && feed > login, second);
		Assert.Contains(scores, second.Substring(feed));
		Assert.Contains("call PRIDALINHud.HideProcessingWithSuccess: Done", second);
		Assert.DoesNotContain("error:", output);

		// A new player, no score saved yet, shares before the first friends' list: zeros in both posts.
		output = Start.Run("wait 1; tap Action_Facebook; wait 0.5; tap Action_FBShare; tap Action_Facebook; wait 1", null, Account("{'id':'1001','name':'Sam Player','friends':[]}"));
		Assert.Equal(2, output.Split(" | My Score:Tournament - 0 | Arcade - 0 | Time Attack - 0 | Single Ball - 0 | https://").Length - 1);
		Assert.DoesNotContain("error:", output);
	}

	[Fact]
	public void UserName_KeyboardSetsTheNameAndCancelKeepsIt()
	{
		// The first UserName tap opens the keyboard and turns input off. Typing sets the name, and
		// Escape on the second tap cancels.
		string output = Start.Run("tap Action_UserName; wait 0.5; type Ann; wait 0.5; tap Action_UserName; wait 0.5; key Escape; wait 0.5; tap Action_Settings");
		string open = Through(output, "tap Action_UserName", "type", true);
		Assert.Contains("keyboard open", open);
		Assert.Contains("input off", open);
		string typed = Start.After(output, "type Ann");
		Assert.Contains("text UserName: Ann", typed);
		Assert.Contains("input on", typed);
		// From the last UserName tap to Settings lies the cancel. No name line is printed there,
		// so the typed name stays.
		string cancel = Through(output, "tap Action_UserName", "tap Action_Settings");
		Assert.Contains("keyboard cancelled", cancel);
		Assert.Contains("input on", cancel);
		Assert.DoesNotContain("text UserName", cancel);
		// The Settings tap's click sound shows that input was turned back on.
		Assert.Contains("sound SelectBtnClick", Start.After(output, "tap Action_Settings"));
		Assert.DoesNotContain("input is off", output);
	}

	[Fact]
	public void CoinScreenAndBugPopup_OpenAndClose()
	{
		// The coin screen moves to the center and back down, with home returning. The bug image
		// scales from 0 to 1 on open and back to 0 on close.
		string output = Start.Run("tap Action_Shop; wait 1; tap Action_CoinBack; wait 1; tap Action_BugShow; wait 0.5; tap Action_BugClose; wait 0.5");
		Assert.Contains("moved CoinPurchaseScreen to CenterPosition", Through(output, "tap Action_Shop", "tap Action_CoinBack"));
		string back = Through(output, "tap Action_CoinBack", "tap Action_BugShow");
		Assert.Contains("moved CoinPurchaseScreen to DownPosition", back);
		Assert.Contains("moved HomeScreen to CenterPosition", back);
		Assert.Contains("scaled BugImage to (1.00, 1.00, 1.00)", Through(output, "tap Action_BugShow", "tap Action_BugClose"));
		Assert.Contains("scaled BugImage to (0.00, 0.00, 0.00)", Through(output, "tap Action_BugClose", null));
		Assert.DoesNotContain("input is off", output);
		Assert.DoesNotContain("error:", output);
	}
}
