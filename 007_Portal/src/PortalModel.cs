using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;
using GardeVex.MVVM.Classes;
using SignalManagement.Devices;
using SignalManagement.Devices.Kardi3;
using SignalManagement.Devices.VirtualDevices.FileReaderDevice;
using SignalManagement.Devices.VirtualDevices.RmsKardi3Device;
using SignalManagement.LAN;

namespace Portal
{
    /// <summary>
    /// What the main window joins: the application settings, the chosen profile folder, the
    /// classifier that the Engine setting names (built on the profile folder, rebuilt when the
    /// engine, the profile or the sampling rate changes) and its training; the live device, whose
    /// rate becomes the sampling rate, whose blocks are classified, and which records labelled
    /// EDF files for training; and the network outputs of a live run: each label goes to the
    /// client application through PortalExchange and, with the blocks, to the HTTP server.
    /// </summary>
    public class PortalModel : INotifyPropertyChanged
    {
        public static double FrequencyDefault = 250;

        private Profile _profile;
        private double _frequency = FrequencyDefault;
        private IBasePortal _portal;
        private string _status = "";
        private int _trainResult;
        private DeviceItems _deviceItems;
        private IDevice _device;
        private double[][] _window;
        private int _held;
        private int _label = -1;
        private readonly object _recordLock = new object();
        private EdfWriter _recorder;
        private string _recordFile;
        private int _recordLeft;
        private CyborgHttpServer _server;
        private bool _live;

        public PortalModel(PortalSettings settings)
        {
            Settings = settings;
            Settings.EngineChanged += (sender, args) => BuildPortal();
            if (!Settings.LastProfile.IsNullOrWhiteSpace()) _profile = new Profile { Path = Settings.LastProfile };
            AppSettingsItems = SettingsItem.ItemsOf(Settings);
            BuildPortal();
        }

        public PortalSettings Settings { get; private set; }
        public List<SettingsItem> AppSettingsItems { get; private set; }

        /// <summary>The profile folder: the portal keeps its settings file there.</summary>
        public Profile Profile
        {
            get { return _profile; }
            private set { _profile = value; ChangedProperty("Profile"); }
        }

        /// <summary>Sampling rate in Hz of the signals the portal trains on and classifies.</summary>
        public double Frequency
        {
            get { return _frequency; }
            set
            {
                if (value <= 0 || value == _frequency) return;
                _frequency = value;
                ChangedProperty("Frequency");
                BuildPortal();
            }
        }

        public IBasePortal Portal
        {
            get { return _portal; }
            private set { _portal = value; ChangedProperty("Portal"); }
        }

        /// <summary>The portal's own settings (OriginalPortalSettings or PortalKNNSettings), for editing.</summary>
        public object PortalSettings { get; private set; }
        public List<SettingsItem> PortalSettingsItems { get; private set; }

        public string Status
        {
            get { return _status; }
            private set { _status = value; ChangedProperty("Status"); }
        }

        /// <summary>What the last training returned: the engine's result or the number of files, 0 on failure.</summary>
        public int TrainResult
        {
            get { return _trainResult; }
            private set { _trainResult = value; ChangedProperty("TrainResult"); }
        }

        /// <summary>The device kinds of the catalogue.</summary>
        public DeviceType[] DeviceTypes
        {
            get { return (DeviceType[])Enum.GetValues(typeof(DeviceType)); }
        }

        /// <summary>The live device; choosing one stops the previous and sets Frequency to its rate.</summary>
        public IDevice Device
        {
            get { return _device; }
            set
            {
                StopLive();
                _device = value;
                ChangedProperty("Device");
                if (_device != null) Frequency = _device.RateEeg;
            }
        }

        /// <summary>The last label Classify gave for the live signal, -1 before any.</summary>
        public int Label
        {
            get { return _label; }
            private set { _label = value; ChangedProperty("Label"); }
        }

        /// <summary>Searches the catalogue entry of the kind and takes its first device, now or when one is found.</summary>
        public void ChooseDevice(DeviceType type)
        {
            if (_deviceItems != null)
            {
                _deviceItems.DeviceFindedEvent -= DeviceFound;
                _deviceItems.DeviceNotFindedEvent -= DeviceNotFound;
            }
            Device = null;
            Kardi3Device.Address = Settings.Kardi3Address;
            Status = "Searching for a " + type + " device.";
            try
            {
                _deviceItems = DeviceItems.GetDeviceItemsByType(type);
                _deviceItems.DeviceFindedEvent += DeviceFound;
                _deviceItems.DeviceNotFindedEvent += DeviceNotFound;
                _deviceItems.Enable = true;
                _deviceItems.SearchDevices = false;
                _deviceItems.SearchDevices = true;
                DeviceFound(_deviceItems, EventArgs.Empty);
            }
            catch (Exception e)
            {
                _deviceItems = null;
                Status = "The " + type + " devices cannot be searched: " + e.Message;
            }
        }

