/*
 * A channel of doubles backed by a growing List. Samples are appended in blocks and read back with
 * a change of volt scale. AddData drops the oldest samples once the list holds more than 10000,
 * then raises AddDataEvent with the new block's start index and length, so listeners can read just
 * that range. GetData and GetSample multiply stored values by ScaleToVolt divided by the requested
 * scale.
 */
namespace SignalManagement.Signals
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class SimpleDoubleDataAdapter : DataAdapter<double>
    {
        /// <summary>
        /// Overrides the base event; both AddData overloads raise this one.
        /// </summary>
        internal override event AddedDataEventHandler AddDataEvent;

        public override int Length
        {
            get { return _buffer.Count; }
        }

        private readonly List<double> _buffer = new List<double>();

        public SimpleDoubleDataAdapter(double samplingRate, double scaleToVolt, string label)
            : base(samplingRate, scaleToVolt, label)
        {
        }

        public override void AddData(double[] inSamples)
        {
            try
            {
                // Above 10000 samples, the oldest are dropped so that 10000 remain with the new
                // block; a block of 10000 or more replaces them all. Example: 10001 held and 50
                // added leaves 10000.
                if (_buffer.Count > 10000)
                {
                    var k = _buffer.Count - 10000 + inSamples.Length;
                    if (k > 0)
                    {
                        _buffer.RemoveRange(0, Math.Min(k, _buffer.Count));
                    }
                }
                // Taken after trimming, so it indexes the current list.
                var writedStartPosition = _buffer.Count;
                _buffer.AddRange(inSamples);
                if (AddDataEvent != null)
                {
                    AddDataEvent.Invoke(writedStartPosition, inSamples.Length);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Converts ints to doubles and does no trimming.
        /// </summary>
        public void AddData(int[] inSamles)
        {
            var writedStartPosition = _buffer.Count;
            _buffer.AddRange(inSamles.Select(element => (double) element));
            if (AddDataEvent != null)
            {
                AddDataEvent.Invoke(writedStartPosition, inSamles.Length);
            }
        }

        public override void GetData(ref double[] outSamples, int offset = 0, int count = -1, double scaleVoltTo = 1)
        {
            offset = offset < 0 ? 0 : offset;
            if (offset > _buffer.Count)
            {
                outSamples = null;
                throw new ArgumentOutOfRangeException("Parameter offset = " + offset +
                                                      " be more than Buffer length = " + _buffer.Count.ToString());
            }
            // A count of -1 means the length of outSamples, or everything from offset when it is
            // null. GetRange throws if offset+count passes the end.
            if (count == -1)
            {
                count = outSamples != null ? outSamples.Length : _buffer.Count - offset;
            }
            // Copies into a new array, which replaces whatever outSamples held.
            outSamples = _buffer.GetRange(offset, count).ToArray();
            if (ScaleToVolt != scaleVoltTo)
            {
                // Example: ScaleToVolt 0.001 with scaleVoltTo 1 gives k = 0.001, so 500 becomes
                // 0.5. When the two scales are equal, no multiplication is done.
                var k = ScaleToVolt/scaleVoltTo;
                for (var i = 0; i < outSamples.Length; i++)
                    outSamples[i] *= k;
            }
        }

        public override double GetSample(int offset, double scaleVoltTo = 1)
        {
            if (offset < 0 )
                offset = 0;
            // An offset past the end returns the last sample. On an empty list the index becomes
            // -1 and the List indexer throws ArgumentOutOfRangeException.
            if (offset >= Length)
                offset = Length - 1;

            return _buffer[offset]*ScaleToVolt/scaleVoltTo;
        }

        public override void Reset()
        {
            base.Reset();
            // Empties the list without raising AddDataEvent.
            _buffer.Clear();
        }

        public override string ToString()
        {
            return "simple double adapter with index: " + Index;
        }
    }
}
