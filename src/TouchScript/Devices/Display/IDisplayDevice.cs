/*
 * Display description with a settable name and DPI value.
 */
namespace TouchScript.Devices.Display
{
    public interface IDisplayDevice
    {
        string Name { get; set; }

        float DPI { get; set; }
    }
}
