/**************************************************
 * Game logic based on game type
 * **************************************************/
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AIS;
using PRIDALIN;

public class Service : MonoBehaviour
{
    /// <summary>
    /// Set true by throwball when a ball leaves the hand and cleared at the end of Reset, so
    /// CamZoom refuses to zoom while a shot is in flight.
    /// </summary>
    public static bool isshoot;
    public enum GameType
    {
        Tournament,
        Arcade,
        Time_Attack,
        Single_Ball,
        All_Stars,
        Block,
        ReplayVideo,
        None
    }
    public GameObject BallPrefab;
    public float bspeed;
    public float force;
    public bool push = false;

    public Vector3 Direction;

    public Transform ballDefpos;

    public Vector3 CenterOfRing;
    public float RingRadious;
    public Transform CameraLookPos;
    public Transform[] CamPos;
    public Transform[] CamLerpPos;
    public Transform[] CamZoomPos;
    public Transform[] BallPos;
    public Transform[] BallUpPos;
    public Transform[] CamThrowUpPos;
    public Transform[] CamThrowUpZoomPos;
    public EditorPridict[] BallTargets;
    public Transform[] CharacterTrans;
    public Transform CharacterDefPos;
    public Transform Character;
    /// <summary>
    /// Index of the current shooting spot, shared by CharacterTrans, BallPos, CamPos, CamZoomPos,
    /// CamLerpPos, CamThrowUpPos, CamThrowUpZoomPos and BallTargets. Reset picks it with
    /// Random.Range(0, 6), which returns 0 to 5 because the integer upper bound is exclusive, so
    /// each of these arrays needs at least six entries.
    /// </summary>
    public int temp = 0;
    public TextMesh PosDisplay;
    public AISAnimationCurve ac;
    public AISAnimationCurve acangle;
    public AISAnimationCurve PauseCurve;
    public GameObject ForceProgress;
    /// <summary>
    /// Half the screen height in pixels, set in Awake. Update divides the vertical drag by it, so
    /// on a 1080 pixel tall screen a 270 pixel upward drag gives a force of 0.5.
    /// </summary>
    public float maxY;
    public Transform ForceDummyanimation;
    /// <summary>
    /// Shot strength from the current drag, in screen-height units. throwball clamps it to -1..1,
    /// and continueprog turns it into the meter fill.
    /// </summary>
    public float tempForce;
    public float lasttempforce;
    public static bool iszoom;
    public static bool FirstThrow;
    public static bool FirstThrow2;
    public static bool GameStart;
    public static bool GameOver;
    public static GameType gametype = GameType.None;
    public Color Orange;
    /// <summary>
    /// Meter value written to the ForceProgress material's "_CutOff" float; continueprog sets it to
    /// 1 - tempForce, so a stronger drag gives a smaller value.
    /// </summary>
    public float cutoff;
    public float starttime;
    public float pausetime;
    public Transform RingPos;
    public float[] Min_Speed;
    public float ConstForce;
    public float[] Avg_Speed;
    public float[] Max_Speed;
    public int vmode;
    /// <summary>
    /// Together with vdirection, records the last real throw's spot and launch velocity so
    /// Action_Replay can repeat that exact shot.
    /// </summary>
    public Vector3 vdirection;
    public float vforce;
    public bool vzoom;
    public Camera assgincam;
    public Transform Camtrans;
    public bool cameramove;
    public GameObject PauseButton;
    public GameObject ZoomButton;
    public GameObject ReplayButton;
    public GameObject RingColid;
    public static bool pause;
    public Camera CameraUI;
    public Transform RestrictAreaObject;
    /// <summary>
    /// Screen rectangle built from RestrictAreaObject as seen by CameraUI; Update ignores any press
    /// that starts inside it.
    /// </summary>
    public Rect RestrictRect;
    /// <summary>
    /// FreeList and InuseList split the five balls of BallArray into parked and live. Reset and
    /// Action_Replay take from the end of FreeList, and AddToBack and ResetPool return balls to it.
    /// </summary>
    public List<GameObject> FreeList;
    public List<GameObject> InuseList;
    public GameObject[] BallArray;
    /// <summary>
    /// The ball currently being aimed or in flight; throwball, Pause_Game and IdealPosition act on
    /// it.
    /// </summary>
    public GameObject g;
    private float TouchDownTime;
    private float TouchUpTime;
    public static int BallCounter = 0;
    public TextMesh BallCounterText;
    public static int NoOfBallRemaing;
    private Vector3 Pause_Valosity;
    public Animator PlayerAnimation;
    public Transform PlayerDrebalingPos;
    public bool PlayerDreabling;
    public Transform BallStandpos;
    public Transform BallDrebalPos;
    public GameObject BallAnimation1;
    public Transform BallDestination;
    public Transform BallSource;
    /// <summary>
    /// True while a ball waits at the spot and input is accepted; throwing clears it and Reset sets
    /// it again.
    /// </summary>
    public static bool isreset = true;
    public static Service Instance;
    public Transform CamWithBallIdealPos;
    public Transform CamWithDrebalPos;
    public Animation PlayerInStartScreen;
    public Animator PlayerDemo;
    public static int GameScore = 0;
    public static int throwindex = 0;
    /// <summary>
    /// Counts resets in Tournament mode. OnEnable starts it at 1, so the spot first changes after
    /// the second throw (1 to 2, then 3) and then after every third throw (0, 1, 2, 3).
    /// </summary>
    public int TournamentResetRatio = 0;
    /// <summary>
    /// Set in OnEnable: 2 on normal, 3 on hard, plus 2, 3 or 4 for ball indices 7, 8 or 9.
    /// </summary>
    public static int ScoreMultiplyer = 0;
    public ParticleSystem RingFireParticles;
    public ParticleSystem BasketSuccessParticle;
    public static bool RingAnimation;
    /// <summary>
    /// Horizontal drag in raw pixels, kept from the moment of release; throwball turns it into a
    /// sideways shift of the aim point.
    /// </summary>
    private float XDuration;
    /// <summary>
    /// Previous frame's cutoff; continueprog recolors the meter only while cutoff is falling.
    /// </summary>
    private float lastcutoff;

