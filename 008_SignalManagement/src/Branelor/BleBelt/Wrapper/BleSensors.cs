namespace Branelor.BleBelt.Wrapper
{
    /// <summary>
    /// Layout passed by reference to BleSensorsGetChannelConfig, so field order and types must
    /// match the native side.
    /// </summary>
    public struct DeviceChannelConfig
    {
        public BleSensorDataType type;      // signal type (data type)
        public bool FrequencyIsPermanent;      // data rate is permanent
        public int ChannelCount;          // count of simultaneous acquisition channels
        public int BitsPerSample;         // signal resolution in bits
        public double resolution;           // signal resolution as units per 1 LSB
        public double data_rate;            // data rate
        public int FullScale;             // full scale value
    }

    /// <summary>
    /// Filled by BleSensorsGetDeviceStatus. The field order must match the native side.
    /// </summary>
    public struct DeviceStatus
    {
        bool IsOnline;
        bool IsStarted;
    }
}
