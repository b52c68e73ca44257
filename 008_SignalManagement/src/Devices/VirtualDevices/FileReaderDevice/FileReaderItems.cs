using System;
using System.Collections.ObjectModel;

namespace SignalManagement.Devices.VirtualDevices.FileReaderDevice
{
    /// <summary>
    /// Lazily built list with one file player. Reload forces a new player, and therefore a new file
    /// dialog, on next access.
    /// </summary>
    public class FileReaderItems : DeviceItems
    {
        public override event EventHandler DeviceFindedEvent;

        private static FileReaderItems _instance;
        public static DeviceItems Instance
        {
            get { return _instance ?? (_instance = new FileReaderItems()); }
        }

        #region инициализация
        public FileReaderItems(ObservableCollection<Device> acquisitionDevices = null)
            : base(acquisitionDevices)
        {
            // A given list is used as it is, so a derived list that passes one (with a player of
            // its own) does not build a second player and open a second file dialog.
            if (acquisitionDevices == null)
            {
                _acquisitionDevices = new ObservableCollection<Device>();
                _acquisitionDevices.Add(new FileReaderDevice());
            }
        }


        #endregion

        public override void StartSearch()
        {
            // Reports "found" right away with null args, since the device already exists.
            if (DeviceFindedEvent != null)
                DeviceFindedEvent.Invoke(this, null);
        }

        public static void Reload()
        {
            _instance = null;
        }
    }
}
