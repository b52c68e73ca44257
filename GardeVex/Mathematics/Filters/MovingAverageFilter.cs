using System.Linq;
using NWaves.Filters.Base64;

namespace GardeVex.Mathematics.Filters
{
    /// <summary>
    /// Moving average over about sampleRate/cutoff samples: the low-pass kind gives the average,
    /// the high-pass kind the signal less its average.
    /// </summary>
    public class MovingAverageFilter : Filter
    {
        public MovingAverageFilter(FilterTypeEnum kind, double sampleRate, double cutoff)
            : base(new FirFilter64(Kernel(kind, System.Math.Max(1, (int)System.Math.Round(sampleRate / cutoff)))))
        {
        }

        private static double[] Kernel(FilterTypeEnum kind, int size)
        {
            double[] kernel = Enumerable.Repeat(1.0 / size, size).ToArray();
            if (kind == FilterTypeEnum.HighPass)
            {
                for (int i = 0; i < size; i++)
                {
                    kernel[i] = -kernel[i];
                }
                kernel[0] += 1;
            }
            return kernel;
        }
    }
}
