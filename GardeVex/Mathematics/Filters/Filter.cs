using NWaves.Filters.Base64;

namespace GardeVex.Mathematics.Filters
{
    /// <summary>
    /// Base of the filters: runs the samples through a double-precision NWaves filter that keeps
    /// its state between calls.
    /// </summary>
    public abstract class Filter : IFilter
    {
        private readonly IOnlineFilter64 _filter;

        protected Filter(IOnlineFilter64 filter)
        {
            _filter = filter;
        }

        public void Process(ref double[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = _filter.Process(data[i]);
            }
        }

        public void Process(ref double[] input, ref double[] output, int count)
        {
            if (count < 0)
            {
                count = input.Length;
            }
            if (output == null)
            {
                output = new double[count];
            }
            for (int i = 0; i < count; i++)
            {
                output[i] = _filter.Process(input[i]);
            }
        }
    }
}
