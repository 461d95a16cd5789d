// Replacement for the AIS toolkit's Animation2D tweens (not the maker's code), written from its
// callers: each moves one property of a transform to a target over a time, eased by a curve, driven
// every frame by a script of its own.
using System.Collections.Generic;
using UnityEngine;

namespace AIS
{
	/// <summary>An easing curve: (time, value) keys from 0 to 1, joined by straight lines; none is linear.</summary>
	public class AISAnimationCurve
	{
		public Vector2[] keys;

		public float Evaluate(float t)
		{
			if (keys == null || keys.Length < 2) return t;
			for (int i = 1; i < keys.Length; i++)
				if (t <= keys[i].x)
					return Mathf.Lerp(keys[i - 1].y, keys[i].y, (t - keys[i - 1].x) / (keys[i].x - keys[i - 1].x));
			return keys[keys.Length - 1].y;
		}
	}

	public static class Animation2D
	{
		public enum AnimationMode { Position, LocalPosition, LocalScale, LocalEulerAngles, EulerAngles }

		class Tween
		{
			internal Transform target;
			internal AnimationMode mode;
			internal Vector3 from, to, weight;
			internal bool pingPong, begun;
			internal float delay, duration, elapsed;
			internal AISAnimationCurve curve;
		}

		static readonly List<Tween> tweens = new List<Tween>();
		static GameObject driver;

		public static void CacheAnimation2D(int count) { tweens.Capacity = Mathf.Min(tweens.Capacity + count, 1024); }

		public static void DoAnimate(Transform target, Vector3 to, AnimationMode mode, bool pingPong, float delay, AISAnimationCurve curve, float duration)
		{
			DoAnimate(target, to, mode, pingPong, delay, curve, duration, Vector3.one);
		}

		/// <summary>
		/// Moves the property from its value when the delay ends to the target over duration; weight
		/// scales the change per axis. With pingPong it goes back and forth until it is stopped. A new
		/// tween of the same property of the same transform replaces the old one.
		/// </summary>
		public static void DoAnimate(Transform target, Vector3 to, AnimationMode mode, bool pingPong, float delay, AISAnimationCurve curve, float duration, Vector3 weight)
		{
			if (driver == null) driver = new GameObject("Animation2D", typeof(Driver));
			tweens.RemoveAll(t => t.target == target && t.mode == mode);
			tweens.Add(new Tween { target = target, to = to, mode = mode, pingPong = pingPong, delay = delay, curve = curve, duration = duration, weight = weight });
		}

		public static void StopAndRemoveAllAnimations(Transform target) { tweens.RemoveAll(t => t.target == target); }

		class Driver : MonoBehaviour
		{
			void Update()
			{
				foreach (Tween t in tweens.ToArray())
				{
					float dt = Time.deltaTime;
					if (t.delay > 0) { t.delay -= dt; if (t.delay > 0) continue; dt = -t.delay; }
					if (!t.begun) { t.begun = true; t.from = Get(t.target, t.mode); }
					t.elapsed += dt;
					float p = t.duration <= 0 ? 1 : t.elapsed / t.duration;
					if (t.pingPong) { p %= 2; if (p > 1) p = 2 - p; }
					else if (p >= 1) { p = 1; tweens.Remove(t); }
					float e = t.curve == null ? p : t.curve.Evaluate(p);
					Vector3 d = t.to - t.from;
					Set(t.target, t.mode, t.from + new Vector3(d.x * t.weight.x, d.y * t.weight.y, d.z * t.weight.z) * e);
				}
			}
		}

		static Vector3 Get(Transform t, AnimationMode mode)
		{
			switch (mode)
			{
				case AnimationMode.Position: return t.position;
				case AnimationMode.LocalPosition: return t.localPosition;
				case AnimationMode.LocalScale: return t.localScale;
				case AnimationMode.LocalEulerAngles: return t.localEulerAngles;
				default: return t.eulerAngles;
			}
		}

		static void Set(Transform t, AnimationMode mode, Vector3 v)
		{
			switch (mode)
			{
				case AnimationMode.Position: t.position = v; break;
				case AnimationMode.LocalPosition: t.localPosition = v; break;
				case AnimationMode.LocalScale: t.localScale = v; break;
				case AnimationMode.LocalEulerAngles: t.localEulerAngles = v; break;
				default: t.eulerAngles = v; break;
			}
		}
	}
}
