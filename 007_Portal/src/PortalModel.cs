using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;
using GardeVex.MVVM.Classes;

namespace Portal
{
    /// <summary>
    /// What the main window joins: the application settings, the chosen profile folder, the
    /// classifier that the Engine setting names (built on the profile folder, rebuilt when the
    /// engine, the profile or the sampling rate changes) and its training.
    /// </summary>
    public class PortalModel : INotifyPropertyChanged
    {
        public static double FrequencyDefault = 250;

        private Profile _profile;
        private double _frequency = FrequencyDefault;
        private IBasePortal _portal;
        private string _status = "";
        private int _trainResult;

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
