/*
 * Plays a ring animation named after this collider's object (DBack, DRight, DLeft or DFront) on
 * the ring for the current map. Service.RingAnimation lets only one hit play it. The net sound,
 * and a ball-drop sound 0.1 s later, play whenever the flag is set, even when the name matches
 * none of these.
 */
using UnityEngine;

public class Ringani : MonoBehaviour 
{
	public Animation[] Ring;	
	
	void OnCollisionEnter(Collision cold)
	{
		int MapIndex=GameControler.Instance.Mapindex;
        string colname = transform.name;
        if (Service.RingAnimation)  // To trigger only once
        {
            if (colname == "DBack")
            {
				Ring[MapIndex].Play("Back");
                Service.RingAnimation = false;
            }
            else if (colname == "DRight")
            {
				Ring[MapIndex].Play("Right");
                Service.RingAnimation = false;
            }
            else if (colname == "DLeft")
            {
				Ring[MapIndex].Play("Left");
                Service.RingAnimation = false;
            }
            else if (colname == "DFront")
            {
				Ring[MapIndex].Play("Front");
                Service.RingAnimation = false;
            }
            SoundConttroler.Instance.PlayNetBall();
            Invoke("BallDropSound", 0.1f);
        }
    }
    void BallDropSound()
    {
        SoundConttroler.Instance.PlayBallDrop();
    }
    void NormalAnimation()
    {
		// Only the first map's ring is reset to its Normal clip.
		Ring [0].Play ("Normal");
		Debug.Log ("Late Normal");
    }
}
