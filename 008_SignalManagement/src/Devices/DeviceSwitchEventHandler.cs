/*
 * Delegate type for handlers that receive a single isRun flag.
 */
namespace SignalManagement.Devices
{
    public delegate void DeviceSwitchEventHandler(bool isRun);   
}
