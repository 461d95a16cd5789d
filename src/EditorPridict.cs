using UnityEngine;

/// <summary>
/// A shooting slot. ENDPOINT is the point the ball is aimed at; CalculateVelocity gives the launch
/// velocity that carries a ball from this slot's position to a target under Physics.gravity, in
/// FlightTime seconds.
/// </summary>
public class EditorPridict : MonoBehaviour {
	public Transform ENDPOINT;
	public float FlightTime = 1.2f;

	public Vector3 CalculateVelocity(Vector3 target)
	{
		// p(t) = p0 + v t + g t^2 / 2 reaches the target at t = FlightTime.
		return (target - transform.position) / FlightTime - Physics.gravity * (FlightTime / 2);
	}
}
