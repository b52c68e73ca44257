/*
 * Undoes fisheye distortion through lookup tables that give, for every output pixel, the source
 * pixel it copies. Changing Scale, FocalLength, Limit, Width or Height rebuilds the tables. The
 * radial table is rebuilt only when Limit changed; the per-pixel tables are rebuilt on every such
 * change. Process and RemoveFisheye first set Width and Height from the incoming frame, then copy
 * pixels through the tables. The tables stay null when the size is not positive or FocalLength is
 * 1, and in that case Process returns null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using AForge;
using AForge.Imaging;
using AForge.Imaging.Filters;
using GardeVex.MVVM.Classes;

namespace GardeVex.Video.CameraCorrection
{
    public class FisheyeCorrection : CameraCorrection
    {
        #region Scale

        /// <summary>
        /// Clamp range for Scale. The sampled source radius is divided by Scale, so a larger value
        /// takes samples closer to the image center.
        /// </summary>
        public static double ScaleMinimum = 0.01;
        public static double ScaleMaximum = 5.0;
        public static double ScaleDefault = 0.9;

        #endregion

        private double _scale = ScaleDefault;
        public double Scale
        {
            get { return _scale; }
            set
            {
                // Out-of-range values are clamped rather than rejected. After clamping, an
                // unchanged value returns early, with no notification and no table rebuild.
                if (value < ScaleMinimum)
                    value = ScaleMinimum;
                else if (value > ScaleMaximum)
                    value = ScaleMaximum;
                if (value == _scale)
                    return;
                _scale = value;
                ChangedProperty("Scale");
                RecalcIndexes();
            }
        }

        #region Focal Lenght

        public static int FocalLengthMinimum = 1;
        public static int FocalLengthMaximum = 1920;
        public static int FocalLengthDefault = 640;

        #endregion

        private int _focalLength = FocalLengthDefault;
        [Dimension("px")]
        public int FocalLength
        {
            get { return _focalLength; }
            set
            {
                if (value < FocalLengthMinimum)
                    value = FocalLengthMinimum;
                else if (value > FocalLengthMaximum)
                    value = FocalLengthMaximum;
                if (value == _focalLength)
                    return;
                _focalLength = value;
                ChangedProperty("FocalLength");
                RecalcIndexes();
            }
        }

        #region Limit

        /// <summary>
        /// Limit is the number of radial table entries, each one 1/1000 of a focal length apart.
        /// The default of 1500 covers radii up to 1.5 focal lengths, and any farther pixel reuses
        /// the last entry.
        /// </summary>
        public static int LimitMinimum = 1;
        public static int LimitMaximum = 3000;
        public static int LimitDefault = 1500;
        public static int LimitStep = 10;

        #endregion

        private int _limit = LimitDefault;
        public int Limit
        {
            get { return _limit; }
            set
            {
                if (value < LimitMinimum)
                    value = LimitMinimum;
                if (value > LimitMaximum)
                    value = LimitMaximum;
                if (value == _limit)
                    return;
                _limit = value;
                ChangedProperty("Limit");
                RecalcIndexes();
            }
        }



        private int _width;
        [NotVisibleInUI]
        public int Width
        {
            get { return _width; }
            set
            {
                if (_width == value)
                    return;
                _width = value;
                ChangedProperty("Width");
                RecalcIndexes();
            }
        }
        private int _height;
        [NotVisibleInUI]
        public int Height
        {
            get { return _height; }
            set
            {
                if (_height == value)
                    return;
                _height = value;
                ChangedProperty("Height");
                RecalcIndexes();
            }
        }

        /// <summary>
        /// Radial correction factors indexed by radius in thousandths of a focal length. The values
        /// depend only on the index, so only a change in length forces a rebuild.
        /// </summary>
        [XmlIgnore,SoapIgnore]
        internal double[] CorrectionMatrix;

        /// <summary>
        /// IndexesX and IndexesY each hold Width*Height source coordinates, one pair per output
        /// pixel, stored row by row.
        /// </summary>
        [NonSerialized,XmlIgnore,SoapIgnore]
        public int[] IndexesX;
        [NonSerialized,XmlIgnore,SoapIgnore]
        public int[] IndexesY;

        #region Core

        private void RecalcIndexes()
        {
            if (CorrectionMatrix == null || CorrectionMatrix.Length!=Limit)
            {
                CorrectionMatrix = new double[Limit];
                for (int i = 0; i < Limit; i++)
                {
                    // Worked example: at i=1000, sqrt(2)=1.41421, 1-1/1.41421=0.29289, its square
                    // root is 0.54120, and times 1.4142136 gives 0.76537. At i=0 the factor is 0.
                    CorrectionMatrix[i] =
                        Math.Sqrt(1.0 - 1.0/Math.Sqrt(1.0 + i*i/(1000.0*1000.0)))*1.4142136;
                }
            }
                
            // Because the condition is FocalLength > 1, the clamped minimum of 1 also leaves the
            // tables null.
            if (Width > 0 && Height > 0 && FocalLength > 1)
            {
                RecalcIndexes(Width, Height, FocalLength);
                return;
            }

            IndexesX = null;
            IndexesY = null;
        }

        /// <summary>
        /// Relies on CorrectionMatrix already holding Limit entries, which only the parameterless
        /// overload builds. It also reads Limit and Scale from the instance.
        /// </summary>
        public void RecalcIndexes(int w, int h, double aFocalLinPixels)
        {
            var cx = w / 2.0;
            var cy = h / 2.0;

            bool isRight, isBottom;

            int index = 0;

            int n = w * h;
            IndexesX = new int[n];
            IndexesY = new int[n];
            var m = Limit;
            var scale = Scale;

            // Entries are stored row by row at index = row * w + column, the order RemoveFisheye
            // reads them in.
            for (int row = 0; row < h; row++)
            {
                for (int column = 0; column < w; column++)
                {
                    // The output's side of the center sets the sign, and the absolute cosine and
                    // sine below give only the magnitudes.
                    isRight = (column > cx);
                    isBottom = (row > cy);

                    double mx = column - cx;
                    double my = row - cy;

                    double r = mx*mx + my*my;
                    double phi = System.Math.Atan2(my, mx);
                    // The radius in focal lengths times 1000 picks the table entry. For example,
                    // 640 px from the center with FocalLength 640 gives index 1000, so rr =
                    // 640*0.76537/0.9 = 544.3 at the default Scale.
                    int radiusIndex = (int) (Math.FastSqrt((float)r) / aFocalLinPixels*1000);
                    if (radiusIndex >= m)
                        radiusIndex = m - 1;
                    //Perform correction
                    var rr = aFocalLinPixels*CorrectionMatrix[radiusIndex]/scale;
                    //Get X and Y from polar coordinate
                    var prx = Math.Abs(rr*Math.Cos(phi));
                    var pry = Math.Abs(rr*Math.Sin(phi));
                    //Calcaulte index
                    int indexX = (int) (cx + (isRight ? prx : -prx));
                    int indexY = (int) (cy + (isBottom ? pry : -pry));

                    // Clamping keeps every source coordinate inside the frame, so the unsafe copy
                    // never reads outside the locked bits.
                    indexX = Math.Max(0, Math.Min(indexX, w - 1));
                    indexY = Math.Max(0, Math.Min(indexY, h - 1));

                    IndexesX[index] = indexX;
                    IndexesY[index] = indexY;
                    index++;
                }
            }
        }

        /// <summary>
        /// Setting Width and Height here may rebuild the tables for a new frame size. The returned
        /// bitmap is a new 24bpp image that the caller owns.
        /// </summary>
        public Bitmap RemoveFisheye(Bitmap image)
        {
            int w = image.Width;
            int h = image.Height;
            Width = w;
            Height = h;

            if (IndexesX==null)
                RecalcIndexes();
            if (IndexesX == null)
                return null;

            // Pixels are read from a clone locked as 24bpp, so the image that was passed in is
            // neither locked nor disposed.
            var src = (Bitmap)image.Clone();

            var dstX = IndexesX;
            var dstY = IndexesY;

            var dstBmp = new Bitmap(w, h, PixelFormat.Format24bppRgb);

            var dstData = dstBmp.LockBits(new Rectangle(0, 0, w, h),
                System.Drawing.Imaging.ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            var srcData = src.LockBits(new Rectangle(0, 0, w, h),
                System.Drawing.Imaging.ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

            unsafe
            {
                var n = w*h;
                var stride = srcData.Stride;
                var out1 = (byte*) dstData.Scan0;
                for (int index = 0; index < n; index++)
                {
                    // At each row start the write pointer jumps to that row's Stride offset,
                    // because a row can be padded beyond w*3 bytes.
                    if (index % w == 0)
                        out1 = (byte*) dstData.Scan0 + index / w * dstData.Stride;
                    var x = dstX[index];
                    var y = dstY[index];
                    // The source pixel address is row y times the stride plus 3 bytes per column,
                    // and its three channel bytes are copied in order.
                    var rgb = (byte*) srcData.Scan0 + y*stride + x*3;
                    *(out1++) = *(rgb++);
                    *(out1++) = *(rgb++);
                    *(out1++) = *(rgb);
                }
            }
            src.UnlockBits(srcData);
            dstBmp.UnlockBits(dstData);
            src.Dispose();
            return dstBmp;
        }

        #endregion

        #region Overrides of CameraCorrection

        /// <summary>
        /// Returns null for a null frame or when the tables cannot be built. Otherwise it returns a
        /// new corrected bitmap.
        /// </summary>
        public override Bitmap Process(Bitmap bmp)
        {
            if (bmp == null)
                return null;
            Width = bmp.Width;
            Height = bmp.Height;
            if (IndexesX == null)
                return null;
            return RemoveFisheye(bmp);
        }

        #endregion
    }
}
