namespace SignalManagement.Devices.NeurobeltBle2
{
    /// <summary>The second Neurobelt over BLE: no device class is here, so none is found.</summary>
    public class NeurobeltItemsBle2 : DriverlessDeviceItems<NeurobeltItemsBle2>
    {
    }
}
