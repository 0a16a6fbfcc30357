/*
 * Timed tweens that move or scale an ITarget: each reads its starting value in Begin when the
 * tween starts, and Apply writes a blend of start and goal for progress from 0 to 1. PositionBy
 * adds a share of an offset, while PositionTo and ScaleTo interpolate toward a goal and change
 * only the chosen axes through Along. ChangePosition and ChangeScale build common cases of these.
 */
namespace Tween
{
	using UnityEngine;

	/// <summary>
	/// Moves the target by an offset, in world or local space.
	/// </summary>
	public class PositionBy : TimedTween
	{
		private readonly Vector3 offset;
		private readonly Space space;
		private Vector3 from;

		public PositionBy(Vector3 offset, float duration, Space space = Space.World) : base(duration)
		{
			this.offset = offset;
			this.space = space;
		}

		public PositionBy(float x, float y, float duration, Space space = Space.World)
			: this(new Vector3(x, y, 0f), duration, space)
		{
		}

		protected override void Begin()
		{
			// Read at each Start rather than in the constructor, so the offset is added to
			// wherever the target is when the tween begins.
			from = GetPosition(Target, space);
		}

		public override void Apply(float progress)
		{
			// Example: from (1,0,0), offset (4,0,0) and progress 0.5 give (3,0,0); progress 1
			// lands exactly on from + offset.
			SetPosition(Target, space, from + offset * progress);
		}

		internal static Vector3 GetPosition(ITarget target, Space space)
		{
			// Space.Self reads and writes the local position; any other value uses the world
			// position.
			return space == Space.Self ? target.LocalPosition : target.Position;
		}

		internal static void SetPosition(ITarget target, Space space, Vector3 position)
		{
			if (space == Space.Self) {
				target.LocalPosition = position;
			} else {
				target.Position = position;
			}
		}
	}

	/// <summary>
	/// Moves the target to a position along the given axes only.
	/// </summary>
	public class PositionTo : TimedTween
	{
		private readonly Vector3 to;
		private readonly Space space;
		private readonly Axes axes;
		private Vector3 from;

		public PositionTo(Vector3 position, float duration, Space space, Axes axes) : base(duration)
		{
			to = position;
			this.space = space;
			this.axes = axes;
		}

		protected override void Begin()
		{
			from = PositionBy.GetPosition(Target, space);
		}

		public override void Apply(float progress)
		{
			PositionBy.SetPosition(Target, space, Along(from, to, progress, axes));
		}

		/// <summary>
		/// From a towards b by progress on the given axes; the other axes stay at a.
		/// </summary>
		internal static Vector3 Along(Vector3 a, Vector3 b, float progress, Axes axes)
		{
			Vector3 v = Vector3.Lerp(a, b, progress);
			// Example: a (0,0,0), b (10,10,10), progress 0.5 and axes X give (5,0,0); Y and Z keep
			// a's values.
			return new Vector3((axes & Axes.X) != 0 ? v.x : a.x, (axes & Axes.Y) != 0 ? v.y : a.y,
				(axes & Axes.Z) != 0 ? v.z : a.z);
		}
	}

	/// <summary>
	/// Scales the target to a size along the given axes.
	/// </summary>
	public class ScaleTo : TimedTween
	{
		private readonly Vector3 to;
		private readonly Axes axes;
		private Vector3 from;

		public ScaleTo(Vector3 scale, float duration, Axes axes = Axes.All) : base(duration)
		{
			to = scale;
			this.axes = axes;
		}

		public ScaleTo(float scale, float duration) : this(Vector3.one * scale, duration)
		{
		}

		protected override void Begin()
		{
			from = Target.Scale;
		}

		public override void Apply(float progress)
		{
			Target.Scale = PositionTo.Along(from, to, progress, axes);
		}
	}

	public static class ChangePosition
	{
		public static PositionBy ByZ(float z, float duration, Space space)
		{
			return new PositionBy(new Vector3(0f, 0f, z), duration, space);
		}
	}

	public static class ChangeScale
	{
		public static ScaleTo ToXY(float x, float y, float duration)
		{
			// The goal's Z is 1, but Axes.XY leaves the target's own Z scale unchanged.
			return new ScaleTo(new Vector3(x, y, 1f), duration, Axes.XY);
		}
	}
}
