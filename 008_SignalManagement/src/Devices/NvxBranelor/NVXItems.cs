namespace SignalManagement.Devices.NvxBranelor
{
    /// <summary>NVX amplifiers: only their native structures are here, no driver, so none is found.</summary>
    public class NVXItems : DriverlessDeviceItems<NVXItems>
    {
    }
}
