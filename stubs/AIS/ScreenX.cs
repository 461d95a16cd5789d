// Replacement for the AIS toolkit's ScreenX (not the maker's code), written from its callers: screen
// sizes, and the screen rectangle of a quad seen by a camera.
using UnityEngine;

namespace AIS
{
	public static class ScreenX
	{
		public static float screenHeight { get { return Screen.height; } }
		public static float inverseScreenWidth { get { return 1f / Screen.width; } }

		/// <summary>The screen rectangle of a quad of size localScale centred on its position.</summary>
		public static Rect FindRectFromQuad(Transform quad, Camera camera)
		{
			Vector3 centre = camera.WorldToScreenPoint(quad.position);
			Vector3 corner = camera.WorldToScreenPoint(quad.position + quad.localScale * 0.5f) - centre;
			float w = Mathf.Abs(corner.x), h = Mathf.Abs(corner.y);
			return new Rect(centre.x - w, centre.y - h, 2 * w, 2 * h);
		}
	}
}
