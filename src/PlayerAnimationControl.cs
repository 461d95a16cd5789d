/*
 * Exposes animation hooks and a static Instance set on construction; every hook body is empty, so
 * calls change no animation state.
 */
using UnityEngine;

public class PlayerAnimationControl : MonoBehaviour {
   public Animator Player;
   public static PlayerAnimationControl Instance;
    PlayerAnimationControl()
    {
        Instance = this;
    }
	public void IdealPosition(bool b){
	}
	public void BallThrowIdlePosition(bool b){
	}
	public void StartBallThrow(bool b){
	}
	public void finalBallThrow(bool b){
	}
	public void IdleWithBall(bool b){
	}
	public void WinGame(bool b){
	}
	public static void Lost(bool b){
	}
}
