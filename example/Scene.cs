// The start's scene: builds the game's one scene as the engine would load it, from the real classes of
// src/. Every public field a script reads is filled as the scene would fill it: blank objects and
// placeholder art by default (an object of that name with a renderer and a collider), the array sizes
// the code indexes, the values and the references the scripts share set below.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AIS;
using UnityEngine;

/// <summary>
/// Builds the scene once through Build. Every object it makes is registered by name in made, which
/// Get, Key and Make all consult, so a name reaches the same object wherever it is used. A field
/// called PauseButton and the Layout entry PauseButton therefore resolve to one object.
/// </summary>
static class Scene
{
	/// <summary>Objects made for fields, by field name (array elements add their index).</summary>
	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	/// <summary>
	/// Array lengths for Make, keyed by field name. Make reads Sizes[name] for every array field it
	/// fills, so a null or empty array field missing here makes Fill throw KeyNotFoundException.
	/// Elements are named by the field name plus their index: MenuItemS gives MenuItemS0 to
	/// MenuItemS4, the names Layout places under MainMenu.
	/// </summary>
	static readonly Dictionary<string, int> Sizes = new Dictionary<string, int>
	{
		{ "CamPos", 6 }, { "CamLerpPos", 6 }, { "CamZoomPos", 6 }, { "BallPos", 6 }, { "BallUpPos", 6 }, { "CamThrowUpPos", 6 },
		{ "CamThrowUpZoomPos", 6 }, { "CharacterTrans", 6 }, { "Min_Speed", 6 }, { "Avg_Speed", 6 }, { "Max_Speed", 6 },
		{ "MenuItemS", 5 }, { "MenuItemSDefPos", 5 }, { "MenuItemSTargPos", 5 }, { "Tshirt_Sleve", 2 }, { "Tshirt_SleveLess", 2 },
		{ "BallTexture", 10 }, { "BallParticles", 5 }, { "CharBodyTexture", 3 }, { "CharTshirtsTexture", 17 }, { "CharShortsTexture", 17 },
		{ "Map", 2 }, { "MapImage", 2 }, { "MadalDoor", 2 }, { "Medals", 4 }, { "MedalsButton", 16 }, { "Text_Conformation", 3 },
		{ "StarY", 3 }, { "StarB", 3 }, { "BallPrice", 10 }, { "ClothPrice", 17 }, { "LevelTargrts", 30 }, { "Powers", 4 },
		{ "BackBorad", 4 }, { "Backboardballimage", 2 }, { "Frames", 4 }, { "Ring", 2 },
	};

	/// <summary>Button fields: their objects are named after the handler a tap on them sends.</summary>
	static readonly Dictionary<string, string> Buttons = new Dictionary<string, string>
	{
		{ "PlayBtn", "Action_Play2" }, { "BackBtn", "Action_Back" }, { "BallChangeBtn", "Action_BallBtn" }, { "CharClothChangeBtn", "Action_CharacterBtn" },
		{ "MapChangeBtn", "Action_MapBtn" }, { "SelectBtn", "Action_Select" }, { "BuyButton", "Action_Buy" }, { "ModeButton", "Action_Mode_TouchDown" },
		{ "PRIDALINMoreBtn", "Action_PRIDALINMore" }, { "PRIDALINMoreBtn2", "Action_PRIDALINMore22" }, { "PauseButton", "Action_Pause" },
		{ "ZoomButton", "Action_Zoom" }, { "ReplayButton", "Action_Replay" }, { "TapToPlayButton", "Action_TapToPlayButton" },
		{ "ContinueButton", "Action_Continue" }, { "RestartButton", "Action_Popup_Game_Restart" }, { "LevelstartBtn", "Action_Levelstart" },
		{ "LevelMainMenuBtn", "Action_LevelMainMenu" }, { "LevelContinueBtn", "Action_LevelContinue" }, { "LevelResetBtn", "Action_LevelReset" },
		{ "DemoCloseButton", "StopDemo" }, { "LogoutButton2", "Action_FBShare" }, { "CoinScreenBack", "Action_CoinBack" },
		{ "SoundButton", "Action_Sound" }, { "VibrationButton", "Action_Vibration" }, { "NextButton", "Action_Navigate_1" },
		{ "PrevButton", "Action_Navigate_2" },
	};

