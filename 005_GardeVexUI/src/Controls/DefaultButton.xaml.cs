/*
 * Reports through IsDefaultValue whether the bindable Value equals DefaultValue, and resets Value
 * to DefaultValue on a mouse press. Both dependency properties use one callback, OnValueChanged,
 * which reruns Compare. Loaded runs Compare once more for values that were already set before the
 * control loaded.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using GardeVex.Classes.EventArguments;

namespace GardeVex.UI.Controls
{
    /// <summary>
    /// Interaction logic for DefaultButton.xaml
    /// </summary>
    public partial class DefaultButton : INotifyPropertyChanged
    {
        private bool _isDefaultValue;

        public bool IsDefaultValue
        {
            get { return _isDefaultValue; }
            set
            {
                // Raises PropertyChanged on every assignment, with no check for an unchanged
                // value.
                _isDefaultValue = value; ChangedProperty("IsDefaultValue");
            }
        }

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(DefaultButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged ));
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = (DefaultButton)d;
            ctrl.Compare();
        }

        /// <summary>
        /// Shares OnValueChanged with ValueProperty, so a change on either side reruns Compare.
        /// </summary>
        public static readonly DependencyProperty DefaultValueProperty = DependencyProperty.Register("DefaultValue", typeof(object), typeof(DefaultButton), new PropertyMetadata(null, OnValueChanged));
        public object DefaultValue
        {
            get { return GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }

        public DefaultButton()
        {
            InitializeComponent();
            Loaded += DefaultButtonLoaded;
        }

        private void DefaultButtonLoaded(object sender, RoutedEventArgs e)
        {
            Compare();
        }

        private void Compare()
        {
            // Three cases. If both are null, the result is true. If only DefaultValue is null, the
            // method returns and IsDefaultValue keeps its previous value. Otherwise
            // DefaultValue.Equals decides, which is type-sensitive: a boxed int 5 against a boxed
            // double 5.0 gives false.
            if (DefaultValue == null && Value == null)
            {
                IsDefaultValue = true;
                return;
            }
            if (DefaultValue == null)
            {
                return;
            }
            IsDefaultValue = DefaultValue.Equals(Value);
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }

        private void UIElement_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The assignment runs OnValueChanged and then Compare, so a successful reset
                // normally sets IsDefaultValue to true.
                Value = DefaultValue;
            }
            catch (Exception)
            {


            }
        }
    }
}
