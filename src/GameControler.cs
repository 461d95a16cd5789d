/*
 * Runs the game's menus and round flow from one Unity component. It covers the home screen, the
 * mode menu, and the 3D start screen where balls, clothes and maps are browsed, bought and
 * selected. It also drives the pause, game-over and tournament level screens, medals, coin popups,
 * Facebook login and sharing, and a scripted demo. UI buttons call the public Action_ methods,
 * which play a click, animate panels through Animation2D and lock input for a moment through
 * OpenInput. Money, selected indexes, purchases, best scores, medal flags and the tournament
 * checkpoint are stored through PlayerPrefsX. Static flags such as GameStarted, gameover, DemoPlay
 * and Hardmode share round state with other components.
 */
using UnityEngine;
using System;
using System.Collections;
using Facebook;
using PRIDALIN;
using AIS;
using System.Collections.Generic;
using System.IO;
using PRIDALIN.Ads;

public class GameControler : MonoBehaviour {
	
	public Camera UICAM;
	public Camera UICAM2;
	/// <summary>
	/// UICAM is the flat UI camera and UICAM2 is the camera that moves between start-screen poses.
	/// UICAMINSTANCE holds whichever of the two Update passes to ProcessInput, so taps are tested
	/// against what that camera sees. Every screen change that moves UICAM2 also reassigns this
	/// field.
	/// </summary>
	public Camera UICAMINSTANCE;
	public GameObject ServicePlay;
	public GameObject PauseScreen;
	/// <summary>
	/// PauseDefPos is the resting position and PauseTarDef the shown position of GameOverScreen.
	/// The pause panel and the game-over panel both slide that same transform between these two
	/// points.
	/// </summary>
	public Transform PauseDefPos;
	public Transform PauseTarDef;
	public PRIDALIN.PRIDALINAnimationCurve POPUPCurve;
	public PRIDALIN.PRIDALINAnimationCurve POPUPCurve2;
	public GameObject PauseButton;
	public GameObject ZoomButton;
	public GameObject ReplayButton;
	public TextMesh TimerText;
	public GameObject TapToPlayButton;
	public GameObject BlackBg;
	public GameObject GameOverScreen;
	public GameObject GameOverItems ;
	/// <summary>
	/// Set true when a round ends in HighScoreDisplay or in a tournament win, and false when
	/// Action_TapToPlayButton or Action_Levelstart starts a round. The Escape handling in Update
	/// reads it to choose between closing a medal and leaving the game-over screen.
	/// </summary>
	public static bool gameover;
	/// <summary>
	/// True from the start of a round until it ends or is abandoned. Update uses it to decide
	/// whether Escape pauses play or navigates menus, and OnApplicationPause only pauses when it is
	/// set.
	/// </summary>
	public static bool GameStarted;
	public static bool Home;
	public static bool MainMenuScreen;
	/// <summary>
	/// Countdown for Tournament and Time Attack rounds. Watch decrements it once per second and the
	/// round ends when it reaches 0.
	/// </summary>
	public static int Seconds;

	public GameObject Scoreparent;
	public GameObject ScoreBackground;
	public GameObject BallLeftText;

	public GameObject TimerParent;

	public GameObject ContinueButton;
	public GameObject RestartButton;

	public GameObject MainMenu;
	public GameObject ForceProgress;
	
	/// <summary>
	/// The mode picked in the mode menu, kept apart from Service.gametype so restarts can copy it
	/// back. A value of None makes Action_Play2 open the mode menu instead of starting a round.
	/// </summary>
	public Service.GameType	CurrentGameType;

	public GameObject	HomeScreen;

	public Transform UpPosition;
	public Transform DownPosition;
	public Transform RightPosition;
	public Transform CenterPosition;
	
	public Transform[] MenuItemS;
	public Transform[] MenuItemSDefPos;
	public Transform[] MenuItemSTargPos;
	public Transform MenuBack;
	
	public GameObject Background;
	
	public Transform SettingScreen;

	/// <summary>
	/// Which chooser is open on the start screen: 0 none, 1 ball, 2 character and clothes, 3 map.
	/// Action_Buy, Action_Select and Action_Back act on the item of this chooser and reset it to 0
	/// when done.
	/// </summary>
	int SelectMode=0;

	public GameObject BallChangeBtnParent;
	public GameObject CharClothChangeBtnParent;
	public GameObject MapChangeBtnParent;
	public GameObject BallChangeBtn;
	public GameObject CharClothChangeBtn;
	public GameObject MapChangeBtn;
	public GameObject SelectBtn;
	public GameObject PlayBtn;
	public GameObject BackBtn;
	
	public Transform StartScreenmainpos;
	public Transform StartScreenPlayerFacePos;
	public Transform StartScreenBallFacePos;
	public Transform StartScreenMapFacePos;
	public Transform StartScreenMedalFacePos;

	public Material CharBodyMaterial;
	public Material CharTshirtMaterial;
	public Material CharShortsMaterial;
	public Material PlayingBallMaterial;
	public Material BallMainMaterial;
	public Material MapMaterial;

	public GameObject[] Tshirt_Sleve;
	public GameObject[] Tshirt_SleveLess;

	public Texture2D[] BallTexture;
	public ParticleSystem[]  BallParticles;
	public Texture2D[] CharBodyTexture;
	public Texture2D[] CharTshirtsTexture;
	public Texture2D[] CharShortsTexture;
	
	Vector3 FirstClickPos;
	bool FirstClick=false;
	Vector3 Distance;

	public GameObject[] Map;
	public GameObject MapBoard;
	
	public Texture2D[] MapImage;
	public int Mapindex;

	/// <summary>
	/// Ball currently on display, from 0 to 9. Balls 5 to 9 have a particle effect
	/// BallParticles[ballindex-5] and a power text Powersvalue[ballindex-5], so both arrays need
	/// five entries.
	/// </summary>
	public static int ballindex=0;
	/// <summary>
	/// Clothing index from 0 to 16; above 8 ChangesCloth swaps in the sleeveless shirt meshes.
	/// </summary>
	int clothindex=0;
	int charindex=0;

	/// <summary>
	/// The Default* fields hold the committed selection that is saved in PlayerPrefsX, while the
	/// plain index fields follow whatever is being browsed. Back and Action_Play2 copy the Default
	/// value back, so an item that was viewed but not selected never stays on the character or in
	/// the scene.
	/// </summary>
	int Defaultclothindex=0;
	int Defaultcharindex=0;
	int DefaultBallindex=0;
	int DefaultMapindex=0;

	/// <summary>
	/// True while the start screen is up and no round is running; the swipe to and from the medal
	/// wall in Update only works while it is set. Action_Type sets it after a 2 second delay so the
	/// swipe does not react during the screen transition.
	/// </summary>
	bool ShopMode=false;
	
	public PRIDALIN.PRIDALINAnimationCurve CamMouveCurve;
	
	public TextMesh HighScore;
	public TextMesh NoOfBasket;
	public TextMesh TotalShot;
	public TextMesh FlawLessBasket;
	public TextMesh YourScore;
	public TextMesh GameNameText;

	public GameObject NewHighScore;
	public TextMesh NewChekpoint;
	public Transform[] MadalDoor;

	/// <summary>
	/// Target score for each tournament level, read as LevelTargrts[CurrentTournament-1]. A level
	/// is won only when the score is strictly above its target. The array must be long enough for
	/// the highest level a player can reach.
	/// </summary>
	public int[] LevelTargrts;

	bool TournamentReset=false;
	public static bool WinTournament=false;

	public GameObject MedalScreen;
	public GameObject MedalObject;
	public Texture2D[] Medals;
	public TextMesh MedalScreenName;
	public GameObject Text_YouWonCup;

	/// <summary>
	/// True while the medal popup is open. HighScoreDisplay skips the game-over screen while it is
	/// set, and Action_Medal_Close opens that screen after the last queued medal is closed.
	/// </summary>
	public bool MedalScreenon=false;

	public TextMesh YouEarnCoins;
	public GameObject [] MedalsButton;
	public GameObject TranspartBg;
	public GameObject AnimatedMedal;
	public Transform MedalCenterPos;
	
	/// <summary>
	/// Hard mode flag toggled on the start screen. When it is false, the ForceProgress object is
	/// shown during play and hidden on pause and at game over.
	/// </summary>
	public static bool Hardmode;
	public GameObject EasyButton;
	public GameObject HardButton;
	public Transform Hardball;

	public GameObject	ModeButton;
	public GameObject	StartUpScreen;
	/// <summary>
	/// Coin balance, loaded in Awake. Every change is written back to the "money" key and NoofCoins
	/// is refreshed right after it.
	/// </summary>
	public static int money;

	/// <summary>
	/// Last day the daily bonus was paid, stored as the text of DateTime.Today, so the comparison
	/// depends on the device's date format staying the same.
	/// </summary>
	public string todaydate;
	/// <summary>
	/// Confirmation texts chosen by CNFWin_Show: index 0 for continuing from a checkpoint, 1 for
	/// resetting it, and 2 for not having enough coins, which leads to the coin shop.
	/// </summary>
	public GameObject[] Text_Conformation;
	public GameObject LevelContinueBtn;
	public GameObject LevelResetBtn;
	public GameObject ConformationWindow;

	public Transform ShopScreenVailded;
	/// <summary>
	/// Screen rectangle of the ShopScreenVailded quad, computed once in Start from UICAM. A swipe
	/// that ends inside it does not switch to or from the medal wall.
	/// </summary>
	public Rect ShopScreenVaildedRect;

	public GameObject CoinScreen;
	public GameObject CoinScreenBack;
	public FramesAnimation CoinFrameAnimation;
	public TextMesh UserName;
	public TextMesh LoginStatus1;
	public TextMesh LoginStatus2;
	
	public TextMesh NoofCoins;
	public GameObject UserPhoto;

	bool fblgoin=false;
	
	public GameObject FriendList;
	bool friendlistvisibal=false;
	
	public GameObject BugImage;
	bool buypopup=false;
	bool coinpurchase=false;
	public GameObject BuyButton;
	public TextMesh PriceLabel;
	/// <summary>
	/// Coin prices indexed by ballindex (0 to 9) and clothindex (0 to 16). Maps have no array and
	/// always cost 5000.
	/// </summary>
	public int[] BallPrice;
	public int[] ClothPrice;

	public GameObject BallLockImage;
	public GameObject TshirtLockImage;
	public GameObject MapLockImage;
	
	public GameObject CoinPurchaseScreen;
	
	public GameObject PowersFeatursLabel;
	public TextMesh PowersFeatursLabelText;
	string[] productid={
		"com.eltetix.RealBasketBallMania.1kCoins",
		"com.eltetix.RealBasketBallMania.5kCoins",
		"com.eltetix.RealBasketBallMania.25kCoins",
		"com.eltetix.RealBasketBallMania.40kCoins",
		"com.eltetix.RealBasketBallMania.65kCoins",
		"com.eltetix.RealBasketBallMania.removeads",
	};
	/// <summary>
	/// Power description for balls 5 to 9, read with index ballindex-5 and passed through
	/// TranslateIfAvailable before display.
	/// </summary>
	string[] Powersvalue={"Increases the hit ratio.","Increases the hit ratio.","Score double","+3 Score energy","Combo +4 Score energy"};

	public GameObject RemoveAdButton;
	public TextMesh Adprice;

	public GameObject PRIDALINMoreBtn;
	public GameObject PRIDALINMoreBtn2;

	public GameObject DemoHand;
	public Transform DemoHandDefault;
	public Transform DemoHandtarget;
	public GameObject DemoCloseButton;
	public GameObject LoadingIcon;

	bool FirstHelp;
	public GameObject FirstHelpObject;
	public GameObject LogoutButton2;

	public GameObject VibrationObject;

	Vector2 lastpos;
	Vector3 Direction;
	/// <summary>
	/// Set when the button goes down and cleared when it comes up. A swipe therefore counts only if
	/// the press also happened while the same start-screen state was active.
	/// </summary>
	bool click_medal=false;
	/// <summary>
	/// True while UICAM2 faces the medal wall. It selects which swipe direction Update listens for,
	/// and Action_Back treats it as a return to the home screen.
	/// </summary>
	bool MadelView=false;
	/// <summary>
	/// Set when Play is pressed on the start screen with no mode chosen. The next Action_Type then
	/// goes straight to Action_Play2 instead of reopening the start screen.
	/// </summary>
	bool Play_FromShop=false;
	int BallPurchase;
	int ClothPurchase;
	int MapPurchase;
	public static bool GameOverScreenShowing;

	public GameObject LevelCompatedScreen;
	public TextMesh NewTournament;
	public TextMesh ComplatedTournamentText;
	public TextMesh CurrentlevelNo;
	public TextMesh YourCurrentSocre;
	public TextMesh TargetScore;
	public GameObject[] StarY;
	public GameObject[] StarB;
	public GameObject LevelstartBtn;
	public GameObject LevelMainMenuBtn;
	/// <summary>
	/// Number of tournament checkpoints reached, one every three levels. A resumed tournament
	/// starts at level ChekPoint*3+1.
	/// </summary>
	public int ChekPoint;
	/// <summary>
	/// Current tournament level, counting from 1. Watch indexes LevelTargrts with it minus one.
	/// </summary>
	public int CurrentTournament;
	/// <summary>
	/// Set after 500 coins are paid to continue from a checkpoint; Update's Escape chain checks it.
	/// </summary>
	public static bool chekpointstart;
	/// <summary>
	/// Number of yellow stars on the level-complete screen. It cycles 1, 2, 3, 1 over consecutive
	/// wins.
	/// </summary>
	int starcounter=0;
	/// <summary>
	/// Medal queue for one round. The first medal earned is shown at once, and higher tiers are
	/// flagged here until Action_Medal_Close shows them.
	/// </summary>
	bool brownsShown,silverWaiting,goldenWaiting;
	/// <summary>
	/// Index into MedalsButton of the medal last opened on the medal wall. MedalShowScreen,
	/// MedalAnimation and MedalHideClose all read it.
	/// </summary>
	int gobalmedalno;
	bool RemoveChekpoint=false;
	bool ContinueFromChekpoint=false;
	bool shopFromChekPoint=false;
	bool CheckPointBuy=false;
	string UserInputText;
	bool settingscreenon=false;
	/// <summary>
	/// Local x of the Hardball knob in easy mode; hard mode moves the knob to the negated value.
	/// </summary>
	float hardballEasyX=-1.081764f;
	
	/// <summary>
	/// Runs after animation each frame while the player is dribbling. It forces the player
	/// animation's y to a fixed height and keeps its x and z, so the animation cannot move the
	/// player vertically.
	/// </summary>
	void LateUpdate()
	{
		if(Service.Instance.PlayerDreabling)
		{
			Service.Instance.PlayerAnimation.transform.position=new Vector3(Service.Instance.PlayerAnimation.transform.position.x, -218.459f, Service.Instance.PlayerAnimation.transform.position.z);
		}
	}