	/// <summary>Each screen and the objects under it: field objects by field name, other buttons by handler.</summary>
	const string Layout = @"
HomeScreen: Action_Play Action_Settings Action_Achivments Action_LoadFriends Action_BugShow Action_HelpShow Action_FBShare Action_Facebook Action_MultiLang Action_UserName PRIDALINMoreBtn UserName UserPhoto LoginStatus1 Title
CoinScreen: NoofCoins CoinFrameAnimation Action_Shop
MainMenu: Action_Type_1 Action_Type_2 Action_Type_3 Action_Type_4 Action_MenuBack MenuBack MenuItemS0 MenuItemS1 MenuItemS2 MenuItemS3 MenuItemS4
StartUpScreen: PlayBtn BackBtn BallChangeBtn CharClothChangeBtn MapChangeBtn SelectBtn BuyButton ModeButton PRIDALINMoreBtn2 BallChangeBtnParent CharClothChangeBtnParent MapChangeBtnParent PriceLabel BallLockImage TshirtLockImage MapLockImage PowersFeatursLabel GameNameText FirstHelpObject LogoutButton2 MedalWall
MedalWall: MadalDoor0 MadalDoor1 MedalsButton0 MedalsButton1 MedalsButton2 MedalsButton3 MedalsButton4 MedalsButton5 MedalsButton6 MedalsButton7 MedalsButton8 MedalsButton9 MedalsButton10 MedalsButton11 MedalsButton12 MedalsButton13 MedalsButton14 MedalsButton15
BallChangeBtnParent: Action_BallChangeBtn_1 Action_BallChangeBtn_2 BallParticles0 BallParticles1 BallParticles2 BallParticles3 BallParticles4
CharClothChangeBtnParent: Action_DressChangeBtn_1 Action_DressChangeBtn_2 Action_CharChangeBtn_1 Action_CharChangeBtn_2
MapChangeBtnParent: Action_MapChangeBtn_1 Action_MapChangeBtn_2
PowersFeatursLabel: PowersFeatursLabelText
ModeButton: EasyButton HardButton Hardball
LogoutButton2: LoginStatus2
HUD: PauseButton ZoomButton ReplayButton TapToPlayButton Scoreparent ScoreBackground BallLeftText TimerParent ForceProgress DemoCloseButton DemoHand LoadingIcon FlawLessText BasketText Powers0 Powers1 Powers2 Powers3
TimerParent: TimerText
BallLeftText: BallCounterText
Scoreparent: AnimationAddScore DispayScore
GameOverScreen: PauseScreen GameOverItems OnOkClicked OnCancelClicked
PauseScreen: ContinueButton Action_PauseMainMenu Action_Popup_Game_PauseRestart
GameOverItems: RestartButton Action_MainMenu HighScore YourScore NoOfBasket TotalShot FlawLessBasket NewHighScore
LevelCompatedScreen: LevelstartBtn LevelMainMenuBtn LevelContinueBtn LevelResetBtn NewTournament NewChekpoint CurrentlevelNo YourCurrentSocre TargetScore StarY0 StarY1 StarY2 StarB0 StarB1 StarB2
ConformationWindow: Action_YesPopup Action_NoPopup Text_Conformation0 Text_Conformation1 Text_Conformation2
MedalScreen: MedalObject MedalScreenName YouEarnCoins Text_YouWonCup Action_Medal_Close
CoinPurchaseScreen: CoinScreenBack
SettingScreen: SoundButton VibrationButton Action_Resetall Action_SettingsBack MusicSlider SoundSlider VibrationObject
FriendList: LeaderBoard Action_Friend_Close
LeaderBoard: Friend NextButton PrevButton VisibalGamename DataNotRetrive
BugImage: Action_BugClose
Map0: Net0
Map1: Net1";

