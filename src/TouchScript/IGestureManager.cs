/*
 * Holds a global IGestureDelegate that can be read or replaced.
 */
namespace TouchScript
{
    public interface IGestureManager
    {
        IGestureDelegate GlobalGestureDelegate { get; set; }
    }
}