	/// <summary>
	/// Sets up the home screen and the saved look of the character, ball and map before any other
	/// start-up. DefaultDressCharacter(1) runs first, so missing index keys are written before
	/// DefaultStartupSettings reads them back.
	/// </summary>
	void Awake()
	{
		// ShowHomeAlert is run through Invoke instead of being called directly inside Awake.
		Invoke("ShowHomeAlert", 0f);

		// Marks ball 0, clothing 0 and map 0 as owned on every launch, so the default items never
		// show a buy button.
		PlayerPrefsX.SetInt("BallNo"+(0), 1);
		PlayerPrefsX.SetInt("ClothNo"+(0), 1);
		PlayerPrefsX.SetInt("Mapno"+(0), 1);
		Map[0].transform.localPosition=new Vector3(67.57479f,-120.8387f,2.992588f);
		
		HomeScreen.SetActive(true);
		BallLeftText.SetActive(false);
		TimerParent.SetActive(false);
		UICAMINSTANCE=UICAM;

		// Starts both medal doors at full scale. CameraMoveMedal(true) later shrinks their x scale
		// to 0 to open the view.
		MadalDoor[0].localScale=Vector3.one;
		MadalDoor[1].localScale=Vector3.one;

		DefaultDressCharacter(1);
		DefaultStartupSettings();

		PlayerPrefsX.GetInt("money",out money);
		PlayerPrefsX.GetString("lastdate",out todaydate);
		// Daily bonus: when the stored date differs from today, the new date is saved and coins
		// are granted once. Debug builds set the balance to 50000 instead of adding 500; a release
		// build with 1200 coins ends with 1700.
		if(todaydate != DateTime.Today.ToString())
		{
			PlayerPrefsX.SetString("lastdate", DateTime.Today.ToString());
			if(Debug.isDebugBuild) {
				money = 50000;
			} else { 
				money+=500;
			}
			PlayerPrefsX.SetInt("money",money);
		}

		// Refreshes the medal wall and the shirt meshes so they match the saved data before the
		// first frame.
		VisbalMedals();
		NoofCoins.text=money.ToString();
		ChangesCloth();
		
		MoreButtonManager.instance.SetMoreButton(PRIDALINMoreBtn.GetComponent<Renderer>());
		MoreButtonManager.instance.SetMoreButton(PRIDALINMoreBtn2.GetComponent<Renderer>());

		VibrationObject.SetActive(true);
		PRIDALINExitPopupInteraction.HomeViewStarted();
	}

	void ShowHomeAlert() {
		PRIDALIN.Promotion.PRIDALINPromotion.Instance.AtGameStart();
	}

	void Action_PRIDALINMore() {
	}	

	void Action_PRIDALINMore22() {
	}	

	/// <summary>
	/// Copies the saved ball, clothing, character and map indexes into the working and Default
	/// fields. It then applies the saved ball texture to both the preview ball and the ball used in
	/// play.
	/// </summary>
	void DefaultStartupSettings()
	{
		PlayerPrefsX.GetInt("ballindex",out ballindex);
		DefaultBallindex=ballindex;
		PlayerPrefsX.GetInt("clothindex",out clothindex);
		Defaultclothindex=clothindex;
		PlayerPrefsX.GetInt("charindex",out charindex);
		Defaultcharindex=charindex;
		PlayerPrefsX.GetInt("Mapindex",out Mapindex);
		
		BallMainMaterial.mainTexture=BallTexture[DefaultBallindex];
		PlayingBallMaterial.mainTexture=BallTexture[DefaultBallindex];
		CharBodyMaterial.mainTexture=CharBodyTexture[Defaultcharindex];
	}

	/// <summary>
	/// Mode 1 writes 0 for any index key that is missing; modes 2 to 5 save clothing, map, ball or
	/// character respectively. Every mode then saves and reapplies all textures from the current
	/// indexes. It activates Map[Mapindex] without deactivating the other map and syncs
	/// DefaultMapindex and DefaultBallindex.
	/// </summary>
	void DefaultDressCharacter(int a)
	{
		if(a==1)
		{
			if(!PlayerPrefsX.GetInt("ballindex",out ballindex))
			{
				PlayerPrefsX.SetInt("ballindex",0);
			}
			
			if(!PlayerPrefsX.GetInt("clothindex", out clothindex))
			{
				PlayerPrefsX.SetInt("clothindex",0);
			}
		
			if(!PlayerPrefsX.GetInt("charindex", out charindex))
			{
				PlayerPrefsX.SetInt("charindex",0);
			}
			
			if(!PlayerPrefsX.GetInt("Mapindex", out Mapindex))
			{
				PlayerPrefsX.SetInt("Mapindex",0);
			}
		}
		else if(a==2)
		{
			PlayerPrefsX.SetInt("clothindex",clothindex);
		}
		else if(a==3)
		{
			PlayerPrefsX.SetInt("Mapindex",Mapindex);
		}
		else if(a==4)
		{
			PlayerPrefsX.SetInt("ballindex",ballindex);
		}
		else if(a==5)
		{
			PlayerPrefsX.SetInt("charindex",charindex);
		}
		
		PlayerPrefsX.Save();

		CharShortsMaterial.mainTexture=CharShortsTexture[clothindex];
		CharTshirtMaterial.mainTexture=CharTshirtsTexture[clothindex];
		CharBodyMaterial.mainTexture=CharBodyTexture[charindex];
		
		MapBoard.GetComponent<Renderer>().sharedMaterial.mainTexture = MapImage[Mapindex];
		Map[Mapindex].SetActive(true);
		
		DefaultMapindex=Mapindex;
		DefaultBallindex=ballindex;
		
		BallMainMaterial.mainTexture=BallTexture[ballindex];
	}

	/// <summary>
	/// Schedules the local notification and computes the rectangle that blocks swipes. It must run
	/// with UICAM already placed, since the rectangle is taken from that camera only once.
	/// </summary>
	void Start()
	{
		PRIDALINAndroidNotification.Instance.ScheduleLocalNotification("Real Basket Ball Maina","Slam Dunk !!! On your face. Challange my score if you can !!".TranslateIfAvailable());
		ShopScreenVaildedRect=ScreenX.FindRectFromQuad(ShopScreenVailded,UICAM);
		CoinFrameAnimation.StartAnimation();
		Home=true;
	}

