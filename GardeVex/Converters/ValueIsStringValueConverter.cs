using System;
using System.Globalization;
using System.Windows.Data;

namespace GardeVex.Converters
{
    /// <summary>True when the value, as text, equals the converter parameter.</summary>
    public class ValueIsStringValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null on either side gives false, even when both are null. Values are compared by
            // their ToString.
            return value != null && parameter != null && value.ToString() == parameter.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
