/*
 * Drives one basketball: it moves the ball's shadow, records what the ball hits, scores baskets
 * and handles misses on the ground. Collisions append letters to HitInformation, and the ring
 * trigger reads that string to pick a score. A miss clears the streak, the fire bonus and any
 * power, and in Arcade or Single_Ball it uses up a ball. Streak, fire and power state are static,
 * so every RestBall shares them and DefaultSettings(0) is needed to clear them for a new game.
 * Timed effects (score pop-up, text hiding, powers) run as coroutines.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;
using AIS;
using System;

public class RestBall : MonoBehaviour 
{
    public GameObject BallService;
    public Transform Shadow;
    public float ShadowY;
	public float GroundY =-218.5836f;
    public string HitInformation;    
    public bool isrest;
	private Vector3 DefaultShadowScale;
	public PRIDALINAnimationCurve AcScale;
	public int ballno;
    public bool isbasket;    
	public float Tan30;			//angle of light
	public float Tan50;			//angle of light
	public Transform DefaultTRans;
    public Transform NePos;
    public static bool FireEffect;
    public static RestBall Instance;
    public TextMesh Counter;
    public Transform FlawLessText,BasketText,RemaingBallText;
    public PRIDALINAnimationCurve ac;
    public static bool flawless,backboard;
    public bool frompause;
    /// <summary>
    /// Ball numbers of the last three baskets, oldest first; a 0 marks an empty slot.
    /// </summary>
    public static int[] last3goals=new int[3];
    
    /**************************only for AIR ball mode*****************************/
    public static int NoOfGaols,LeftBall;
    public bool isactive;
    public TextMesh DispayScore,AnimationAddScore;
    public static int GameScore, count, FireAdd,flawlesscount,fireMultiplayer;
    public static int RandomPowerId;
    public static bool ExtraPower;
    public GameObject[] Powers,BackBorad;
	public Texture2D[] Backboardballimage;
	public Color Green,Orange;
   
    /************************************End**************************************/
	private  RestBall()
	{
		// Instance ends up pointing at the most recently constructed RestBall.
		Instance = this;
	}
    void Start() 
    {
		DefaultShadowScale = Shadow.localScale;
        Tan30 =Mathf.Tan(22.76061f);
        Tan50 =Mathf.Tan(36.0052f);
    }
    /// <summary>
    /// setall 0 is a full reset that also clears scores, fire and powers; any other value resets
    /// only this ball's state and hides the texts.
    /// </summary>
    public void DefaultSettings(int setall=0)
    {
        HitInformation = string.Empty;
        isbasket = false;
        ballno = 0;
        isrest = false;
        flawless = false;
		backboard = false;
        BasketText.localScale = FlawLessText.localScale =Vector3.zero;
        if (setall==0)
        {
            if (FireEffect)
            {
                Service.Instance.RingFireEffects(false);
                FireEffect = false;
            }

            FireAdd = 0;        //this is for additional score 
            GameScore = 0;      // counter play victory for points based ball drop to net or Air
            count = 0;          //cont play victory for times player get all ball in net or Air ball school basket
            flawlesscount = 0;  //cont for play victory times get Hit in golden ring
            if (ExtraPower)
            {
                CancelExtraPowers();
            }
        }  
		transform.GetComponentInChildren<ParticleSystem>().enableEmission = false;
    }
    void Update() 
    {
        // The shadow is offset in proportion to the ball's height above GroundY + 0.8, so it
        // slides further away as the ball rises: at 2 units up, x = 2 * Tan30 and z = 2 * Tan50.
        float x = Tan30 * (transform.position.y -GroundY-0.8f);
		float z = Tan50 * (transform.position.y-GroundY-0.8f);
        Vector3 temp = new Vector3(-x, 0, z);
        temp += transform.position;
        temp.y = ShadowY;
        Shadow.transform.position = temp;
    }
    void OnCollisionEnter(Collision collision)
    {
        string name=collision.collider.name;       
        if(name== "BackBoard")
        {
            HitInformation += "B";
            SoundConttroler.Instance.PlaySlam();  
			if(ExtraPower)
			{
                // While a power is active, a backboard hit marks its board item: power 2 or 3
                // turns its text green, and power 1 swaps in the second ball image.
                if (RandomPowerId == 2 || RandomPowerId == 3)
                {
                    BackBorad[RandomPowerId].GetComponent<TextMesh>().color = Green;
                }

                if(RandomPowerId==1)
                {
                    BackBorad[RandomPowerId].GetComponent<Renderer>().material.mainTexture = Backboardballimage[1];
                }
			}
        }
		else if (name == "Ground")
		{
			// isrest stops a bouncing ball from counting the ground more than once, and isactive
			// is false once the ball has been handled.
			if (!isrest&&isactive) 
			{
				SoundConttroler.Instance.PlayBallDrop();
				HitInformation+="G";
				HitInformation=null;
				Invoke("BackToPool",2f);
				GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity * 0.75f;
				// Reaching the ground without a basket is a miss: it uses up a ball in the counted
				// modes and breaks every streak.
				if (!isbasket) 
				{
					if(Service.gametype==Service.GameType.Arcade || Service.gametype==Service.GameType.Single_Ball)
					{
						Service.NoOfBallRemaing--;
						Service.Instance.BallCounterText.text = Service.NoOfBallRemaing.ToString ();
						// With balls left the next one is served; at zero the game ends with the
						// high-score display and a whistle.
						if(Service.NoOfBallRemaing>0)
						{
							BallService.SendMessage("Reset");
						}
						else
						{
							Service.Instance.IdealPosition();
							GameControler.Instance.HighScoreDisplay();
							SoundConttroler.Instance.PlayWhistle();
						}
					}
					if(FireEffect)
					{
						Service.Instance.RingFireEffects(false);
						FireEffect = false;
						FireAdd = 0;
					}
					
						if(ExtraPower)
					{
						CancelExtraPowers();
					}
						// Zeroing every slot restarts the fire streak from an empty history.
						last3goals[0]=last3goals[1]=last3goals[2]=0;
				}
				else
				{
				if(Service.gametype==Service.GameType.Arcade || Service.gametype==Service.GameType.Single_Ball)
					{
					BallService.SendMessage("Reset");
					}
				}
				isrest = true;
				if(Service.gametype==Service.GameType.Arcade || Service.gametype==Service.GameType.Single_Ball)
				{
					isactive=false;
				}
				else
				{
					isactive=false;
				}
			}
		}        
        else if(name=="Ring")
        {
            SoundConttroler.Instance.PlayBallBounce1();
            HitInformation += "R";
        }
        else 
        {
            HitInformation += "N";
        }
    }
    void BackToPool()
    {
        // Emission is switched off before the ball goes back to the pool, so a fire trail does not
        // carry over to its next throw.
        if(transform.GetComponentInChildren<ParticleSystem>().enableEmission)
        {
            transform.GetComponentInChildren<ParticleSystem>().enableEmission = false;
        }
         BallService.SendMessage("AddToBack");
        Animation2D.StopAndRemoveAllAnimations(transform);
        transform.localScale = DefaultTRans.localScale;
        Shadow.localScale = DefaultShadowScale; 
        isrest = false;
        isbasket = false;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "DummyRing")
        {
            if (HitInformation != null && HitInformation.Contains("UP"))
            {
                int newInGoal =ballno;
                // Empty slots fill in order, and fire is checked once the third slot is filled.
                // After that the window slides: with 3, 4, 5 stored, a basket with ball 6 leaves
                // 4, 5, 6.
                if (last3goals[0] == 0) 
				{
					last3goals[0] = newInGoal;
				}                
				else if(last3goals[1] == 0)
				{
					last3goals[1] = newInGoal;
				}   
				else if(last3goals[2] == 0)
				{
					last3goals[2] = newInGoal;
					CheckForFire();
				}
				else
				{
					last3goals[0]=last3goals[1];
					last3goals[1]=last3goals[2];
					last3goals[2]=newInGoal;
					CheckForFire();
				}
                NoOfGaols++;
                if (FireEffect)
                    transform.GetComponentInChildren<ParticleSystem>().enableEmission = true;
                
                count++;
				GameControler.Instance.NoOfBasket.text=count.ToString();
				GameControler.Instance.TotalShot.text = ballno.ToString();
                Animation2D.DoAnimate(BasketText, Vector3.one, Animation2D.AnimationMode.LocalScale,true,0,ac,0.3f);
                isbasket=true;
                Service.Instance.BasketSuccessParticle.Play();
                // A flawless basket is one where HitInformation is exactly "UP", with no other hit
                // recorded, and it earns 2 extra points.
                if (HitInformation == "UP")
                {
                    if (FireEffect)
                    {
						SoundConttroler.Instance.PlayApplouse ();
                        SoundConttroler.Instance.MakeVibration();
                    }
					
                    Animation2D.DoAnimate(FlawLessText, Vector3.one, Animation2D.AnimationMode.LocalScale,true,0,ac,0.3f);
                    flawless = true;
                    StartCoroutine(ScoreAdd(Service.ScoreMultiplyer+2+FireAdd));
                    flawlesscount++;
					GameControler.Instance.FlawLessBasket.text=flawlesscount.ToString();
                }
				else if (HitInformation.Contains("B"))
				{
					if (ExtraPower) 
					{
                        if (RandomPowerId == 1 || RandomPowerId==2)
						    StartCoroutine (ScoreAdd (Service.ScoreMultiplyer + 2 + FireAdd));
                        if(RandomPowerId == 3)
                        {
                            StartCoroutine(ScoreAdd(Service.ScoreMultiplyer + 4+ FireAdd));
                        }
					} else
					{
                        StartCoroutine(ScoreAdd(Service.ScoreMultiplyer + FireAdd));
					}      
				}
                else 
                {
                    StartCoroutine(ScoreAdd(Service.ScoreMultiplyer + FireAdd));
                }
                StartCoroutine("StopFlawLessAnimation");

                // Every second basket (count 2, 4, 6, …) starts a new power if none is running.
                if (ExtraPower == false && count % 2 == 0)
                {
                    ExtraPower = true;
                    StartCoroutine(RandomPower());
                }
            }            
        }        
    }
    void pausecalling(int a)
    {
        if(isbasket)
        {
            // a == 1 pauses: text animations and the hide timer stop; any other value restarts the
            // hide timer.
            if(a==1)
            {
                frompause=true;
                Animation2D.StopAndRemoveAllAnimations(FlawLessText);
                Animation2D.StopAndRemoveAllAnimations(BasketText);
                StopCoroutine("StopFlawLessAnimation");
            }
            else
            {
                StartCoroutine("StopFlawLessAnimation");
            }
        }
    }
    IEnumerator StopFlawLessAnimation() 
    {
        // After a pause the 0.7 s wait is skipped, and the texts are shown at full scale right
        // away.
        if (!frompause)
        {
            yield return new WaitForSeconds(0.7f);
            Animation2D.StopAndRemoveAllAnimations(FlawLessText);
            Animation2D.StopAndRemoveAllAnimations(BasketText);
        }       
        if (flawless)
            FlawLessText.transform.localScale = Vector3.one;
        BasketText.transform.localScale = Vector3.one;

        yield return new WaitForSeconds(0.8f);
        FlawLessText.transform.localScale = Vector3.zero;
        BasketText.transform.localScale = Vector3.zero;
        flawless = false;
        if (frompause)
        {
            frompause = false;
        }
    }
    void BoardReset()
    {
        Animation2D.StopAndRemoveAllAnimations(FlawLessText);
        Animation2D.StopAndRemoveAllAnimations(BasketText);
        FlawLessText.transform.localScale =BasketText.transform.localScale = Vector3.zero;
    }
	float avg;
	/// <summary>
	/// Fire needs the three stored ball numbers to average to the middle one, with the newest equal
	/// to the current ball. For example, 4, 5, 6 gives 15 / 3 = 5.
	/// </summary>
	public bool CheckForFire()
	{
		avg = 0;
		for (int i = 0; i < 3; i++) 
		{
			avg +=last3goals[i];
		}
		// avg is a float, so avg / 3 is not truncated, and 4, 5, 7 (16 / 3) does not match 5.
		if(avg/3==last3goals[1] && last3goals[2]==ballno)
		{
            // The first qualifying basket lights the ring and adds 2 to every score. After that,
            // each fourth further qualifying basket raises FireAdd by another 2.
            if (!FireEffect)
            {
                SoundConttroler.Instance.MakeVibration();
                Service.Instance.RingFireEffects(true);
                FireEffect = true;
                FireAdd = 2;
                fireMultiplayer = 0;
            }
            else
            {
                fireMultiplayer++;
                if (fireMultiplayer == 4)
                {
					if (Service.gametype == Service.GameType.Single_Ball) 
					{
						FireAdd+=2;
					}
					else
					{
						FireAdd+=2;
					}
                    fireMultiplayer = 0;
                }
            }
			return true;
		}
		return false;
	}
    /// <summary>
    /// Shows "+ a", waits 0.25 s, adds a to GameScore and writes it as four digits: 7 becomes
    /// "0007" and 42 becomes "0042". Nothing is added once the game is over.
    /// </summary>
    IEnumerator ScoreAdd(int a)
    {
        if (!GameControler.gameover)
        {
            AnimationAddScore.text = "+ " + a.ToString();
            Animation2D.DoAnimate(AnimationAddScore.transform, new Vector3(0, -12, 0), Animation2D.AnimationMode.LocalPosition, false, 0, ac, 0.3f);
            yield return new WaitForSeconds(0.25f);
            AnimationAddScore.text = string.Empty;
            GameScore += a;
            if (GameScore < 10)
            {
                DispayScore.text = "000" + GameScore.ToString();
            }
            else if (GameScore < 100)
            {
                DispayScore.text = "00" + GameScore.ToString();
            }
            else if (GameScore < 1000)
            {
                DispayScore.text = "0" + GameScore.ToString();
            }
            else
            {
                DispayScore.text = GameScore.ToString();
            }
            GameControler.Instance.YourScore.text = DispayScore.text;
            Animation2D.StopAndRemoveAllAnimations(AnimationAddScore.transform);
            AnimationAddScore.transform.localPosition = new Vector3(0, -26, 0);
        }
    }

    IEnumerator RandomPower()
    {
        ExtraPower = true;
        // Range with int bounds excludes the maximum, so this draws 1 or 2.
        int powerId = UnityEngine.Random.Range(1, 3);
        if (powerId == RandomPowerId)
            powerId = (powerId + 1) % 3 + 1;
        RandomPowerId = powerId;
        if (RandomPowerId == 1)
        {
            // Power 1 shows the first ball image, and powers 2 and 3 turn their text orange. A
            // backboard hit later changes these marks.
            BackBorad[1].GetComponent<Renderer>().material.mainTexture = Backboardballimage[0];
        }
        else if (RandomPowerId == 2 || RandomPowerId == 3)
        {
            BackBorad[RandomPowerId].GetComponent<TextMesh>().color = Orange;
        }
        Animation2D.DoAnimate(Powers[RandomPowerId].transform, Vector3.one, Animation2D.AnimationMode.LocalScale,false,0,ac,0.5f);
        yield return new WaitForSeconds(6);
        // The power ends after six seconds unless the game is over or it was already cancelled. A
        // power started after a cancel always has another id, so this timer leaves that one alone.
        if (GameControler.gameover == false && ExtraPower && powerId == RandomPowerId)
        {
            ExtraPower = false;
            Animation2D.DoAnimate(Powers[RandomPowerId].transform, Vector3.zero, Animation2D.AnimationMode.LocalScale, false, 0, ac, 0.5f);
        }
        yield return 0;
    }
    void CancelExtraPowers()
    {
        ExtraPower = false;
        // RandomPowerId is kept, so the next RandomPower picks a different id.
        Animation2D.DoAnimate(Powers[RandomPowerId].transform, Vector3.zero, Animation2D.AnimationMode.LocalScale, false, 0, ac, 0.5f);
    }
    IEnumerator CameraAnimation()
    {
        Transform camTrans = Camera.main.transform;
        float timer = 0;
        while (timer < 0.5f)
        {
            // Each frame adds a random offset of 0 to 1 on x and y. The offsets add up over the
            // half second, and the position is not restored.
            camTrans.localPosition += new Vector3(UnityEngine.Random.value, UnityEngine.Random.value, 0);
            timer += Time.deltaTime;
            yield return null;
        }
    }
}
