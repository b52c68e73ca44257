/*
 * A WPF control for entering a time. It keeps one value in three forms that stay in step: the
 * SelectedTime span, the SelectedTimeSeconds number, and four clamped integers for hours, minutes,
 * seconds and milliseconds, shown in the TH, TM, TS and TMs text boxes. A change to either
 * dependency property runs UpdateTime, which copies the value into whichever forms differ, raises
 * SelectedTimeChanged and rewrites the text boxes that lack focus. Setting a single component
 * rebuilds SelectedTime, which enters the same path. Text typed into a box is parsed on each
 * change, and which parts are shown is encoded as decimal digits of the Format value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

using GardeVex.Classes;
using GardeVex.Classes.EventArguments;

namespace GardeVex.UI.Controls
{
    public partial class TimePicker : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// These limits are public, static and writable, so they are shared by every TimePicker
        /// instance. The component setters clamp to them, so SelectedHour = 30 stores 23 and
        /// SelectedHour = -4 stores 0.
        /// </summary>
        public static int SelectedHourMinimum = 0;
        public static int SelectedHourMaximum = 23;
        public static int SelectedMinuteMinimum = 0;
        public static int SelectedMinuteMaximum = 59;
        public static int SelectedSecondMinimum = 0;
        public static int SelectedSecondMaximum = 59;
        public static int SelectedMillisecondMinimum = 0;
        public static int SelectedMillisecondMaximum = 999;

        /**************************** VARIABLES ****************************/

        private int _selectedHour;
        private int _selectedMinute;
        private int _selectedSecond;
        private int _selectedMillisecond;
        /// <summary>
        /// Starts false while the other three Show fields start true. UpdateFormat overwrites all
        /// four whenever Format changes.
        /// </summary>
        private bool _showHours;

        #region Events

        /// <summary>
        /// Raised at the end of every UpdateTime call with the current SelectedTime. A change that
        /// also moves SelectedTimeSeconds therefore raises it from the nested UpdateTime as well as
        /// from the outer one.
        /// </summary>
        public event EventHandler<CustomEventArgs<TimeSpan>> SelectedTimeChanged;

        /// <summary>
        /// The field: target puts NonSerialized on the compiler-generated delegate field behind the
        /// event, not on the event itself.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /**************************** PROPERTY CHANGE HELPER ****************************/
        /// <summary>
        /// This helper function calls the defined Event for this object. To be used when
        /// changing a property (only when "set" is used)
        /// </summary>
        /// <param name="name">The name must be exactly the name of the property. Case SENSITIVE.</param>
        #endregion

        public void ChangedProperty(string name)
        {
            // The Selected component and Show properties are plain CLR properties, so bindings to
            // them only refresh through this notification. The name must match the property name
            // exactly.
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name)); 
        }

        /**************************** DEPENDENCY PROPERTIES ****************************/

        /// <summary>
        /// The currently selected time.
        /// </summary>
        /// 
        public static readonly DependencyProperty SelectedTimeProperty =
            DependencyProperty.Register(
                "SelectedTime",
                typeof (TimeSpan),
                typeof (TimePicker),
                new FrameworkPropertyMetadata(TimeSpan.Zero, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                              OnSelectedTimeChanged));

        public TimeSpan SelectedTime
        {
            get { return (TimeSpan) GetValue(SelectedTimeProperty); }
            set { SetValue(SelectedTimeProperty, value); }
        }

        /// <summary>
        /// Every write to SelectedTime, whether from a binding, from UpdateTimeFromComponents or
        /// from UpdateTime itself, ends here. The equality checks inside UpdateTime stop the write
        /// from recursing.
        /// </summary>
        private static void OnSelectedTimeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimePicker t = ((TimePicker) d);
            t.UpdateTime((TimeSpan) e.NewValue);
        }

        /// <summary>
        /// The currently selected time in seconds.
        /// </summary>
        /// 
        public static readonly DependencyProperty SelectedTimeSecondsProperty =
            DependencyProperty.Register(
                "SelectedTimeSeconds",
                typeof(double),
                typeof(TimePicker),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                              OnSelectedTimeSecondsChanged));

        public double SelectedTimeSeconds
        {
            get { return (double)GetValue(SelectedTimeSecondsProperty); }
            set { SetValue(SelectedTimeSecondsProperty, value); }
        }

        /// <summary>
        /// Passes false for updateSeconds, so the nested UpdateTime does not write
        /// SelectedTimeSeconds back while it is still being changed.
        /// </summary>
        private static void OnSelectedTimeSecondsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimePicker t = ((TimePicker)d);
            t.UpdateTimeFromSeconds((double)e.NewValue);
        }
        
        private void UpdateTimeFromSeconds(double seconds)
        {
            // For example, 3725.5 seconds becomes 01:02:05.500. The days part is kept in
            // SelectedTime but never shown: 90000 seconds gives Hours 1 with one day.
            TimeSpan t = TimeSpan.FromSeconds(seconds);
            UpdateTime(t, true, true, false);
        }

        private void UpdateTimeFromComponents()
        {
            // The day count is always 0 here. Editing any component of a span longer than a day
            // drops the days from SelectedTime.
            SelectedTime = new TimeSpan(0, SelectedHour, SelectedMinute, SelectedSecond, SelectedMillisecond);
        }


        public int SelectedHour
        {
            get { return _selectedHour; }
            set
            {
                // The value is clamped before the equality check. Writing 99 while the hour is
                // already 23 clamps to 23 and returns without any notification.
                if(value < SelectedHourMinimum) value = SelectedHourMinimum;
                else if(value > SelectedHourMaximum) value = SelectedHourMaximum;
                if(value == _selectedHour) return;
                _selectedHour = value;
                ChangedProperty("SelectedHour");
                // Notification is raised first, then SelectedTime is rebuilt from all four fields.
                // Its change callback then calls UpdateTime, which finds the components equal and
                // refreshes the seconds value and the text.
                UpdateTimeFromComponents();
            }
        }

        /// <summary>
        /// Same clamp, skip-if-equal, notify and rebuild sequence as SelectedHour, using the minute
        /// limits.
        /// </summary>
        public int SelectedMinute
        {
            get { return _selectedMinute; }
            set
            {
                if (value < SelectedMinuteMinimum) value = SelectedMinuteMinimum;
                else if (value > SelectedMinuteMaximum) value = SelectedMinuteMaximum;
                if (value == _selectedMinute) return;
                _selectedMinute = value;
                ChangedProperty("SelectedMinute");
                UpdateTimeFromComponents();
            }
        }

        /// <summary>
        /// Same sequence as SelectedHour, using the second limits.
        /// </summary>
        public int SelectedSecond
        {
            get { return _selectedSecond; }
            set
            {
                if (value < SelectedSecondMinimum) value = SelectedSecondMinimum;
                else if (value > SelectedSecondMaximum) value = SelectedSecondMaximum;
                if (value == _selectedSecond) return;
                _selectedSecond = value;
                ChangedProperty("SelectedSecond");
                UpdateTimeFromComponents();
            }
        }

        /// <summary>
        /// Same sequence as SelectedHour, using the millisecond limits of 0 to 999.
        /// </summary>
        public int SelectedMillisecond
        {
            get { return _selectedMillisecond; }
            set
            {
                if (value < SelectedMillisecondMinimum) value = SelectedMillisecondMinimum;
                else if (value > SelectedMillisecondMaximum) value = SelectedMillisecondMaximum;
                if (value == _selectedMillisecond) return;
                _selectedMillisecond = value;
                ChangedProperty("SelectedMillisecond");
                UpdateTimeFromComponents();
            }
        }

        private bool _showMinutes = true;
        private bool _showSeconds = true;
        private bool _showMilliseconds = true;

        /**************************** UTILITY FUNCTIONS ****************************/


        private void UpdateTime(TimeSpan t, bool updatetime = true, bool updateComponents = true, bool updateSeconds = true)
        {
            //selectedtime
            if (updateComponents)
            {
                // The backing fields are written directly instead of through the setters. This
                // skips clamping, which is not needed because TimeSpan parts are already in range,
                // and avoids a second rebuild of SelectedTime. Each field is notified only when
                // its value actually changed.
                if (_selectedHour != t.Hours) { _selectedHour = t.Hours; ChangedProperty("SelectedHour"); }
                if (_selectedMinute != t.Minutes) { _selectedMinute = t.Minutes; ChangedProperty("SelectedMinute"); }
                if (_selectedSecond != t.Seconds) { _selectedSecond = t.Seconds; ChangedProperty("SelectedSecond"); }
                if (_selectedMillisecond != t.Milliseconds) { _selectedMillisecond = t.Milliseconds; ChangedProperty("SelectedMillisecond"); }
            }
            if(updateSeconds)
            {
                // An exact double comparison. The write happens only when the totals differ, and
                // it re-enters UpdateTime through UpdateTimeFromSeconds.
                if(SelectedTimeSeconds != t.TotalSeconds)
                {
                    SelectedTimeSeconds = t.TotalSeconds;
                }
            }
            if (updatetime)
            {
                // A zero tick difference means the spans are equal. Skipping the write in that
                // case keeps OnSelectedTimeChanged from calling UpdateTime again.
                if (t.Subtract(SelectedTime).Ticks != 0)
                {
                    SelectedTime = t;
                }    
            }

            if (SelectedTimeChanged != null)
            {
                SelectedTimeChanged(this, new CustomEventArgs<TimeSpan>(SelectedTime));
            }

            // Runs after the event, so handlers see the new values before the text boxes are
            // refreshed.
            UpdateVisuals();
        }

        private void UpdateVisuals()
        {
            // Before Loaded, the text is left alone. TimePickerLoaded calls UpdateVisuals once so
            // that the boxes pick up any value set earlier.
            if (IsLoaded)
            {
                // A focused box is skipped so the user's partial typing is not overwritten
                // mid-edit. ThLostFocus rewrites it when focus leaves.
                if (!TH.IsFocused)
                {
                    // The handler is detached while the text is set in code and then attached
                    // again, so the formatted text is not parsed back as user input. For example,
                    // the hour 5 is written as "05".
                    TH.TextChanged -= TH_OnTextChanged;
                    TH.Text = SelectedHour.ToString("00");
                    TH.TextChanged += TH_OnTextChanged;
                }
                if (!TM.IsFocused)
                {
                    TM.TextChanged -= TH_OnTextChanged;
                    TM.Text = SelectedMinute.ToString("00");
                    TM.TextChanged += TH_OnTextChanged;
                }
                if (!TS.IsFocused)
                {
                    TS.TextChanged -= TH_OnTextChanged;
                    TS.Text = SelectedSecond.ToString("00");
                    TS.TextChanged += TH_OnTextChanged;
                }
                if (!TMs.IsFocused)
                {
                    TMs.TextChanged -= TH_OnTextChanged;
                    // The "000" format pads milliseconds to three digits, so 7 is shown as "007".
                    TMs.Text = SelectedMillisecond.ToString("000");
                    TMs.TextChanged += TH_OnTextChanged;
                }
            }
                
        }

        public TimePicker()
        {
            this.InitializeComponent();
            // Focus handlers and the initial text wait for Loaded, after the named parts from
            // InitializeComponent are laid out.
            Loaded += TimePickerLoaded;
        }

        void TimePickerLoaded(object sender, RoutedEventArgs e)
        {
            /** eventhandlers **/
            TH.LostFocus += ThLostFocus;
            TM.LostFocus += ThLostFocus;
            TS.LostFocus += ThLostFocus;
            TMs.LostFocus += ThLostFocus;

            TH.GotFocus += ThGotFocus;
            TM.GotFocus += ThGotFocus;
            TS.GotFocus += ThGotFocus;
            TMs.GotFocus += ThGotFocus;

            // Root.Background is set directly from TextBackground here and in ThLostFocus. A later
            // change to TextBackground appears only after one of these runs.
            Root.Background = TextBackground;

            UpdateVisuals();
        }

        /// <summary>
        /// All four boxes share the one Root background, so any focused field highlights the whole
        /// control.
        /// </summary>
        void ThGotFocus(object sender, RoutedEventArgs e)
        {
            Root.Background = TextBackgroundHightlight;
        }

        void ThLostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = (TextBox) sender;
            string name = tb.Name;
            // On leaving a box, its text is replaced with the formatted stored value. This
            // discards unparsable input and shows clamped results, so typing 75 into minutes
            // displays "59".
            tb.TextChanged -= TH_OnTextChanged;
            if (name == "TH")
            {
                tb.Text = SelectedHour.ToString("00");
            }
            else if (name == "TM")
            {
                tb.Text = SelectedMinute.ToString("00");
            }
            else if (name == "TS")
            {
                tb.Text = SelectedSecond.ToString("00");
            }
            else if (name == "TMs")
            {
                tb.Text = SelectedMillisecond.ToString("000");
            }
            tb.TextChanged += TH_OnTextChanged;

            Root.Background = TextBackground;
        }

        /// <summary>
        /// Seconds added or removed by the increase and decrease buttons.
        /// </summary>
        public double SecondsChange
        {
            get { return (double)GetValue(SecondsChangeProperty); }
            set { SetValue(SecondsChangeProperty, value); }
        }

        /// <summary>
        /// The default of 0.1 seconds means each click or repeat changes the time by 100 ms.
        /// </summary>
        public static readonly DependencyProperty SecondsChangeProperty =
            DependencyProperty.Register(
                "SecondsChange",
                typeof (double),
                typeof (TimePicker),
                new PropertyMetadata(0.1));

        private void BtnDecrease_OnClick(object sender, RoutedEventArgs e)
        {
            // This goes through SelectedTimeSeconds, so the span, the components and the text are
            // all updated. A RepeatButton keeps calling this while held. With the default
            // SecondsChange of 0.1, each step is 100 ms. It stops at zero.
            SelectedTimeSeconds = Math.Max(0, SelectedTimeSeconds - SecondsChange);
        }

        private void BtnIncrease_OnClick(object sender, RoutedEventArgs e)
        {
            // No upper limit is applied here, unlike the zero floor used when decreasing. Totals
            // beyond a day carry into the days part of SelectedTime.
            SelectedTimeSeconds += SecondsChange;
        }

        /**************************** DEPENDENCY PROPERTIES ****************************/

        #region Format

        /// <summary>
        /// The format that defines which parts of the time are displayed.
        /// </summary>
        public static readonly DependencyProperty FormatProperty =
            DependencyProperty.Register(
                "Format",
                typeof (TimePickerFormat),
                typeof (TimePicker),
                new PropertyMetadata(TimePickerFormat.M_S_Ms, OnTimePickerFormatChanged));

        public TimePickerFormat Format
        {
            get { return (TimePickerFormat) GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }

        private static void OnTimePickerFormatChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimePicker t = ((TimePicker) d);
            t.UpdateFormat();
        }

        /// <summary>
        /// Format is read as decimal digits: thousands for hours, hundreds for minutes, tens for
        /// seconds and units for milliseconds. A value of 111 gives minutes, seconds and
        /// milliseconds but no hours, and 1100 gives only hours and minutes.
        /// </summary>
        private void UpdateFormat()
        {
            int i = (int) Format;

            bool hours = i >= 1000;
            if (hours) i -= 1000;

            bool minutes = i >= 100;
            if (minutes) i -= 100;

            bool seconds = i >= 10;
            if (seconds) i -= 10;

            // A units digit of exactly 1 is required. Any other remainder leaves milliseconds
            // hidden.
            bool milliseconds = (i == 1);
            

            // The fields are written directly, not through the Show setters. Those setters would
            // call UpdateFormatFromComponents and write Format again from inside its own change
            // callback.
            _showHours = hours;
            ChangedProperty("ShowHours");
            _showMinutes = minutes;
            ChangedProperty("ShowMinutes");
            _showSeconds = seconds;
            ChangedProperty("ShowSeconds");
            _showMilliseconds = milliseconds;
            ChangedProperty("ShowMilliseconds");
        }

        private void UpdateFormatFromComponents()
        {
            // This is the inverse of UpdateFormat. With hours and seconds shown, i becomes 1010,
            // which is cast to the enum whether or not a member has that value.
            int i = 0;
            if(ShowHours)i += 1000;
            if(ShowMinutes) i += 100;
            if(ShowSeconds) i += 10;
            if(ShowMilliseconds) i += 1;

            try
            {
                Format = (TimePickerFormat)i;
            }
            catch (Exception)
            {
                
                // If the assignment throws, Format is written with its current value and the flags
                // stay as the caller set them.
                Format = Format;
            }
            
        }

        #endregion

        #region ShowHours

        /// <summary>
        /// Indicates whether the text for the hours should be displayed.
        /// </summary>
        public bool ShowHours
        {
            get { return _showHours; }
            set
            {
                // The field is set and notified before Format is recomputed. The Format callback
                // then rewrites all four flags from the new value.
                _showHours = value;
                ChangedProperty("ShowHours");
                UpdateFormatFromComponents();
            }
        }

        #endregion

        #region ShowMinutes

        /// <summary>
        /// Indicates whether the text for the minutes should be shown.
        /// </summary>
        public bool ShowMinutes
        {
            get { return _showMinutes; }
            set
            {
                _showMinutes = value;
                ChangedProperty("ShowMinutes");
                UpdateFormatFromComponents();
            }
        }

        #endregion

        #region ShowSeconds

        /// <summary>
        /// This setter and the ShowMilliseconds one only store and notify. They do not recompute
        /// Format, so Format keeps its previous value after these two change.
        /// </summary>
        public bool ShowSeconds
        {
            get { return _showSeconds; }
            set
            {
                _showSeconds = value;
                ChangedProperty("ShowSeconds");
            }
        }

        #endregion

        #region ShowMilliseconds

        /// <summary>
        /// Indicates whether the milliseconds should be displayed.
        /// </summary>
        public bool ShowMilliseconds
        {
            get { return _showMilliseconds; }
            set
            {
                _showMilliseconds = value;
                ChangedProperty("ShowMilliseconds");
            }
        }

        #endregion

        private void TH_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = ((TextBox)sender);
            // Text set in code while the box lacks focus is ignored. Only the user's own edits are
            // parsed.
            if (!tb.IsFocused) return;
            var name = tb.Name;
            string progress = tb.Text;
            var jumpnext = false; 
            var cp = tb.CaretIndex;
            if (name == "TH")
            {
                short val;
                
                // Text that does not parse, such as an empty box or letters, changes nothing.
                // Values that parse but are out of range are clamped by the setter, so "30" in the
                // hour box stores 23.
                if (short.TryParse(progress, out val))
                {
                    SelectedHour = val;
                    // A caret at position 2 means two characters have been typed, so focus moves
                    // on. The stored value is already updated at that point.
                    if (cp == 2) jumpnext = true;
                }
            }
            else if (name == "TM")
            {
                short val;
                if (short.TryParse(progress, out val))
                {
                    SelectedMinute = val;
                    if (cp == 2) jumpnext = true;
                }
            }
            else if (name == "TS")
            {
                short val;
                if (short.TryParse(progress, out val))
                {
                    SelectedSecond = val;
                    if (cp == 2) jumpnext = true;
                }
            }
            else if (name == "TMs")
            {
                // The millisecond box is parsed as int and never moves focus on, because it is the
                // last field.
                int val;
                if (int.TryParse(progress, out val))
                {
                    SelectedMillisecond = val;
                }
            }

            if (jumpnext)
            {
                if (name == "TH")
                {
                    TM.Focus();
                    TM.CaretIndex = 0;
                    // Selecting the next box's digits means the next keystroke replaces them
                    // rather than inserting beside them. That keystroke parses as a fresh value.
                    TM.SelectionStart = 0;
                    TM.SelectionLength = 2;
                }
                else if (name == "TM")
                {
                    TS.Focus();
                    TS.CaretIndex = 0;
                    TS.SelectionStart = 0;
                    TS.SelectionLength = 2;
                }
                else if (name == "TS")
                {
                    TMs.Focus();
                    TMs.CaretIndex = 0;
                    TMs.SelectionStart = 0;
                    // The millisecond box holds three digits, so three characters are selected.
                    TMs.SelectionLength = 3;
                }
            }
        }

        /// <summary>
        /// Brush that is used to draw the border of the text fields.
        /// </summary>
        #region TextBorderBrush
        public static readonly DependencyProperty TextBorderBrushProperty =
            DependencyProperty.Register(
                "TextBorderBrush",
                typeof (Brush),
                typeof (TimePicker),
                new PropertyMetadata(Brushes.Gray));

        /// <summary>
        /// Dependency properties for styling. They are read by bindings in the control's markup,
        /// apart from TextBackground and TextBackgroundHightlight, which the focus handlers also
        /// apply directly.
        /// </summary>
        public Brush TextBorderBrush
        {
            get { return (Brush) GetValue(TextBorderBrushProperty); }
            set { SetValue(TextBorderBrushProperty, value); }
        }

        #endregion

        #region TextBorderThickness

        /// <summary>
        /// Thickness of the border around the text fields.
        /// </summary>
        public static readonly DependencyProperty TextBorderThicknessProperty =
            DependencyProperty.Register(
                "TextBorderThickness",
                typeof (Thickness),
                typeof (TimePicker),
                new PropertyMetadata(new Thickness(1)));

        public Thickness TextBorderThickness
        {
            get { return (Thickness) GetValue(TextBorderThicknessProperty); }
            set { SetValue(TextBorderThicknessProperty, value); }
        }

        #endregion

        /// <summary>
        /// Brush that will be used as background of the text fields.
        /// </summary>
        #region TextBackground

        public static readonly DependencyProperty TextBackgroundProperty =
            DependencyProperty.Register(
                "TextBackground",
                typeof (Brush),
                typeof (TimePicker),
                new PropertyMetadata(Brushes.White));

        /// <summary>
        /// Applied to Root when the control loads and each time a text box loses focus.
        /// </summary>
        public Brush TextBackground
        {
            get { return (Brush) GetValue(TextBackgroundProperty); }
            set { SetValue(TextBackgroundProperty, value); }
        }

        #endregion

        #region TextCornerRadius

        public static readonly DependencyProperty TextCornerRadiusProperty =
            DependencyProperty.Register(
                "TextCornerRadius",
                typeof (CornerRadius),
                typeof (TimePicker),
                new PropertyMetadata(new CornerRadius(3)));

        /// <summary>
        /// The default radius of 3 rounds the corners of the text fields.
        /// </summary>
        public CornerRadius TextCornerRadius
        {
            get { return (CornerRadius) GetValue(TextCornerRadiusProperty); }
            set { SetValue(TextCornerRadiusProperty, value); }
        }

        #endregion

        #region TextPadding

        public static readonly DependencyProperty TextPaddingProperty =
            DependencyProperty.Register(
                "TextPadding",
                typeof (Thickness),
                typeof (TimePicker),
                new PropertyMetadata(new Thickness(1)));

        public Thickness TextPadding
        {
            get { return (Thickness) GetValue(TextPaddingProperty); }
            set { SetValue(TextPaddingProperty, value); }
        }

        #endregion

        #region TextBackgroundHightligh

        public static readonly DependencyProperty TextBackgroundHightlightProperty =
            DependencyProperty.Register(
                "TextBackgroundHightlight",
                typeof (Brush),
                typeof (TimePicker),
                new PropertyMetadata(Brushes.LightBlue));

        /// <summary>
        /// Applied to Root whenever any of the four text boxes gets focus. ThLostFocus replaces it
        /// with TextBackground.
        /// </summary>
        public Brush TextBackgroundHightlight
        {
            get { return (Brush) GetValue(TextBackgroundHightlightProperty); }
            set { SetValue(TextBackgroundHightlightProperty, value); }
        }

        #endregion



    }
}