	/// <summary>Objects the code shows before use: hidden when the scene loads.</summary>
	const string Hidden = @"TapToPlayButton PauseButton ZoomButton ReplayButton ForceProgress Scoreparent ScoreBackground DemoCloseButton DemoHand
LoadingIcon GameOverItems PauseScreen NewHighScore LevelCompatedScreen LevelstartBtn LevelMainMenuBtn LevelContinueBtn LevelResetBtn NewChekpoint
StarY0 StarY1 StarY2 ConformationWindow TranspartBg Text_Conformation0 Text_Conformation1 Text_Conformation2 MedalScreen Text_YouWonCup AnimatedMedal
StartUpScreen ShopCamera PlayBtn BackBtn BallChangeBtn CharClothChangeBtn MapChangeBtn ModeButton SelectBtn BuyButton BallChangeBtnParent
CharClothChangeBtnParent MapChangeBtnParent PriceLabel BallLockImage TshirtLockImage MapLockImage PowersFeatursLabel BallParticles0 BallParticles1
BallParticles2 BallParticles3 BallParticles4 FirstHelpObject LogoutButton2 HardButton Map0 Map1 Tshirt_SleveLess0 Tshirt_SleveLess1 VibrationObject
DataNotRetrive VisibalGamename NextButton PrevButton Friend PRIDALINMoreBtn2 CoinScreenBack";

	/// <summary>Screens whose position and popups whose scale the start prints when they change.</summary>
	public static readonly string[] Moving = { "HomeScreen", "MainMenu", "SettingScreen", "CoinPurchaseScreen", "FriendList", "GameOverScreen", "CoinScreen", "PlayCamera", "ShopCamera",
		"Shadow0", "Shadow1", "Shadow2", "Shadow3", "Shadow4" };
	public static readonly string[] Scaling = { "BugImage", "BasketText", "FlawLessText", "Powers1", "Powers2", "Powers3", "MadalDoor0", "MenuBack" };

	/// <summary>Places the start names the cameras and screens by, when one stands on one of them.</summary>
	public static readonly List<Transform> Anchors = new List<Transform>();

	/// <summary>
	/// Looks up the key an object was registered under, not its current name. Buttons renamed after
	/// their handlers are still found by field name: Get("PauseButton") returns the object now
	/// called Action_Pause. An unknown key throws KeyNotFoundException.
	/// </summary>
	public static GameObject Get(string key) { return made[key]; }

