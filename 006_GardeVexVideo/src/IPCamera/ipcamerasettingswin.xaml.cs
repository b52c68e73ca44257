/*
 * Dialog for editing an IP camera's settings, with a way to undo. On load it stores a clone of the
 * camera's current settings. Apply discards the clone. Cancel, or closing the window any other
 * way, writes the clone back to the camera, which undoes what changed while the window was open
 * and triggers a reconnect.
 */
using System;
using System.ComponentModel;
using System.Windows;
using GardeVex.Classes.EventArguments;
using GardeVex.MVVM;

namespace GardeVex.Video.IPCamera
{
    /// <summary>
    /// Логика взаимодействия для IPCameraSettingsWin.xaml
    /// </summary>
    public partial class IPCameraSettingsWin : Window, INotifyPropertyChanged
    {
        private IPCamera _camera;

        public IPCamera Camera
        {
            get { return _camera; }
            set
            {
                _camera = value; ChangedProperty("Camera");
            }
        }

        internal IPCameraSettings SettingsCopy { get; set; }

        public IPCameraSettingsWin(IPCamera camera)
        {
            InitializeComponent();
            this.Camera = camera;
            this.Loaded += IPCameraSettingsWindowLoaded;
            this.Closing += IPCameraSettingsWin_Closing;
        }

        /// <summary>
        /// Writing the clone back replaces the camera's settings object, which raises
        /// OnSettingsChanged and a reload.
        /// </summary>
        void IPCameraSettingsWin_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Camera!=null && SettingsCopy!=null)
            {
                Camera.Settings = SettingsCopy;
            }
        }

        private void IPCameraSettingsWindowLoaded(object sender, RoutedEventArgs e)
        {
            if (Camera!=null)
            {
                // A clone, so the edits made in the window can be undone.
                SettingsCopy = Camera.Settings.Clone();
            }
        }

        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            // Cleared first: setting DialogResult closes the window at once.
            SettingsCopy = null;
            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged through EventHelper, and the event field is not serialized.
        /// </summary>
        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
    }
}
