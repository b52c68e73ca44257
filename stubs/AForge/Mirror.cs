// Stand-in for AForge.NET's Mirror filter (AForge.Imaging.Filters), a working replacement written
// from its callers: mirrorX swaps rows (top and bottom), mirrorY swaps columns (left and right),
// on 24 bpp RGB and 8 bpp indexed images.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AForge.Imaging.Filters
{
    public class Mirror
    {
        public bool MirrorX { get; set; }
        public bool MirrorY { get; set; }

        public Mirror(bool mirrorX, bool mirrorY)
        {
            MirrorX = mirrorX;
            MirrorY = mirrorY;
        }

        /// <summary>A new, mirrored bitmap; the source is left as it is.</summary>
        public Bitmap Apply(Bitmap image)
        {
            var format = image.PixelFormat;
            int pixelSize;
            if (format == PixelFormat.Format24bppRgb)
                pixelSize = 3;
            else if (format == PixelFormat.Format8bppIndexed)
                pixelSize = 1;
            else
                throw new ArgumentException("Mirror takes 24 bpp RGB and 8 bpp indexed images only.");

            int w = image.Width, h = image.Height;
            var result = new Bitmap(w, h, format);
            if (pixelSize == 1)
                result.Palette = image.Palette;
            var rect = new Rectangle(0, 0, w, h);
            var src = image.LockBits(rect, ImageLockMode.ReadOnly, format);
            var dst = result.LockBits(rect, ImageLockMode.WriteOnly, format);
            var row = new byte[w * pixelSize];
            var flipped = new byte[row.Length];
            for (int y = 0; y < h; y++)
            {
                Marshal.Copy(src.Scan0 + y * src.Stride, row, 0, row.Length);
                if (MirrorY)
                {
                    for (int x = 0; x < w; x++)
                        Array.Copy(row, x * pixelSize, flipped, (w - 1 - x) * pixelSize, pixelSize);
                    Array.Copy(flipped, row, row.Length);
                }
                int target = MirrorX ? h - 1 - y : y;
                Marshal.Copy(row, 0, dst.Scan0 + target * dst.Stride, row.Length);
            }
            image.UnlockBits(src);
            result.UnlockBits(dst);
            return result;
        }
    }
}
