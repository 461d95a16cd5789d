/*
 * Appends "UP" to HitInformation of each RestBall entering this trigger.
 */
using UnityEngine;
public class TriggerUp : MonoBehaviour {
	void OnTriggerEnter(Collider other)
	{
        other.GetComponent<RestBall>().HitInformation += "UP";
	}
}