	/// <summary>
	/// Order matters throughout. Fill only touches null fields and empty arrays, so each reference
	/// set by hand must come before the Fill for that script. Layout, renaming and hiding run after
	/// every script is filled, so each field object already exists under its field name.
	/// </summary>
	public static void Build()
	{
		Camera ui = Obj("UICamera", typeof(Camera)).GetComponent<Camera>();
		GameObject shop = Obj("ShopCamera", typeof(Camera));
		// The play camera carries Service, and both start disabled. It is tagged MainCamera, the
		// tag Camera.main looks up.
		GameObject play = Obj("PlayCamera", typeof(Camera), typeof(Service));
		play.tag = "MainCamera";
		play.GetComponent<Camera>().enabled = false;
		play.GetComponent<Service>().enabled = false;
		foreach (string name in new[] { "Ground", "BackBoard", "Ring", "DummyRing" }) Obj(name);
		Obj("Up", typeof(TriggerUp));

		GameControler gc = Obj("GameControler", typeof(GameControler)).GetComponent<GameControler>();
		gc.UICAM = ui;
		gc.UICAM2 = shop.GetComponent<Camera>();
		gc.ServicePlay = play;
		gc.FriendList = Obj("FriendList");
		gc.CoinFrameAnimation = Obj("CoinFrameAnimation", typeof(FramesAnimation)).GetComponent<FramesAnimation>();
		gc.BallPrice = new[] { 0, 500, 1000, 1500, 2000, 3000, 4000, 5000, 7500, 10000 };
		// Seventeen cloth prices, matching the ClothPrice size in Sizes: 0, 400, 800 ... 6400.
		gc.ClothPrice = Enumerable.Range(0, 17).Select(i => i * 400).ToArray();
		// Thirty targets: 10, 25, 40 ... 445 (10 + 15 × 29). Set here, they are not empty, so Fill
		// leaves them alone.
		gc.LevelTargrts = Enumerable.Range(0, 30).Select(i => 10 + 15 * i).ToArray();
		// UICAMINSTANCE is left for the game code to set. Every other empty object, Transform,
		// component or array field of the controller is created here, including the Scoreparent,
		// NewTournament and MedalsButton used just below.
		Fill(gc, "UICAMINSTANCE");
		// Gives the coin animation its Frames array: four 4×4 textures named Frames0 to Frames3.
		Fill(gc.CoinFrameAnimation);
		Transform score = gc.Scoreparent.transform;
		// Child order is used later. AnimationAddScore becomes child 0 and DispayScore child 1 of
		// Scoreparent, and the ball loop reads them by index.
		Obj("AnimationAddScore", typeof(TextMesh)).transform.parent = score;
		Obj("DispayScore", typeof(TextMesh)).transform.parent = score;
		Obj("TournamentLevel", typeof(TextMesh)).transform.parent = gc.NewTournament.transform;
		foreach (GameObject medal in gc.MedalsButton)
		{
			// Each of the 16 medal buttons gets an Earned child first and a Locked child second.
			Obj(medal.name + "Earned").transform.parent = medal.transform;
			Obj(medal.name + "Locked").transform.parent = medal.transform;
			// Child 0 is the Earned child, so every medal starts with only its Locked child drawn.
			medal.transform.GetChild(0).GetComponent<Renderer>().enabled = false;
		}

		Service service = play.GetComponent<Service>();
		service.PauseButton = gc.PauseButton;
		service.ZoomButton = gc.ZoomButton;
		service.ReplayButton = gc.ReplayButton;
		service.ForceProgress = gc.ForceProgress;
		service.CameraUI = ui;
		service.Character = Obj("Player", typeof(Animator)).transform;
		service.PlayerAnimation = service.Character.GetComponent<Animator>();
		service.BallAnimation1 = Obj("BallAnimation1", typeof(Animation));
		service.Orange = new Color(1, 0.5f, 0);
		// Arrays pre-sized with nulls are not empty, so Fill(service) skips them. The loops below
		// fill BallTargets with six slots and BallArray with five balls.
		service.BallArray = new GameObject[5];
		service.BallTargets = new EditorPridict[6];
		// g is left for the game code. The six-entry Transform arrays, such as BallPos and CamPos,
		// are created here as bare markers, and the loop then places them.
		Fill(service, "g");
		Vector3 ring = new Vector3(0, -208, 12);
		for (int i = 0; i < 6; i++)
		{
			// Six slots run across x from -12 to 12 in steps of 4.8 at height -216, with
			// alternating depth: even slots at z -8, odd slots at z -12. Slot 3, for example, is
			// (2.4, -216, -12). Every camera and character point is an offset from its slot.
			Vector3 slot = new Vector3(-12 + 4.8f * i, -216, -8 - 4 * (i % 2));
			service.BallPos[i].position = slot;
			service.CharacterTrans[i].position = slot + new Vector3(0, -2.5f, -1);
			service.CamPos[i].position = slot + new Vector3(0, 3, -10);
			service.CamZoomPos[i].position = slot + new Vector3(0, 2, -5);
			service.CamLerpPos[i].position = slot + new Vector3(0, 5, 5);
			service.CamThrowUpPos[i].position = slot + new Vector3(0, 4, -9);
			service.CamThrowUpZoomPos[i].position = slot + new Vector3(0, 3, -4);
			EditorPridict target = Obj("Slot" + i, typeof(EditorPridict)).GetComponent<EditorPridict>();
			target.transform.position = slot;
			target.ENDPOINT = Obj("EndPoint" + i).transform;
			// Parenting happens before the position is set, so the assignment is in world space.
			// Every ENDPOINT therefore sits at the ring point (0, -208, 12), whichever slot it
			// hangs under.
			target.ENDPOINT.parent = target.transform;
			target.ENDPOINT.position = ring;
			service.BallTargets[i] = target;
		}
		// These Transform fields were made by Fill(service) above; only their placement is set
		// here.
		service.PlayerDrebalingPos.position = new Vector3(0, -214, -30);
		service.CamWithBallIdealPos.position = new Vector3(0, -212, -35);
		service.RestrictAreaObject.position = new Vector3(0, 3.1f, 0);
		service.RestrictAreaObject.localScale = new Vector3(12.8f, 1, 1);

		for (int i = 0; i < 5; i++)
		{
			// Five balls, one for each BallArray entry. Each gets its own trail child and its own
			// shadow, Shadow0 to Shadow4, the names listed in Moving.
			GameObject ball = Obj("Ball" + i, typeof(Rigidbody), typeof(RestBall));
			Obj("Trail" + i, typeof(ParticleSystem)).transform.parent = ball.transform;
			RestBall rb = ball.GetComponent<RestBall>();
			rb.BallService = play;
			rb.Shadow = Obj("Shadow" + i).transform;
			rb.ShadowY = -218.5f;
			// Index 1 is DispayScore and index 0 is AnimationAddScore, following the order they
			// were parented under Scoreparent.
			rb.DispayScore = score.GetChild(1).GetComponent<TextMesh>();
			rb.AnimationAddScore = score.GetChild(0).GetComponent<TextMesh>();
			rb.Green = Color.green;
			rb.Orange = service.Orange;
			// Balls after the first copy the first ball's text, counter, power and backboard
			// references before Fill runs. All five then hold the same arrays and objects, and
			// Fill sees those fields as set and leaves them.
			if (i > 0)
			{
				RestBall first = service.BallArray[0].GetComponent<RestBall>();
				rb.FlawLessText = first.FlawLessText;
				rb.BasketText = first.BasketText;
				rb.RemaingBallText = first.RemaingBallText;
				rb.Counter = first.Counter;
				rb.Powers = first.Powers;
				rb.BackBorad = first.BackBorad;
				rb.Backboardballimage = first.Backboardballimage;
			}
			Fill(rb);
			// Gives each backboard object a TextMesh if it lacks one. The array is shared, so only
			// the first pass adds any; the check stops a second TextMesh on later passes.
			foreach (GameObject board in rb.BackBorad) if (board.GetComponent<TextMesh>() == null) board.AddComponent<TextMesh>();
			service.BallArray[i] = ball;
		}

		SoundConttroler sound = Obj("SoundConttroler", typeof(SoundConttroler)).GetComponent<SoundConttroler>();
		sound.AdsBackground = Obj("Music", typeof(AudioSource)).GetComponent<AudioSource>();
		sound.OtherSound = Obj("Effects", typeof(AudioSource)).GetComponent<AudioSource>();
		// Each slider drives one audio source and uses the UI camera: the music slider holds the
		// Music source, the sound slider the Effects source.
		sound.MusicEffect = Slider("MusicSlider", ui, sound.AdsBackground);
		sound.SoundEffect = Slider("SoundSlider", ui, sound.OtherSound);
		Fill(sound);

		LeaderBoard leaders = Obj("LeaderBoard", typeof(LeaderBoard)).GetComponent<LeaderBoard>();
		leaders.Friend = Obj("Friend");
		// Friend gets three children. FriendPhoto has no TextMesh, while the name and score do; an
		// empty Type array gives Obj no extra components.
		foreach (string part in new[] { "Friendname", "FriendPhoto", "Score" })
			Obj(part, part == "FriendPhoto" ? new Type[0] : new[] { typeof(TextMesh) }).transform.parent = leaders.Friend.transform;
		Fill(leaders);

		SaveLoadPhoto photo = Obj("SaveLoadPhoto", typeof(SaveLoadPhoto)).GetComponent<SaveLoadPhoto>();
		// Reuses the controller's UserPhoto and UserName objects, created by Fill(gc), so the
		// photo script and the home screen share them.
		photo.MyPhoto = gc.UserPhoto;
		photo.MyName = gc.UserName;
		Fill(Obj("Title", typeof(MyLanguage)).GetComponent<MyLanguage>());
		foreach (string side in new[] { "DBack", "DRight", "DLeft", "DFront" })
		{
			// All four net sides hold the same two Animation components. The first side creates
			// Net0 and Net1, and later sides find them in made.
			Ringani net = Obj(side, typeof(Ringani)).GetComponent<Ringani>();
			net.Ring = new[] { Animated("Net0"), Animated("Net1") };
		}
		Obj("PlayerAnimationControl", typeof(PlayerAnimationControl)).GetComponent<PlayerAnimationControl>().Player = service.PlayerAnimation;

		// Each Layout line reads "parent: child child ...". The leading empty line has no colon
		// and is skipped. Key creates any name not yet made, so handler names such as Action_Play
		// become objects with a collider here. A parent line may come after the line that places
		// that parent, as MedalWall does, because only the final hierarchy matters.
		foreach (string line in Layout.Split('\n').Where(l => l.Contains(':')))
		{
			string[] parts = line.Split(':');
			Transform parent = Key(parts[0].Trim()).transform;
			foreach (string child in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries)) Key(child).transform.parent = parent;
		}
		// Renames button objects after the handler they send, because tap dispatch uses the hit
		// collider's object name. PauseButton becomes Action_Pause, and MedalsButton3 becomes
		// Action_M_3, which InputX.ProcessInput sends as Action_M(3). The keys in made keep the
		// field names.
		foreach (KeyValuePair<string, GameObject> m in made.ToList())
		{
			if (Buttons.ContainsKey(m.Key)) m.Value.name = Buttons[m.Key];
			else if (m.Key.StartsWith("MedalsButton")) m.Value.name = "Action_M_" + m.Key.Substring("MedalsButton".Length);
		}
		// Splits on spaces and both line-break characters, so the verbatim string's line ends
		// never stick to a name. A name not yet made is created by Key and then hidden.
		foreach (string name in Hidden.Split(new[] { ' ', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries)) Key(name).SetActive(false);

		// The UI camera sits at z -10, with screens laid out around the origin: MainMenu 8 up,
		// CoinPurchaseScreen and FriendList 8 down, SettingScreen 14 right, GameOverScreen 16
		// down. The shop camera and the start-screen points sit near x 100.
		Place(ui.transform, 0, 0, -10);
		foreach (var p in new[] { ("CenterPosition", 0f, 0f, 0f), ("UpPosition", 0f, 8f, 0f), ("DownPosition", 0f, -8f, 0f), ("RightPosition", 14f, 0f, 0f),
			("PauseDefPos", 0f, -16f, -1f), ("PauseTarDef", 0f, 0f, -1f), ("StartScreenmainpos", 100f, 0f, -10f), ("StartScreenPlayerFacePos", 102f, 0f, -10f),
			("StartScreenBallFacePos", 104f, 0f, -10f), ("StartScreenMapFacePos", 106f, 0f, -10f), ("StartScreenMedalFacePos", 108f, 0f, -10f),
			("MainMenu", 0f, 8f, 0f), ("SettingScreen", 14f, 0f, 0f), ("CoinPurchaseScreen", 0f, -8f, 0f), ("FriendList", 0f, -8f, 0f),
			("GameOverScreen", 0f, -16f, -1f), ("ShopCamera", 100f, 0f, -10f), ("CoinScreen", 0f, 4.2f, 0f), ("MedalCenterPos", 108f, 0f, -5f),
			("ShopScreenVailded", 5.4f, 0f, 0f) })
			Place(Key(p.Item1).transform, p.Item2, p.Item3, p.Item4);
		// These positions are local to the sliders' parent, SettingScreen from Layout, so the
		// sliders sit one and two units below it.
		sound.MusicEffect.transform.localPosition = new Vector3(0, -1, 0);
		sound.SoundEffect.transform.localPosition = new Vector3(0, -2, 0);
		Key("ShopScreenVailded").transform.localScale = new Vector3(2, 7.2f, 1);
		Key("Hardball").transform.localPosition = new Vector3(-1.081764f, 0, -1.02839f);
		// Turns off emission on each particle system found on Host.Objects, such as the ball
		// trails and BallParticles.
		foreach (ParticleSystem ps in Host.Objects.Select(o => o.GetComponent<ParticleSystem>()).Where(p => p != null)) ps.enableEmission = false;
		// These popups and banners start at zero scale, so they are not drawn until something
		// scales them up.
		foreach (string name in new[] { "BugImage", "Powers0", "Powers1", "Powers2", "Powers3", "BasketText", "FlawLessText" })
			Key(name).transform.localScale = Vector3.zero;
		// Anchors take only objects without a renderer, such as the bare markers Make creates for
		// Transform fields. Each pattern is checked separately, so a key containing two patterns,
		// such as StartScreenPlayerFacePos, is added once for each.
		foreach (string name in new[] { "Pos", "StartScreen", "PauseTarDef" })
			Anchors.AddRange(made.Where(m => m.Key.Contains(name) && m.Value.GetComponent<Renderer>() == null).Select(m => m.Value.transform));
	}

