namespace SignalManagement.Devices.NeurobeltBle
{
    /// <summary>Neurobelt over BLE: BleSensorsNative declares the library, but no device class uses it, so none is found.</summary>
    public class NeurobeltItemsBle : DriverlessDeviceItems<NeurobeltItemsBle>
    {
    }
}
