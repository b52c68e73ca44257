namespace SignalManagement.Devices
{
    /// <summary>Per-kind helper that a device class creates once for its DeviceType.</summary>
    public class DeviceHelper
    {
        private DeviceHelper(DeviceType deviceType)
        {
            DeviceType = deviceType;
        }

        public DeviceType DeviceType { get; private set; }

        public static DeviceHelper CreateInstance(DeviceType deviceType)
        {
            return new DeviceHelper(deviceType);
        }
    }
}
