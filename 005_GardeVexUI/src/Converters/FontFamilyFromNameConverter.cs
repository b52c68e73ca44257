/*
 * A one-way converter that builds a WPF FontFamily from the text of the bound value. Conversion
 * errors give null, and ConvertBack always returns null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace GardeVex.UI.Converters
{
    public class FontFamilyFromNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A null value throws on ToString; the exception is caught, and null is returned.
                return new FontFamily(value.ToString());
            }
            catch (Exception)
            {

            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
