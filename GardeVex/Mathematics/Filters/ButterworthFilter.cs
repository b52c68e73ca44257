using System.Linq;
using NWaves.Filters.Base;
using NWaves.Filters.Base64;
using NWaves.Filters.Fda;

namespace GardeVex.Mathematics.Filters
{
    /// <summary>
    /// Butterworth low-pass or high-pass filter of the given order and cut-off (Hz), run as a
    /// cascade of second-order sections in double precision, so high orders stay stable.
    /// </summary>
    public class ButterworthFilter : Filter
    {
        public ButterworthFilter(FilterTypeEnum kind, int order, double sampleRate, double cutoff)
            : base(Design(kind, order, cutoff / sampleRate))
        {
        }

        private static FilterChain64 Design(FilterTypeEnum kind, int order, double frequency)
        {
            bool highPass = kind == FilterTypeEnum.HighPass;
            TransferFunction tf = highPass
                ? new NWaves.Filters.Butterworth.HighPassFilter(frequency, order).Tf
                : new NWaves.Filters.Butterworth.LowPassFilter(frequency, order).Tf;
            TransferFunction[] sections = DesignFilter.TfToSos(tf);
            // The conversion to sections loses some of the overall gain at high orders and low
            // cut-offs; the first section is scaled so the pass band (DC or Nyquist) has gain 1.
            double sign = highPass ? -1 : 1, gain = 1;
            foreach (TransferFunction s in sections)
            {
                gain *= Evaluate(s.Numerator, sign) / Evaluate(s.Denominator, sign);
            }
            sections[0] = new TransferFunction(sections[0].Numerator.Select(b => b / gain).ToArray(), sections[0].Denominator);
            return new FilterChain64(sections);
        }

        /// <summary>The polynomial c0 + c1·z⁻¹ + c2·z⁻² at z = 1 or z = -1.</summary>
        private static double Evaluate(double[] coefficients, double z)
        {
            double sum = 0, power = 1;
            foreach (double c in coefficients)
            {
                sum += c * power;
                power *= z;
            }
            return sum;
        }
    }
}
