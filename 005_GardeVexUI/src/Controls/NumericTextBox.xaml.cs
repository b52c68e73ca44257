/*
 * Edits a double Value, bound two-way, through a text box, up and down buttons, the arrow keys and
 * the mouse wheel, and each step moves Value by Step. The Value wrapper clamps to Minimum and
 * Maximum. When Value gets a new binding, OnValueChanged reads the type of the bound property and
 * derives a default range for integer and float types. Before the control loads it only stores
 * that range in the Proposed fields, and NumericTextBox_Loaded applies it. Step also sets how many
 * decimals the text shows, through UpdateTextBinding.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using GardeVex.Classes.EventArguments;

namespace GardeVex.UI.Controls
{
    /// <summary>
    /// Interaction logic for NumericTextBox.xaml
    /// </summary>
    public partial class NumericTextBox : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// double.MinValue means unset: OnValueChanged and NumericTextBox_Loaded replace Minimum
        /// only while it still equals this default.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof (double), typeof (NumericTextBox),
            new PropertyMetadata(double.MinValue));
        /// <summary>
        /// Holds a range derived before the control loaded. NumericTextBox_Loaded applies it unless
        /// Minimum was set or bound in the meantime.
        /// </summary>
        private double? ProposedMin;

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof (double), typeof (NumericTextBox),
            new PropertyMetadata(double.MaxValue));
        private double? ProposedMax;


        /// <summary>
        /// OnValueChanged runs on every change, but it inspects the type only when the binding
        /// expression differs from BE.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof (double), typeof (NumericTextBox),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }

        public static readonly DependencyProperty MeasurementProperty = DependencyProperty.Register(
            "Measurement", typeof (string), typeof (NumericTextBox),
            new PropertyMetadata(""));



        public NumericTextBox()
        {
            InitializeComponent();
            Loaded += NumericTextBox_Loaded;
        }

        void NumericTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateTextBinding();
            // Loaded comes again after each unload (a tab switch), so the handler is removed
            // before it is added and one wheel notch steps once.
            MouseWheel -= NumericTextBox_MouseWheel;
            MouseWheel += NumericTextBox_MouseWheel;

            // Each proposal is applied only when the property is still at its registered default,
            // a proposal exists and nothing is bound to the property, so a value set in markup or
            // by a binding wins.
            if (Math.Abs(Minimum - Double.MinValue) < 0.01 && ProposedMin != null && GetBindingExpression(MinimumProperty) == null)
            {

                Minimum = ProposedMin.Value;
            }
            if (Math.Abs(Maximum - Double.MaxValue) < 0.01 && ProposedMax != null && GetBindingExpression(MaximumProperty) == null)
            {
                Maximum = ProposedMax.Value;
            }
            if (Math.Abs(Step - NumericTextBox.DefaultStep) < 0.001 && ProposedStep != null && GetBindingExpression(StepProperty) == null)
            {
                Step = ProposedStep.Value;
            }
        }

        private void NumericTextBox_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Marking the event handled stops the wheel from bubbling to a parent such as a scroll
            // viewer. A positive Delta steps up.
            e.Handled = true;
            UpdateValue(e.Delta > 0);
        }

        private void UpdateValue(bool up)
        {
            // Goes through the Value wrapper, so the result is clamped to Minimum and Maximum.
            Value = RoundTo(Value, Step, up ? 1 : -1);
        }

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set {
                // The clamping lives only in this wrapper; a binding or a direct SetValue call
                // writes the dependency property without it.
                if (value < Minimum)
                {
                    value = Minimum;
                }
                if (value > Maximum)
                {
                    value = Maximum;
                }
                SetValue(ValueProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                NumericTextBox numtxt = (NumericTextBox)d;
                BindingExpression be = numtxt.GetBindingExpression(ValueProperty);

                // BE holds the binding expression already handled, so the work below runs once per
                // binding. When Value is unbound, be is null and the next line throws. That case,
                // and a path that is not a single property of the data item, ends in the empty
                // catch and changes nothing; BE stays as it was, so the work is tried again on the
                // next change.
                if (numtxt.BE == null || be != numtxt.BE)
                {
                    string path = be.ParentBinding.Path.Path.ToString();
                    Type pathtype = be.DataItem.GetType().GetProperty(path).PropertyType;

                    double defaultstep = DefaultStep;

                    double defaultmin = Double.MinValue;
                    double defaultmax = Double.MaxValue;

                    // Only these six types narrow the range; for example, a byte property gives 0
                    // to 255. Any other type, double included, keeps the full double range, and
                    // Step gets DefaultStep in every case.
                    if (pathtype == typeof(Int32))
                    {
                        defaultmin = int.MinValue;
                        defaultmax = int.MaxValue;
                    }
                    else if (pathtype == typeof(UInt32))
                    {
                        defaultmin = 0;
                        defaultmax = uint.MaxValue;
                    }
                    else if (pathtype == typeof(short))
                    {
                        defaultmin = short.MinValue;
                        defaultmax = short.MaxValue;
                    }
                    else if (pathtype == typeof(UInt16))
                    {
                        defaultmin = 0;
                        defaultmax = ushort.MaxValue;
                    }
                    else if (pathtype == typeof(byte))
                    {
                        defaultmin = 0;
                        defaultmax = byte.MaxValue;
                    }
                    else if (pathtype == typeof(float))
                    {
                        defaultmin = float.MinValue;
                        defaultmax = float.MaxValue;
                    }


                    if (numtxt.GetBindingExpression(NumericTextBox.MinimumProperty) == null && Math.Abs(numtxt.Minimum - Double.MinValue) < 0.1)
                    {
                        // Before Loaded the range is only proposed. Loaded checks the default
                        // again, so a Minimum set later during initialisation still wins.
                        if (!numtxt.IsLoaded)
                        {
                            numtxt.ProposedMin = defaultmin;
                        }
                        else
                        {
                            numtxt.Minimum = defaultmin;
                        }
                    }

                    if (numtxt.GetBindingExpression(NumericTextBox.MaximumProperty) == null && Math.Abs(numtxt.Maximum - Double.MaxValue) < 0.1)
                    {
                        if (!numtxt.IsLoaded)
                        {
                            numtxt.ProposedMax = defaultmax;
                        }
                        else
                        {
                            numtxt.Maximum = defaultmax;
                        }
                    }

                    if (numtxt.GetBindingExpression(NumericTextBox.StepProperty) == null && Math.Abs(numtxt.Step - NumericTextBox.DefaultStep) < 0.00001)
                    {
                        if (!numtxt.IsLoaded)
                        {
                            numtxt.ProposedStep = defaultstep;
                        }
                        else
                        {
                            numtxt.Step = defaultstep;
                        }
                    }



                    numtxt.BE = be;
                }
            }
            catch (Exception ex)
            {
            }
        }

        public string Measurement
        {
            get { return (string)GetValue(MeasurementProperty); }
            set { SetValue(MeasurementProperty, value); }
        }

        double RoundTo(double value, double rounder, int add)
        {
            // Truncates value / rounder toward zero, then adds or removes one step. With Step 0.5,
            // value 2.6 gives 5200 / 1000 = 5, so up returns 3.0 and down returns 2.0. Value -2.6
            // gives -5, so up returns -2.0 and down returns -3.0. A value off the grid therefore
            // snaps to the grid as it steps.
            long nthoutOfRounder = (long)((1000 * value / rounder)) / 1000;
            return rounder * (nthoutOfRounder + add);
        }
        
        public double Step
        {
            get { return (double)GetValue(StepProperty); }
            set { SetValue(StepProperty, value); }
        }

        /// <summary>
        /// A copy of Step that raises PropertyChanged; OnStepChanged sets it to Step after each
        /// change.
        /// </summary>
        double _stepValue;
        public double StepValue
        {
            get { return _stepValue; }
            set { _stepValue = value;
                ChangedProperty("StepValue");
            }
        }



       

        // Declared before StepProperty: static fields are initialised in order, and the
        // registration reads DefaultStep as Step's default.
        public static double DefaultStep = 1;

        /// <summary>
        /// Not two-way by default. OnStepChanged copies each new Step into StepValue and rebuilds
        /// the text binding, so the shown precision follows Step.
        /// </summary>
        public static readonly DependencyProperty StepProperty = DependencyProperty.Register(
            "Step", typeof(double), typeof(NumericTextBox),
            new FrameworkPropertyMetadata(DefaultStep, 
                FrameworkPropertyMetadataOptions.None,
                OnStepChanged));

        double _theStep;
        private double? ProposedStep;
        private BindingExpression BE;

        static void OnStepChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var numtxt = ((NumericTextBox)d);
            numtxt.StepValue = (double)e.NewValue;
            numtxt.UpdateTextBinding();
        }

        /// <summary>
        /// Display precision follows Step. For Step 0.25, "0.25" has its separator at index 1 and
        /// length 4, so the format is "0.#####": up to five decimals, every integer digit and no
        /// exponent. A whole-number Step has no separator and uses plain "G".
        /// </summary>
        void UpdateTextBinding()
        {
            // A Step small enough for G to print in exponent form, such as 0.00001 as "1E-05", has
            // no separator and so also gets "G".
            var digits = Step.ToString("G");
            // Uses the current culture's separator, the same one ToString used above.
            var decimalIndex = digits.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            string format = "G";
            if (decimalIndex >= 0)
            {
                format = "0." + new string('#', digits.Length - decimalIndex + 2);
            }
            var b = new Binding("Value")
            {
                Source = this,
                StringFormat = format,

            };
            // Replaces any earlier binding on the text, so calling this again on each load or Step
            // change still leaves exactly one binding.
            txt.SetBinding(TextBox.TextProperty, b);
        }


        private void BtnUpOnClick(object sender, RoutedEventArgs e)
        {
            UpdateValue(true);
        }

        private void BtnDownOnClick(object sender, RoutedEventArgs e)
        {
            UpdateValue(false);
        }

        /// <summary>
        /// Parses on every key release. Text that does not parse leaves Value unchanged. A value
        /// below Minimum may be the first digits of a larger one, so it is left in the box until
        /// the box loses focus, where Txt_OnLostFocus clamps it.
        /// </summary>
        private void Txt_OnKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                double newvalue = Value;
                // Before parsing, SafeValueParser.DecimalNotSeparator is replaced with
                // SafeValueParser.DecimalSeparator. With Minimum 10, typing "5" on the way to "50"
                // leaves Value as it is, and "50" then sets it. A value above Maximum is clamped
                // at once by the setter.
                if (double.TryParse(txt.Text.Replace(SafeValueParser.DecimalNotSeparator, SafeValueParser.DecimalSeparator), out newvalue) && newvalue >= Minimum)
                {
                    Value = newvalue;
                }

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Typing is over: a value that Txt_OnKeyUp left below Minimum goes through the Value
        /// setter, which raises it to Minimum.
        /// </summary>
        private void Txt_OnLostFocus(object sender, RoutedEventArgs e)
        {
            double newvalue;
            // Text at or above Minimum was already applied on key up, so this handler deals only
            // with text below Minimum.
            if (double.TryParse(txt.Text.Replace(SafeValueParser.DecimalNotSeparator, SafeValueParser.DecimalSeparator), out newvalue) && newvalue < Minimum)
            {
                Value = newvalue;
            }
        }

        private void Txt_OnPreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Acts when the key is released, so holding an arrow key steps once, when it is let
            // go.
            if (e.Key == Key.Up)
            {
                UpdateValue(true);
                // Marking the preview event handled also marks the bubbling KeyUp, so ordinary
                // KeyUp handlers skip the arrow key.
                e.Handled = true;
                
                return;
            }
            if (e.Key == Key.Down)
            {
                UpdateValue(false);
                e.Handled = true;

                return;
            }
            e.Handled = false;
        }
    }
}
