using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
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
            var bitmap = value as System.Drawing.Bitmap;
            if (bitmap == null)
            {
                return null;
            }
            var stream = new MemoryStream();
            bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            stream.Position = 0;
            var image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.StreamSource = stream;
            image.EndInit();
            image.Freeze();
            return image;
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
