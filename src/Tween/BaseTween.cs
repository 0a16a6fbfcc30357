namespace Tween
{
	/// <summary>
	/// A tween runs on a target from Start; each Update advances it by dt and returns the time
	/// left over once it has ended, so what follows it can use that time.
	/// </summary>
	public abstract class BaseTween
	{
		/// <summary>
		/// Names the tween for ITarget.StopTween(tag).
		/// </summary>
		public int Tag { get; set; }

		public bool IsDone { get; protected set; }

		internal TimeMode timeMode;

		protected ITarget Target { get; private set; }

		public virtual void Start(ITarget target)
		{
			Target = target;
			IsDone = false;
		}

		public abstract float Update(float dt);
	}

	/// <summary>
	/// A tween of a set duration; Apply gets its progress from 0 to 1.
	/// </summary>
	public abstract class TimedTween : BaseTween
	{
		private readonly float duration;
		private float elapsed;

		protected TimedTween(float duration)
		{
			this.duration = duration;
		}

		public float Duration
		{
			get {
				return duration;
			}
		}

		public override void Start(ITarget target)
		{
			base.Start(target);
			elapsed = 0f;
			Begin();
		}

		public override float Update(float dt)
		{
			elapsed += dt;
			Apply(duration > 0f ? UnityEngine.Mathf.Clamp01(elapsed / duration) : 1f);
			IsDone = elapsed >= duration;
			return IsDone ? elapsed - duration : 0f;
		}

		/// <summary>
		/// Reads where the target starts from.
		/// </summary>
		protected virtual void Begin()
		{
		}

		public abstract void Apply(float progress);
	}
}
