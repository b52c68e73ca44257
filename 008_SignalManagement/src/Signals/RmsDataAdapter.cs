/*
 * Wraps another adapter. Each read squares the child's samples, multiplies them by 1000 and runs
 * the result through a low-pass ButterworthFilter built for the child's sampling rate. Length and
 * label come from the child.
 */
namespace SignalManagement.Signals
{
    using GardeVex.Mathematics.Filters;

    public class RmsDataAdapter : DataAdapter<double>
    {
        private IDataAdapter<double> _childAdapter;
        private IFilter _lowPassFilter;

        public override int Length
        {
            get { return _childAdapter.Length; }
        }

        public RmsDataAdapter(IDataAdapter<double> childAdapter)
            : base(childAdapter.SamplingRate, childAdapter.ScaleToVolt, childAdapter.Label)
        {
            _childAdapter = childAdapter;
            // One filter is created per adapter and reused by every GetData call.
            _lowPassFilter = new ButterworthFilter(FilterTypeEnum.LowPass, 5, SamplingRate, 5.0);
        }

        public override void GetData(ref double[] outSamples, int offset = 0, int count = -1, double scaleVoltTo = 1)
        {
            _childAdapter.GetData(ref outSamples, offset, count, scaleVoltTo);
            for (var i = 0; i < outSamples.Length; i++)
            {
                // Example: a sample of 0.01 becomes 0.01*0.01*1000 = 0.1.
                outSamples[i] = outSamples[i]*outSamples[i]*1000;
            }
            _lowPassFilter.Process(ref outSamples);
        }
    }
}
