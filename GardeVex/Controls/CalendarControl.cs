using System;
using System.Windows;
using System.Windows.Controls;

namespace GardeVex.Controls
{
    /// <summary>A month calendar whose SelectedDate (a date, no time of day) binds two-way by default.</summary>
    public class CalendarControl : ContentControl
    {
        /// <summary>
        /// The default is the day the type is first loaded.
        /// </summary>
        public static readonly DependencyProperty SelectedDateProperty = DependencyProperty.Register(
            "SelectedDate", typeof(DateTime), typeof(CalendarControl),
            new FrameworkPropertyMetadata(DateTime.Today, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedDateChanged));

        private readonly Calendar _calendar = new Calendar();

        public CalendarControl()
        {
            // The calendar starts on the current value. Later changes reach it through
            // OnSelectedDateChanged.
            _calendar.SelectedDate = _calendar.DisplayDate = SelectedDate;
            _calendar.SelectedDatesChanged += (sender, e) =>
            {
                // Comparing only the date keeps a time of day from being replaced by the bare date
                // and ends the round trip. A cleared selection leaves SelectedDate as it is.
                if (_calendar.SelectedDate.HasValue && _calendar.SelectedDate.Value != SelectedDate.Date)
                    SelectedDate = _calendar.SelectedDate.Value;
            };
            Content = _calendar;
        }

        public DateTime SelectedDate
        {
            get { return (DateTime)GetValue(SelectedDateProperty); }
            set { SetValue(SelectedDateProperty, value); }
        }

        private static void OnSelectedDateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var calendar = ((CalendarControl)d)._calendar;
            // Only the date reaches the calendar; the property keeps any time of day.
            calendar.SelectedDate = calendar.DisplayDate = ((DateTime)e.NewValue).Date;
        }
    }
}