        private void DeviceFound(object sender, EventArgs e)
        {
            var device = _deviceItems?.AcquisitionDevices.FirstOrDefault();
            if (device == null || device == Device) return;
            Device = device;
            Status = device + " chosen: " + device.NumberEEG + " channels at " + device.RateEeg + " Hz.";
        }

        private void DeviceNotFound(object sender, EventArgs e)
        {
            if (Device == null) Status = "No device found.";
        }

        /// <summary>The HTTP server of the running live session, null when stopped.</summary>
        public CyborgHttpServer Server
        {
            get { return _server; }
        }

        public void StartLive()
        {
            if (Device == null || _live) return;
            _live = true;
            _held = 0;
            Device.NewDataEvent -= DeviceData;
            Device.NewDataEvent += DeviceData;
            // The outputs are up before the device's first block.
            StartOutputs();
            Device.Start();
            // EDF playback opens its file on Start: its rate and labels are known from here on.
            Frequency = Device.RateEeg;
            _server?.SetParams(Device.RateEeg, ChannelLabels(), 1);
        }

        public void StopLive()
        {
            if (Device == null || !_live) return;
            _live = false;
            Device.Stop();
            Device.NewDataEvent -= DeviceData;
            lock (_recordLock)
            {
                _recorder?.EndWrite();
                _recorder = null;
            }
            _server?.Stop();
            _server = null;
            PortalExchange.Exchanger?.Disconnect();
        }

        private void StartOutputs()
        {
            ExchangeModel.PortalAddress = Settings.ExchangeAddress;
            ExchangeModel.PortalPort = Settings.ExchangePort;
            var exchange = ExchangeModel.Instance.PortalExchange;
            exchange.IP = Settings.ExchangeAddress;
            exchange.Port = Settings.ExchangePort;
            exchange.Exchanger.Connect(false);
            var server = new CyborgHttpServer(Settings.HttpPort);
            try
            {
                server.Listen();
                _server = server;
            }
            catch (Exception e) when (e is System.Net.Sockets.SocketException || e is ArgumentOutOfRangeException)
            {
                Status = "The HTTP server cannot listen on port " + Settings.HttpPort + ": " + e.Message;
            }
        }

        private string[] ChannelLabels()
        {
            return (Device as FileReaderDevice)?.Labels ?? Enumerable.Range(1, Device.NumberEEG).Select(i => "Ch" + i).ToArray();
        }

        /// <summary>
        /// Records RecommendedRecordDuration seconds of the live device into the profile folder, as
        /// a file whose name ends in the class digit; gives the file's path.
        /// </summary>
        public string Record(int classDigit)
        {
            if (Device == null || Profile == null || classDigit < 0 || classDigit > 9) return null;
            var labels = ChannelLabels();
            var file = Path.Combine(Profile.Path, DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + classDigit + ".edf");
            var writer = new EdfWriter();
            lock (_recordLock)
            {
                // The open recording ends before the new file is opened (it may have the same name).
                _recorder?.EndWrite();
                writer.StartWrite(file, Device.RateEeg, labels, 0);
                _recorder = writer;
                _recordFile = file;
                // EdfWriter keeps whole records of 40 samples, so the count is rounded up to one.
                _recordLeft = (int)System.Math.Ceiling(Settings.RecommendedRecordDuration * Device.RateEeg / 40) * 40;
            }
            Status = "Recording " + Settings.RecommendedRecordDuration + " s of class " + classDigit + ".";
            return file;
        }

        /// <summary>Each block of the live device, [channel][sample] in volts, on the device's thread.</summary>
        public event EventHandler<CustomEventArgs<double[][]>> LiveData;

