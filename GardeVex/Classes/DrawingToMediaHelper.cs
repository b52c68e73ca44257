using System.Windows.Media;

namespace GardeVex.Classes
{
    /// <summary>Colour conversions between System.Drawing (GDI drawing) and System.Windows.Media (WPF).</summary>
    public static class DrawingToMediaHelper
    {
        /// <summary>
        /// Alpha is kept both ways, so a half-transparent brush stays half-transparent.
        /// </summary>
        public static System.Drawing.Color ToDrawingColor(this SolidColorBrush brush)
        {
            var c = brush.Color;
            return System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B);
        }

        public static Color ToMediaColor(this System.Drawing.Color color)
        {
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
