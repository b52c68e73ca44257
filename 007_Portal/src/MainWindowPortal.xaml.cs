/*
 * Forwards the window's buttons to PortalModel: folder dialogs pick the profile and the training
 * folder, the selected device kind goes to ChooseDevice, and start, stop and record drive the live
 * session, which closing the window also stops. Live blocks arrive on the device's thread and are
 * queued to the UI thread for Graph.
 */
using System.Windows;
using Microsoft.Win32;
using SignalManagement.Devices;

namespace Portal
{
    /// <summary>
    /// The main window: shows a PortalModel and hands it the folders the user picks.
    /// </summary>
    public partial class MainWindowPortal : Window
    {
        private readonly PortalModel _model;

        public MainWindowPortal()
        {
            InitializeComponent();
            _model = new PortalModel(new PortalSettings());
            DataContext = _model;
            _model.LiveData += (sender, e) =>
            {
                // Taken on the device's thread: the device may be changed before the view draws.
                var device = _model.Device;
                if (device == null) return;
                var rate = device.RateEeg;
                Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    // Resets the graph only when a block has a different channel count, such as
                    // after a device change.
                    if (Graph.NumberOfSignals != e.Value.Length) Graph.NumberOfSignals = e.Value.Length;
                    Graph.AppendData(rate, 1, e.Value);
                }));
            };
        }

        private static string PickFolder(string title)
        {
            var dialog = new OpenFolderDialog { Title = title };
            // Null when cancelled; SelectProfile ignores null, and Train_Click checks it.
            return dialog.ShowDialog() == true ? dialog.FolderName : null;
        }

        private void ChooseProfile_Click(object sender, RoutedEventArgs e)
        {
            _model.SelectProfile(PickFolder("Profile folder"));
        }

        private void Train_Click(object sender, RoutedEventArgs e)
        {
            var folder = PickFolder("Folder of labelled EDF recordings");
            if (folder != null) _model.Train(folder);
        }

        private void ChooseDevice_Click(object sender, RoutedEventArgs e)
        {
            if (DeviceKind.SelectedItem != null) _model.ChooseDevice((DeviceType)DeviceKind.SelectedItem);
        }

        private void Start_Click(object sender, RoutedEventArgs e)
        {
            _model.StartLive();
        }

        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            _model.StopLive();
        }

        private void Record_Click(object sender, RoutedEventArgs e)
        {
            // Text that is not a number does nothing; Record itself refuses digits outside 0 to 9.
            if (int.TryParse(ClassDigit.Text, out var digit)) _model.Record(digit);
        }

        protected override void OnClosed(System.EventArgs e)
        {
            // Ends the device run, any open recording and the network outputs; does nothing when
            // no session is live.
            _model.StopLive();
            base.OnClosed(e);
        }
    }
}
