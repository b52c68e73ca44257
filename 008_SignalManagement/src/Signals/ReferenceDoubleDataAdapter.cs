/*
 * Presents the sample-by-sample difference of two adapters, g1 minus g2, as one channel, and
 * either input may be null. The constructor takes the sampling rate and ScaleToVolt from g1, or
 * from g2 when g1 is null, and rejects inputs whose rates differ. Length and GetData use the
 * shorter input's length. GetData reads each input through that input's own GetData before
 * combining them.
 */
namespace SignalManagement.Signals
{
    using System;
    using System.Linq;

    public class ReferenceDoubleDataAdapter : DataAdapter<double>
    {
        /// <summary>
        /// Another name for ScaleToVolt, readable and writable from outside.
        /// </summary>
        public double Scale
        {
            get { return ScaleToVolt; }
            set { ScaleToVolt = value; }
        }

        private IDataAdapter<double> _g1;

        private IDataAdapter<double> _g2;

        public override int Length
        {
            get
            {
                // Both inputs present gives the shorter length, one gives its length, neither
                // gives 0.
                return
                    _g1 != null && _g2 != null
                        ? Math.Min(_g1.Length, _g2.Length)
                        : _g1 == null && _g2 != null
                            ? _g2.Length
                            : _g2 == null && _g1 != null
                                ? _g1.Length
                                : 0;
            }
        }

        public ReferenceDoubleDataAdapter(IDataAdapter<double> g1, IDataAdapter<double> g2, string label)
            : base(g1 != null ? g1.SamplingRate : g2 != null ? g2.SamplingRate : 0, 1, label)
        {
            // Rates are compared only when both inputs are present.
            if (g1!=null && g2!=null && g1.SamplingRate != g2.SamplingRate)
            {
                throw new Exception("Input DataAdapters hasn't same SamplingRate");
            }
            _g1 = g1;
            _g2 = g2;
            if (g1 != null)
            {
                // ScaleToVolt comes from g1 even when g2's scale differs.
                ScaleToVolt = g1.ScaleToVolt;
            }
            else if (g2 != null)
            {
                ScaleToVolt = g2.ScaleToVolt;
            }
        }

        public override void GetData(ref double[] outSamples, int offset = 0, int count = -1, double scaleVoltTo=1)
        {
            offset = offset < 0 ? 0 : offset;
            var buffLenght =
                _g1 != null && _g2 != null
                    ? Math.Min(_g1.Length, _g2.Length)
                    : _g1 == null && _g2 != null
                        ? _g2.Length
                        : _g2 == null && _g1 != null
                            ? _g1.Length
            : 0;
            if(_g1 == null && _g2 == null)
            {
                outSamples = null;
                return;
            }

            // Unlike the base class, an offset at or past the end returns null instead of
            // throwing.
            if (offset >= buffLenght)
            {
                outSamples = null;
                return;
            }

            // As in the base class: a negative count takes the length of outSamples, or everything
            // from offset when it is null, and a null array or one that would run past the end is
            // replaced by a new one, cut at the end.
            if (count < 0)
                count = outSamples != null ? outSamples.Length : buffLenght - offset;
            if (outSamples == null || offset + count > buffLenght)
            {
                count = Math.Min(count, buffLenght - offset);
                outSamples = new double[count];
            }

            // With only g2 the output is 0 - g2.
            if (_g1 == null && _g2 != null)
            {
                _g2.GetData(ref outSamples, offset, count, scaleVoltTo);
                // Each value is negated into a new array.
                outSamples = outSamples.Select(element => -element).ToArray();
            }
            else if (_g1 != null && _g2 == null)
            {
                // The input's result is passed through unchanged, scaled by the input itself with
                // scaleVoltTo.
                _g1.GetData(ref outSamples, offset, count, scaleVoltTo);
            }
            else
            {
                // Both inputs are read at the default scale of 1, and their difference is divided
                // by scaleVoltTo. Example: 1.5 - 0.5 with scaleVoltTo 2 gives 0.5.
                var refBuffer = new double[count];
                var thisBuffer = new double[count];
                _g1.GetData(ref thisBuffer, offset, count);
                _g2.GetData(ref refBuffer, offset, count);
                for (var i = 0; i < count; i++)
                {
                    outSamples[i] = (thisBuffer[i] - refBuffer[i])/scaleVoltTo;
                }
            }
        }

        public override string ToString()
        {
            return "ref with g1: {" + _g1 + "} and g2: {" + _g2 + "}";
        }
    }
}