	static GameObject Key(string key)
	{
		GameObject go;
		// Returns the registered object, or creates and registers a blank one with a renderer and
		// a collider. Layout and Hidden entries for the same name therefore meet the same object.
		return made.TryGetValue(key, out go) ? go : Obj(key);
	}

	/// <summary>
	/// Sets the world position, so a screen keeps the given coordinates even after Layout has
	/// parented it under another.
	/// </summary>
	static void Place(Transform t, float x, float y, float z) { t.position = new Vector3(x, y, z); }

	/// <summary>A blank object of that name with a renderer (its own blank material), a collider and the given components.</summary>
	static GameObject Obj(string name, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		// If a listed component already brought a Renderer, that one is reused rather than adding
		// a second.
		Renderer r = go.GetComponent<Renderer>() ?? go.AddComponent<Renderer>();
		// Each object gets its own new material named after it, so a texture set through one
		// renderer's material does not show on another.
		r.sharedMaterial = new Material(Shader.Find("Unlit/Texture")) { name = name };
		go.AddComponent<Collider>();
		// Only the first object of a name is registered. A later Obj call with the same name makes
		// an unregistered object, and Key, Get and Make keep returning the first.
		if (!made.ContainsKey(name)) made[name] = go;
		return go;
	}

	static Animation Animated(string name)
	{
		GameObject go;
		// Reuses a registered object of that name, or else creates one carrying an Animation.
		return (made.TryGetValue(name, out go) ? go : Obj(name, typeof(Animation))).GetComponent<Animation>();
	}

