using System.Runtime.InteropServices;

namespace Branelor.BleBelt.Wrapper
{
    /// <summary>
    /// A device as BleSensorsWrapper.dll lists it. Its native layout is not part of this program
    /// and nothing calls the BLE functions, so it carries no fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DeviceInfoNative
    {
    }
}
