/*
 * Combines tweens: Sequence runs them in order, Union runs them in parallel, RepeatForever
 * restarts one endlessly, and Delay spends time doing nothing. The composites hand their target to
 * their children on Start. Sequence and Union pass on the leftover time that a finishing child's
 * Update returns.
 */
namespace Tween
{
	/// <summary>
	/// Runs its tweens one after another.
	/// </summary>
	public class Sequence : BaseTween
	{
		private readonly BaseTween[] tweens;
		private int current;

		public Sequence(params BaseTween[] tweens)
		{
			this.tweens = tweens;
		}

		public override void Start(ITarget target)
		{
			base.Start(target);
			current = 0;
			if (tweens.Length > 0) {
				tweens[0].Start(target);
			}
		}

		public override float Update(float dt)
		{
			while (current < tweens.Length) {
				// Time that a finished tween did not use carries into the next one in the same
				// call; with 1s left on the first tween and dt 1.5, the second starts and gets
				// 0.5.
				dt = tweens[current].Update(dt);
				if (!tweens[current].IsDone) {
					return 0f;
				}
				if (++current < tweens.Length) {
					tweens[current].Start(Target);
				}
			}
			IsDone = true;
			return dt;
		}
	}

	/// <summary>
	/// Runs its tweens together; it ends with the last of them.
	/// </summary>
	public class Union : BaseTween
	{
		private readonly BaseTween[] tweens;

		public Union(params BaseTween[] tweens)
		{
			this.tweens = tweens;
		}

		public override void Start(ITarget target)
		{
			base.Start(target);
			foreach (BaseTween tween in tweens) {
				tween.Start(target);
			}
		}

		public override float Update(float dt)
		{
			float left = dt;
			IsDone = true;
			foreach (BaseTween tween in tweens) {
				if (!tween.IsDone) {
					// Each unfinished tween gets the full dt; the smallest leftover, from the
					// tween that ran longest this call, is returned once all are done.
					left = System.Math.Min(left, tween.Update(dt));
				}
				IsDone &= tween.IsDone;
			}
			return IsDone ? left : 0f;
		}
	}

	/// <summary>
	/// Starts its tween again each time it ends; it never ends itself.
	/// </summary>
	public class RepeatForever : BaseTween
	{
		private readonly BaseTween tween;

		public RepeatForever(BaseTween tween)
		{
			this.tween = tween;
		}

		public override void Start(ITarget target)
		{
			base.Start(target);
			tween.Start(target);
		}

		public override float Update(float dt)
		{
			tween.Update(dt);
			if (tween.IsDone) {
				tween.Start(Target);
			}
			return 0f;
		}
	}

	public class Delay : TimedTween
	{
		public Delay(float duration) : base(duration)
		{
		}

		public override void Apply(float progress)
		{
		}
	}
}
