using System.Collections.Generic;

namespace GardeVex
{
    /// <summary>
    /// The maths the parts call as bare <c>Math.</c> from inside GardeVex.* namespaces, plus the
    /// array helpers of the signal code.
    /// </summary>
    public static class Math
    {
        public const double PI = System.Math.PI;

        public static double Abs(double value) { return System.Math.Abs(value); }
        public static int Abs(int value) { return System.Math.Abs(value); }
        public static double Atan(double value) { return System.Math.Atan(value); }
        public static double Atan2(double y, double x) { return System.Math.Atan2(y, x); }
        public static double Ceiling(double value) { return System.Math.Ceiling(value); }
        public static double Cos(double value) { return System.Math.Cos(value); }
        public static double Sin(double value) { return System.Math.Sin(value); }
        public static double Sqrt(double value) { return System.Math.Sqrt(value); }
        public static double Max(double a, double b) { return System.Math.Max(a, b); }
        public static int Max(int a, int b) { return System.Math.Max(a, b); }
        public static double Min(double a, double b) { return System.Math.Min(a, b); }
        public static int Min(int a, int b) { return System.Math.Min(a, b); }

        /// <summary>value raised to a whole power.</summary>
        public static double Power(double value, int power) { return System.Math.Pow(value, power); }

        /// <summary>Single-precision square root for per-pixel table work.</summary>
        public static float FastSqrt(float value) { return System.MathF.Sqrt(value); }

        /// <summary>Index of the first largest element, -1 for an empty array.</summary>
        public static int IndexOfMax(IList<double> data)
        {
            int index = -1;
            for (int i = 0; i < data.Count; i++)
                if (index < 0 || data[i] > data[index]) index = i;
            return index;
        }

        /// <summary>Indexes of the first smallest and the first largest element (-1 when empty).</summary>
        public static void IndexesOfMinMax(IList<double> data, out int indexOfMin, out int indexOfMax)
        {
            indexOfMin = indexOfMax = -1;
            for (int i = 0; i < data.Count; i++)
            {
                if (indexOfMin < 0 || data[i] < data[indexOfMin]) indexOfMin = i;
                if (indexOfMax < 0 || data[i] > data[indexOfMax]) indexOfMax = i;
            }
        }

        /// <summary>Rounds value to a multiple of step, upwards or downwards: RoundTo(230, 100, true) = 300.</summary>
        public static double RoundTo(double value, double step, bool up)
        {
            double steps = value / step;
            return (up ? System.Math.Ceiling(steps) : System.Math.Floor(steps)) * step;
        }
    }
}
