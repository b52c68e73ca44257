/*
 * Edits the montages held by MontageManager.Instance. It creates, copies and deletes montages, and
 * applies the filters chosen in three combo boxes to the selected channel rows. A single
 * ButtonClick handler dispatches on the clicked button's Name. New and Save As open a non-modal
 * window that hosts EnterNameControl. Its NameEntered callback does the work and then closes the
 * window, and a null name leaves everything unchanged.
 */
using System;
using System.ComponentModel;
using GardeVex.Classes.EventArguments;
using SignalManagement.Analisys;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using SignalManagement.ExperimentSettings;

namespace SignalManagement.Xaml
{
    public partial class MontageEditControl : INotifyPropertyChanged
    {
        #region Common properties
        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Exposes the shared manager so that the XAML can bind to it.
        /// </summary>
        public MontageManager Manager
        {
            get { return MontageManager.Instance; }
        }
        #endregion
        /// <summary>
        /// The folder where ButtonDeleteExperiment looks for the montage's Name plus ".xml".
        /// </summary>
        private readonly string _path = AnalysisCommon.BasePath + "\\Calsavik\\Physiobelt\\";

        public MontageEditControl()
        {
            InitializeComponent();
            DataGridMain.MaxColumnWidth = 100;
            // The label lists fill the combo boxes. ButtonSetFilters uses the same selected index
            // to read the frequency arrays, so each label list must line up position by position
            // with its frequency array.
            ComboBoxHighPass.ItemsSource = FiltersManager.HiPassLabels;
            ComboBoxLowPass.ItemsSource = FiltersManager.LowPassLabels;
            ComboBoxBandStop.ItemsSource = FiltersManager.BandStopLabels;
            // The starting indexes must be within each label list, or the frequency lookup later
            // throws.
            ComboBoxHighPass.SelectedIndex = 3;
            ComboBoxLowPass.SelectedIndex = 7;
            ComboBoxBandStop.SelectedIndex = 1;
        }

        private void ButtonClick(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button == null)
            {
                return;
            }
            // Clicks from buttons with any other name do nothing.
            switch (button.Name)
            {
                case "ButtonNewExperiment":
                    var nameEditWindow = new EnterNameControl();
                    var nameEditWindowWindow = new Window
                        {
                            ResizeMode = ResizeMode.NoResize,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner,
                            SizeToContent = SizeToContent.WidthAndHeight,
                            Content = nameEditWindow
                        };
                    nameEditWindow.NameEntered += name =>
                        {
                            if (name != null)
                            {
                                // A new montage starts with one default Channel. It is saved
                                // before it is listed and selected.
                                var x = new Montage { Name = name };
                                x.Channels.Add(new Channel());
                                x.Save(MontageManager.Path);
                                MontageManager.Instance.Items.Add(x);
                                MontageManager.Instance.SelectedMontage = x;
                            }
                            nameEditWindowWindow.Close();
                        };
                    nameEditWindowWindow.Show();
                    break;
                case "ButtonSaveAsExperiment":
                    var nameEditWindow2 = new EnterNameControl();
                    var nameEditWindowWindow2 = new Window
                        {
                            ResizeMode = ResizeMode.NoResize,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner,
                            SizeToContent = SizeToContent.WidthAndHeight,
                            Content = nameEditWindow2
                        };
                    nameEditWindow2.NameEntered += name =>
                    {
                        // With no montage selected there is nothing to copy.
                        if (name != null && MontageManager.Instance.SelectedMontage != null)
                        {
                            // The copy is listed but not selected.
                            var x = MontageManager.Instance.SelectedMontage.Clone();
                            x.Name = name;
                            x.Save(MontageManager.Path);
                            MontageManager.Instance.Items.Add(x);
                        }
                        nameEditWindowWindow2.Close();
                    };
                    nameEditWindowWindow2.Show();
                    break;
                case "ButtonDeleteExperiment":
                    // The file name comes from the montage Name. After removal, nothing is
                    // selected, so a second click has nothing to delete.
                    if (MontageManager.Instance.SelectedMontage == null)
                        break;
                    // Deletes the file first, then removes the montage from the list, then clears
                    // the selection.
                    var filename = MontageManager.Instance.SelectedMontage.Name;
                    File.Delete(_path + "\\" + filename + ".xml");
                    MontageManager.Instance.Items.Remove(MontageManager.Instance.SelectedMontage);
                    MontageManager.Instance.SelectedMontage = null;
                    break;
                case "ButtonSetFilters":
                    try
                    {
                        // Each selected row is cast to Channel, and all three filters are set from
                        // the combo boxes' current positions. A failed cast or a SelectedIndex of
                        // -1 throws, and the catch ends the loop silently, while the rows already
                        // handled keep their new values.
                        foreach (var x in DataGridMain.SelectedItems)
                        {
                            ((Channel)x).HPF = FiltersManager.HiPassFrequency[ComboBoxHighPass.SelectedIndex];
                            ((Channel)x).LPF = FiltersManager.LowPassFrequency[ComboBoxLowPass.SelectedIndex];
                            ((Channel)x).BSF = FiltersManager.BandStopFrequency[ComboBoxBandStop.SelectedIndex];
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
        }

        private void SelectingExperimentParametersWindowOnClosed(object sender, EventArgs e)
        {
        }
    }
}