	static MoveSlider Slider(string name, Camera cam, AudioSource source)
	{
		MoveSlider slider = Obj(name, typeof(MoveSlider)).GetComponent<MoveSlider>();
		// The slider is 4 wide and 0.5 high, and its Knob child becomes _trans.
		slider.transform.localScale = new Vector3(4, 0.5f, 1);
		slider.cam = cam;
		slider.MusicSource = source;
		slider._trans = Obj(name + "Knob").transform;
		slider._trans.parent = slider.transform;
		return slider;
	}

	/// <summary>Fills every public field of a script that the scene left empty, but those the code sets itself (leave).</summary>
	static void Fill(Component c, params string[] leave)
	{
		// Reads public instance fields, inherited ones included. Fields declared by UnityEngine
		// types are skipped.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value = f.GetValue(c);
			// A field is filled only when it is null or an empty array. Value-type fields box to
			// non-null and are never filled. A field named in leave stays as it is, as
			// UICAMINSTANCE does in Fill(gc, "UICAMINSTANCE").
			if (leave.Contains(f.Name) || f.DeclaringType.Namespace == "UnityEngine" || (value != null && !(value is Array && ((Array)value).Length == 0))) continue;
			value = Make(f.FieldType, f.Name);
			// Make returns null for types it does not build, such as string, and those fields keep
			// their value.
			if (value != null) f.SetValue(c, value);
		}
	}

	static object Make(Type type, string name)
	{
		// An array gets its length from Sizes. Only reference-type elements are created, each
		// named by the field name plus its index, so BallTexture gives BallTexture0 to
		// BallTexture9; value-type elements stay at their default.
		if (type.IsArray)
		{
			Type element = type.GetElementType();
			Array array = Array.CreateInstance(element, Sizes[name]);
			if (!element.IsValueType)
				for (int i = 0; i < array.Length; i++) array.SetValue(Make(element, name + i), i);
			return array;
		}
		// GameObject fields reuse the object registered under the field name, so two scripts with
		// a field of the same name share one object.
		if (type == typeof(GameObject)) return made.ContainsKey(name) ? made[name] : Obj(name);
		// A Transform field with no object of that name gets a bare object with no renderer or
		// collider. A tap raycast never hits it, and Anchors can pick it up.
		if (type == typeof(Transform))
		{
			if (made.ContainsKey(name)) return made[name].transform;
			GameObject marker = new GameObject(name);
			made[name] = marker;
			return marker.transform;
		}
		// A component field takes that type from the registered object of the same name, or from a
		// new object built with it.
		if (typeof(Component).IsAssignableFrom(type)) return (made.ContainsKey(name) ? made[name] : Obj(name, type)).GetComponent(type);
		if (type == typeof(Texture2D)) return new Texture2D(4, 4) { name = name };
		if (type == typeof(Material)) return new Material(Shader.Find("Unlit/Texture")) { name = name };
		if (type == typeof(AudioClip)) return new AudioClip(name);
		if (type == typeof(Shader)) return Shader.Find(name);
		// A new curve has no keys, so Evaluate returns t unchanged, which gives linear easing.
		if (typeof(AISAnimationCurve).IsAssignableFrom(type)) return Activator.CreateInstance(type);
		if (type == typeof(List<GameObject>)) return new List<GameObject>();
		return null;
	}
}
