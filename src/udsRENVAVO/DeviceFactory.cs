/*
 * Picks the first installed J2534 interface whose ToolName equals the given name exactly, so case
 * matters. Callers get null when no interface matches.
 */
using J2534;

namespace udsRENVAVO
{
    public static class DeviceFactory
    {
        // Yuklu J2534 arayuzlerinden adi verilen; bulunamazsa null.
        public static J2534Device CreateJ2534Device(string name)
        {
            foreach (J2534Device device in J2534DeviceFinder.FindInstalledJ2534DLLs())
            {
                if (device.ToolName == name)
                {
                    return device;
                }
            }
            return null;
        }
    }
}
