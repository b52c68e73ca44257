/*
 * Wraps a DefaultColorPicker named colorPicker and ties its SelectedColor to the button's own
 * SelectedColor, which defaults to White and binds two-way. The tie is made when the control
 * loads, so until then the inner picker keeps its Transparent default.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using GardeVex.Classes;
using System.ComponentModel;
using System.Windows.Data;
using GardeVex.Classes.EventArguments;

namespace GardeVex.UI.Controls
{
    /// <summary>
    /// Interaction logic for DefaultColorPickerButton.xaml
    /// </summary>
    public partial class DefaultColorPickerButton
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof (Color), typeof (DefaultColorPickerButton),
            new FrameworkPropertyMetadata(Colors.White, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
            );

        public DefaultColorPickerButton()
        {
            InitializeComponent();
            Loaded += DefaultColorPickerButtonLoaded;
        }

        void DefaultColorPickerButtonLoaded(object sender, RoutedEventArgs e)
        {
            // Both ends bind two-way by default, so a pick in the inner picker flows to this
            // SelectedColor and on to its source. If Loaded runs again, SetBinding replaces the
            // earlier binding.
            colorPicker.SetBinding(DefaultColorPicker.SelectedColorProperty, new Binding("SelectedColor") { Source = this});
        }


        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set {
                SetValue(SelectedColorProperty, value);
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
    }
}
