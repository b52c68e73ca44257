using System;
using GardeVex.Classes.EventArguments;

namespace SignalManagement.Devices
{
    /// <summary>
    /// Catalogue entry of a device kind whose driver this program does not hold: the shared
    /// Instance lists no device, and a search reports at once that none was found.
    /// </summary>
    public abstract class DriverlessDeviceItems<T> : DeviceItems where T : DriverlessDeviceItems<T>, new()
    {
        private static T _instance;

        public static DeviceItems Instance
        {
            get { return _instance ?? (_instance = new T()); }
        }

        public override event EventHandler DeviceNotFindedEvent;

        public override void StartSearch()
        {
            EventHelper.Call(DeviceNotFindedEvent, this);
        }
    }
}
