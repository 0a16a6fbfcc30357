/*
 * Input sources update their input on demand, can cancel a touch, and carry a settable remapper
 * that maps one 2D point to another.
 */
using UnityEngine;

namespace TouchScript.InputSources
{
    public interface ICoordinatesRemapper
    {
        Vector2 Remap(Vector2 input);
    }

    public interface IInputSource
    {
        ICoordinatesRemapper CoordinatesRemapper { get; set; }

        void UpdateInput();

        void CancelTouch(TouchPoint touch, bool @return);
    }
}
