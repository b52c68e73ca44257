namespace SignalManagement.Devices.Neurobelt
{
    /// <summary>Neurobelt over ZigBee: no driver is here, so none is found.</summary>
    public class NeurobeltItems : DriverlessDeviceItems<NeurobeltItems>
    {
    }

    /// <summary>A Neurobelt device, as the Kardi3 list tells it apart; no driver creates one here.</summary>
    public abstract class NeurobeltDevice : Device
    {
        protected NeurobeltDevice()
            : base(DeviceType.NeurobeltZigBee)
        {
        }
    }
}
