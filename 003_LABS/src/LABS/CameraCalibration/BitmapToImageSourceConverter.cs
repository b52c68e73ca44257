using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Data;
using GardeVex.Classes;

namespace LABS.CameraCalibration
{
    /// <summary>Shows a System.Drawing bitmap in a WPF Image.</summary>
    public class BitmapToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return BitmapExtender.ToBitmapSource(value as Bitmap);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
