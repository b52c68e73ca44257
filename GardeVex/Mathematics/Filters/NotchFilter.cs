using NWaves.Filters.Base64;
using NWaves.Filters.Fda;

namespace GardeVex.Mathematics.Filters
{
    /// <summary>
    /// Second-order notch that removes the centre frequency (Hz); width is its -3 dB band width
    /// (Hz). Every kind it is given is a band stop.
    /// </summary>
    public class NotchFilter : Filter
    {
        public NotchFilter(FilterTypeEnum kind, double sampleRate, double centre = 50, double width = 3)
            : base(new IirFilter64(DesignFilter.IirNotch(centre / sampleRate, centre / width)))
        {
        }
    }
}
