/*
 * Singleton list of the virtual devices: one sine oscillator and one EDF file player, both created
 * with the list. Constructing the file player opens its file dialog, so the first access to
 * Instance does too.
 */
using System.Collections.ObjectModel;
using SignalManagement.Devices.VirtualDevices.FileReaderDevice;
using SignalManagement.Devices.VirtualDevices.TestSinusOscillator;

namespace SignalManagement.Devices.VirtualDevices
{
    public class VirtualDeviceItems : DeviceItems
    {
        private static DeviceHelper _helper;
        public static DeviceHelper Helper
        {
            // Created on first access and reused afterwards.
            get { return _helper ?? (_helper = DeviceHelper.CreateInstance(DeviceType.VirtualDevice)); }
        }

        #region инициализация
        public VirtualDeviceItems(ObservableCollection<Device> acquisitionDevices = null)
            : base(acquisitionDevices)
        {
            // Any list passed to the constructor is replaced; the oscillator is added first, then
            // the file player.
            _acquisitionDevices = new ObservableCollection<Device>();
            _acquisitionDevices.Add(new TestSinusOscillator.TestSinusOscillator());
            _acquisitionDevices.Add(new FileReaderDevice.FileReaderDevice());
        }

        private static VirtualDeviceItems _instance;
        public static DeviceItems Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new VirtualDeviceItems();
                return _instance;
            }
        }
        #endregion

    }
}
