/*
 * Gesture raising start, change and completion events that can apply its transform change to a
 * target Transform.
 */
using System;
using UnityEngine;

namespace TouchScript.Gestures
{
    public interface ITransformGesture
    {
        event EventHandler<EventArgs> TransformStarted;

        event EventHandler<EventArgs> Transformed;

        event EventHandler<EventArgs> TransformCompleted;

        void ApplyTransform(Transform target);
    }
}
