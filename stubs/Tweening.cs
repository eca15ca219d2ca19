// Small working replacement for the tween library (DG.Tweening): each tween moves its transform
// from where it is to the end value over its duration, linearly, advanced by the engine's frames
// in scaled time, then calls its OnComplete once. A tween whose object is destroyed ends silently.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback ();

	public class Tweener
	{
		internal static List<Tweener> all = new List<Tweener> ();
		Transform target;
		Action<float> apply;
		float duration, elapsed;
		TweenCallback onComplete;

		internal Tweener (Transform target, float duration, Action<float> apply)
		{
			this.target = target;
			this.duration = duration;
			this.apply = apply;
			all.Add (this);
		}

		public Tweener OnComplete (TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		internal static void Step (float deltaTime)
		{
			foreach (Tweener t in all.ToList ()) {
				if (t.target == null) {
					all.Remove (t);
					continue;
				}
				t.elapsed += deltaTime;
				t.apply (Math.Min (1, t.elapsed / t.duration));
				if (t.elapsed >= t.duration) {
					all.Remove (t);
					t.onComplete?.Invoke ();
				}
			}
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMoveX (this Transform t, float endValue, float duration)
		{
			float from = t.position.x;
			return new Tweener (t, duration, k => t.position = new Vector3 (from + (endValue - from) * k, t.position.y, t.position.z));
		}

		public static Tweener DOMoveY (this Transform t, float endValue, float duration)
		{
			float from = t.position.y;
			return new Tweener (t, duration, k => t.position = new Vector3 (t.position.x, from + (endValue - from) * k, t.position.z));
		}

		public static Tweener DOMove (this Transform t, Vector3 endValue, float duration)
		{
			Vector3 from = t.position;
			return new Tweener (t, duration, k => t.position = from + (endValue - from) * k);
		}

		public static Tweener DORotate (this Transform t, Vector3 endValue, float duration)
		{
			Vector3 from = t.eulerAngles;
			return new Tweener (t, duration, k => t.eulerAngles = from + (endValue - from) * k);
		}
	}
}
