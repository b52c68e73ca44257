/*
 * Provides one shared item list whose acquisition devices are a single RmsFileReaderDevice.
 */
using System.Collections.Concurrent;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Effects;
using System.Collections.ObjectModel;



namespace SignalManagement.Devices.VirtualDevices.RmsFileReaderDevice
{
    public class RmsFileReaderItems : FileReaderDevice.FileReaderItems
    {
        static RmsFileReaderItems _instance;
        /// <summary>
        /// Created lazily on first access; the new modifier hides the base class's Instance, so
        /// only code that reads it through this type gets this list.
        /// </summary>
        public new static DeviceItems Instance { get { return _instance != null ? _instance : _instance = new RmsFileReaderItems(); } }
        public RmsFileReaderItems()
            : base(new ObservableCollection<Device>())
        {

            _acquisitionDevices = new ObservableCollection<Device>();
            _acquisitionDevices.Add(new RmsFileReaderDevice());

        }

    }
}
