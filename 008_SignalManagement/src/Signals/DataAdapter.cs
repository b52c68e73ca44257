/*
 * Base class for sample sources. It holds an array of samples with a sampling rate, a volt scale
 * and a label, and copies ranges out through GetData. Derived adapters override Length and GetData
 * to take their samples from elsewhere, and GetSample reads through GetData, so it follows those
 * overrides. Reset does nothing here and is left for subclasses.
 */
namespace SignalManagement.Signals
{
    using System;

    public abstract class DataAdapter<T> : IDataAdapter<T>
    {
        internal virtual event AddedDataEventHandler AddDataEvent;

        /// <summary>
        /// Null until AddData is called, so the base Length and GetData need AddData first.
        /// </summary>
        protected T[] Buffer;

        protected DataAdapter(double samplingRate, double scaleToVolt, string label)
        {
            SamplingRate = samplingRate;
            ScaleToVolt = scaleToVolt;
            Label = label;
        }

        /// <summary>
        /// частота дискретизации
        /// </summary>
        public double SamplingRate { get; protected set; }

        /// <summary>
        /// Масштаб для преобразования ед. измерения сигнала в вольты.
        /// чтобы получить signalInVolt(gain) = signalInVolt * scaleToVolt
        /// </summary>
        public double ScaleToVolt { get; protected set; }

        /// <summary>
        /// Название канала
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Номер канала сигнала
        /// </summary>
        public int Index { get; set; }

        public virtual int Length
        {
            get { return Buffer.Length; }
        }

        public virtual void AddData(T[] inSamples)
        {
            // Replaces the earlier samples with a copy rather than appending to them.
            Buffer = new T[inSamples.Length];
            Array.Copy(inSamples, Buffer, inSamples.Length);
        }

        public virtual void GetData(ref T[] outSamples, int offset = 0, int count = -1, 
            double scaleVoltTo = 1)
        {
            offset = offset < 0 ? 0 : offset;
            // An offset equal to Length is allowed and copies nothing.
            if (offset > Buffer.Length)
            {
                outSamples = null;
                throw new ArgumentOutOfRangeException("Parameter offset = {0} be more than Buffer length = {1}",
                    offset, Buffer.Length.ToString());
            }

            // With a negative count, a null outSamples gets everything from offset. Otherwise the
            // length of outSamples is used, cut at the end. Example: 100 samples, offset 90, an
            // array of 20 becomes a new array of 10.
            if (count < 0)
            {
                if (outSamples==null)
                {
                    count = Buffer.Length - offset;
                    outSamples = new T[count];
                }
                else
                {
                    if (offset + outSamples.Length > Buffer.Length)
                    {
                        outSamples = new T[Buffer.Length - offset];
                    }
                    count = outSamples.Length;
                }
            }
            else if (offset + count > Buffer.Length)
            {
                // An explicit count that runs past the end is cut, and outSamples is replaced by a
                // new array of that size.
                count = Buffer.Length - offset;
                outSamples = new T[count];
            }
            else if (outSamples == null)
            {
                outSamples = new T[count];
            }

            // If outSamples is longer than count, only its first count elements are written.
            Array.Copy(Buffer, offset, outSamples, 0, count);
        }

        /// <summary>
        /// Read through GetData, so adapters that keep their samples elsewhere than Buffer give
        /// theirs.
        /// </summary>
        public virtual T GetSample(int offset, double scaleTo = 1)
        {
            var sample = new T[1];
            GetData(ref sample, offset, 1, scaleTo);
            return sample[0];
        }

        public virtual void Reset()
        {
        }
    }
}
