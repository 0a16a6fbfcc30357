/*
 * Hooks that can veto a gesture taking a touch, beginning, or recognizing alongside another
 * gesture.
 */
using TouchScript.Gestures;

namespace TouchScript
{
    public interface IGestureDelegate
    {
        bool ShouldReceiveTouch(Gesture gesture, TouchPoint touch);
        bool ShouldBegin(Gesture gesture);
        bool ShouldRecognizeSimultaneously(Gesture first, Gesture second);
    }
}
