using UnityEngine;
using System.Collections;

/// <summary>
/// Frame animation of the coin icon: once started, shows Frames one after another on this object's
/// renderer, FramesPerSecond a second, round and round.
/// </summary>
public class FramesAnimation : MonoBehaviour {
	public Texture2D[] Frames;
	public float FramesPerSecond = 10;

	public void StartAnimation()
	{
		StopCoroutine("Animate");
		StartCoroutine("Animate");
	}

	IEnumerator Animate()
	{
		for (int i = 0; ; i = (i + 1) % Frames.Length)
		{
			GetComponent<Renderer>().material.mainTexture = Frames[i];
			yield return new WaitForSeconds(1f / FramesPerSecond);
		}
	}
}