    /// <summary>
    /// Instance is assigned when the component object is constructed, and other classes reach this
    /// object through Service.Instance.
    /// </summary>
    private Service()
    {
        Instance = this;
    }

    /// <summary>
    /// Parks all five pooled balls at (0, 200, 0) with physics frozen, so they hang far above the
    /// court until Reset hands one out. The loop reads BallArray[0] to BallArray[4], so the array
    /// needs at least five balls. temp is still 0 here, so every ball takes BallPos[0]'s rotation.
    /// </summary>
    private void Awake()
    {
        maxY = ScreenX.screenHeight / 2.0f;
        Animation2D.CacheAnimation2D(5);
        RestrictRect = ScreenX.FindRectFromQuad(RestrictAreaObject, CameraUI);
        FreeList = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            BallArray[i].GetComponent<Rigidbody>().velocity = Vector3.zero;
            BallArray[i].GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            BallArray[i].GetComponent<Rigidbody>().useGravity = false;
            BallArray[i].GetComponent<Rigidbody>().isKinematic = true;
            BallArray[i].transform.position = new Vector3(0, 200, 0);
            BallArray[i].transform.eulerAngles = BallPos[temp].eulerAngles;
            FreeList.Add(BallArray[i]);
        }
        InuseList = new List<GameObject>();
        BallAnimation1.transform.position = BallStandpos.position;
        Character.transform.position = CharacterDefPos.transform.position;
        Character.transform.eulerAngles = CharacterDefPos.transform.eulerAngles;
        gametype = GameType.None;
    }
    /// <summary>
    /// Rebuilds both pool lists from BallArray and parks the balls. Unlike Awake, it leaves each
    /// ball's Rigidbody settings as they are.
    /// </summary>
    public void RearangeBallList()
    {
        FreeList = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            BallArray[i].transform.position = new Vector3(0, 200, 0);
            FreeList.Add(BallArray[i]);
        }
        InuseList = new List<GameObject>();
        g = null;
    }
    private void Start()
    {
    }
    /// <summary>
    /// Resets per-round state each time the component is enabled, and schedules the first Reset one
    /// second later to place a ball. Example multiplier: hard mode (3) with ballindex 8 (+3) gives
    /// 6.
    /// </summary>
    void OnEnable()
    {
        TournamentResetRatio = 1;
        ForceProgress.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.95f);
        ForceProgress.GetComponent<Renderer>().material.color = Color.red;
        BallCounterText.text = NoOfBallRemaing.ToString();
        Invoke("Reset", 1.0f);
        FirstThrow = true;
        FirstThrow2 = true;
        pause = false;
        // Clears the goal history kept in RestBall so a new round starts with no streak.
        RestBall.last3goals[0] = RestBall.last3goals[1] = RestBall.last3goals[2] = 0;
        RestBall.NoOfGaols = 0;
        Character.GetComponent<Animator>().applyRootMotion = false;
        GameOver = false;
        throwindex = 0;
        if (GameControler.Hardmode)
        {
            ScoreMultiplyer = 3;
        }
        else
        {
            ScoreMultiplyer = 2;
        }
        // Resumes a Tournament from a saved checkpoint by loading the stored score. Both
        // preference keys are then zeroed and chekpointstart is cleared, so the resume happens
        // only once.
        if ((gametype == GameType.Tournament) && GameControler.chekpointstart)
        {
            int lastscore;
            PlayerPrefsX.GetInt("lastScore", out lastscore);
            RestBall.GameScore = lastscore;
            RestBall.Instance.DispayScore.text = lastscore.ToString();
            PlayerPrefsX.SetInt("ChekPoint", 0);
            PlayerPrefsX.SetInt("lastScore", 0);
            PlayerPrefsX.Save();
            GameControler.chekpointstart = false;
        }

        if (GameControler.ballindex == 7)
        {
            ScoreMultiplyer = ScoreMultiplyer + 2;
        }
        else if (GameControler.ballindex == 8)
        {
            ScoreMultiplyer = ScoreMultiplyer + 3;
        }
        else if (GameControler.ballindex == 9)
        {
            ScoreMultiplyer = ScoreMultiplyer + 4;
        }
        BallCounter = 0;
    }
    // Update is called once per frame
    void Update()
    {
        if (PlayerDreabling && InputX.GetMouseButtonDown(0))
        {
        }
        // The else branch runs whenever this test fails, including while paused or in demo play,
        // and sets GameStart. After IdealPosition clears it, the next enabled frame arms it again
        // without reading input.
        if (GameStart && !pause && !GameControler.DemoPlay)
        {
            // Input is read only while a ball is ready and the pointer is outside RestrictRect, so
            // presses on the on-screen buttons never start a shot.
            if (isreset && (!RestrictRect.Contains(InputX.mousePosition)))
            {
                // Stores the press point in Direction and starts the meter coroutine by name, so
                // throwball and Reset can later stop it by name.
                if (InputX.GetMouseButtonDown(0) && isreset)
                {
                    Direction = InputX.mousePosition;
                    push = true;
                    StartCoroutine("continueprog");
                    TouchDownTime = Time.time;
                }
                if (InputX.GetMouseButton(0) && push)
                {
                    tempForce = (InputX.mousePosition.y - Direction.y) / maxY;
                    // TouchDownTime - Time.time below -1 means the press has lasted over a second.
                    // With at least 0.2 force, the shot fires without waiting for release.
                    if ((tempForce >= 0.2f) && ((TouchDownTime - Time.time) < -1.0f))
                    {
                        Vector3 temp = InputX.mousePosition;
                        // Direction turns from the press point into the drag vector. XDuration
                        // keeps its pixel x before it is normalized for the angle test.
                        Direction = temp - Direction;
                        XDuration = Direction.x;
                        Direction = Direction.normalized;
                        // Vector3.Angle is unsigned, so only the 45-135 degree band counts.
                        // Example: a drag of (100, 300) is about 72 degrees and throws, while
                        // (300, 100) is about 18 degrees and is ignored, leaving isreset true so
                        // the player can try again.
                        float tempangle = Vector3.Angle(Direction, Vector3.right);
                        if ((tempangle > 45) && (tempangle < 135))
                        {
                            Direction.x = Direction.x * 0.3f;
                            StartCoroutine(ThrowAnimatoins());
                            // Clearing isreset stops any further input for this ball until the
                            // next Reset.
                            isreset = false;
                            cutoff = 0.1f;
                        }
                    }
                    lasttempforce = tempForce;
                }
                if (InputX.GetMouseButtonUp(0))
                {
                    {
                        // The release path repeats the hold-to-throw steps, but it needs only 0.1
                        // force. Frames after a throw skip all of this because isreset is already
                        // false.
                        if (push && (tempForce > 0.1))
                        {
                            Vector3 temp = InputX.mousePosition;
                            Direction = temp - Direction;
                            XDuration = Direction.x;
                            Direction = Direction.normalized;
                            float tempangle = Vector3.Angle(Direction, Vector3.right);
                            if ((tempangle > 45) && (tempangle < 135))
                            {
                                Direction.x = Direction.x * 0.3f;
                                StartCoroutine(ThrowAnimatoins());
                                isreset = false;
                                cutoff = 0.1f;
                            }
                        }
                        // A flick shorter than 0.3 s with more than 0.7 force sets the meter color
                        // to red.
                        if (((Time.time - TouchDownTime) < 0.3f) && (tempForce > 0.7))
                        {
                            ForceProgress.GetComponent<Renderer>().material.color = Color.red;
                        }
                    }
                }
            }
        }
        else
        {
            GameStart = true;
        }
    }

    /// <summary>
    /// Demo throws use a fixed 0.5 force and whatever XDuration is left from before. Both
    /// coroutines are started by name, which lets StopPlayDemo stop ThrowAnimatoins by name.
    /// </summary>
    public void DemoThrowing()
    {
        tempForce = 0.5f;
        StartCoroutine("continueprog");
        StartCoroutine("ThrowAnimatoins");
    }

    /// <summary>
    /// Input is switched off, the camera rises over 0.5 s to the throw-up view for the spot (the
    /// zoomed variant when iszoom), the animator switches to the shot, and the ball is released 0.2
    /// s later, about 0.7 s after the throw began.
    /// </summary>
    IEnumerator ThrowAnimatoins()
    {
        InputX.enabled = false;
        if (iszoom)
        {
            Animation2D.DoAnimate(Camera.main.transform, CamThrowUpZoomPos[temp].position, Animation2D.AnimationMode.Position, false, 0.0f, ac, 0.5f, Vector3.one);
        }
        else
        {
            Animation2D.DoAnimate(Camera.main.transform, CamThrowUpPos[temp].position, Animation2D.AnimationMode.Position, false, 0.0f, ac, 0.5f, Vector3.one);
        }
        yield return new WaitForSeconds(0.5f);
        PlayerAnimation.SetBool("ISShootPos", false);
        PlayerAnimation.SetBool("ISShoot", true);
        yield return new WaitForSeconds(0.200f);
        throwball();
    }
    public void StopPlayDemo()
    {
        StopCoroutine("ThrowAnimatoins");
    }
    /// <summary>
    /// Launches g. The spot's ENDPOINT is moved for the shot, BallTargets computes a velocity
    /// toward it, and the endpoint is put back, so the offsets never pile up from one throw to the
    /// next.
    /// </summary>
    void throwball()
    {
        RingAnimation = true;
        StopCoroutine("continueprog");

        BallCounter++;

        // Numbers the ball and marks it active so RestBall can tell which throw it is scoring.
        g.GetComponent<RestBall>().ballno = BallCounter;
        g.GetComponent<RestBall>().isactive = true;
        isshoot = true;

        if (GameControler.DemoPlay)
        {
            tempForce = 0.5f;
        }


        tempForce = Mathf.Clamp(tempForce, -1.0f, 1.0f);

        Vector3 oldtrans, oldtrans1;
        float heightShift;
        oldtrans = BallTargets[temp].ENDPOINT.localPosition;
        oldtrans1 = BallTargets[temp].ENDPOINT.localPosition;
        g.GetComponent<Rigidbody>().isKinematic = false;
        g.GetComponent<Rigidbody>().useGravity = false;
        // The sideways shift scales with the horizontal drag: 200 pixels on a 1000 pixel wide
        // screen gives 200 * 0.001 * 30 = 6 local units.
        BallTargets[temp].ENDPOINT.localPosition = oldtrans + new Vector3((XDuration * AIS.ScreenX.inverseScreenWidth) * 30.0f, 0, 0);
        oldtrans = BallTargets[temp].ENDPOINT.localPosition;
        // heightShift is the distance of the force from 0.5, doubled. A force of 0.75 gives 0.5
        // and raises the aim point by 10, a force of 0.25 also gives 0.5 but lowers it by 10, and
        // 0.5 leaves it level.
        if (tempForce >= 0.5)
        {
            heightShift = (tempForce * 2) - 1.0f;
            BallTargets[temp].ENDPOINT.localPosition = oldtrans + new Vector3(0, heightShift * 20.0f, 0);
        }
        else
        {
            heightShift = ((1.0f - tempForce) * 2) - 1.0f;
            BallTargets[temp].ENDPOINT.localPosition = oldtrans - new Vector3(0, heightShift * 20.0f, 0);
        }
        // Records the shot for Action_Replay. vdirection is the same velocity the ball receives on
        // the next lines.
        vmode = temp;
        vdirection = BallTargets[temp].CalculateVelocity(BallTargets[temp].ENDPOINT.position);
        vforce = heightShift;
        vzoom = iszoom;
        g.GetComponent<Rigidbody>().velocity = BallTargets[temp].CalculateVelocity(BallTargets[temp].ENDPOINT.position);
        g.GetComponent<Rigidbody>().angularVelocity = new Vector3(4.0f, 0, 0);
        BallTargets[temp].ENDPOINT.localPosition = oldtrans1;
        // Gravity is switched on only after the launch velocity is set, so the ball starts its arc
        // from rest at the spot.
        g.GetComponent<Rigidbody>().useGravity = true;
        // Outside Tournament, the camera follows the shot to the spot's CamLerpPos over 2 s after
        // a 0.5 s delay.
        if (gametype != GameType.Tournament)
        {
            Animation2D.DoAnimate(Camera.main.transform, CamLerpPos[temp].eulerAngles, Animation2D.AnimationMode.LocalEulerAngles, false, 0.5f, ac, 2.0f, Vector3.one);
            Animation2D.DoAnimate(Camera.main.transform, CamLerpPos[temp].position, Animation2D.AnimationMode.Position, false, 0.5f, ac, 2.0f, Vector3.one);
        }
        starttime = Time.time;
        cameramove = true;
        // Clears both counters before starting the 0.1 s timers. Runtime counts seconds of flight
        // for Pause_Game, and timerupdate ends the shot after a few seconds.
        time = 0.0f;
        goingtime = 0.0f;
        InvokeRepeating("Runtime", 0.0f, 0.1f);
        InvokeRepeating("timerupdate", 0.0f, 0.1f);
        ReplayButton.SetActive(false);
        ZoomButton.SetActive(false);
        // In Tournament, input stays off for 0.5 s, the same delay as the Reset scheduled below,
        // so the next press finds a fresh ball.
        if (gametype != GameType.Tournament)
        {
            InputX.enabled = true;
        }
        else
        {
            StartCoroutine(OpenInput(0.5f));
        }
        SoundConttroler.Instance.PlayBallThrow();
        throwindex++;
        if (gametype == GameType.Tournament && !GameControler.gameover)
        {
            Invoke("Reset", 0.5f);
        }
    }
    void progressReset()
    {
        ForceProgress.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.95f);
        ForceProgress.GetComponent<Renderer>().material.color = Color.red;
    }
    /// <summary>
    /// Prepares the next shot: picks a spot, takes a ball from the pool, places it and the player,
    /// and moves the camera. While paused, it only cancels Runtime and clears isshoot.
    /// </summary>
    void Reset()
    {
        CancelInvoke("Runtime");
        if (!pause)
        {
            // On the first throw the spot comes from Random.Range(3, 6), which gives 3 to 5, and
            // the character is placed later by FirsrtThowCharacterLateMove.
            if (!FirstThrow)
            {

                if (gametype == GameType.Tournament)
                {
                    TournamentResetRatio++;
                    if (TournamentResetRatio == 3)
                    {
                        temp = Random.Range(0, 6);
                        TournamentResetRatio = 0;
                    }
                }
                else
                {
                    temp = Random.Range(0, 6);

                }
                Character.transform.position = CharacterTrans[temp].position;
                Character.transform.eulerAngles = CharacterTrans[temp].eulerAngles;
                PlayerAnimation.SetBool("ISShoot", false);
                PlayerAnimation.SetBool("ISWithBall", false);
                PlayerAnimation.SetBool("ISWin", false);
                PlayerAnimation.SetBool("ISShootPos", true);

            }
            else
            {
                temp = Random.Range(3, 6);
            }
            StopCoroutine("continueprog");
            ForceProgress.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.95f);
            ForceProgress.GetComponent<Renderer>().material.color = Color.red;
            push = false;
            isreset = true;
            // Takes the last free ball, so FreeList works as a stack. The list must hold at least
            // one ball here, which AddToBack and ResetPool provide by returning used balls.
            g = FreeList[FreeList.Count - 1];
            // Turns off and clears the ball's child particle system so no trail from its last
            // flight shows at the new spot.
            g.transform.GetComponentInChildren<ParticleSystem>().enableEmission = false;
            g.transform.GetComponentInChildren<ParticleSystem>().Clear();
            InuseList.Add(g);
            FreeList.RemoveAt(FreeList.Count - 1);
            g.GetComponent<Rigidbody>().isKinematic = false;
            g.GetComponent<Rigidbody>().velocity = Vector3.zero;
            g.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            g.GetComponent<Rigidbody>().useGravity = false;
            g.transform.localPosition = BallPos[temp].position;
            g.transform.eulerAngles = BallPos[temp].eulerAngles;
            // Clears the ball's recorded hit text so the next shot starts with no hit record.
            g.GetComponent<RestBall>().HitInformation = string.Empty;
            Animation2D.StopAndRemoveAllAnimations(Camera.main.transform);
            Animation2D.StopAndRemoveAllAnimations(Camera.main.transform);
            // Whare Camara first move thast ball throw
            if (temp <= 6)
            {
                // if ball throw is not Zoom
                if (!iszoom)
                {
                    // if its not the first throw dotn make slender move 
                    if (!FirstThrow)
                    {
                        // Outside Tournament, the camera jumps to the spot 0.2 s later through
                        // CameraLateMove. In Tournament, it jumps at once.
                        if (gametype != GameType.Tournament)
                        {
                            Invoke("CameraLateMove", 0.2f);
                        }
                        else
                        {
                            Camera.main.transform.position = CamPos[temp].position;
                            Camera.main.transform.eulerAngles = CamPos[temp].eulerAngles;
                        }
                    }
                    else
                    {
                        // On the first throw the camera glides over 1.8 s after a 0.5 s delay, and
                        // the character is placed 0.7 s later.
                        Animation2D.DoAnimate(Camera.main.transform, CamPos[temp].localEulerAngles, Animation2D.AnimationMode.LocalEulerAngles, false, 0.5f, ac, 1.8f, Vector3.one);
                        Animation2D.DoAnimate(Camera.main.transform, CamPos[temp].position, Animation2D.AnimationMode.Position, false, 0.5f, ac, 1.8f, Vector3.one);
                        FirstThrow = false;
                        Invoke("FirsrtThowCharacterLateMove", 0.7f);
                    }
                }
                else
                {
                    if (!FirstThrow)
                    {
                        // In zoom mode the camera snaps to the zoomed view, and PosDisplay shows
                        // the spot index.
                        Camera.main.transform.position = CamZoomPos[temp].position;
                        Camera.main.transform.eulerAngles = CamZoomPos[temp].eulerAngles;
                        PosDisplay.text = temp.ToString();
                    }
                    else
                    {
                        Animation2D.DoAnimate(Camera.main.transform, CamZoomPos[temp].localEulerAngles, Animation2D.AnimationMode.LocalEulerAngles, false, 0.2f, ac, 1.5f, Vector3.one);
                        Animation2D.DoAnimate(Camera.main.transform, CamZoomPos[temp].position, Animation2D.AnimationMode.Position, false, 0.2f, ac, 1.5f, Vector3.one);
                        FirstThrow = false;
                        Invoke("FirsrtThowCharacterLateMove", 0.1f);
                    }
                }
            }
            // The pause and zoom buttons appear from the second Reset on, and never during game
            // over or demo play. FirstThrow2 is used up by the first call.
            if (!GameControler.gameover && (!FirstThrow2) && !GameControler.DemoPlay)
            {
                PauseButton.SetActive(true);
                ZoomButton.SetActive(true);
            }
            else
            {
                FirstThrow2 = false;
            }
        }
        isshoot = false;
    }
    /// <summary>
    /// Uses temp at the time it runs, which is the spot Reset chose 0.2 s earlier.
    /// </summary>
    void CameraLateMove()
    {
        Camera.main.transform.position = CamPos[temp].position;
        Camera.main.transform.eulerAngles = CamPos[temp].eulerAngles;
    }
    /// <summary>
    /// Places the character at the chosen spot in the shooting pose and hides the standing display
    /// ball now that a real ball waits at the spot.
    /// </summary>
    void FirsrtThowCharacterLateMove()
    {

        Character.transform.position = CharacterTrans[temp].position;
        Character.transform.eulerAngles = CharacterTrans[temp].eulerAngles;
        PlayerAnimation.SetBool("ISideal", false);
        PlayerAnimation.SetBool("ISShoot", false);
        PlayerAnimation.SetBool("ISWithBall", false);
        PlayerAnimation.SetBool("ISDreabling", false);
        PlayerAnimation.SetBool("ISWin", false);
        PlayerAnimation.SetBool("ISShootPos", true);
        BallAnimation1.SetActive(false);
    }

    /// <summary>
    /// Replays the last recorded throw. It stops all coroutines, including the meter, takes a fresh
    /// ball to vmode's spot, snaps the camera there, and launches 0.4 s later in playingvideo.
    /// </summary>
    void Action_Replay()
    {
        InputX.enabled = false;
        StopAllCoroutines();
        ForceProgress.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.95f);
        ForceProgress.GetComponent<Renderer>().material.color = Color.red;
        push = false;
        isreset = true;
        temp = vmode;
        g = FreeList[FreeList.Count - 1];
        InuseList.Add(g);
        FreeList.RemoveAt(FreeList.Count - 1);
        g.GetComponent<Rigidbody>().isKinematic = false;
        g.GetComponent<Rigidbody>().velocity = Vector3.zero;
        g.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        g.GetComponent<Rigidbody>().useGravity = false;
        g.transform.localPosition = BallPos[temp].position;
        g.transform.eulerAngles = BallPos[temp].eulerAngles;
        if (temp <= 6)
        {
            Camera.main.transform.position = CamPos[temp].position;
            Camera.main.transform.eulerAngles = CamPos[temp].eulerAngles;
        }
        Invoke("playingvideo", 0.4f);
    }
    /// <summary>
    /// Launches the replay ball with the stored vdirection and the same spin as a real throw. The
    /// camera follows in every game type and turns along the acangle curve. BallCounter and isshoot
    /// are left untouched.
    /// </summary>
    void playingvideo()
    {
        g.GetComponent<Rigidbody>().velocity = vdirection;
        g.GetComponent<Rigidbody>().angularVelocity = new Vector3(4.0f, 0, 0);
        g.GetComponent<Rigidbody>().useGravity = true;
        Animation2D.DoAnimate(Camera.main.transform, CamLerpPos[temp].position, Animation2D.AnimationMode.Position, false, 0.5f, ac, 2.0f, Vector3.one);
        Animation2D.DoAnimate(Camera.main.transform, CamLerpPos[temp].eulerAngles, Animation2D.AnimationMode.LocalEulerAngles, false, 0.5f, acangle, 2.0f, Vector3.one);
        time = 0.0f;
        goingtime = 0.0f;
        InvokeRepeating("Runtime", 0.0f, 0.1f);
        isreset = false;
        InvokeRepeating("timerupdate", 0.0f, 0.1f);
    }
    /// <summary>
    /// Runs once per frame until stopped by name. The color changes only while cutoff is falling,
    /// that is while the force grows, so releasing or pulling back keeps the last color.
    /// </summary>
    IEnumerator continueprog()
    {
        while (true)
        {
            yield return null;
            cutoff = 1.0f - tempForce;
            if (cutoff < lastcutoff)
            {
                // Color bands by force: 0.5 gives cutoff 0.5 and green, 0.65 gives 0.35 and
                // yellow, 0.75 gives 0.25 and orange, and 0.85 gives 0.15 and red. Values between
                // bands, or below 0.11, keep the previous color.
                if ((cutoff > 0.11f) && (cutoff < 0.2f))
                {
                    ForceProgress.GetComponent<Renderer>().material.color = Color.red;
                }
                else if (((cutoff >= 0.75f) && (cutoff < 0.85f)) || ((cutoff >= 0.2f) && (cutoff < 0.3f)))
                {
                    ForceProgress.GetComponent<Renderer>().material.color = Orange;
                }
                else if (((cutoff > 0.3f) && (cutoff < 0.4f)) || ((cutoff > 0.6f) && (cutoff < 0.7f)))
                {
                    ForceProgress.GetComponent<Renderer>().material.color = Color.yellow;
                }
                else if ((cutoff >= 0.4) && (cutoff < 0.6f))
                {
                    ForceProgress.GetComponent<Renderer>().material.color = Color.green;
                }
            }
            lastcutoff = cutoff;
            ForceProgress.GetComponent<Renderer>().material.SetFloat("_CutOff", cutoff);
        }
    }
    /// <summary>
    /// Moves the point to the ring's height and caps its horizontal offset at RingRadious. With
    /// center (0, 3, 0) and radius 0.5, the point (2, 1, 0) becomes (0.5, 3, 0), and a point
    /// already inside the circle keeps its x and z.
    /// </summary>
    Vector3 NearestPointOnRing(Vector3 Point)
    {
        Point.y = CenterOfRing.y;
        return Vector3.ClampMagnitude(Point - CenterOfRing, RingRadious) + CenterOfRing;
    }
    float time;
    /// <summary>
    /// Adds 3 every 0.1 s, so the limit of 120 is passed on the 41st call, about 4.1 s after the
    /// throw. In Time_Attack, a ball still unresolved then forces a Reset if more than 3 seconds
    /// remain on the clock.
    /// </summary>
    void timerupdate()
    {
        time = time + 3;
        if (time > 120)
        {
            if (!isreset)
            {
                if (gametype == GameType.Time_Attack)
                {
                    if (GameControler.Seconds > 3)
                    {
                        Reset();
                    }
                }
                time = 0.0f;
            }
            // The timer stops itself after the limit whether or not a Reset was forced.
            CancelInvoke("timerupdate");
            cameramove = false;
        }
    }

    /// <summary>
    /// Toggles between the spot's normal and zoomed camera position over 0.2 s. Only the position
    /// moves, and the toggle is refused while a ball is in flight or the game is paused.
    /// </summary>
    private void CamZoom()
    {
        if (!isshoot && !pause)
        {
            if (!iszoom)
            {
                Animation2D.DoAnimate(Camera.main.transform, CamZoomPos[temp].position, Animation2D.AnimationMode.Position, false, 0.0f, ac, 0.2f, Vector3.one);
                iszoom = true;
            }
            else
            {
                Animation2D.DoAnimate(Camera.main.transform, CamPos[temp].position, Animation2D.AnimationMode.Position, false, 0.0f, ac, 0.2f, Vector3.one);
                iszoom = false;
            }
        }
    }
    /// <summary>
    /// When a ball is in flight, pausing freezes it by making it kinematic, saves its velocity,
    /// stops the camera moves and both timers, and tells the ball through SendMessage; resuming
    /// reverses these steps. With no ball in flight, only the pause flag flips, which Update and
    /// Reset check.
    /// </summary>
    private void Pause_Game()
    {
        if (!isreset)
        {
            if (!pause)
            {
                Animation2D.StopAndRemoveAllAnimations(Camera.main.transform);
                Animation2D.StopAndRemoveAllAnimations(Camera.main.transform);
                Pause_Valosity = g.GetComponent<Rigidbody>().velocity;
                g.GetComponent<Rigidbody>().isKinematic = true;
                StopCoroutine(string.Empty);
                pause = true;
                CancelInvoke("timerupdate");
                CancelInvoke("Runtime");
                // Takes 15 off the flight timer, which is five 0.1 s steps, so each pause
                // lengthens the remaining flight allowance by about half a second.
                time = time - 15;
                g.SendMessage("pausecalling", 1);
            }
            else
            {
                g.SendMessage("pausecalling", 2);
                g.GetComponent<Rigidbody>().isKinematic = false;
                g.GetComponent<Rigidbody>().velocity = Pause_Valosity;
                if (gametype != GameType.Tournament)
                {
                    // goingtime is the seconds since the throw, counted in 0.1 s steps by Runtime.
                    // The resumed camera move takes what is left of the throw's 0.5 s delay and
                    // 2 s move.
                    Animation2D.DoAnimate(Camera.main.transform, CamLerpPos[temp].eulerAngles, Animation2D.AnimationMode.LocalEulerAngles, false, 0.2f, ac, Mathf.Max(2.5f - goingtime, 0), Vector3.one);
                    Animation2D.DoAnimate(Camera.main.transform, CamLerpPos[temp].position, Animation2D.AnimationMode.Position, false, 0.2f, ac, Mathf.Max(2.5f - goingtime, 0), Vector3.one);
                }
                InvokeRepeating("Runtime", 0.0f, 0.1f);
                InvokeRepeating("timerupdate", 0.0f, 0.1f);
                pause = false;
            }
        }
        else
        {
            if (!pause)
            {
                pause = true;
            }
            else
                pause = false;
        }
    }
    /// <summary>
    /// Seconds since the current throw, advanced 0.1 by each Runtime call. Pause_Game uses it to
    /// shorten the resumed camera move.
    /// </summary>
    float goingtime = 0.0f;
    void Runtime()
    {
        goingtime = goingtime + 0.1f;
    }
    /// <summary>
    /// Returns the oldest in-use ball to the end of FreeList, parked and frozen. Because Reset
    /// takes from the end, this ball is the next one handed out; an empty InuseList makes the call
    /// do nothing.
    /// </summary>
    public void AddToBack()
    {
        if (InuseList.Count > 0)
        {
            GameObject g = InuseList[0];
            g.transform.position = new Vector3(0, 200, 0);
            g.GetComponent<Rigidbody>().isKinematic = false;
            g.GetComponent<Rigidbody>().velocity = Vector3.zero;
            g.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            g.GetComponent<Rigidbody>().useGravity = false;
            g.GetComponent<Rigidbody>().isKinematic = true;
            g.SetActive(true);
            FreeList.Add(g);
            InuseList.Remove(g);
        }
    }
    /// <summary>
    /// Returns every in-use ball to FreeList in the order they were taken, turning off their
    /// particle emission. Unlike AddToBack, it leaves them non-kinematic without gravity.
    /// </summary>
    public void ResetPool()
    {
        while (InuseList.Count > 0)
        {
            GameObject g = InuseList[0];
            g.transform.GetComponentInChildren<ParticleSystem>().enableEmission = false;
            g.transform.position = new Vector3(0, 200, 0);
            g.GetComponent<Rigidbody>().isKinematic = false;
            g.GetComponent<Rigidbody>().velocity = Vector3.zero;
            g.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            g.GetComponent<Rigidbody>().useGravity = false;
            g.SetActive(true);
            FreeList.Add(g);
            InuseList.Remove(g);
        }
    }
    public void RingFireEffects(bool t)
    {
        RingFireParticles.enableEmission = t;
    }
    /// <summary>
    /// Ends active play. A paused ball is parked and one ball goes back to the pool, the pending
    /// Reset is cancelled, the camera glides to the idle view over 1.5 s, and the player is moved
    /// back 0.5 s later. Disabling the component stops Update, and enabling it again runs OnEnable
    /// to start a new round.
    /// </summary>
    public void IdealPosition()
    {
        if (pause)
        {
            g.transform.position = new Vector3(0, 200, 0);
            pause = false;
            if (InuseList.Count > 0)
            {
                g.GetComponent<Rigidbody>().isKinematic = false;
                AddToBack();
            }
        }
        CancelInvoke("Reset");
        GameStart = false;
        PlayerAnimation.SetBool("ISideal", true);
        BallAnimation1.GetComponent<Animation>().Play("BallIdle");
        Animation2D.StopAndRemoveAllAnimations(Camera.main.transform);
        Animation2D.StopAndRemoveAllAnimations(Camera.main.transform);
        Animation2D.DoAnimate(Camera.main.transform, CamWithBallIdealPos.localEulerAngles, Animation2D.AnimationMode.LocalEulerAngles, false, 0.2f, ac, 1.5f, Vector3.one);
        Animation2D.DoAnimate(Camera.main.transform, CamWithBallIdealPos.position, Animation2D.AnimationMode.Position, false, 0.2f, ac, 1.5f, Vector3.one);
        Invoke("PlayerLateMoveLast", 0.5f);
        enabled = false;

    }
    /// <summary>
    /// Puts the character back at its default place. If the tournament was not won, it shows him
    /// holding the display ball; otherwise it plays the win sequence.
    /// </summary>
    private void PlayerLateMoveLast()
    {
        Character.transform.position = CharacterDefPos.transform.position;
        Character.transform.eulerAngles = CharacterDefPos.transform.eulerAngles;
        PlayerAnimation.SetBool("ISDreabling", false);
        PlayerAnimation.SetBool("ISShootPos", false);
        PlayerAnimation.SetBool("ISideal", false);

        if (!GameControler.WinTournament)
        {
            PlayerAnimation.SetBool("ISWithBall", true);
            BallAnimation1.transform.position = BallStandpos.position;
            BallAnimation1.SetActive(true);
        }
        else
        {
            StartCoroutine(PlayerNormal());
        }
    }

    /// <summary>
    /// Waits 0.8 s, holds the win animation for 1 s, then returns the player to idle.
    /// </summary>
    IEnumerator PlayerNormal()
    {
        yield return new WaitForSeconds(0.8f);
        PlayerAnimation.SetBool("ISWin", true);
        yield return new WaitForSeconds(1.0f);
        PlayerAnimation.SetBool("ISWin", false);
        PlayerAnimation.SetBool("ISideal", true);
    }
    /// <summary>
    /// Puts the player into the dribble pose at the default place with root motion on and the
    /// display ball bouncing. Passing 1 also moves the camera to the dribble view 0.5 s later.
    /// </summary>
    public void Drabling(int a = 0)
    {
        PlayerDreabling = true;
        Character.transform.position = CharacterDefPos.transform.position;
        Character.transform.eulerAngles = CharacterDefPos.transform.eulerAngles;
        BallAnimation1.gameObject.SetActive(true);
        BallAnimation1.transform.position = BallDrebalPos.position;
        PlayerAnimation.SetBool("ISideal", false);
        PlayerAnimation.SetBool("ISWithBall", false);
        PlayerAnimation.SetBool("ISShootPos", false);
        PlayerAnimation.SetBool("ISDreabling", true);
        BallAnimation1.GetComponent<Animation>().Play("BallUpDown");
        PlayerAnimation.applyRootMotion = true;
        PlayerDreabling = true;
        if (a == 1)
        {
            Invoke("CemeraOnDreablingPos", 0.5f);
        }

    }
    public void CemeraOnDreablingPos()
    {
        Camera.main.transform.position = PlayerDrebalingPos.position;
        Camera.main.transform.eulerAngles = PlayerDrebalingPos.eulerAngles;
    }
    /// <summary>
    /// Keeps input off for waittime seconds, then turns it back on unless a demo is playing.
    /// </summary>
    IEnumerator OpenInput(float waittime)
    {
        InputX.enabled = false;
        yield return new WaitForSeconds(waittime);
        if (!GameControler.DemoPlay)
        {
            InputX.enabled = true;
        }
    }
}
