/*
 * Generic store for one labelled signal: samples are appended in arrays, read back by offset and
 * count with a scale factor, and cleared by Reset.
 */
using System;

namespace SignalManagement.Signals
{
    internal delegate void AddedDataEventHandler(int offset, int count);
    public interface IDataAdapter<T>
    {
        double SamplingRate { get; }
        double ScaleToVolt { get; }
        int Length { get; }
        string Label
        {
            get;
            set;
        }
        int Index
        {
            get;
            set;
        }
        void AddData(T[] inSamples);
        /// <summary>
        /// The output array is passed by ref so an implementation may replace it.
        /// </summary>
        void GetData(ref T[] outSamples, int offset = 0, int count = -1, double scaleVoltTo = 1);
        T GetSample(int offset, double scaleTo = 1);
        void Reset();    
    }
}
