/*
 * Tween vocabulary: rotation direction, time source, and flag sets for axes and color channels.
 * ITarget is the contract a tweened object implements, exposing position, rotation, scale, color
 * and visibility, plus running a tween and stopping tweens by instance, by tag or all at once.
 */
namespace Tween
{
	using UnityEngine;

	public enum RotationDirection
	{
		Clockwise,
		Counterclockwise,
		ShortestArc
	}

	public enum TimeMode
	{
		Default,
		ScaledTime,
		UnscaledTime
	}

    /// <summary>
    /// Combined members are bit unions: XY equals 3 and All equals 7.
    /// </summary>
    [System.Flags]
    public enum Axes
    {
        None = 0,
        X = 1,
        Y = 2,
        Z = 4,
        XY = X | Y,
        All = X | Y | Z
    }

    /// <summary>
    /// Members are powers of two, so channels combine with |; RGBA equals 15.
    /// </summary>
    public enum ColorChannels
    {
        None = 0,
        R = 1,
        G = 2,
        B = 4,
        A = 8,
        RGB = R | G | B,
        RGBA = RGB | A
    }

    public interface ITarget
    {	
		//Transform
		Vector3 Scale { get; set; }
		Vector3 Position { get; set; }
		Vector3 LocalPosition { get; set; }
		Vector3 Rotation { get; set; }
		Vector3 LocalRotation { get; set; }
		//Color
		Color Color { get; set; }
		//Visibility
		bool Visible { get; set; }

		void RunTween(BaseTween tween, TimeMode timeMode = TimeMode.Default);
		void StopTween(BaseTween tween);
		void StopTween(int tag);
		void StopAllTweens();
	}
 
	public delegate void TweenDelegate(ITarget target);
}
