using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using GardeVex.Classes;

namespace GardeVex.UI.Converters
{
    /// <summary>
    /// Shows what the controls draw with System.Drawing: a Bitmap as an image source (through PNG,
    /// which keeps transparency) and a Color as a brush. Anything else gives null.
    /// </summary>
    public class DrawingToMediaConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is System.Drawing.Color)
            {
                return new SolidColorBrush(((System.Drawing.Color)value).ToMediaColor());
            }
            return BitmapExtender.ToBitmapSource(value as System.Drawing.Bitmap);
        }

        /// <summary>
        /// One-way converter; this always returns null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
