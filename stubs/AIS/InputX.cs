// Replacement for the AIS toolkit's InputX (not the maker's code), written from its callers: the
// engine's pointer and keys behind a switch, and the tap dispatch to the buttons' handlers.
using System.Text.RegularExpressions;
using UnityEngine;

namespace AIS
{
	public static class InputX
	{
		/// <summary>While false, no button or key is reported.</summary>
		public static bool enabled = true;

		public static Vector2 mousePosition { get { return Input.mousePosition; } }
		public static bool GetMouseButtonDown(int button) { return enabled && Input.GetMouseButtonDown(button); }
		public static bool GetMouseButtonUp(int button) { return enabled && Input.GetMouseButtonUp(button); }
		public static bool GetMouseButton(int button) { return enabled && Input.GetMouseButton(button); }
		public static bool GetKeyUp(KeyCode key) { return enabled && Input.GetKeyUp(key); }

		/// <summary>
		/// A tap (button released) over a collider sends the message named by the collider's object to
		/// the caller; a trailing _N is passed as the int argument, so Action_Type_2 calls Action_Type(2).
		/// </summary>
		public static void ProcessInput(this MonoBehaviour caller, Camera camera)
		{
			RaycastHit hit;
			if (!GetMouseButtonUp(0) || !Physics.Raycast(camera.ScreenPointToRay(mousePosition), out hit)) return;
			Match m = Regex.Match(hit.collider.name, @"^(.+)_(\d+)$");
			if (m.Success) caller.gameObject.SendMessage(m.Groups[1].Value, int.Parse(m.Groups[2].Value), SendMessageOptions.DontRequireReceiver);
			else caller.gameObject.SendMessage(hit.collider.name, SendMessageOptions.DontRequireReceiver);
		}
	}
}
