using System;

namespace GardeVex.Classes
{
    /// <summary>The screen's pixels per WPF unit (1 at 96 dpi, 1.25 at 120 dpi).</summary>
    public static class DPI
    {
        private static double _zoomFactor;

        public static double ZoomFactor
        {
            get
            {
                // Zero means not measured yet. The first read asks the desktop once and keeps the
                // ratio: 144 dpi gives 1.5.
                if (_zoomFactor == 0)
                {
                    try
                    {
                        using (var graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
                            _zoomFactor = graphics.DpiX / 96.0;
                    }
                    catch (Exception)
                    {
                        // With no screen to ask, pixels are taken as WPF units.
                        _zoomFactor = 1;
                    }
                }
                return _zoomFactor;
            }
        }
    }
}
