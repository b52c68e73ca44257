/*
 * Singleton list holding one TestSinusOscillator, created together with the list on first access
 * to Instance.
 */
using System.Collections.ObjectModel;

namespace SignalManagement.Devices.VirtualDevices.TestSinusOscillator
{
    public class TestSinusOscillatorItems : DeviceItems
    {
        private static TestSinusOscillatorItems _instance;

        public static DeviceItems Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new TestSinusOscillatorItems();
                return _instance;
            }
        }
        #region инициализация
        public TestSinusOscillatorItems(ObservableCollection<Device> acquisitionDevices = null)
            : base(acquisitionDevices)
        {
            // Any list passed to the constructor is replaced here by a new one holding only the
            // oscillator.
            _acquisitionDevices = new ObservableCollection<Device>();
            _acquisitionDevices.Add(new TestSinusOscillator());
        }

        #endregion
    }
}
