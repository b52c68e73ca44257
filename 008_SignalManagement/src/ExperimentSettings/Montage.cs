using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;
using SignalManagement.Analisys;

namespace SignalManagement.ExperimentSettings
{
    /// <summary>The filters of one channel of a montage, in Hz (0 = off).</summary>
    public class Channel : INotifyPropertyChanged
    {
        private double _hpf;
        private double _lpf;
        private double _bsf;

        public double HPF
        {
            get { return _hpf; }
            set { _hpf = value; ChangedProperty("HPF"); }
        }

        public double LPF
        {
            get { return _lpf; }
            set { _lpf = value; ChangedProperty("LPF"); }
        }

        public double BSF
        {
            get { return _bsf; }
            set { _bsf = value; ChangedProperty("BSF"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void ChangedProperty(string name) { EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name)); }
    }

    /// <summary>A named set of channels, kept as the XML file &lt;Name&gt;.xml in the montage folder.</summary>
    public class Montage
    {
        public Montage()
        {
            Channels = new ObservableCollection<Channel>();
        }

        public string Name { get; set; }
        public ObservableCollection<Channel> Channels { get; set; }

        public void Save(string path)
        {
            ObjectSerializer.Save(this, FileUtilities.AppendPath(path, Name + ".xml"));
        }

        public Montage Clone()
        {
            var copy = new Montage { Name = Name };
            foreach (var channel in Channels)
                copy.Channels.Add(new Channel { HPF = channel.HPF, LPF = channel.LPF, BSF = channel.BSF });
            return copy;
        }
    }

    /// <summary>The montages saved in the montage folder, and the one selected for editing.</summary>
    public class MontageManager : INotifyPropertyChanged
    {
        private static MontageManager _instance;
        private Montage _selectedMontage;

        /// <summary>The montage folder; the editor deletes from the same one.</summary>
        public static string Path = AnalysisCommon.BasePath + "\\Calsavik\\Physiobelt\\";

        public static MontageManager Instance
        {
            get { return _instance ?? (_instance = new MontageManager()); }
        }

        /// <summary>Lists every montage file under Path; a file that can't be read is skipped.</summary>
        public MontageManager()
        {
            Items = new ObservableCollection<Montage>();
            foreach (var file in FileUtilities.GetFilesOfType(Path, "xml", false))
            {
                try
                {
                    Items.Add(ObjectSerializer.Load<Montage>(file));
                }
                catch (System.Exception e)
                {
                    System.Console.WriteLine(file + ": " + e.Message);
                }
            }
            _selectedMontage = Items.FirstOrDefault();
        }

        public ObservableCollection<Montage> Items { get; private set; }

        public Montage SelectedMontage
        {
            get { return _selectedMontage; }
            set { _selectedMontage = value; ChangedProperty("SelectedMontage"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void ChangedProperty(string name) { EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name)); }
    }

    /// <summary>
    /// The filter presets the montage editor offers; each label list is made from its frequency
    /// array, so both keep one length and order.
    /// </summary>
    public static class FiltersManager
    {
        public static readonly double[] HiPassFrequency = { 0, 0.05, 0.1, 0.5, 1, 5 };
        public static readonly double[] LowPassFrequency = { 0, 5, 10, 15, 30, 35, 40, 70, 100 };
        public static readonly double[] BandStopFrequency = { 0, 50, 60 };

        public static readonly string[] HiPassLabels = Labels(HiPassFrequency);
        public static readonly string[] LowPassLabels = Labels(LowPassFrequency);
        public static readonly string[] BandStopLabels = Labels(BandStopFrequency);

        private static string[] Labels(double[] frequencies)
        {
            return frequencies.Select(f => f == 0 ? "Off" : f.ToString(System.Globalization.CultureInfo.InvariantCulture) + " Hz").ToArray();
        }
    }
}
