/*
 * Singleton list holding one RmsKardi3Device, which is built together with the list on first
 * access to Instance.
 */
using System.Collections.ObjectModel;

namespace SignalManagement.Devices.VirtualDevices.RmsKardi3Device
{
    public class RmsKardi3DeviceItems : DeviceItems
    {
        private static RmsKardi3DeviceItems _instance;

        public static DeviceItems Instance
        {
            get
            {
                return _instance ?? (_instance = new RmsKardi3DeviceItems());
            }
        }
        #region инициализация
        public RmsKardi3DeviceItems(ObservableCollection<Device> acquisitionDevices = null)
            : base(acquisitionDevices)
        {
            // Any list passed to the constructor is replaced here by a new one holding only the
            // new RmsKardi3Device.
            _acquisitionDevices = new ObservableCollection<Device>();
            _acquisitionDevices.Add(new RmsKardi3Device());
        }

        #endregion
    }
}
