/*
 * Generic base for a classifier whose settings of type T are loaded from an XML file in the
 * settings folder on construction, with a fresh T as fallback. Each change to a settings property
 * saves the whole object back to disk and then passes the property name to the subclass. Training
 * checks a folder for edf files, stores it as TrainFolder and hands it to the subclass's _train.
 * Load, save and training errors are written to the console instead of being thrown.
 */
using System;
using System.ComponentModel;
using GardeVex.Classes.EventArguments;
using GardeVex.Classes;
using System.IO;
using GardeVex;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

namespace Portal
{
    public abstract class BasePortal<T> : IBasePortal, INotifyPropertyChanged where T : BasePortalSettings, new()
    {
        public event EventHandler<CustomEventArgs<double[]>> GraphicsEvent = delegate { };
        public BasePortal(string settingsFolder, double frequency)
        {
            SettingsFolder = settingsFolder;
            Frequency = frequency;
            try
            {
                Settings = ObjectSerializer.Load<T>(SettingsPath());
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            // A failed load or a null result leaves Settings unset, so a default T is used;
            // assigning through the property also hooks the save handler.
            if (Settings == null) Settings = new T();
        }
        public string SettingsFolder { get; private set; }
        public double Frequency { get; private set; }
        /// <summary>
        /// The file name comes from the runtime type, so a subclass named X reads and writes
        /// "SettingsX.xml" and each concrete portal keeps its own file.
        /// </summary>
        public string SettingsPath() { return FileUtilities.AppendPath(SettingsFolder, "Settings" + GetType().Name + ".xml"); }

        private T _settings;
        public T Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                ChangedProperty("Settings");
                _settings.PropertyChanged += _Settings_PropertyChanged;
            }
        }

        private string _trainFolder;
        public string TrainFolder
        {
            get { return _trainFolder; }
            set { _trainFolder = value; ChangedProperty("TrainFolder"); }
        }


        /// <summary>
        /// Every single property change rewrites the full settings file before the subclass is told
        /// which property changed.
        /// </summary>
        void _Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                ObjectSerializer.Save(Settings, SettingsPath());
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc);
            }
            OnSettingsChanged(e.PropertyName);
        }

        internal abstract void OnSettingsChanged(string name);
        public abstract int Classify(double[,] data);

        public abstract void Rebuild();
        internal void CallGraphicsEvent(double[] graphics)
        {
            // Empty graphics arrays are never raised to listeners.
            if (GraphicsEvent != null && graphics.Length > 0) GraphicsEvent(this, new CustomEventArgs<double[]>(graphics));

        }

        public int Train(string folder)
        {
            // Cleared first so that any rejected folder leaves TrainFolder empty, and a later
            // Train() call then returns 0.
            TrainFolder = "";
            if(folder.IsNullOrWhiteSpace()) return 0;
            // Appends a separator so "data" is stored as "data\".
            if (!folder.EndsWith("\\")) folder += "\\";
            if (!Directory.Exists(folder)) return 0;
            if (FileUtilities.GetFilesOfType(folder, "edf", false).Count == 0) return 0;
            TrainFolder = folder;
            return Train();
        }

        public int Train()
        {
            // 0 means either no accepted folder or an exception thrown inside _train.
            if (TrainFolder.IsNullOrWhiteSpace()) return 0;
            try
            {
                return _train(TrainFolder);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            return 0;
        }

        internal abstract int _train(string folder);
        public abstract int RequiredSampleLength();

        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public void ChangedProperty(string name) { EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name)); }
    }
}
