namespace SignalManagement.Devices.NeurobeltV1
{
    /// <summary>The first Neurobelt over ZigBee: no driver is here, so none is found.</summary>
    public class NeurobeltV1Items : DriverlessDeviceItems<NeurobeltV1Items>
    {
    }
}
