/*
 * Wraps a TimedTween so that it keeps its own duration but sees a reshaped progress. The Ease's
 * Begin starts the inner tween and each Apply passes Shape(progress) to it, so the inner tween's
 * own Update never runs.
 */
namespace Tween
{
	using UnityEngine;

	/// <summary>
	/// Runs its tween over the same time with the progress reshaped; 0 and 1 stay in place.
	/// </summary>
	public abstract class Ease : TimedTween
	{
		private readonly TimedTween tween;

		protected Ease(TimedTween tween) : base(tween.Duration)
		{
			this.tween = tween;
		}

		protected override void Begin()
		{
			tween.Start(Target);
		}

		public override void Apply(float progress)
		{
			tween.Apply(Shape(progress));
		}

		protected abstract float Shape(float progress);
	}

	public class EaseExponentialOut : Ease
	{
		public EaseExponentialOut(TimedTween tween) : base(tween)
		{
		}

		protected override float Shape(float progress)
		{
			// At 0.5 this gives 1 - 2^-5, about 0.969; 1 is special-cased because 1 - 2^-10 falls
			// short of it.
			return progress >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * progress);
		}
	}

	public class EaseBounceOut : Ease
	{
		public EaseBounceOut(TimedTween tween) : base(tween)
		{
		}

		protected override float Shape(float progress)
		{
			if (progress < 1f / 2.75f) {
				return 7.5625f * progress * progress;
			}
			if (progress < 2f / 2.75f) {
				progress -= 1.5f / 2.75f;
				return 7.5625f * progress * progress + 0.75f;
			}
			if (progress < 2.5f / 2.75f) {
				progress -= 2.25f / 2.75f;
				return 7.5625f * progress * progress + 0.9375f;
			}
			progress -= 2.625f / 2.75f;
			return 7.5625f * progress * progress + 0.984375f;
		}
	}
}
