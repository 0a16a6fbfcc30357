// Stand-in for the TouchScript plug-in: gestures on an object, each with the entry by which the
// host delivers a touch to an active object, as the touch screen would.
using System;
using UnityEngine;

namespace TouchScript
{
    public class TouchPoint
    {
    }
}

namespace TouchScript.Layers
{
    public class TouchLayer : MonoBehaviour
    {
    }
}

namespace TouchScript.Gestures
{
    public class Gesture : MonoBehaviour
    {
    }

    public class TapGesture : Gesture
    {
        public event EventHandler<EventArgs> Tapped;

        public void Tap()
        {
            if (gameObject.activeInHierarchy && Tapped != null) {
                Tapped(this, EventArgs.Empty);
            }
        }
    }

    public class PressGesture : Gesture
    {
        public event EventHandler<EventArgs> Pressed;

        public void Press()
        {
            if (gameObject.activeInHierarchy && Pressed != null) {
                Pressed(this, EventArgs.Empty);
            }
        }
    }

    public class TransformGesture : Gesture, ITransformGesture
    {
        public event EventHandler<EventArgs> TransformStarted;
        public event EventHandler<EventArgs> Transformed;
        public event EventHandler<EventArgs> TransformCompleted;

        /// <summary>
        /// How far the touch moved since the last Transformed.
        /// </summary>
        public Vector3 DeltaPosition { get; private set; }

        public void ApplyTransform(Transform target)
        {
            target.localPosition += DeltaPosition;
        }

        /// <summary>
        /// A drag by delta in one move, then the touch lifts.
        /// </summary>
        public void Swipe(Vector3 delta)
        {
            if (!gameObject.activeInHierarchy) {
                return;
            }
            DeltaPosition = delta;
            Raise(TransformStarted);
            Raise(Transformed);
            Raise(TransformCompleted);
        }

        private void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null) {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
