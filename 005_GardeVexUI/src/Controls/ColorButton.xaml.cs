/*
 * Holds a System.Drawing Color as SelectedColor, which binds two-way by default. The user can
 * replace it through a modal ColorPicker dialog or reset it to DefaultColor. Assigning a different
 * DefaultColor switches on CanSelectDefault. Each change of SelectedColor recomputes
 * IsDefaultSelected against DefaultColor and raises PropertyChanged for it. A later change of
 * DefaultColor alone does not recompute the flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GardeVex.Classes.EventArguments;
using GardeVex.UI.Controls.ColorPicker;
using DialogResult = System.Windows.Forms.DialogResult;

namespace GardeVex.UI.Controls
{
    /// <summary>
    /// Interaction logic for ColorButton.xaml
    /// </summary>
    public partial class ColorButton : INotifyPropertyChanged
    {
        private bool _isDefaultSelected;

        public ColorButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The callback runs only when the value actually changes, so setting DefaultColor to
        /// Black, the default, leaves CanSelectDefault false.
        /// </summary>
        public static readonly DependencyProperty DefaultColorProperty = DependencyProperty.Register("DefaultColor", typeof(Color), typeof(ColorButton), new PropertyMetadata(Color.Black, OnDefaultColorChanged));

        public Color DefaultColor
        {
            get { return (Color)GetValue(DefaultColorProperty); }
            set { SetValue(DefaultColorProperty, value); }
        }

        private static void OnDefaultColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = (ColorButton)d;
            c.CanSelectDefault = true;
        }

        /// <summary>
        /// Both colours start as Black, but IsDefaultSelected starts false, because no change
        /// callback has run yet.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorButton), new FrameworkPropertyMetadata(Color.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SelectedColorChanged));

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        private static void SelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = (ColorButton)d;
            // System.Drawing.Color equality also compares name and known-colour state, so an ARGB
            // black from the picker is not equal to the named Color.Black.
            c.IsDefaultSelected = c.SelectedColor == c.DefaultColor;
        }

        private void UIElement_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The using block disposes the Windows Forms dialog after it closes. TopMost keeps it
            // above the WPF window while it is open.
            using (var cpicker = new Controls.ColorPicker.ColorPicker(SelectedColor))
            {
                cpicker.TopMost = true;
                // Any result other than OK leaves SelectedColor unchanged.
                if (cpicker.ShowDialog() == DialogResult.OK)
                {
                    SelectedColor = cpicker.PrimaryColor;
                }
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }

        public bool IsDefaultSelected
        {
            get { return _isDefaultSelected; }
            set
            {
                // Raises PropertyChanged on every assignment, even when the value is the same.
                _isDefaultSelected = value; ChangedProperty("IsDefaultSelected");
            }
        }

        public bool CanSelectDefault
        {
            get { return (bool)GetValue(CanSelectDefaultProperty); }
            set { SetValue(CanSelectDefaultProperty, value); }
        }
        public static readonly DependencyProperty CanSelectDefaultProperty = DependencyProperty.Register("CanSelectDefault", typeof(bool), typeof(ColorButton), new PropertyMetadata(false));

        private void BtnDefault_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Goes through SelectedColorChanged, which sets IsDefaultSelected to true unless
            // SelectedColor already held this value, in which case no callback runs.
            SelectedColor = DefaultColor;
        }
    }
}
