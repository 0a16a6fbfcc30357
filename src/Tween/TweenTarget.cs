/*
 * Hosts the running tweens of an object. RunTween starts a tween on this TweenTarget and keeps it
 * in a list that Update advances each frame, dropping each tween once IsDone is set. The
 * properties give tweens access to the transform, the tk2dSprite color and the active state. The
 * extension methods find or add the TweenTarget on a component's object, then delegate to it.
 */
namespace Tween
{
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Runs the tweens of its object each frame, in scaled time or, for TimeMode.UnscaledTime, in
	/// real time.
	/// </summary>
	public class TweenTarget : MonoBehaviour, ITarget
	{
		private readonly List<BaseTween> tweens = new List<BaseTween>();

		public Vector3 Scale
		{
			get { return transform.localScale; }
			set { transform.localScale = value; }
		}

		public Vector3 Position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public Vector3 LocalPosition
		{
			get { return transform.localPosition; }
			set { transform.localPosition = value; }
		}

		public Vector3 Rotation
		{
			get { return transform.eulerAngles; }
			set { transform.eulerAngles = value; }
		}

		public Vector3 LocalRotation
		{
			get { return transform.localEulerAngles; }
			set { transform.localEulerAngles = value; }
		}

		public Color Color
		{
			// Each read and write looks the sprite up anew and fails on an object without a
			// tk2dSprite.
			get { return GetComponent<tk2dSprite>().color; }
			set { GetComponent<tk2dSprite>().color = value; }
		}

		public bool Visible
		{
			get { return gameObject.activeSelf; }
			set { gameObject.SetActive(value); }
		}

		/// <summary>
		/// Starts the tween now; what it begins with at no time (an InvokeAction) runs at once.
		/// </summary>
		public void RunTween(BaseTween tween, TimeMode timeMode = TimeMode.Default)
		{
			tween.timeMode = timeMode;
			tween.Start(this);
			tweens.Add(tween);
			// A zero step lets tweens that take no time finish at once; the tween is added to the
			// list first so that Advance can remove it when it is done.
			Advance(tween, 0f);
		}

		public void StopTween(BaseTween tween)
		{
			tweens.Remove(tween);
		}

		public void StopTween(int tag)
		{
			tweens.RemoveAll(tween => tween.Tag == tag);
		}

		public void StopAllTweens()
		{
			tweens.Clear();
		}

		void Update()
		{
			// Iterating a copy keeps tweens that stop or start others mid-loop from breaking
			// enumeration; the Contains check skips tweens removed earlier in this frame.
			foreach (BaseTween tween in tweens.ToArray()) {
				if (tweens.Contains(tween)) {
					Advance(tween, tween.timeMode == TimeMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
				}
			}
		}

		private void Advance(BaseTween tween, float dt)
		{
			tween.Update(dt);
			if (tween.IsDone) {
				tweens.Remove(tween);
			}
		}
	}

	public static class TweenExtensions
	{
		/// <summary>
		/// Runs the tween through the component's object's TweenTarget, added where missing.
		/// </summary>
		public static void RunTween(this Component component, BaseTween tween, TimeMode timeMode = TimeMode.Default)
		{
			Target(component).RunTween(tween, timeMode);
		}

		public static void StopAllTweens(this Component component)
		{
			Target(component).StopAllTweens();
		}

		public static Vector3 Translate(this Vector3 vector, float x, float y, float z)
		{
			return new Vector3(vector.x + x, vector.y + y, vector.z + z);
		}

		private static TweenTarget Target(Component component)
		{
			TweenTarget target = component.GetComponent<TweenTarget>();
			return target != null ? target : component.gameObject.AddComponent<TweenTarget>();
		}
	}
}
