/*
 * Shows a date as "dd/MM/yyyy" text and keeps that text in step with a DateTime dependency
 * property that binds two-way by default. Changes to Date go through OnDateChanged and reformat
 * DateString. Edits to DateString that parse go back into Date. An equality check in the setter
 * ends the round trip once both agree. On Loaded, the SelectedDate property of cc is bound to
 * Date, and the text is formatted for the first time.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using GardeVex.Classes.EventArguments;

namespace GardeVex.UI.Controls
{
    /// <summary>
    /// Interaction logic for CalendarButton.xaml
    /// </summary>
    public partial class CalendarButton : INotifyPropertyChanged
    {
        public CalendarButton()
        {
            InitializeComponent();
            Loaded += CalendarButtonLoaded;
        }

        private void CalendarButtonLoaded(object sender, RoutedEventArgs e)
        {
            // The binding is made here with this control as its Source, so it reads the Date value
            // the control has when it is loaded.
            cc.SetBinding(GardeVex.Controls.CalendarControl.SelectedDateProperty, new Binding("Date") { Source = this});
            // Needed because a control that keeps the metadata default never runs OnDateChanged,
            // so DateString would stay null.
            DateString = Date.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// DateTime.Now is evaluated once, when the metadata is built, so every instance shares
        /// that moment, time of day included, as its default.
        /// </summary>
        public static readonly DependencyProperty DateProperty = DependencyProperty.Register("Date", typeof(DateTime), typeof(CalendarButton), new FrameworkPropertyMetadata(DateTime.Now, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,OnDateChanged));

        private static void OnDateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            var ctrl = (CalendarButton)d;
            ctrl.DateString = ((DateTime)e.NewValue).ToString("dd/MM/yyyy");
        }

        private string _dateString;
        public string DateString
        {
            get { return _dateString; }
            set
            {
                // Stops the loop: a new Date sets DateString, which parses back to a value equal
                // to Date and so does not set it again.
                if(value==_dateString)
                    return;
                _dateString = value;
                ChangedProperty("DateString");
                DateTime dt;
                // Text that fails to parse is still stored and shown, but Date keeps its old
                // value. A parsed value has a time of midnight, so a Date carrying a time of day
                // is reset to midnight when its day text differs from the current text. Both
                // formatting and parsing use the current culture, so "/" stands for that culture's
                // date separator in both directions.
                if (DateTime.TryParseExact(value, "dd/MM/yyyy", CultureInfo.CurrentCulture,DateTimeStyles.AssumeLocal, out dt))
                {
                    if (Date != dt)
                    {
                        Date = dt;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected date from ButtonCalendar.
        /// </summary>
        public DateTime Date
        {
            get { return (DateTime)GetValue(DateProperty); }
            set { SetValue(DateProperty,value); }
        }

        /// <summary>
        /// Gets or set the placement mode of the ButtonCalendar.
        /// </summary>
        public PlacementMode Placement
        {
            get { return (PlacementMode)GetValue(PlacementProperty); }
            set { SetValue(PlacementProperty, value); }
        }

        public static readonly DependencyProperty PlacementProperty = DependencyProperty.Register("Placement", typeof(PlacementMode), typeof(CalendarButton), new UIPropertyMetadata(PlacementMode.Right));

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
    }
}