	/// <summary>
	/// Sends input to the active UI camera, then handles swipes on the start screen and the Escape
	/// key. The swipe value is press minus release in pixels. Pressing at x=200 and releasing at
	/// x=400 gives Direction.x=-200, below -130, so the camera turns to the medal wall. In medal
	/// view, a value above 130 turns it back.
	/// </summary>
	void Update()
	{
		this.ProcessInput(UICAMINSTANCE);
		if(ShopMode && SelectMode==0 && !MadelView)
		{
			if(InputX.GetMouseButtonDown(0))
			{
				lastpos=InputX.mousePosition;
				click_medal=true;
				Debug.Log("CallDown");
			}
			if(InputX.GetMouseButtonUp(0))
			{
				if(!ShopScreenVaildedRect.Contains(InputX.mousePosition))
				{
					if(click_medal)
					{
						Direction=lastpos - InputX.mousePosition;
						if(Direction.x < -130 && Direction.x<0)
						{
							PlayBtn.SetActive(false);
							SelectBtn.SetActive(false);
							ModeButton.SetActive(false);
							// The camera moves for 1.2 seconds, and OpenInput(1.2f) keeps input
							// locked for the same time.
							StartCoroutine(CameraMoveMedal(true));
							StartCoroutine(OpenInput(1.2f));
							StartCoroutine(MainParentButtonsOnOff(0f,false));
							StartCoroutine(ShopScreenButtonOnOff(0f,false));
							VisbalMedals();
							MadelView=true;
						}
						click_medal=false;
						if(FirstHelpObject.activeSelf)
						{
							FirstHelpObject.SetActive(false);
						}

					}
					Debug.Log("CallUp");
				}
			}
		}
		if (ShopMode && SelectMode==0 && MadelView && !MedalScreenon)
		{
			if(InputX.GetMouseButtonDown(0))
			{
				lastpos=InputX.mousePosition;
				click_medal=true;
			}
			if(InputX.GetMouseButtonUp(0))
			{
				if (!ShopScreenVaildedRect.Contains(InputX.mousePosition) && click_medal)
				{
					Direction=lastpos - InputX.mousePosition;
					if(Direction.x > 130 && Direction.x>0)
					{
						PlayBtn.SetActive(false);
						SelectBtn.SetActive(false);
						ModeButton.SetActive(false);
						StartCoroutine(CameraMoveMedal(false));
						StartCoroutine(OpenInput(1.2f));
						StartCoroutine(MainParentButtonsOnOff(0f,true));
						StartCoroutine(ShopScreenButtonOnOff(0f,true));
						MadelView=false;
					}
					click_medal=false;
				}
			}
		}
		
		// Escape walks a fixed priority chain and acts on the first state that matches. For
		// example, with the coin screen open over the start screen it closes the coin screen
		// before any buy popup or medal. During a round it closes a running demo, or otherwise
		// toggles pause.
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			if(!GameStarted)
			{
				Debug.Log("Game not Started");
				if(MainMenuScreen)
				{
					//Back to Home Screen
					Action_MenuBack();
					Debug.Log("Call 1");
				}
				else if(ShopMode && coinpurchase)
				{
					//BackcoinPurchase
					Debug.Log("Call 2");
					Action_CoinBack();
				}
				else if(ShopMode && buypopup)
				{
					//Buy popup Back
					Debug.Log("Call 3");
					Action_NoPopup();
				}
				else if(ShopMode && MedalScreenon)
				{
					//Medal Close
					Debug.Log("Call 4");
					Action_Medal_Close();
				}
				else if(ShopMode)
				{
					//Wear Back
					Debug.Log("Call 5");
					Action_Back();
				}
				else if(bugshow)
				{
					//Bug Report Back
					Debug.Log("Call 6");
					Action_BugClose();
				}
				else if(friendlistvisibal)
				{
					//Friend List Back
					Debug.Log("Call 7");
					Action_Friend_Close();
				}
				else if(settingscreenon)
				{
					//Setting BAck
					Debug.Log("Call 8");
					Action_SettingsBack();
				}
				else if(coinpurchase)
				{
					//coinpurchase Back
					Debug.Log("Call 9");
					Action_CoinBack();
				}
				
				else if(RemoveChekpoint)
				{
					//Remove Chekpoint
					Debug.Log("Call 10");
					Action_NoPopup();
				}
				else if(chekpointstart || ContinueFromChekpoint)
				{
					//load from chekpoint
					Debug.Log("Call 11");
					Action_NoPopup();
				}
				
				else if(LevelCompatedScreen.activeSelf)
				{
					Debug.Log("Call 12");
					Action_LevelMainMenu();
				}
				else if(gameover)
				{
					//gameover
					Debug.Log("Call Extra");
					if(MedalScreenon)
					{
						Debug.Log("Call");
						Action_Medal_Close();
						Debug.Log("Call 13");
					}
					else if(GameOverScreenShowing)
					{
						Debug.Log("Call 14");
						Action_MainMenu();
					}
					else {
						Debug.Log("Home Exit"); 
					}
				}
				else if(TapToPlayButton.activeSelf)
				{
					Debug.Log("Call 15");
					Debug.Log("Tap To Play Exit");
				}
				else {
					Debug.Log("Call 16");
					Debug.Log("Home Exit");
				}
			}
			else
			{
				Debug.Log("Game Started");
				if(DemoPlay && DemoCloseButton.activeSelf)
				{
					Debug.Log("Stop Demo ");
					StopDemo(); StartCoroutine(OpenInput(0.5f));
				}
				else {
					if(!Service.pause)
					{
						Action_Pause(); StartCoroutine(OpenInput(0.5f));
					}
					else if(Service.pause)
					{
						Action_Continue(); StartCoroutine(OpenInput(0.5f));
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns UICAM2 toward the medal wall when k is true, or back to the main pose when it is
	/// false, and switches UICAMINSTANCE to match. After 1.2 seconds it opens the medal doors by
	/// squeezing their x scale to 0, or closes them again by restoring scale 1.
	/// </summary>
	IEnumerator CameraMoveMedal(bool k)
	{
		Animation2D.StopAndRemoveAllAnimations(UICAM2.transform);
		Animation2D.StopAndRemoveAllAnimations(UICAM2.transform);
		if(k){
			Animation2D.DoAnimate(UICAM2.transform, StartScreenMedalFacePos.localEulerAngles, Animation2D.AnimationMode.LocalEulerAngles, false, 0.2f, CamMouveCurve,1,Vector3.one);
			Animation2D.DoAnimate(UICAM2.transform, StartScreenMedalFacePos.position, Animation2D.AnimationMode.Position, false, 0.2f, CamMouveCurve,1,Vector3.one);
			UICAMINSTANCE=UICAM2;
		}else{
			LogoutButton2.SetActive(false);
			Animation2D.DoAnimate(UICAM2.transform, StartScreenmainpos.localEulerAngles, Animation2D.AnimationMode.LocalEulerAngles, false, 0.2f, CamMouveCurve,1,Vector3.one);
			Animation2D.DoAnimate(UICAM2.transform, StartScreenmainpos.position, Animation2D.AnimationMode.Position, false, 0.2f, CamMouveCurve,1.5f,Vector3.one);
			UICAMINSTANCE=UICAM;
		}
		yield return new WaitForSeconds(1.2f);
		if(k){
			Animation2D.DoAnimate(MadalDoor[0],new Vector3(0,1,1),Animation2D.AnimationMode.LocalScale, false, 0.0f , CamMouveCurve,0.5f,Vector3.one);
			Animation2D.DoAnimate(MadalDoor[1],new Vector3(0,1,1),Animation2D.AnimationMode.LocalScale, false, 0.0f , CamMouveCurve,0.5f,Vector3.one);
			LogoutButton2.SetActive(true);
		}else{
			Animation2D.DoAnimate(MadalDoor[0],new Vector3(1,1,1),Animation2D.AnimationMode.LocalScale, false, 0.0f , CamMouveCurve,0.5f,Vector3.one);
			Animation2D.DoAnimate(MadalDoor[1],new Vector3(1,1,1),Animation2D.AnimationMode.LocalScale, false, 0.0f , CamMouveCurve,0.5f,Vector3.one);
		}
	}
	
	/// <summary>
	/// Opens the ball chooser with the committed ball shown. For balls 5 to 9 it enables the
	/// matching particle and power label using index ballindex-5. The _RotationSpeed of -20 spins
	/// the preview ball, and Back, Select and Action_Play2 set it back to 0.
	/// </summary>
	public void Action_BallBtn()
	{
		SoundConttroler.Instance.PlaySelectButton();
		SelectMode=1;
		StartCoroutine(MainParentButtonsOnOff(0f,false));
		StartCoroutine(OpenInput(0.5f));
		Animation2D.DoAnimate(UICAM2.transform, StartScreenBallFacePos.eulerAngles, Animation2D.AnimationMode.EulerAngles, false, 0.0f , POPUPCurve2,0.5f,Vector3.one);
		Animation2D.DoAnimate(UICAM2.transform, StartScreenBallFacePos.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve2,0.5f,Vector3.one);
		StartCoroutine(SelectionButtons(BallChangeBtnParent));

		ballindex=DefaultBallindex;
		if(ballindex > 4 && ballindex<=9)
		{
			PowersFeatursLabel.SetActive(true);
			PowersFeatursLabelText.text=Powersvalue[ballindex-5].TranslateIfAvailable();
			BallParticles[ballindex-5].gameObject.SetActive(true);
			BallParticles[ballindex-5].enableEmission=true;
		}
		BallMainMaterial.SetFloat("_RotationSpeed",-20f);
		if(FirstHelpObject.activeSelf)
		{
			FirstHelpObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Opens the character and clothing chooser. It resets the browsed body and clothing to the
	/// committed ones so the chooser starts from what is worn.
	/// </summary>
	public void Action_CharacterBtn()
	{
		SoundConttroler.Instance.PlaySelectButton();
		SelectMode=2;
		StartCoroutine(MainParentButtonsOnOff(0f,false));
		StartCoroutine(OpenInput(0.5f));
		Animation2D.DoAnimate(UICAM2.transform, StartScreenPlayerFacePos.eulerAngles, Animation2D.AnimationMode.EulerAngles, false, 0.0f , POPUPCurve2,0.5f,Vector3.one);
		Animation2D.DoAnimate(UICAM2.transform, StartScreenPlayerFacePos.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve2,0.5f,Vector3.one);
		StartCoroutine(SelectionButtons(CharClothChangeBtnParent));
		
		charindex=Defaultcharindex;
		clothindex=Defaultclothindex;
		if(FirstHelpObject.activeSelf)
		{
			FirstHelpObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Opens the map chooser and shows the committed map's image on the board before any browsing.
	/// </summary>
	public void Action_MapBtn()
	{
		SoundConttroler.Instance.PlaySelectButton();
		SelectMode=3;
		StartCoroutine(MainParentButtonsOnOff(0f,false));
		StartCoroutine(OpenInput(0.5f));
		Animation2D.DoAnimate(UICAM2.transform, StartScreenMapFacePos.eulerAngles, Animation2D.AnimationMode.EulerAngles, false, 0.0f , POPUPCurve2,0.5f,Vector3.one);
		Animation2D.DoAnimate(UICAM2.transform, StartScreenMapFacePos.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve2,0.5f,Vector3.one);
		StartCoroutine(SelectionButtons(MapChangeBtnParent));
		MapChangeBtnParent.SetActive(true);
		if(FirstHelpObject.activeSelf)
		{
			FirstHelpObject.SetActive(false);
		}

		Mapindex=DefaultMapindex;
		MapBoard.GetComponent<Renderer>().sharedMaterial.mainTexture = MapImage[DefaultMapindex];
	}
	
	/// <summary>
	/// After the given delay, shows or hides the three chooser buttons together.
	/// </summary>
	IEnumerator MainParentButtonsOnOff(float time ,bool Val)
	{
		yield return new WaitForSeconds(time);
		MapChangeBtn.SetActive(Val);
		CharClothChangeBtn.SetActive(Val);
		BallChangeBtn.SetActive(Val);
	}
	
	/// <summary>
	/// Waits 0.6 seconds, roughly until the camera reaches its new pose, then shows the given
	/// chooser and the Select button.
	/// </summary>
	IEnumerator SelectionButtons(GameObject g)
	{
		yield return new WaitForSeconds(0.6f);
		g.SetActive(true);
		SelectBtn.SetActive(true);
	}
	
	IEnumerator ActiveDeactiveAfterWait(GameObject G , float F , bool B)
	{
		yield return new WaitForSeconds(F);
		G.SetActive(B);
	}
	
	/// <summary>
	/// Leaves the start screen toward play. With a mode chosen, Tournament opens the level screen
	/// and other modes show Tap To Play. Browsed but unselected items revert to the committed ones,
	/// and UICAM2 is reset and hidden so the play camera takes over. With no mode chosen, it opens
	/// the mode menu and sets Play_FromShop.
	/// </summary>
	public void Action_Play2()
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(FirstHelpObject.activeSelf){
			FirstHelpObject.SetActive(false);
		}
		
		if(CurrentGameType!=Service.GameType.None){
			if(Service.gametype==Service.GameType.Tournament){
				ComeLevelComplatedScreen(1,0);
			}else{
				TapToPlayButton.SetActive(true);
			}
			SelectBtn.SetActive(false);
			if(BallChangeBtnParent.activeSelf)
			{
				BallChangeBtnParent.SetActive(false);
			}
			if(CharClothChangeBtnParent.activeSelf)
			{
				CharClothChangeBtnParent.SetActive(false);
			}
			if(MapChangeBtnParent.activeSelf)
			{
				MapChangeBtnParent.SetActive(false);
			}
			
			UICAM2.transform.position=StartScreenmainpos.position;
			UICAM2.transform.eulerAngles=StartScreenmainpos.eulerAngles;
			UICAM2.gameObject.SetActive(false);
			UICAMINSTANCE=UICAM;
			ServicePlay.GetComponent<Camera>().enabled=true;
			Service.Instance.CemeraOnDreablingPos();
			
			brownsShown=silverWaiting=goldenWaiting=false;
			ShopMode=false;
			
			StartCoroutine(ShopScreenButtonOnOff(0f,false));
			starcounter=0;
			// Lifts the coin panel by 2 units; HomeMenuCome and Action_MenuBack lower it again
			// only when it sits at 6.2 or above.
			Vector3 temppos=CoinScreen.transform.localPosition;
			temppos.y+=2f;
			Animation2D.DoAnimate(CoinScreen.transform, temppos, Animation2D.AnimationMode.LocalPosition, false, 0.0f , POPUPCurve,0.2f,Vector3.one);
			
			BallMainMaterial.SetFloat("_RotationSpeed",0);
			
			if(Defaultclothindex != clothindex)
			{
				clothindex=Defaultclothindex;
			}
			
			if(DefaultMapindex != Mapindex)
			{
				MapBoard.GetComponent<Renderer>().sharedMaterial.mainTexture=MapImage[DefaultMapindex];
				Mapindex=DefaultMapindex;
			}
			CharShortsMaterial.mainTexture=CharShortsTexture[Defaultclothindex];
			CharTshirtMaterial.mainTexture=CharTshirtsTexture[Defaultclothindex];
			ChangesCloth();
			
			if(ballindex != DefaultBallindex)
			{
				BallMainMaterial.mainTexture=BallTexture[DefaultBallindex];
				ballindex=DefaultBallindex;
			}
			StartCoroutine(ActiveDeactiveAfterWait(StartUpScreen , 0.3f,false));

			SoundConttroler.Instance.BallDrebalBackground();
		}
		else
		{
			Play_FromShop=true;
			Animation2D.DoAnimate(MainMenu.transform, CenterPosition.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve2,0.5f,Vector3.one);
			StartCoroutine(OpenInput(1.0f));
			MainMenuComeAnimation(true);
			ShopMode=false;
			Background.SetActive(true);
			StartCoroutine(ShopScreenButtonOnOff(0f,false));
			StartCoroutine(ActiveDeactiveAfterWait(StartUpScreen , 0.3f,false));
		}
		BackResetLockEffect();
	}
	
	/// <summary>
	/// Cancels the current start-screen step. In a chooser it reverts the browsed item to the
	/// committed one and shows the chooser buttons again. From the medal wall or the plain start
	/// screen it goes back to the home screen. Every path ends by returning UICAM2 to its main pose
	/// and setting SelectMode to 0.
	/// </summary>
	public void Action_Back()
	{
		PRIDALINAdmanager.Instance.LevelScreenWillClose();
		PRIDALINExitPopupInteraction.HomeViewStarted();
		Invoke("ShowHomeAlert", 0.7f);
		SoundConttroler.Instance.PlaySelectButton();
		if(SelectMode==1)
		{
			if(ballindex != DefaultBallindex)
			{
				BallMainMaterial.mainTexture=BallTexture[DefaultBallindex];
				ballindex=DefaultBallindex;
			}
			BallChangeBtnParent.SetActive(false);
			
			StartCoroutine(MainParentButtonsOnOff(0f,true));
			BallMainMaterial.SetFloat("_RotationSpeed",0);
		}
		else if(SelectMode==2)
		{
			CharClothChangeBtnParent.SetActive(false);
			StartCoroutine(MainParentButtonsOnOff(0f,true));
			
			if(Defaultclothindex != clothindex)
			{
				CharShortsMaterial.mainTexture=CharShortsTexture[Defaultclothindex];
				CharTshirtMaterial.mainTexture=CharTshirtsTexture[Defaultclothindex];
				clothindex=Defaultclothindex;
				ChangesCloth();
			}
			charindex=Defaultcharindex;
			CharBodyMaterial.mainTexture=CharBodyTexture[Defaultcharindex];
		}
		else if(SelectMode==3)
		{
			MapChangeBtnParent.SetActive(false);
			StartCoroutine(MainParentButtonsOnOff(0f,true));
			if(DefaultMapindex != Mapindex)
			{
				MapBoard.GetComponent<Renderer>().sharedMaterial.mainTexture=MapImage[DefaultMapindex];
				Mapindex=DefaultMapindex;
			}
		}
		else if(MadelView)
		{
			ShopMode=false;
			MadelView=false;
			StartCoroutine(OpenInput(1.2f));
			StartCoroutine(CameraMoveMedal(false));
			UICAMINSTANCE=UICAM;
			HomeMenuCome();
			StartUpScreen.SetActive(false);
			LogoutButton2.SetActive(false);
		}
		else if(SelectMode==0)
		{
			UICAM2.gameObject.SetActive(false);
			UICAMINSTANCE=UICAM;
			HomeMenuCome();
			Background.SetActive(true);
			ShopMode=false;
			// The play camera is enabled only while Service.Instance.IdealPosition runs and is
			// disabled again right after.
			ServicePlay.GetComponent<Camera>().enabled=true;
			Service.Instance.IdealPosition();
			ServicePlay.GetComponent<Camera>().enabled=false;
			StartCoroutine(ShopScreenButtonOnOff(0f,false));
		}
		if(FirstHelpObject.activeSelf)
		{
			FirstHelpObject.SetActive(false);
		}
		BackResetLockEffect();
		
		Animation2D.DoAnimate(UICAM2.transform, StartScreenmainpos.eulerAngles, Animation2D.AnimationMode.EulerAngles, false, 0.0f , POPUPCurve2,0.5f,Vector3.one);
		Animation2D.DoAnimate(UICAM2.transform, StartScreenmainpos.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve2,0.5f,Vector3.one);
		SelectMode=0;
	}

	/// <summary>
	/// Hides the buy and lock visuals, the Select button, any active ball particle among
	/// BallParticles 0 to 4, and the power label. The loop assumes at least five particle systems.
	/// </summary>
	public void BackResetLockEffect()
	{
		BuyButton.SetActive(false);
		BallLockImage.SetActive(false);
		PriceLabel.gameObject.SetActive(false);
		MapLockImage.SetActive(false);
		TshirtLockImage.SetActive(false);
		SelectBtn.SetActive(false);
		
		for(int i=0;i<5;i++)
		{
			if(BallParticles[i].gameObject.activeSelf)
			{
				BallParticles[i].enableEmission=false;
				BallParticles[i].gameObject.SetActive(false);
			}
		}
		
		if(PowersFeatursLabel.activeSelf)
		{
			PowersFeatursLabel.SetActive(false);
		}
	}
	
	/// <summary>
	/// A value of 2 steps to the next ball and any other value to the previous one, wrapping within
	/// 0 to 9. Only BallParticles[ballindex-5] stays active for balls 5 to 9. Stepping forward from
	/// 5 to 6 turns on particle 1 and off particle 0; stepping back from 5 to 4 turns off particle
	/// 0 only. The ball counts as owned when "BallNo" plus the index holds 1.
	/// </summary>
	public void Action_BallChangeBtn(int a)
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(a==2)
		{
			
			ballindex++;
			if(ballindex>9)
			{
				ballindex=0;
				BallParticles[4].gameObject.SetActive(false);
				BallParticles[4].enableEmission=false;
			}
			BallMainMaterial.mainTexture=BallTexture[ballindex];
			if(ballindex>4)
			{
				BallParticles[ballindex-5].gameObject.SetActive(true);
				BallParticles[ballindex-5].enableEmission=true;
				
				if(ballindex>5)
				{
					BallParticles[ballindex-6].gameObject.SetActive(false);
					BallParticles[ballindex-6].enableEmission=false;
				}
			}
		}
		else
		{
			
			ballindex--;
			if(ballindex<0)
			{
				ballindex=9;
				BallParticles[4].gameObject.SetActive(true);
				BallParticles[4].enableEmission=true;
			}
			else if(ballindex>=4)
			{
				BallParticles[ballindex-4].gameObject.SetActive(false);
				BallParticles[ballindex-4].enableEmission=false;
				if(ballindex>4)
				{
					BallParticles[ballindex-5].gameObject.SetActive(true);
					BallParticles[ballindex-5].enableEmission=true;
				}
			}
			BallMainMaterial.mainTexture=BallTexture[ballindex];
		}
		
		PlayerPrefsX.GetInt("BallNo"+(ballindex),out BallPurchase);
		if(BallPurchase!=1)
		{
			PriceLabel.gameObject.SetActive(true);
			PriceLabel.text=BallPrice[ballindex].ToString();
			SelectBtn.SetActive(false);
			BuyButton.SetActive(true);
			BallLockImage.SetActive(true);
		}
		else
		{
			PriceLabel.gameObject.SetActive(false);
			SelectBtn.SetActive(true);
			BuyButton.SetActive(false);
			BallLockImage.SetActive(false);
		}
		
		if(ballindex>4)
		{
			PowersFeatursLabel.SetActive(true);
			PowersFeatursLabelText.text=Powersvalue[ballindex-5].TranslateIfAvailable();
		}
		else 
		{
			if(PowersFeatursLabel.activeSelf)
			{
				PowersFeatursLabel.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Steps the clothing index by one, wrapping within 0 to 16. It reapplies the sleeve meshes
	/// before the textures, then shows the price and lock when "ClothNo" plus the index is not 1.
	/// </summary>
	public void Action_DressChangeBtn(int a)
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(a==2)
		{
			clothindex++;
			if(clothindex >16)
			{
				clothindex=0;
			}
			ChangesCloth();
			CharShortsMaterial.mainTexture=CharShortsTexture[clothindex];
			CharTshirtMaterial.mainTexture=CharTshirtsTexture[clothindex];
		}
		else
		{
			clothindex--;
			if(clothindex <0)
			{
				clothindex=16;
			}
			ChangesCloth();
			CharShortsMaterial.mainTexture=CharShortsTexture[clothindex];
			CharTshirtMaterial.mainTexture=CharTshirtsTexture[clothindex];
		}
		
		PlayerPrefsX.GetInt("ClothNo"+(clothindex),out ClothPurchase);
		if(ClothPurchase!=1)
		{
			PriceLabel.gameObject.SetActive(true);
			PriceLabel.text=ClothPrice[clothindex].ToString();
			SelectBtn.SetActive(false);
			BuyButton.SetActive(true);
			TshirtLockImage.SetActive(true);
		}
		else
		{
			PriceLabel.gameObject.SetActive(false);
			SelectBtn.SetActive(true);
			BuyButton.SetActive(false);
			TshirtLockImage.SetActive(false);
		}
	}
	
	/// <summary>
	/// Steps the body index by one within 0 to 2, wrapping at both ends. There is no ownership
	/// check, so every body can be chosen for free.
	/// </summary>
	public void Action_CharChangeBtn(int a)
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(a==2)
		{
			charindex++;
			if(charindex>2)
			{
				charindex=0;
			}
			CharBodyMaterial.mainTexture=CharBodyTexture[charindex];
		}
		else
		{
			charindex--;
			if(charindex<0)
			{
				charindex=2;
			}
			CharBodyMaterial.mainTexture=CharBodyTexture[charindex];
		}
	}
	
	/// <summary>
	/// The argument is ignored, because with two maps both directions toggle between map 0 and map
	/// 1. The shown price of 5000 matches the fixed cost charged in Action_Buy.
	/// </summary>
	public void Action_MapChangeBtn(int a)
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(Mapindex == 0)
		{
			Mapindex=1;
			MapBoard.GetComponent<Renderer>().sharedMaterial.mainTexture=MapImage[1];
		}
		else
		{
			MapBoard.GetComponent<Renderer>().sharedMaterial.mainTexture=MapImage[0];
			Mapindex=0;
		}
		
		PlayerPrefsX.GetInt("Mapno"+Mapindex,out MapPurchase);
		if(MapPurchase!=1)
		{
			PriceLabel.gameObject.SetActive(true);
			PriceLabel.text="5000";
			SelectBtn.SetActive(false);
			BuyButton.SetActive(true);
			MapLockImage.SetActive(true);
		}
		else
		{
			PriceLabel.gameObject.SetActive(false);
			SelectBtn.SetActive(true);
			BuyButton.SetActive(false);
			MapLockImage.SetActive(false);
		}
	}
	
	/// <summary>
	/// Clothing indexes 9 to 16 use the sleeveless shirt meshes and 0 to 8 the sleeved ones. Each
	/// array holds two objects that are switched together.
	/// </summary>
	public void ChangesCloth()
	{
		if(clothindex>8)
		{
			Tshirt_SleveLess[0].SetActive(true);
			Tshirt_Sleve[0].SetActive(false);
			
			Tshirt_SleveLess[1].SetActive(true);
			Tshirt_Sleve[1].SetActive(false);
		}
		else
		{
			Tshirt_SleveLess[0].SetActive(false);
			Tshirt_Sleve[0].SetActive(true);
			
			Tshirt_SleveLess[1].SetActive(false);
			Tshirt_Sleve[1].SetActive(true);
		}
	}
	
	/// <summary>
	/// Buys the item in the open chooser when the balance is at least its price, for example 1200
	/// coins and a price of 1000 leave 200. The purchase flag and balance are saved at once. Ball 9
	/// also sets "BallCup" and clothing 16 sets "jersey", which VisbalMedals shows as medals 1 and
	/// 6. Without enough coins, CNFWin_Show(3) offers the coin shop.
	/// </summary>
	public void Action_Buy()
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(SelectMode==1)
		{
			if (money>=BallPrice[ballindex])
			{
				PlayerPrefsX.SetInt("BallNo"+(ballindex),1);
				
				if(ballindex==9)
					PlayerPrefsX.SetInt("BallCup",1);
				
				SelectBtn.SetActive(true);
				BuyButton.SetActive(false);
				BallLockImage.SetActive(false);
				PriceLabel.gameObject.SetActive(false);
				money-=BallPrice[ballindex];
				PlayerPrefsX.SetInt("money",money);
				PlayerPrefsX.Save();
				
				NoofCoins.text=money.ToString();
				
				VisbalMedals();
			}
			else 
			{
				CNFWin_Show(3);
			}
			
		}
		if(SelectMode==2)
		{
			if (money>=ClothPrice[clothindex])
			{
				PlayerPrefsX.SetInt("ClothNo"+(clothindex),1);
				if(clothindex==16)
					PlayerPrefsX.SetInt("jersey",1);
				
				SelectBtn.SetActive(true);
				BuyButton.SetActive(false);
				TshirtLockImage.SetActive(false);
				PriceLabel.gameObject.SetActive(false);
				money-=ClothPrice[clothindex];
				PlayerPrefsX.SetInt("money",money);
				PlayerPrefsX.Save();
				
				NoofCoins.text=money.ToString();
				
				VisbalMedals();
			}
			else 
			{
				CNFWin_Show(3);
			}
		}
		if(SelectMode==3)
		{
			if (money>=5000)
			{
				PlayerPrefsX.SetInt("Mapno"+(Mapindex),1);
				SelectBtn.SetActive(true);
								
				BuyButton.SetActive(false);
				MapLockImage.SetActive(false);
				money-=5000;
				PriceLabel.gameObject.SetActive(false);
				PlayerPrefsX.SetInt("money",money);
				PlayerPrefsX.Save();
				
				NoofCoins.text=money.ToString();
			}
			else 
			{
				CNFWin_Show(3);
			}

		}
	}
	
	/// <summary>
	/// Commits the browsed item and closes the chooser. A ball also goes onto the ball used in play
	/// and is saved through mode 4. Clothing and body update their Default fields before being
	/// saved through modes 2 and 5. For a map only the chosen map object stays active.
	/// </summary>
	public void Action_Select()
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(SelectMode==1)
		{
			PlayingBallMaterial.mainTexture=BallTexture[ballindex];
			BallChangeBtnParent.SetActive(false);
			DefaultDressCharacter(4);
			BallMainMaterial.SetFloat("_RotationSpeed",0);
			if(ballindex > 4 && ballindex<=9)
			{
				PowersFeatursLabel.SetActive(false);
				BallParticles[ballindex-5].enableEmission=false;
				BallParticles[ballindex-5].gameObject.SetActive(false);
			}
		}
		else  if(SelectMode==2)
		{
			Defaultclothindex=clothindex;
			Defaultcharindex=charindex;
			CharClothChangeBtnParent.SetActive(false);

			DefaultDressCharacter(2);
			
			DefaultDressCharacter(5);
		}
		else if(SelectMode==3)
		{
			MapChangeBtnParent.SetActive(false);
			if(Mapindex == 1)
			{
				if(!Map[1].activeSelf){Map[1].SetActive(true);}
				if(Map[0].activeSelf){Map[0].SetActive(false);}
			}
			else
			{
				if(!Map[0].activeSelf){Map[0].SetActive(true);}
				if(Map[1].activeSelf){Map[1].SetActive(false);}
			}
			DefaultDressCharacter(3);
		}
		
		BuyButton.SetActive(false);
		BallLockImage.SetActive(false);
		TshirtLockImage.SetActive(false);
		PriceLabel.gameObject.SetActive(false);
		MapLockImage.SetActive(false);
		
		StartCoroutine(MainParentButtonsOnOff(0.5f,true));
		SelectBtn.SetActive(false);
		Animation2D.DoAnimate(UICAM2.transform, StartScreenmainpos.eulerAngles, Animation2D.AnimationMode.EulerAngles, false, 0.0f , POPUPCurve2,0.5f,Vector3.one);
		Animation2D.DoAnimate(UICAM2.transform, StartScreenmainpos.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve2,0.5f,Vector3.one);
		SelectMode=0;
		StartCoroutine(OpenInput(0.7f));
	}
	
	/// <summary>
	/// Moves from the home screen to the mode menu and locks input for 1.8 seconds. An interstitial
	/// starts 1.2 seconds later, except during the demo.
	/// </summary>
	public void Action_Play()
	{
		PRIDALINExitPopupInteraction.HomeViewEnded();
		PRIDALINAdmanager.Instance.LevelScreenWillLoad();
		Home=false;
		PRIDALINMoreBtn2.SetActive(PRIDALINMoreBtn.activeSelf);
		SoundConttroler.Instance.PlayPlayBtn();
		InputX.enabled=false;
		Animation2D.DoAnimate(HomeScreen.transform, DownPosition.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve2,0.5f,Vector3.one);
		Animation2D.DoAnimate(MainMenu.transform, CenterPosition.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve2,0.5f,Vector3.one);
		StartCoroutine(OpenInput(1.8f));
		MainMenuComeAnimation(true);
		ShopMode=false;
		if(!DemoPlay){Invoke("LateAd", 1.2f);}
	}

	void LateAd(){
		PRIDALINAdmanager.Instance.StartInterstitial();
	}
	
	/// <summary>
	/// Shows the home screen and sets Home. The coin panel moves down 2 units only when it is at
	/// 6.2 or above, so a second call never moves it lower.
	/// </summary>
	public void HomeMenuCome()
	{
		Home=true;
		SoundConttroler.Instance.MainAreaBackground();
		
		Vector3 temppos=CoinScreen.transform.localPosition;
		
		if(temppos.y>=6.2f)
		{
			temppos.y-=2f;
			Animation2D.DoAnimate(CoinScreen.transform, temppos, Animation2D.AnimationMode.LocalPosition, false, 0.0f , POPUPCurve,0.2f,Vector3.one);
		}
		LoginStatus1.text=LoginStatus1.text.TranslateIfAvailable();
		LoginStatus2.text=LoginStatus2.text.TranslateIfAvailable();
		Background.SetActive(true);
		StartCoroutine(OpenInput(1f));
		Animation2D.DoAnimate(HomeScreen.transform, CenterPosition.position, Animation2D.AnimationMode.Position, false, 0.5f , POPUPCurve2,0.5f,Vector3.one);
	}
	
	/// <summary>
	/// Slides the five menu items and the back button in or out and updates MainMenuScreen.
	/// MenuItemS, MenuItemSTargPos and MenuItemSDefPos each need at least five entries.
	/// </summary>
	public void MainMenuComeAnimation(bool a)
	{
		if(a)
		{
			MainMenuScreen=true;
			for(int i=0;i<5;i++)
			{
				Animation2D.DoAnimate(MenuItemS[i], MenuItemSTargPos[i].localPosition, Animation2D.AnimationMode.LocalPosition, false, 0.5f , POPUPCurve,0.5f,Vector3.one);
			}
			Animation2D.DoAnimate(MenuBack.transform, Vector3.one, Animation2D.AnimationMode.LocalScale, false, 0.5f , POPUPCurve,0.5f,Vector3.one);
		}
		else
		{
			MainMenuScreen=false;
			for(int i=0;i<5;i++)
			{
				Animation2D.DoAnimate(MenuItemS[i], MenuItemSDefPos[i].localPosition, Animation2D.AnimationMode.LocalPosition, false, 0.0f , POPUPCurve,0.5f,Vector3.one);
			}
			Animation2D.DoAnimate(MenuBack.transform, Vector3.zero, Animation2D.AnimationMode.LocalScale, false, 0.0f , POPUPCurve,0.5f,Vector3.one);
		}
	}
	
	/// <summary>
	/// Returns from the mode menu to the home screen and restores the coin panel with the same 6.2
	/// check as HomeMenuCome.
	/// </summary>
	public void Action_MenuBack()
	{
		PRIDALINExitPopupInteraction.HomeViewStarted();
		Invoke("ShowHomeAlert", 1.3f);
		SoundConttroler.Instance.PlaySelectButton();
		Vector3 temppos=CoinScreen.transform.localPosition;
		
		if(temppos.y>=6.2)
		{
			temppos.y-=2f;
			Animation2D.DoAnimate(CoinScreen.transform, temppos, Animation2D.AnimationMode.LocalPosition, false, 0.0f , POPUPCurve,0.2f,Vector3.one);
		}
		LoginStatus1.text=LoginStatus1.text.TranslateIfAvailable();
		LoginStatus2.text=LoginStatus2.text.TranslateIfAvailable();
		
		SoundConttroler.Instance.PlaySelectButton();
		StartCoroutine(OpenInput(1f));
		Animation2D.DoAnimate(HomeScreen.transform, CenterPosition.position, Animation2D.AnimationMode.Position, false, 0.5f , POPUPCurve2,0.5f,Vector3.one);
		Animation2D.DoAnimate(MainMenu.transform, UpPosition.position, Animation2D.AnimationMode.Position, false, 0.5f , POPUPCurve2,0.5f,Vector3.one);
		MainMenuComeAnimation(false);
	}
	
	/// <summary>
	/// Sends CamZoom as a Unity message to the ServicePlay object.
	/// </summary>
	public void Action_Zoom()
	{
		SoundConttroler.Instance.PlaySelectButton();
		ServicePlay.SendMessage("CamZoom");
	}
	
	/// <summary>
	/// Pauses a round. The Watch timer is cancelled so Seconds does not drop while paused. The demo
	/// pauses without showing the pause panel. Action_Continue sends the same Pause_Game message to
	/// resume.
	/// </summary>
	public void Action_Pause()
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(!DemoPlay){
			PauseScreen.SetActive(true);
			Animation2D.DoAnimate(GameOverScreen.transform, PauseTarDef.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve,0.5f,Vector3.one);
		}

		if(!Hardmode){ForceProgress.SetActive(false);}

		ServicePlay.SendMessage("Pause_Game");
		PauseButton.SetActive(false);
		InputX.enabled=false;
		
		StartCoroutine("OpenInput", 0.5f);
		if(CurrentGameType == Service.GameType.Time_Attack || CurrentGameType ==Service.GameType.Tournament)
			CancelInvoke("Watch");
		
		ZoomButton.SetActive(false);
		
		Scoreparent.SetActive(false);
		ScoreBackground.SetActive(false);
		
		TimerParent.SetActive(false);
	}
	
	/// <summary>
	/// Resumes a round. For timed modes Watch restarts after 1 second and then ticks every second,
	/// so the countdown goes on from the same value.
	/// </summary>
	public void Action_Continue()
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(!Hardmode){ForceProgress.SetActive(true);} 
		if(CurrentGameType == Service.GameType.Time_Attack || CurrentGameType ==Service.GameType.Tournament)
			InvokeRepeating("Watch", 1f, 1f);
		
		ServicePlay.SendMessage("Pause_Game");
		Animation2D.DoAnimate(GameOverScreen.transform, PauseDefPos.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve,0.5f,Vector3.one);
		StartCoroutine(ActiveDeactiveAfterWait(PauseScreen , 0.5f,false));
		
		PauseButton.SetActive(true);
		
		ZoomButton.SetActive(true);
		
		Scoreparent.SetActive(true);
		ScoreBackground.SetActive(true);
		
		if(CurrentGameType == Service.GameType.Time_Attack || CurrentGameType ==Service.GameType.Tournament)
			TimerParent.SetActive(true);

		StartCoroutine("OpenInput", 0.5f);
	}
	
	/// <summary>
	/// Abandons a paused round and goes back to the home screen. It resets the ball and the Service
	/// position, clears the timer for timed modes, and turns off the play camera.
	/// </summary>
	public void Action_PauseMainMenu()
	{
		GameStarted=false;
		SoundConttroler.Instance.PlaySelectButton();
		RestBall.Instance.DefaultSettings(0);
		Service.Instance.IdealPosition();
		
		Animation2D.DoAnimate(GameOverScreen.transform, PauseDefPos.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve,0.5f,Vector3.one);
		StartCoroutine(ActiveDeactiveAfterWait(PauseScreen , 1f,false));
		PauseButton.SetActive(false);
		ZoomButton.SetActive(false);
		InputX.enabled=false;
		if(CurrentGameType == Service.GameType.Time_Attack || CurrentGameType ==Service.GameType.Tournament)
			Seconds=0;
		
		Deactive_Buttons();
		Action_MainMenu();
		StartCoroutine(OpenInput(1.0f));
		ServicePlay.GetComponent<Camera>().enabled=false;
	}
	
	/// <summary>
	/// Restarts a paused round. Other modes reset the ball, pool, score texts and counters, disable
	/// Service and show Tap To Play after 0.6 seconds. Tournament rounds go through Action_Restart,
	/// which reopens the level screen.
	/// </summary>
	public void Action_PauseRestart()
	{
		SoundConttroler.Instance.PlaySelectButton();
		brownsShown=silverWaiting=goldenWaiting=false;
		GameStarted=false;
		if(CurrentGameType != Service.GameType.Tournament)
		{
			RestBall.Instance.DefaultSettings(0);
			Service.Instance.ResetPool();
			Service.Instance.Drabling(1);

			Scoreparent.transform.GetChild(0).GetComponent<TextMesh>().text="";
			Scoreparent.transform.GetChild(1).GetComponent<TextMesh>().text="0000";
			
			Animation2D.DoAnimate(GameOverScreen.transform, PauseDefPos.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve,0.5f,Vector3.one);
			StartCoroutine(ActiveDeactiveAfterWait(PauseScreen , 0.5f,false));
			PauseButton.SetActive(false);
			ZoomButton.SetActive(false);
			InputX.enabled=false;
			if(CurrentGameType == Service.GameType.Time_Attack || CurrentGameType ==Service.GameType.Tournament)
				Seconds=0;
			
			Deactive_Buttons();
			StartCoroutine(ActiveDeactiveAfterWait(TapToPlayButton, 0.6f,true));
			// The mode for the next round is restored from the type chosen in the menu.
			Service.gametype=CurrentGameType;
			StartCoroutine(OpenInput(1.0f));
			ServicePlay.GetComponent<Service>().enabled=false;
			
			YourScore.text="0";
			NoOfBasket.text="0";
			TotalShot.text="0";
			FlawLessBasket.text="0";
			
			RestBall.count=0;
			RestBall.flawlesscount=0;
		}
		else
		{
			Scoreparent.transform.GetChild(0).GetComponent<TextMesh>().text="";
			Scoreparent.transform.GetChild(1).GetComponent<TextMesh>().text="0000";
			RestBall.Instance.DefaultSettings(0);
			Action_Restart();
			
			Deactive_Buttons();
			ServicePlay.GetComponent<Service>().enabled=false;
			Animation2D.DoAnimate(GameOverScreen.transform, PauseDefPos.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve,0.5f,Vector3.one);
			StartCoroutine(ActiveDeactiveAfterWait(PauseScreen , 0.5f,false));
			PauseButton.SetActive(false);
			ZoomButton.SetActive(false);
		}
	}
	
	/// <summary>
	/// Maps the button value to a mode: 1 Tournament, 2 Arcade, 3 Time Attack, 4 Single Ball; other
	/// values leave Service.gametype as it was. Normally it opens the start screen with UICAM2 at
	/// its main pose. After Play_FromShop it goes straight to Action_Play2 instead. The help object
	/// is shown only once per session and never during the demo.
	/// </summary>
	public void Action_Type(int g)
	{
		PRIDALINAdmanager.Instance.LevelScreenWillClose();
		SoundConttroler.Instance.PlaySelectButton();
		switch(g)
		{
		case 1:
			Service.gametype=Service.GameType.Tournament;
			TournamentReset=true;
			break;
		case 2:
			Service.gametype=Service.GameType.Arcade;
			break;
		case 3:
			Service.gametype=Service.GameType.Time_Attack;
			break;
		case 4:
			Service.gametype=Service.GameType.Single_Ball;
			break;
		}
		if(!Play_FromShop)
		{
			StartUpScreen.SetActive(true);
			WinTournament=false;
			Scoreparent.transform.GetChild(0).GetComponent<TextMesh>().text="";
			Scoreparent.transform.GetChild(1).GetComponent<TextMesh>().text="0000";
			
			CurrentGameType=Service.gametype;
			GameNameText.text=GameName(CurrentGameType);
			
			MainMenuComeAnimation(false);
			Background.SetActive(false);
			UICAM2.gameObject.SetActive(true);
			
			UICAM2.transform.position=StartScreenmainpos.position;
			UICAM2.transform.eulerAngles=StartScreenmainpos.eulerAngles;
			Service.Instance.Drabling(0);
			
			brownsShown=silverWaiting=goldenWaiting=false;
			
			StartCoroutine(ShopScreenButtonOnOff(0.1f,true));

			if(!DemoPlay && !FirstHelp) {FirstHelpObject.SetActive(true);  FirstHelp=true; }
		}
		else
		{
			MainMenuComeAnimation(false);
			Background.SetActive(false);
			CurrentGameType=Service.gametype;
			GameNameText.text=GameName(CurrentGameType);
			Action_Play2();
			Play_FromShop=false;
		}
		// ShopMode is turned on only after the start screen has settled, so swipes are ignored
		// during the transition.
		Invoke("LateShopModeTrue", 2f);
	}

	void LateShopModeTrue () {
		ShopMode=true;
	}
	
	/// <summary>
	/// Forwards the replay request to ServicePlay as a Unity message.
	/// </summary>
	public void Action_Replay()
	{
		SoundConttroler.Instance.PlaySelectButton();
		ServicePlay.SendMessage("Action_Replay");
	}
	
	/// <summary>
	/// After the delay, shows or hides every start-screen button together, including Back, Play and
	/// the mode toggle.
	/// </summary>
	IEnumerator ShopScreenButtonOnOff( float time , bool Val)
	{
		yield return new WaitForSeconds(time);
		BackBtn.SetActive(Val);
		PlayBtn.SetActive(Val);
		BallChangeBtn.SetActive(Val);
		MapChangeBtn.SetActive(Val);
		CharClothChangeBtn.SetActive(Val);
		ModeButton.SetActive(Val);
	}
	
	/// <summary>
	/// Starts a round for the current mode. Tournament sets 21 seconds and Time Attack 61. The
	/// first Watch tick comes after 3.5 seconds, so the clock first shows 00:20 or 00:60. Single
	/// Ball gets 1 ball and Arcade 5. Buttons appear after 2.5 seconds and input stays locked for 4
	/// seconds.
	/// </summary>
	public void Action_TapToPlayButton()
	{
		SoundConttroler.Instance.PlaySelectButton();
		SoundConttroler.Instance.PlayAreaBackground();
		SoundConttroler.Instance.cancelDrebal();

		gameover=false;
		TapToPlayButton.SetActive(false);
		if(Service.gametype==Service.GameType.Tournament)
		{
			Seconds=21;
			InvokeRepeating("Watch", 3.5f, 1f);
			StartCoroutine(ActiveDeactiveAfterWait(TimerParent, 1.5f, true));
			TimerText.GetComponent<Renderer>().material.color=Color.yellow;
		}
		else if(Service.gametype==Service.GameType.Time_Attack)
		{
			StartCoroutine(ActiveDeactiveAfterWait(TimerParent, 1.5f, true));
			TimerText.GetComponent<Renderer>().material.color=Color.yellow;
			Seconds=61;
			InvokeRepeating("Watch", 3.5f, 1f);
		}
		else if(Service.gametype==Service.GameType.Single_Ball)
		{
			StartCoroutine(ActiveDeactiveAfterWait(BallLeftText, 1.5f, true));
			Service.NoOfBallRemaing=1;
		}
		else if(Service.gametype==Service.GameType.Arcade)
		{
			StartCoroutine(ActiveDeactiveAfterWait(BallLeftText, 1.5f, true));
			Service.NoOfBallRemaing=5;
		}
		LevelCompatedScreen.SetActive(false);
		ServicePlay.GetComponent<Service>().enabled=true;
		
		Invoke("Active_Buttons", 2.5f);
		InputX.enabled=false;
		StartCoroutine(OpenInput(4f));
		Service.Instance.PlayerDreabling=false;
		GameStarted=true;

		int hscore;
		// Best scores are stored under the mode's enum name, such as "Arcade". The medal keys read
		// by VisbalMedals add a tier to the same name.
		PlayerPrefsX.GetInt(CurrentGameType.ToString(),out hscore);
		HighScore.text=hscore.ToString();
	}
	
	/// <summary>
	/// Restarts after game over. Service.gametype is copied back from CurrentGameType. Other modes
	/// show Tap To Play after 1.5 seconds, and Tournament reopens the level screen with the star
	/// count reset.
	/// </summary>
	public void Action_Restart()
	{
		SoundConttroler.Instance.PlaySelectButton();
		SoundConttroler.Instance.BallDrebalBackground();
		
		brownsShown=silverWaiting=goldenWaiting=false;
		RestBall.Instance.DefaultSettings(0);
		Service.Instance.Drabling(1);
		GAMEOVERHIDE();

		Service.gametype=CurrentGameType;
		if(Service.gametype!=Service.GameType.Tournament)
		{
			
			Invoke("RestartWait", 1.5f);
		}
		else
		{
			ComeLevelComplatedScreen(1,0);
			starcounter=0;
		}
		YourScore.text="0";
		NoOfBasket.text="0";
		TotalShot.text="0";
		FlawLessBasket.text="0";
		FlawLessBasket.text="0";
		
		RestBall.count=0;
		RestBall.flawlesscount=0;
	}
	
	/// <summary>
	/// Clears the result texts, returns to the home screen, hides the game-over panel and turns off
	/// the play camera.
	/// </summary>
	public void Action_MainMenu()
	{
		YourScore.text="0";
		NoOfBasket.text="0";
		TotalShot.text="0";
		FlawLessBasket.text="0";
		HighScore.text="0";
		
		SoundConttroler.Instance.PlaySelectButton();
		HomeMenuCome();
		Background.SetActive(true);
		GAMEOVERHIDE();
		
		ServicePlay.GetComponent<Camera>().enabled=false;
	}
	
	/// <summary>
	/// Called once per second by InvokeRepeating. It decrements Seconds first and then formats it,
	/// so 10 becomes "00:09" and 15 becomes "00:14". Only two digits are handled, and the text
	/// turns red below 6.
	/// </summary>
	public void Watch()
	{
		Seconds--;
		if(Seconds <=9)
		{
			TimerText.text="00:0"+Seconds.ToString();
		}
		else
		{
			TimerText.text="00:"+Seconds.ToString();
		}

		if(Seconds<6)
		{
			TimerText.GetComponent<Renderer>().material.color=Color.red;
		}
		
		// At zero, a Tournament level is won only when RestBall.GameScore is strictly above
		// LevelTargrts[CurrentTournament-1]. At level 4 that is LevelTargrts[3], and a score equal
		// to the target counts as a loss. A loss or any other mode ends through HighScoreDisplay,
		// which other modes reach after a 0.5 second delay.
		if(Seconds==0)
		{
			SoundConttroler.Instance.PlayWhistle();
			TimerText.text="00:00";
			if(Service.gametype!=Service.GameType.Tournament)
			{
				Service.Instance.IdealPosition();
				ServicePlay.GetComponent<Service>().enabled=false;
				Service.Instance.RingFireEffects(false);
				Invoke("HighScoreDisplay", 0.5f);
			}
			else
			{
				if(RestBall.GameScore>LevelTargrts[CurrentTournament-1] )
				{
					WinTournament=true;
					Service.Instance.IdealPosition();
					Service.Instance.ResetPool();
					ComeLevelComplatedScreen(2,2);
					
					Deactive_Buttons();
					gameover=true;
					GameStarted=false;
					RestBall.Instance.DefaultSettings(1);
				}
				else
				{
					WinTournament=false;
					Service.Instance.IdealPosition();
					ServicePlay.GetComponent<Service>().enabled=false;
					Service.Instance.RingFireEffects(false);
					HighScoreDisplay();
				}
			}
			// Stops the repeating call so Watch never counts below zero.
			CancelInvoke("Watch");
		}
	}
	
	/// <summary>
	/// Called through Invoke from Action_Restart to show Tap To Play after a delay.
	/// </summary>
	public void RestartWait()
	{
		TapToPlayButton.SetActive(true);
	}

	/// <summary>
	/// Starts an interstitial and slides in the game-over panel. It fills the basket, shot and
	/// flawless counts from RestBall and Service first, and only then resets the ball and the pool.
	/// </summary>
	void GameOverScreenShow()
	{
		print("Full Screen Ad Load");
		PRIDALINAdmanager.Instance.StartInterstitial();
		GameOverScreenShowing=true;
		NoOfBasket.text=RestBall.count.ToString();
		TotalShot.text=Service.throwindex.ToString();
		FlawLessBasket.text=RestBall.flawlesscount.ToString();
		
		RestBall.Instance.DefaultSettings(0);
		Service.Instance.ResetPool();

		GameOverItems.SetActive(true);
		
		Animation2D.DoAnimate(GameOverScreen.transform, PauseTarDef.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve,0.5f,Vector3.one);
		
		if(!Hardmode){ForceProgress.SetActive(false);}
	}
	
	/// <summary>
	/// Hides the game-over panel and clears GameOverScreenShowing. The stats objects are hidden
	/// after 1 second, once the panel has slid away.
	/// </summary>
	public void GAMEOVERHIDE()
	{
		if(NewHighScore.activeSelf)
			NewHighScore.SetActive(false);
		
		GameOverScreenShowing=false;
		Animation2D.DoAnimate(GameOverScreen.transform, PauseDefPos.position, Animation2D.AnimationMode.Position, false, 0.0f , POPUPCurve,0.5f,Vector3.one);
		StartCoroutine(ActiveDeactiveAfterWait(GameOverItems, 1f, false));
	}
	
	/// <summary>
	/// Shows the in-round HUD. During the demo the pause, zoom and force widgets stay hidden and
	/// only the score is shown.
	/// </summary>
	public void Active_Buttons()
	{
		if(!Hardmode && !DemoPlay){ForceProgress.SetActive(true);}

		if(!DemoPlay){
		PauseButton.SetActive(true);
		ZoomButton.SetActive(true);
		}
		Scoreparent.SetActive(true);
		ScoreBackground.SetActive(true);
	}
	
	/// <summary>
	/// Hides the in-round HUD and resets the ball counter and timer texts to zero.
	/// </summary>
	void Deactive_Buttons()
	{
		if(!Hardmode){ForceProgress.SetActive(false);}
		PauseButton.SetActive(false);
		ZoomButton.SetActive(false);
		
		Service.Instance.BallCounterText.text="0";
		TimerText.text="00:00";
		BallLeftText.SetActive(false);

		TimerParent.SetActive(false);
		Scoreparent.SetActive(false);
		ScoreBackground.SetActive(false);
	}
	
	/// <summary>
	/// Locks input at once and unlocks it after the wait, except while the demo runs. Calls do not
	/// know about each other, so when two overlap, input unlocks when the shorter wait ends.
	/// </summary>
	IEnumerator OpenInput(float waittime)
	{
		InputX.enabled=false;
		yield return new WaitForSeconds(waittime);
		if(!DemoPlay){
			InputX.enabled=true;
		}
	}
	
	/// <summary>
	/// k=1 opens the tournament start screen. It shows level 1 when there is no checkpoint, or
	/// level ChekPoint*3+1 with Continue and Reset buttons otherwise, so checkpoint 2 starts at
	/// level 7 with target LevelTargrts[6]. k=2 shows a completed level and moves to the next one.
	/// k=3 hides the screen and its stars.
	/// </summary>
	void ComeLevelComplatedScreen(int k , int n)
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(k==1)
		{
			LevelstartBtn.SetActive(false);
			LevelMainMenuBtn.SetActive(false);
			LevelCompatedScreen.SetActive(true);
			LevelCompatedScreen.GetComponent<Renderer>().enabled=true;
			NewTournament.text="New Tournament".TranslateIfAvailable();
			NewTournament.transform.GetChild(0).gameObject.SetActive(false);
			if(!PlayerPrefsX.GetInt("ChekPoint",out ChekPoint))
			{
				
			}
			for(int i=0;i<3;i++)
			{
				StarB[i].SetActive(true);
				StarY[i].SetActive(false);
			}
			if(ChekPoint==0)
			{
				CurrentlevelNo.text=":1";
				TargetScore.text=LevelTargrts[0].ToString();
				CurrentTournament=1;
				YourCurrentSocre.text="0";
				
				LevelstartBtn.SetActive(true);
				LevelMainMenuBtn.SetActive(true);
			}
			else
			{
				NewTournament.text="Chekpoint".TranslateIfAvailable();
				
				LevelContinueBtn.SetActive(true);
				LevelMainMenuBtn.SetActive(true);
				LevelResetBtn.SetActive(true);
				
				CurrentTournament=ChekPoint*3+1;
				CurrentlevelNo.text=":"+CurrentTournament.ToString();
				TargetScore.text=":"+LevelTargrts[CurrentTournament-1].ToString();
				
				int tempscore;
				PlayerPrefsX.GetInt("lastScore",out tempscore);
				
				YourCurrentSocre.text=":"+tempscore.ToString();
			}
		}
		else if(k==2)
		{
			SoundConttroler.Instance.PlayApplouse();
			LevelCompatedScreen.SetActive(true);
			LevelCompatedScreen.GetComponent<Renderer>().enabled=true;
			YourCurrentSocre.text=":"+RestBall.GameScore.ToString();
			NewTournament.text="Level Completed".TranslateIfAvailable();
			NewTournament.transform.GetChild(0).gameObject.SetActive(true);
			NewTournament.transform.GetChild(0).GetComponent<TextMesh>().text=CurrentTournament.ToString();
			// After finishing level 3, CurrentTournament becomes 4, and (4-1)%3 is 0, so
			// checkpoint 1 is saved with the score. A later resume starts at level 1*3+1=4.
			CurrentTournament++;
			
			if((CurrentTournament-1)%3==0)
			{
				ChekPoint++;
				NewChekpoint.gameObject.SetActive(true);
				PlayerPrefsX.SetInt("ChekPoint",ChekPoint);
				PlayerPrefsX.SetInt("lastScore",RestBall.GameScore);
				PlayerPrefsX.Save();
			}
			
			CurrentlevelNo.text=":"+CurrentTournament.ToString();
			TargetScore.text=":"+LevelTargrts[CurrentTournament-1].ToString();

			// Stars run 1, 2, 3 and then start over at 1 on the fourth consecutive win.
			starcounter++;
			if(starcounter>=4)
				starcounter=1;

			for(int i=0;i<starcounter;i++)
			{
				StarY[i].SetActive(true);
			}
			LevelstartBtn.SetActive(true);
			LevelMainMenuBtn.SetActive(true);
			
		}
		else if(k==3)
		{
			LevelCompatedScreen.SetActive(false);
			NewChekpoint.gameObject.SetActive(false);
			LevelCompatedScreen.GetComponent<Renderer>().enabled=false;
			for(int i=0;i<3;i++)
			{
				StarY[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Starts the shown tournament level directly with 21 seconds; the first tick comes after 2.5
	/// seconds and the HUD appears after 3 seconds. When ContinueFromChekpoint is set, it clears
	/// the score and starts through Action_TapToPlayButton instead.
	/// </summary>
	public void Action_Levelstart()
	{
		SoundConttroler.Instance.PlaySelectButton();
		SoundConttroler.Instance.cancelDrebal();
		if(!ContinueFromChekpoint)
		{
			print("Continue from here");
			ComeLevelComplatedScreen(3,4);
			Seconds=21;
			TimerText.GetComponent<Renderer>().material.color=Color.yellow;
			InvokeRepeating("Watch", 2.5f, 1f);
			ServicePlay.GetComponent<Service>().enabled=true;
			Invoke("Active_Buttons", 3f);
			TimerParent.SetActive(true);
			gameover=false;
			SoundConttroler.Instance.PlayAreaBackground();
			InputX.enabled=false;
			StartCoroutine(OpenInput(3f));
			GameStarted=true;
			
			RestBall.count=0;
			NoOfBasket.text="0";
			TotalShot.text="0";
			FlawLessBasket.text="0";
			RestBall.flawlesscount=0;

			int hscore;
			PlayerPrefsX.GetInt(CurrentGameType.ToString(),out hscore);
			HighScore.text=hscore.ToString();
		}
		else
		{
			YourScore.text="0";
			Action_TapToPlayButton();
			ContinueFromChekpoint=false;
		}
	}
	
	/// <summary>
	/// Leaves the tournament level screen for the home screen and resets the ball. It also turns
	/// off the play camera.
	/// </summary>
	public void Action_LevelMainMenu()
	{
		SoundConttroler.Instance.PlaySelectButton();
		SoundConttroler.Instance.cancelDrebal();
		ComeLevelComplatedScreen(3,4);
		HomeMenuCome();
		Background.SetActive(true);
		RestBall.Instance.DefaultSettings(0);
		
		ServicePlay.GetComponent<Camera>().enabled=false;
	}
	
	/// <summary>
	/// Returns the translated display name of a mode, or null for a value not listed.
	/// </summary>
	string GameName(Service.GameType G)
	{
		if(G==Service.GameType.Tournament)
			return "Tournament".TranslateIfAvailable();
		else if(G==Service.GameType.Single_Ball)
			return "Single Ball".TranslateIfAvailable();
		else if(G==Service.GameType.Time_Attack)
			return "Time Attack".TranslateIfAvailable();
		else if(G==Service.GameType.Arcade)
			return "Arcade".TranslateIfAvailable();
		else if(G==Service.GameType.None)
			return "None".TranslateIfAvailable();
		return null;
	}
	
	/// <summary>
	/// Ends a round and checks for a new best score for the current mode, which must be strictly
	/// higher than the stored one. A new best can earn medals once per mode: bronze +100 coins,
	/// silver +200, gold +300. Time Attack thresholds are 100, 120 and 150, and other modes use
	/// 100, 500 and 1000. With no medal popup open it shows the game-over screen at once.
	/// </summary>
	public void HighScoreDisplay()
	{
		gameover=true;
		GameStarted=false;
		
		int temphscore;
		int scorer=0;
		if(!PlayerPrefsX.GetInt(CurrentGameType.ToString(),out scorer))
		{
			YourScore.text=RestBall.GameScore.ToString();
		}
		if(RestBall.GameScore >scorer)
		{
			HighScore.text=RestBall.GameScore.ToString();
			int tempscore=RestBall.GameScore;
			NewHighScore.SetActive(true);
			NewHighScore.transform.localScale=Vector3.one;
			
			
			int browns , silver , golden;
			if(CurrentGameType!=Service.GameType.Time_Attack)
			{
				browns=100;
				silver=500;
				golden=1000;
			}
			else
			{
				browns=100;
				silver=120;
				golden=150;
			}
			
			// A first Arcade best of 1200 passes all three thresholds. Bronze is shown and silver
			// and gold are queued, for 600 coins in total. Action_Medal_Close then shows silver,
			// then gold, and finally the game-over screen.
			if(tempscore>browns && (!PlayerPrefsX.GetInt(CurrentGameType.ToString()+"Browns",out temphscore) || temphscore==0))
			{
				PlayerPrefsX.SetInt(CurrentGameType.ToString()+"Browns",1);
				
				money+=100;
				PlayerPrefsX.SetInt("money",money);
				PlayerPrefsX.Save();
				NoofCoins.text=money.ToString();
				MedalShowScreen(0);
				brownsShown=true;
			}
			if(tempscore>silver && (!PlayerPrefsX.GetInt(CurrentGameType.ToString()+"Silver",out temphscore) || temphscore==0))
			{
				PlayerPrefsX.SetInt(CurrentGameType.ToString()+"Silver",1);
				
				money+=200;
				PlayerPrefsX.SetInt("money",money);
				PlayerPrefsX.Save();
				NoofCoins.text=money.ToString();
				
				// Only the first medal earned in a round is shown at once. Later tiers are queued
				// in silverWaiting or goldenWaiting and shown one by one from Action_Medal_Close.
				if(!brownsShown)
				{
					MedalShowScreen(1);
				}
				else
				{
					silverWaiting=true;
				}
				
			}
			if(tempscore>golden && (!PlayerPrefsX.GetInt(CurrentGameType.ToString()+"Golden",out temphscore) || temphscore==0))
			{
				PlayerPrefsX.SetInt(CurrentGameType.ToString()+"Golden",1);
				// Earning gold also writes the silver flag, so silver cannot be awarded in a later
				// round after gold.
				PlayerPrefsX.SetInt(CurrentGameType.ToString()+"Silver",1);
				
				money+=300;
				PlayerPrefsX.SetInt("money",money);
				PlayerPrefsX.Save();
				NoofCoins.text=money.ToString();
				
				if(!brownsShown && !silverWaiting)
				{
					MedalShowScreen(2);
				}
				else
				{
					goldenWaiting=true;
				}
			}
			HighScore.text=RestBall.GameScore.ToString();
			PlayerPrefsX.SetInt(CurrentGameType.ToString(),RestBall.GameScore);
			PlayerPrefsX.Save();
			
			// LeaderBoard saves the score only after PlayerPrefsX holds the new best.
			LeaderBoard.Instance.SaveHighScore();
		}
		else
		{
			HighScore.text=scorer.ToString();
		}
		
		if(!MedalScreenon)
		{
			MedalScreen.SetActive(false);
			GameOverScreenShow();
			MedalScreenon=false;
		}
		
		Scoreparent.transform.GetChild(0).GetComponent<TextMesh>().text="";
		Scoreparent.transform.GetChild(1).GetComponent<TextMesh>().text="0000";
		
		BallLeftText.SetActive(false);
		TimerParent.SetActive(false);
		
		Deactive_Buttons();
	}

	/// <summary>
	/// Shows the medal popup with texture Medals[a], where 0, 1 and 2 are bronze, silver and gold.
	/// medalno 0 means the medal was just earned, so the title uses the current mode name and
	/// applause plays. Another value means it was opened from the medal wall, where MedalAnimation
	/// sets the title. From the wall, gold shows coins only for buttons 12 to 15.
	/// </summary>
	private void MedalShowScreen(int a, int medalno=0)
	{
		SoundConttroler.Instance.PlayPopupblink();
		if(medalno==0)
		{
			MedalScreen.SetActive(true);
			MedalObject.GetComponent<Renderer>().sharedMaterial.mainTexture=Medals[a];
			MedalScreenName.text=GameName(CurrentGameType).TranslateIfAvailable()+" "+"Cup".TranslateIfAvailable();
			
			Text_YouWonCup.SetActive(true);
			
			MedalScreenon=true;
			SoundConttroler.Instance.PlayApplouse();
		}
		else
		{
			MedalScreen.SetActive(true);
			MedalObject.GetComponent<Renderer>().sharedMaterial.mainTexture=Medals[a];
			MedalScreenon=true;
		}
		
		if(a==0)
		{
			YouEarnCoins.text="You earn".TranslateIfAvailable()+" 100 "+"Coins".TranslateIfAvailable();
		}
		else if(a==1)
		{
			YouEarnCoins.text="You earn".TranslateIfAvailable()+" 200 "+"Coins".TranslateIfAvailable();
		}
		else if(a==2)
		{
			if((gobalmedalno>=12 && gobalmedalno<=15) || medalno==0)
			{
				YouEarnCoins.text="You earn".TranslateIfAvailable()+" 300 "+"Coins".TranslateIfAvailable();
			}
			else
			{
				YouEarnCoins.text="";
			}
		}
	}
	
	/// <summary>
	/// After a round, each close shows the next queued medal, and the last one opens the game-over
	/// screen. On the medal wall the medal flies back to its button, and MedalHideClose shows the
	/// button again after 0.7 seconds.
	/// </summary>
	public void Action_Medal_Close()
	{
		SoundConttroler.Instance.PlaySelectButton();
		brownsShown=false;
		YouEarnCoins.text="";

		if(!MadelView)
		{
			if(silverWaiting)
			{
				MedalShowScreen(1,0);
				silverWaiting=false;
			}
			else if(goldenWaiting)
			{
				MedalShowScreen(2,0);
				goldenWaiting=false;
			}
			else
			{
				MedalScreen.SetActive(false);
				GameOverScreenShow();
				MedalScreenon=false;
				StartCoroutine(ActiveDeactiveAfterWait(Text_YouWonCup, 0.5f,false));
			}
		}
		else
		{
			StartCoroutine(ActiveDeactiveAfterWait(Text_YouWonCup, 0.5f,false));
			StartCoroutine(OpenInput(1.2f));
			AnimatedMedal.SetActive(true);
			MedalScreen.SetActive(false);
			Animation2D.DoAnimate(AnimatedMedal.transform, MedalsButton[gobalmedalno].transform.position, Animation2D.AnimationMode.Position, false, 0.1f , POPUPCurve2,0.5f,Vector3.one);
			Invoke("MedalHideClose", 0.7f);
			UICAMINSTANCE=UICAM2;
		}
		
	}

	/// <summary>
	/// Ends the fly-back on the medal wall by showing the medal button again and marking the popup
	/// closed.
	/// </summary>
	void MedalHideClose()
	{
		AnimatedMedal.SetActive(false);
		MedalsButton[gobalmedalno].SetActive(true);
		MedalScreenon=false;
	}
	
	/// <summary>
	/// Maps a medal-wall button to a texture. Buttons 2 to 5 use bronze, 7 to 10 silver, and 12 to
	/// 15 gold, in the order Tournament, Arcade, Time Attack, Single Ball. The ball, jersey and
	/// tutorial cups at 1, 6 and 11 also use gold. A medal whose earned renderer is off uses
	/// Medals[3] instead, and any unlisted index keeps texture 0.
	/// </summary>
	public void Action_M(int mno)
	{
		gobalmedalno=mno;
		int k=0;
		
		switch(mno)
		{
		case 2:
		case 3:
		case 4:
		case 5:
			k=0;
			break;
		case 7:
		case 8:
		case 9:
		case 10:
			k=1;
			break;
		case 1:
		case 6:
		case 11:
		case 12:
		case 13:
		case 14:
		case 15:
			k=2;
			break;
		}
		if(!MedalsButton[mno].transform.GetChild(0).GetComponent<Renderer>().enabled)
		{
			k=3;
		}else
		{
			Text_YouWonCup.SetActive(true);
		}
		AnimatedMedal.SetActive(true);
		AnimatedMedal.GetComponent<Renderer>().material.mainTexture=Medals[k];
		AnimatedMedal.transform.position=MedalsButton[mno].transform.position;
		MedalsButton[mno].SetActive(false);
		Animation2D.DoAnimate(AnimatedMedal.transform, MedalCenterPos.position, Animation2D.AnimationMode.Position, false, 0.1f , POPUPCurve2,0.5f,Vector3.one);
		StartCoroutine(ActiveDeactiveAfterWait(AnimatedMedal,0.6f,false));

		StartCoroutine(MedalAnimation(k , 1));

		StartCoroutine(OpenInput(1.0f));
		UICAMINSTANCE=UICAM;
	}

	/// <summary>
	/// Waits 0.6 seconds, the time the flying medal takes to reach the centre before it is hidden,
	/// then opens the popup. It then replaces the title based on gobalmedalno, because
	/// MedalShowScreen sets no title for medals opened from the wall.
	/// </summary>
	IEnumerator MedalAnimation(int a , int medalno)
	{
		yield return new WaitForSeconds(0.6f);
		MedalShowScreen(a,medalno);
		yield return new WaitForSeconds(0.061f);
		if(gobalmedalno==1)
		{
			MedalScreenName.text="Ball".TranslateIfAvailable()+" "+"Cup".TranslateIfAvailable();
		}
		else if(gobalmedalno==6)
		{
			MedalScreenName.text="jersey".TranslateIfAvailable()+" "+"Cup".TranslateIfAvailable();
		}
		else if(gobalmedalno==11)
		{
			MedalScreenName.text="Tutorial".TranslateIfAvailable()+" "+"Cup".TranslateIfAvailable();
		}
		else if(gobalmedalno==2 || gobalmedalno==7 || gobalmedalno==12)
		{
			MedalScreenName.text="Tournament".TranslateIfAvailable()+" "+"Cup".TranslateIfAvailable();
		}
		else if(gobalmedalno==3 || gobalmedalno==8 || gobalmedalno==13)
		{
			MedalScreenName.text="Arcade".TranslateIfAvailable()+" "+"Cup".TranslateIfAvailable();
		}
		else if(gobalmedalno==4 || gobalmedalno==9 || gobalmedalno==14)
		{
			MedalScreenName.text="Time Attack".TranslateIfAvailable()+" "+"Cup".TranslateIfAvailable();
		}
		else if(gobalmedalno==5 || gobalmedalno==10 || gobalmedalno==15)
		{
			MedalScreenName.text="Single Ball".TranslateIfAvailable()+" "+"Cup".TranslateIfAvailable();
		}
	}
	
	/// <summary>
	/// Toggles hard mode and slides the knob between hardballEasyX and its negation, so -1.081764
	/// in easy becomes 1.081764 in hard.
	/// </summary>
	public void Action_Mode_TouchDown()
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(Hardmode)
		{
			Hardmode=false;
			HardButton.SetActive(false);
			EasyButton.SetActive(true);
			Animation2D.DoAnimate(Hardball, new Vector3(hardballEasyX,0,-1.02839f), Animation2D.AnimationMode.LocalPosition, false, 0f , POPUPCurve2,0.3f,Vector3.one);
		}
		else
		{
			Hardmode=true;
			EasyButton.SetActive(false);
			HardButton.SetActive(true);
			
			Animation2D.DoAnimate(Hardball, new Vector3(-hardballEasyX,0,-1.02839f), Animation2D.AnimationMode.LocalPosition, false, 0f , POPUPCurve2,0.3f,Vector3.one);
		}
	}
	
	/// <summary>
	/// Refreshes every medal button from its saved flag. Child 0 is the earned look and child 1 the
	/// locked look, and they are always set opposite to each other. Mode keys join the enum name
	/// and the tier, as HighScoreDisplay writes them, so renaming a GameType value would break the
	/// match.
	/// </summary>
	public void VisbalMedals()
	{
		int tempscore;
		
		PlayerPrefsX.GetInt("TournamentBrowns",out tempscore);
		MedalsButton[2].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[2].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
		PlayerPrefsX.GetInt("TournamentSilver",out tempscore);
		MedalsButton[7].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[7].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
		PlayerPrefsX.GetInt("TournamentGolden",out tempscore);
		MedalsButton[12].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[12].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
		PlayerPrefsX.GetInt("ArcadeBrowns",out tempscore);
		MedalsButton[3].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[3].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
		PlayerPrefsX.GetInt("ArcadeSilver",out tempscore);
		MedalsButton[8].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[8].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
		PlayerPrefsX.GetInt("ArcadeGolden",out tempscore);
		MedalsButton[13].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[13].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
		PlayerPrefsX.GetInt("Time_AttackBrowns",out tempscore);
		MedalsButton[4].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[4].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
		PlayerPrefsX.GetInt("Time_AttackSilver",out tempscore);
		MedalsButton[9].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[9].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
		PlayerPrefsX.GetInt("Time_AttackGolden",out tempscore);
		MedalsButton[14].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[14].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
		PlayerPrefsX.GetInt("Single_BallBrowns",out tempscore);
		MedalsButton[5].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[5].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
		PlayerPrefsX.GetInt("Single_BallSilver",out tempscore);
		MedalsButton[10].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[10].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
		PlayerPrefsX.GetInt("Single_BallGolden",out tempscore);
		MedalsButton[15].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[15].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
		PlayerPrefsX.GetInt("BallCup",out tempscore);
		MedalsButton[1].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[1].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
		PlayerPrefsX.GetInt("Tutorial",out tempscore);
		MedalsButton[11].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[11].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
		PlayerPrefsX.GetInt("jersey",out tempscore);
		MedalsButton[6].transform.GetChild(0).GetComponent<Renderer>().enabled=inttobool(tempscore);
		MedalsButton[6].transform.GetChild(1).GetComponent<Renderer>().enabled=!inttobool(tempscore);
		
	}
	
	/// <summary>
	/// Treats 0 as false and every other value as true, including negative numbers.
	/// </summary>
	public bool inttobool(int a)
	{
		if(a==0)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Values 1 to 4 open the confirmation popup with one text and raise the matching flag. Any
	/// other value, in practice 0, closes it and clears the continue, reset and buy flags. It also
	/// hides Background but leaves shopFromChekPoint and coinpurchase as they are.
	/// </summary>
	void CNFWin_Show(int a)
	{
		SoundConttroler.Instance.PlayPopupblink();
		if(a==1)
		{
			TranspartBg.SetActive(true);
			ConformationWindow.SetActive(true);
			ContinueFromChekpoint=true;
			
			Text_Conformation[0].SetActive(true);
		}
		else if(a==2)
		{
			TranspartBg.SetActive(true);
			ConformationWindow.SetActive(true);
			RemoveChekpoint=true;
			
			Text_Conformation[1].SetActive(true);
		}
		else if(a==3)
		{
			TranspartBg.SetActive(true);
			ConformationWindow.SetActive(true);
			Text_Conformation[2].SetActive(true);
			buypopup=true;
		}
		else if(a==4)
		{
			TranspartBg.SetActive(true);
			ConformationWindow.SetActive(true);
			Text_Conformation[0].SetActive(false);
			Text_Conformation[1].SetActive(false);
			Text_Conformation[2].SetActive(true);
			shopFromChekPoint=true;
		}
		else
		{
			TranspartBg.SetActive(false);
			ConformationWindow.SetActive(false);
			ContinueFromChekpoint=false;
			RemoveChekpoint=false;
			buypopup=false;
			
			Background.SetActive(false);
			
			Text_Conformation[0].SetActive(false);
			Text_Conformation[1].SetActive(false);
			Text_Conformation[2].SetActive(false);
		}
	}
	
	
	/// <summary>
	/// The flags are tested in separate if statements, so order matters. With 300 coins, continuing
	/// from a checkpoint fails the 500 check and sets shopFromChekPoint after the shop check has
	/// already run. The first Yes therefore only swaps in the not-enough-coins text, and a second
	/// Yes opens the coin screen.
	/// </summary>
	public void Action_YesPopup()
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(shopFromChekPoint)
		{
			coinpurchase=true;
			CoinScreenBack.SetActive(true);
			Animation2D.DoAnimate(CoinPurchaseScreen.transform, CenterPosition.position, Animation2D.AnimationMode.Position, false, 0f , POPUPCurve2,0.5f,Vector3.one);
			StartCoroutine(OpenInput(0.5f));
			CNFWin_Show(0);
		}
		if(ContinueFromChekpoint)
		{
			if(money>=500)
			{
				money-=500;
				
				PlayerPrefsX.SetInt("money",money);
				PlayerPrefsX.Save();
				NoofCoins.text=money.ToString();
				
				LevelstartBtn.SetActive(true);
				LevelContinueBtn.SetActive(false);
				LevelResetBtn.SetActive(false);
				chekpointstart=true;
				CNFWin_Show(0);
			}
			else
			{
				ContinueFromChekpoint=false;
				Text_Conformation[0].SetActive(false);
				Text_Conformation[2].SetActive(true);
				shopFromChekPoint=true;
			}
		}
		if(RemoveChekpoint)
		{
			ChekPoint=0;
			PlayerPrefsX.SetInt("ChekPoint",0);
			PlayerPrefsX.SetInt("lastScore",0);
			PlayerPrefsX.Save();
			
			CurrentlevelNo.text=":1";
			TargetScore.text=LevelTargrts[0].ToString();
			CurrentTournament=1;
			YourCurrentSocre.text="0";
			LevelstartBtn.SetActive(true);
			LevelContinueBtn.SetActive(false);
			LevelResetBtn.SetActive(false);
			RemoveChekpoint=false;
			CNFWin_Show(0);
		}
		if(buypopup)
		{
			coinpurchase=true;
			CoinScreenBack.SetActive(true);
			Animation2D.DoAnimate(CoinPurchaseScreen.transform, CenterPosition.position, Animation2D.AnimationMode.Position, false, 0f , POPUPCurve2,0.5f,Vector3.one);
			StartCoroutine(OpenInput(0.5f));
			CNFWin_Show(0);
		}
	}
	
	/// <summary>
	/// Declining to pay for the checkpoint erases it and resets the level screen to level 1. Every
	/// case then closes the popup.
	/// </summary>
	public void Action_NoPopup()
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(ContinueFromChekpoint)
		{
			ChekPoint=0;
			PlayerPrefsX.SetInt("ChekPoint",0);
			PlayerPrefsX.SetInt("lastScore",0);
			PlayerPrefsX.Save();
			
			CurrentlevelNo.text=":1";
			TargetScore.text=LevelTargrts[0].ToString();
			CurrentTournament=1;
			YourCurrentSocre.text="0";
			
			LevelContinueBtn.SetActive(false);
			LevelstartBtn.SetActive(true);
			LevelResetBtn.SetActive(false);
			ContinueFromChekpoint=false;
		}
		CNFWin_Show(0);
	}
	
	public void Action_LevelContinue()
	{
		SoundConttroler.Instance.PlaySelectButton();
		CNFWin_Show(1);
	}
	
	public void Action_LevelReset()
	{
		SoundConttroler.Instance.PlaySelectButton();
		CNFWin_Show(2);
	}
	
	/// <summary>
	/// Called after a login. It switches both login labels to Logout, requests the user's name and
	/// loads the profile picture; complatelogin does the same work for an FBResult callback.
	/// </summary>
	public void LoginCallback()
	{
		if(FB.IsLoggedIn)
		{
			fblgoin=true;
			LoginStatus1.text="Logout".TranslateIfAvailable();
			LoginStatus2.text="Logout".TranslateIfAvailable();
			FB.API("/me/?field=first_name", Facebook.HttpMethod.GET,new FacebookDelegate(getusername));
			StartCoroutine(UserImage());
		}
	}
	
	void complatelogin(FBResult r)
	{
		if(FB.IsLoggedIn)
		{
			fblgoin=true;
			LoginStatus1.text="Logout".TranslateIfAvailable();
			LoginStatus2.text="Logout".TranslateIfAvailable();
			FB.API("/me/?field=first_name", Facebook.HttpMethod.GET,new FacebookDelegate(getusername));
			StartCoroutine(UserImage());
		}
	}
	
	public void Action_UserName()
	{
		InputX.enabled=false;
		StartCoroutine(TakeInput());
	}
	
	/// <summary>
	/// Opens the on-screen keyboard and yields each frame while it is active. The text is kept only
	/// when it was confirmed and not cancelled, and input is unlocked in every case.
	/// </summary>
	private IEnumerator TakeInput() 
	{
		TouchScreenKeyboard TInputs =TouchScreenKeyboard.Open(""); 
		while (TInputs.active == true) 
		{ 
			yield return null;
		}
		if(TInputs.text != null && TInputs.done && !TInputs.wasCanceled) 
		{ 
			UserInputText = TInputs.text;
			UserName.text=UserInputText;
		}
		InputX.enabled=true;
	}
	
	/// <summary>
	/// When logged out, it starts the login through LeaderBoard.Instance.Awake. When logged in, it
	/// logs out, resets the labels to Connect and lets LeaderBoard clear its Facebook display.
	/// </summary>
	public void Action_FBShare()
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(!fblgoin)
		{
			SoundConttroler.Instance.PlaySelectButton();
			LeaderBoard.Instance.Awake();
		}
		else
		{
			LoginStatus1.text="Connect".TranslateIfAvailable();
			LoginStatus2.text="Connect".TranslateIfAvailable();
			FB.Logout();
			LeaderBoard.Instance.FBLOGOUTEFFECT();
			fblgoin=false;
			//Logout Code
		}
	}
	
	/// <summary>
	/// Parses the Graph API reply with ANMiniJSON and reads its "name" entry into the name label
	/// and the "UserName" key.
	/// </summary>
	void getusername(FBResult r)
	{
		var dict = ANMiniJSON.Json.Deserialize(r.Text) as Dictionary<string, object>;
		UserName.text=dict["name"] as string;
		PlayerPrefsX.SetString("UserName",dict["name"].ToString());
	}
	
	IEnumerator UserImage()
	{
		// The profile picture is fetched by the logged-in user id. It is shown, then written as
		// PNG to Photo.png in persistent data.
		WWW url=new WWW("https://graph.facebook.com/"+FB.UserId+"/picture?type=large");
		Texture2D textFb2=new Texture2D(128,128,TextureFormat.DXT1,false);
		yield return url;
		url.LoadImageIntoTexture(textFb2);
		UserPhoto.GetComponent<Renderer>().material.mainTexture=textFb2;
		
		// FileMode.Create replaces any earlier Photo.png, so each login keeps only the latest
		// picture.
		FileStream fs = new FileStream(Application.persistentDataPath + "/Photo.png",FileMode.Create);
		var bw = new BinaryWriter(fs);
		bw.Write(textFb2.EncodeToPNG());
		bw.Flush();
		bw.Close();
	}
	
	public void Action_Sound()
	{
		SoundConttroler.Instance.SoundOnOff();
		SoundConttroler.Instance.PlaySelectButton();
	}
	
	/// <summary>
	/// Slides the home screen down and the settings screen in, and clears Home so home-view hooks
	/// treat it as closed.
	/// </summary>
	public void Action_Settings()
	{
		PRIDALINExitPopupInteraction.HomeViewEnded();
		Home=false;
		SoundConttroler.Instance.PlaySelectButton();
		Animation2D.DoAnimate(HomeScreen.transform, DownPosition.position, Animation2D.AnimationMode.Position, false, 0f , POPUPCurve2,0.5f,Vector3.one);
		Animation2D.DoAnimate(SettingScreen, CenterPosition.position, Animation2D.AnimationMode.Position, false, 0f, POPUPCurve2,0.5f,Vector3.one);
		settingscreenon=true;
	}
	
	/// <summary>
	/// Returns from settings to the home screen and saves the volume through SoundConttroler on the
	/// way out.
	/// </summary>
	public void Action_SettingsBack()
	{
		PRIDALINExitPopupInteraction.HomeViewStarted();
		SoundConttroler.Instance.PlaySelectButton();
		Home=true;
		Animation2D.DoAnimate(HomeScreen.transform, CenterPosition.position, Animation2D.AnimationMode.Position, false, 0f , POPUPCurve2,0.5f,Vector3.one);
		Animation2D.DoAnimate(SettingScreen, RightPosition.position, Animation2D.AnimationMode.Position, false, 0f, POPUPCurve2,0.5f,Vector3.one);
		SoundConttroler.Instance.SaveVolume();
		settingscreenon=false;
	}
	
	public void Action_Resetall()
	{
		SoundConttroler.Instance.PlaySelectButton();
		SoundConttroler.Instance.ResetAllData();
	}
	
	/// <summary>
	/// Opens the coin shop over the home screen and sets coinpurchase. Since ShopMode is false
	/// here, Action_CoinBack also brings the home screen back.
	/// </summary>
	public void Action_Shop()
	{
		SoundConttroler.Instance.PlaySelectButton();
		coinpurchase=true;
		CoinScreenBack.SetActive(true);
		LoginStatus1.text=LoginStatus1.text.TranslateIfAvailable();
		Animation2D.DoAnimate(CoinPurchaseScreen.transform, CenterPosition.position, Animation2D.AnimationMode.Position, false, 0f , POPUPCurve2,0.5f,Vector3.one);
		StartCoroutine(OpenInput(0.5f));
		Animation2D.DoAnimate(HomeScreen.transform, DownPosition.position, Animation2D.AnimationMode.Position, false, 0f , POPUPCurve2,0.5f,Vector3.one);
	}
	
	/// <summary>
	/// Opens the start screen with UICAM2 already facing the medal wall and with ShopMode and
	/// MadelView set. A right-to-left swipe turns it to the main pose, and Back returns to the home
	/// screen.
	/// </summary>
	public void Action_Achivments()
	{	
		PRIDALINExitPopupInteraction.HomeViewEnded();
		LogoutButton2.SetActive(true);
		SoundConttroler.Instance.PlaySelectButton();
		
		StartCoroutine(CameraMoveMedal(true));
		
		UICAMINSTANCE=UICAM2;
		VisbalMedals();
		MadelView=true;
		Home=false;
		Animation2D.DoAnimate(HomeScreen.transform, DownPosition.position, Animation2D.AnimationMode.Position, false, 0f , POPUPCurve2,0.5f,Vector3.one);
		
		StartUpScreen.SetActive(true);
		WinTournament=false;
		Scoreparent.transform.GetChild(0).GetComponent<TextMesh>().text="";
		Scoreparent.transform.GetChild(1).GetComponent<TextMesh>().text="0000";
		
		CurrentGameType=Service.gametype;
		GameNameText.text=GameName(CurrentGameType);
		
		MainMenuComeAnimation(false);
		
		UICAM2.gameObject.SetActive(true);
		
		UICAM2.transform.position=StartScreenMedalFacePos.position;
		UICAM2.transform.eulerAngles=StartScreenMedalFacePos.eulerAngles;
		Background.SetActive(false);
		
		ShopMode=true;
		
		Service.Instance.Drabling(0);
		
		brownsShown=silverWaiting=goldenWaiting=false;
	}
	
	public void Action_Vibration()
	{
		SoundConttroler.Instance.PlaySelectButton();
		SoundConttroler.Instance.ChangeVibrate();
	}
	
	/// <summary>
	/// Slides the home screen right and the friend list in, and records that the list is open for
	/// Escape.
	/// </summary>
	public void Action_LoadFriends()
	{
		PRIDALINExitPopupInteraction.HomeViewEnded();
		Home=false;
		SoundConttroler.Instance.PlaySelectButton();
		
		Animation2D.DoAnimate(HomeScreen.transform, RightPosition.position, Animation2D.AnimationMode.Position, false, 0f , POPUPCurve2,0.5f,Vector3.one);
		Animation2D.DoAnimate(FriendList.transform, CenterPosition.position, Animation2D.AnimationMode.Position, false, 0f , POPUPCurve2,0.5f,Vector3.one);
		
		friendlistvisibal=true;
		
		StartCoroutine(OpenInput(0.6f));
	}
	
	public void Action_Navigate(int a)
	{
		SoundConttroler.Instance.PlaySelectButton();
		LeaderBoard.Instance.Navigate(a);
	}
	
	public void Action_Friend_Close()
	{
		PRIDALINExitPopupInteraction.HomeViewStarted();
		Home=true;
		SoundConttroler.Instance.PlaySelectButton();
		Animation2D.DoAnimate(HomeScreen.transform, CenterPosition.position, Animation2D.AnimationMode.Position, false, 0f , POPUPCurve2,0.5f,Vector3.one);
		Animation2D.DoAnimate(FriendList.transform, DownPosition.position, Animation2D.AnimationMode.Position, false, 0f , POPUPCurve2,0.5f,Vector3.one);
		
		friendlistvisibal=false;
		
		StartCoroutine(OpenInput(0.4f));
	}
	
	/// <summary>
	/// Fades the dark backdrop in, scales the bug report panel to full size, and sets the static
	/// flag read by Escape.
	/// </summary>
	public void Action_BugShow()
	{
		bugshow=true;
		SoundConttroler.Instance.PlaySelectButton();
		TranspartBg.SetActive(true);
		Animation2D.DoAnimate(BugImage.transform, Vector3.one, Animation2D.AnimationMode.LocalScale, false, 0f , POPUPCurve,0.2f,Vector3.one);
		StartCoroutine(OpenInput(0.25f));
	}
	
	public static bool bugshow=false;
	
	public void Action_BugClose()
	{
		bugshow=false;
		SoundConttroler.Instance.PlaySelectButton();
		TranspartBg.SetActive(false);
		Animation2D.DoAnimate(BugImage.transform, Vector3.zero, Animation2D.AnimationMode.LocalScale, false, 0f , POPUPCurve,0.2f,Vector3.one);
		StartCoroutine(OpenInput(0.25f));
	}
	
	/// <summary>
	/// From the start screen or the checkpoint flow, it only slides the coin screen away, so the
	/// screen underneath stays in place. From the home screen it also brings the home screen back.
	/// </summary>
	public void Action_CoinBack()
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(ShopMode || shopFromChekPoint)
		{
			coinpurchase=false;
			shopFromChekPoint=false;
			CoinScreenBack.SetActive(false);
			LoginStatus1.text=LoginStatus1.text.TranslateIfAvailable();
			
			Animation2D.DoAnimate(CoinPurchaseScreen.transform, DownPosition.position, Animation2D.AnimationMode.Position, false, 0f , POPUPCurve,0.5f,Vector3.one);
			StartCoroutine(OpenInput(0.5f));
			
			Background.SetActive(false);
		}
		else
		{
			coinpurchase=false;
			CoinScreenBack.SetActive(false);
			Animation2D.DoAnimate(HomeScreen.transform, CenterPosition.position, Animation2D.AnimationMode.Position, false, 0f , POPUPCurve,0.5f,Vector3.one);
			Animation2D.DoAnimate(CoinPurchaseScreen.transform, DownPosition.position, Animation2D.AnimationMode.Position, false, 0f , POPUPCurve,0.5f,Vector3.one);

		}
	}
	
	/// <summary>
	/// Starts the scripted demo. It is started by name, so StopDemo can stop it with StopCoroutine
	/// using the same name.
	/// </summary>
	public void Action_HelpShow()
	{
		Home=false;
		SoundConttroler.Instance.PlaySelectButton();
		DemoPlay=true;
		StartCoroutine("DemoPlaying");
		PRIDALINExitPopupInteraction.HomeViewEnded();
	}

	public static bool DemoPlay=false;
	/// <summary>
	/// Demo timeline: open the mode menu, choose Single Ball after 1 second, leave the start screen
	/// after 1.5 seconds, and start the round 1.5 seconds later. Two automatic throws follow about
	/// 6 seconds apart, each guided by the animated hand. Then the demo pauses and returns to the
	/// menu. OpenInput does not unlock input while DemoPlay is set.
	/// </summary>
	IEnumerator DemoPlaying()
	{
		InputX.enabled=false;
		LoadingIcon.SetActive(true);
		CoinScreenBack.SetActive(true);
		Action_Play();
		yield return new WaitForSeconds(1f);
		InputX.enabled=false;
		Action_Type(4);
		InputX.enabled=false;
		yield return new WaitForSeconds(1.5f);
		InputX.enabled=false;
		Action_Play2();
		
		InputX.enabled=false;
		yield return new WaitForSeconds(1.5f);
		Action_TapToPlayButton();
		CoinScreenBack.SetActive(false);
		LoadingIcon.SetActive(false);
		yield return new WaitForSeconds(6f);
		DemoHand.transform.position=DemoHandDefault.position;
		yield return new WaitForSeconds(0.2f);
		DemoHand.SetActive(true);
		
		Animation2D.DoAnimate(DemoHand.transform, DemoHandtarget.position, Animation2D.AnimationMode.Position, false, 0.1f , POPUPCurve,0.6f,Vector3.one);
		StartCoroutine(ActiveDeactiveAfterWait(DemoHand,0.6f,false));
		yield return new WaitForSeconds(0.2f);
		Service.Instance.DemoThrowing();
		DemoCloseButton.SetActive(true);
		InputX.enabled=true;
		yield return new WaitForSeconds(6f);
		DemoHand.SetActive(true);
		DemoHand.transform.position=DemoHandDefault.position;
		Animation2D.DoAnimate(DemoHand.transform, DemoHandtarget.position, Animation2D.AnimationMode.Position, false, 0.1f , POPUPCurve,0.5f,Vector3.one);
		StartCoroutine(ActiveDeactiveAfterWait(DemoHand,0.6f,false));
		Service.Instance.DemoThrowing();
		
		// The tutorial medal is saved only after the second throw, so a demo stopped earlier
		// through StopDemo does not grant it.
		PlayerPrefsX.SetInt("Tutorial",1);
		PlayerPrefsX.Save();
		
		yield return new WaitForSeconds(4f);
		Action_Pause();
		yield return new WaitForSeconds(1f);
		Action_PauseMainMenu();
		DemoCloseButton.SetActive(false);
		DemoPlay=false;
		StartCoroutine(OpenInput(0.5f));
	}
	
	/// <summary>
	/// Stops the demo, pauses the round and returns to the home screen through Action_PauseMainMenu
	/// after 1.5 seconds.
	/// </summary>
	public void StopDemo(){
		SoundConttroler.Instance.PlaySelectButton();
		DemoCloseButton.SetActive(false);
		Service.Instance.StopPlayDemo();
		StopCoroutine("DemoPlaying");
		Action_Pause();
		Service.Instance.StopPlayDemo();
		Invoke("Action_PauseMainMenu", 1.5f);
		DemoPlay=false;
		Home=false;
		StartCoroutine(OpenInput(0.5f));
		PRIDALINExitPopupInteraction.HomeViewStarted();
	}

	bool firsttime=false;
	/// <summary>
	/// Pauses a running round when the app is sent to the background, except during the demo or
	/// when the round is already paused. The first callback only sets firsttime and is never acted
	/// on.
	/// </summary>
	void OnApplicationPause(bool PauseStatus)
	{
		if(firsttime && GameStarted && !Service.pause && !DemoPlay && PauseStatus)
		{
			Action_Pause();
			PauseStatus=false;
		}

		if(!firsttime)
		{
			firsttime=true;
		}
	}

	private string link_share()
	{
		return "https://play.google.com/store/apps/details?id=com.bralator.android.RealBasketBallMania";
	}
	
	/// <summary>
	/// When logged in, it posts a feed entry with the four stored mode scores. Otherwise it logs in
	/// with publish permission and lets ShareCallback post the same entry. A stored value of
	/// "120$80$0$15" lists Tournament 120, Arcade 80, Time Attack 0 and Single Ball 15.
	/// </summary>
	public void Action_Facebook()
	{
		SoundConttroler.Instance.PlaySelectButton();
		if(FB.IsLoggedIn)
		{
			string tempscore;
			string link = link_share();
			PlayerPrefsX.GetString("FinalScore",out tempscore);
			// The stored final score is expected as four '$'-separated parts in the order
			// Tournament, Arcade, Time Attack, Single Ball; a player with none yet has zeros.
			string[] scores=(tempscore ?? "0$0$0$0").Split('$');
			
			FB.Feed( "", link, "Real BasketBall Mania",

			        "My Score:".TranslateIfAvailable()
			        +"Tournament".TranslateIfAvailable()+" - "+scores[0]+"\n"+"Arcade".TranslateIfAvailable()+" - "+scores[1]+"\n"+"Time Attack".TranslateIfAvailable()+" - "+scores[2]+"\n"+"Single Ball".TranslateIfAvailable()+" - "+scores[3],
				
				"Slam Dunk !!! On your face. Challange my score if you can !!".TranslateIfAvailable(), 
				"", 
				"", 
				"", 
				"", 
				"", 
				null,
				posted);
		}
		else
		{ 
			FB.Login( "publish_actions", ShareCallback );
		}
		
		print ("Before feed:"+FB.IsLoggedIn);
	}
	
	/// <summary>
	/// Runs after the share login. When it succeeded, it refreshes LeaderBoard and posts the same
	/// feed entry as Action_Facebook; otherwise it reports failure on the HUD.
	/// </summary>
	public void ShareCallback (FBResult result) 
	{
		
		if (FB.IsLoggedIn)
		{
			
			string link = link_share();
			LeaderBoard.Instance.Awake();

			string tempscore;
			PlayerPrefsX.GetString("FinalScore",out tempscore);
			string[] scores=(tempscore ?? "0$0$0$0").Split('$');
			
			FB.Feed( "", link, "Real BasketBall Mania",

			        "My Score:".TranslateIfAvailable()
			        +"Tournament".TranslateIfAvailable()+" - "+scores[0]+"\n"+"Arcade".TranslateIfAvailable()+" - "+scores[1]+"\n"+"Time Attack".TranslateIfAvailable()+" - "+scores[2]+"\n"+"Single Ball".TranslateIfAvailable()+" - "+scores[3],
				
				"Slam Dunk !!! On your face. Challange my score if you can !!".TranslateIfAvailable(), 
				"", 
				"", 
				"", 
				"", 
				"", 
				null,
				posted);
				
		}
		else 
		{
			PRIDALINHud.Instance.HideProcessingWithError("Failed");
		}
	}
	
	/// <summary>
	/// Reply text containing "id" counts as posted and text containing "cancelled" in any case as
	/// cancelled; any other text counts as a failure. The Error check is separate, so a reply with
	/// both text and an error reports twice.
	/// </summary>
	void posted(FBResult result)
	{
		if(result.Text != null)
		{
			print ("Text:"+result.Text);
			if(result.Text.Contains("id"))
			{
				PRIDALINHud.Instance.HideProcessingWithSuccess("Done");
			}
			else if(result.Text.ToLower().Contains("cancelled"))
			{
				PRIDALINHud.Instance.HideProcessingWithError("Cancelled");
			}
			else
			{
				PRIDALINHud.Instance.HideProcessingWithError("Failed");
			}
		}
		if(result.Error != null)
		{
			print ("Error:"+result.Error);
			PRIDALINHud.Instance.HideProcessingWithError("Failed");
		}
	}
	
	public void Action_MultiLang()
	{
		SoundConttroler.Instance.PlaySelectButton();
		PRIDALIN.PRIDALINMultiLanguageMenu.Instance.Show();
	}

	/// <summary>
	/// The popup handlers only store the name of the action to run. OnOkClicked compares against
	/// these same strings, and OnCancelClicked just unlocks input.
	/// </summary>
	public void Action_Popup_Game_Restart () {
		ToDO="Action_Restart";
	}

	public void Action_Popup_Game_PauseRestart () {
		ToDO="Action_PauseRestart";
	}
	
	string ToDO=string.Empty;
	void OnOkClicked()
	{
		if(ToDO=="Action_Restart") {
			Action_Restart();
		} else if(ToDO=="Action_PauseRestart") {
			Action_PauseRestart();
		}

		InputX.enabled=true;
	}

	void OnCancelClicked()
	{
		InputX.enabled=true;
	}

	/// <summary>
	/// Instance is assigned when the object is constructed, so it is already set before Awake runs
	/// on any component.
	/// </summary>
	private GameControler()
	{
		Instance = this;
	}

	public static GameControler Instance=null;
}
