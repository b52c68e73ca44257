/*
 * Offers a color choice whose SelectedColor binds two-way, with a palette of colors that every
 * instance shares. The static constructor fills the palette once: it takes each property name of
 * the WPF Colors class, looks that name up as a System.Drawing color and converts it with
 * ToMediaColor.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using GardeVex.Classes;
using System.Windows.Media;
using GardeVex.Classes.EventArguments;
using System.ComponentModel;

namespace GardeVex.UI.Controls
{
    /// <summary>
    /// Interaction logic for DefaultColorPicker.xaml
    /// </summary>
    public partial class DefaultColorPicker  : INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so all pickers share one list, which the Palette property reads and replaces.
        /// </summary>
        public static List<Color> ColorPalette = new List<Color>();

        static DefaultColorPicker()
        {
            // The palette gets one entry for each property that GetProperties returns on Colors,
            // in the order it returns them.
            foreach (PropertyInfo p in typeof(Colors).GetProperties())
            {
                var drawingcolor = System.Drawing.Color.FromName(p.Name);
                var mediacolor = drawingcolor.ToMediaColor();
                ColorPalette.Add(mediacolor);
            }
        }

        /// <summary>
        /// Setting Palette on one instance replaces the shared list for every instance, but only
        /// that instance raises PropertyChanged.
        /// </summary>
        public List<Color> Palette { 
            get
            {
                return ColorPalette;
            }
            set
            {
                ColorPalette = value;
                ChangedProperty("Palette");
            }
        }

        public DefaultColorPicker()
        {
            InitializeComponent();
            Loaded += DefaultColorPickerLoaded;
        }

        private void DefaultColorPickerLoaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Defaults to Transparent and binds two-way by default, so a change made in the picker
        /// goes back to the bound source.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color), typeof(DefaultColorPicker),
            new FrameworkPropertyMetadata(Colors.Transparent, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                OnColorChanged)
            );


        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        private static void OnColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