        private void DeviceData(object sender, double[][] data)
        {
            if (data == null || data.Length == 0) return;
            // The KARDI3 recorder gives nanovolts (its EMG-band device converts them itself).
            if (sender is Kardi3Device && !(sender is RmsKardi3Device))
                data = data.Select(channel => channel.Select(v => v * 1e-9).ToArray()).ToArray();
            EventHelper.Call(LiveData, this, new CustomEventArgs<double[][]>(data));
            RecordBlock(data);
            _server?.AddData(data);
            var portal = Portal;
            if (portal == null || TrainResult <= 0) return;
            var length = portal.RequiredSampleLength();
            if (_window == null || _window.Length != data.Length || _window[0].Length != length)
            {
                _window = data.Select(channel => new double[length]).ToArray();
                _held = 0;
            }
            for (int c = 0; c < data.Length; c++)
            {
                var block = data[c];
                var take = System.Math.Min(block.Length, length);
                Array.Copy(_window[c], take, _window[c], 0, length - take);
                Array.Copy(block, block.Length - take, _window[c], length - take, take);
            }
            _held = System.Math.Min(length, _held + data[0].Length);
            if (_held < length) return;
            var window = new double[data.Length, length];
            for (int c = 0; c < data.Length; c++)
                for (int i = 0; i < length; i++) window[c, i] = _window[c][i];
            try
            {
                Label = portal.Classify(window);
            }
            catch (Exception e)
            {
                Status = "Classification failed (train again): " + e.Message;
                return;
            }
            PortalExchange.Send("state", Label.ToString(CultureInfo.InvariantCulture));
            _server?.UpdatePortalState(Label);
        }

        private void RecordBlock(double[][] data)
        {
            lock (_recordLock)
            {
                if (_recorder == null) return;
                var take = System.Math.Min(_recordLeft, data[0].Length);
                _recorder.AppendData(take == data[0].Length ? data : data.Select(channel => channel.Take(take).ToArray()).ToArray());
                _recordLeft -= take;
                if (_recordLeft > 0) return;
                _recorder.EndWrite();
                _recorder = null;
            }
            Status = "Recorded " + _recordFile + ".";
        }

        public void SelectProfile(string folder)
        {
            if (folder.IsNullOrWhiteSpace()) return;
            Profile = new Profile { Path = folder };
            Settings.LastProfile = folder;
            BuildPortal();
        }

        /// <summary>Builds the classifier that Settings.Engine names; a failing engine leaves none and says why.</summary>
        public void BuildPortal()
        {
            Portal = null;
            PortalSettings = null;
            TrainResult = 0;
            if (Profile == null)
            {
                Status = "Choose a profile folder.";
            }
            else
            {
                try
                {
                    if (Settings.Engine == PortalEngines.MATLAB)
                    {
                        var wrapper = new PortalEngineWrapper(Profile.Path, Frequency);
                        PortalSettings = wrapper.Settings;
                        Portal = wrapper;
                    }
                    else
                    {
                        var knn = new PortalKNN(Profile.Path, Frequency);
                        PortalSettings = knn.Settings;
                        Portal = knn;
                    }
                    Status = Settings.Engine + " portal ready for profile " + Profile.Title + ".";
                }
                catch (Exception e)
                {
                    Status = "The " + Settings.Engine + " engine cannot start: " + (e.InnerException ?? e).Message;
                }
            }
            PortalSettingsItems = PortalSettings == null ? new List<SettingsItem>() : SettingsItem.ItemsOf(PortalSettings);
            ChangedProperty("PortalSettings");
            ChangedProperty("PortalSettingsItems");
        }

        /// <summary>Trains the portal on a folder of EDF files whose names end in their class digit.</summary>
        public int Train(string folder)
        {
            if (Portal == null) return 0;
            // Live classification waits while the portal trains.
            TrainResult = 0;
            TrainResult = Portal.Train(folder);
            Status = TrainResult == 0 ? "Training failed on " + folder + "." : "Trained on " + Portal.TrainFolder + ": " + TrainResult + ".";
            return TrainResult;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void ChangedProperty(string name) { EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name)); }
    }

    /// <summary>
    /// One editable property of a settings object, shown as text; enum properties list their
    /// names. Properties marked NotVisibleInUI are left out.
    /// </summary>
    public class SettingsItem : INotifyPropertyChanged
    {
        private readonly object _owner;
        private readonly System.Reflection.PropertyInfo _property;

        private SettingsItem(object owner, System.Reflection.PropertyInfo property)
        {
            _owner = owner;
            _property = property;
            if (property.PropertyType.IsEnum) Options = Enum.GetNames(property.PropertyType);
        }

        public static List<SettingsItem> ItemsOf(object settings)
        {
            return settings.GetType().GetProperties()
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 &&
                            !p.IsDefined(typeof(NotVisibleInUIAttribute), true))
                .Select(p => new SettingsItem(settings, p)).ToList();
        }

        public string Name { get { return _property.Name; } }
        public string[] Options { get; private set; }

        /// <summary>Text that cannot be read as the property's type is ignored; the setter's own clamping shows.</summary>
        public string Value
        {
            get { return Convert.ToString(_property.GetValue(_owner), CultureInfo.InvariantCulture); }
            set
            {
                try
                {
                    var type = _property.PropertyType;
                    _property.SetValue(_owner, type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs("Value"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
