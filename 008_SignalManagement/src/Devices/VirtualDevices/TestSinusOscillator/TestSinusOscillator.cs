/*
 * Synthetic device for tests that produces 37 identical channels at 1000 samples per second. While
 * started, a thread builds a block every _interval milliseconds and raises NewDataEvent. Each
 * sample is the sum of one sine per entry of FrequenciesOfSins, all with the same Amplitude.
 * _duration carries the block start time, so consecutive blocks join without a phase jump.
 */
using System;
using System.Threading;
using System.Windows;

namespace SignalManagement.Devices.VirtualDevices.TestSinusOscillator
{
    /// <summary>
    /// Device for test purposes
    /// </summary>
    public class TestSinusOscillator :Device
    {
        protected static DeviceHelper _helper;

        public double Amplitude { get; set; }
        public double[] FrequenciesOfSins { get; set; }

        public static DeviceHelper Helper
        {
            get { return _helper ?? (_helper = DeviceHelper.CreateInstance(DeviceType.TestSinusOscillator)); }
        }

        public TestSinusOscillator()
            : base(DeviceType.TestSinusOscillator)
        {
            RateEeg = 1000;
            NumberEEG = 37;
            NumberAUX = 0;
            Amplitude = 30e-6;
            FrequenciesOfSins = new[] { 1.0 };
            _isReady = true;
        }

        public override void Start()
        {
            base.Start();
            var thread = new Thread(ReceiveData) { Name = "second" };
            thread.Start();
        }
        public override void Dispose()
        {

        }

        protected override void ReceiveData(object duration)
        {
            while (_isStarted)
            {
                double[][] data = null;
                // Recomputed on each pass, so a change to _interval takes effect in the next
                // block; 100 ms at 1000 Hz gives 100 samples.
                var samplesNumber = (int)(_interval * RateEeg / 1000);
                try
                {
                    data = new double[NumberEEG][];
                    for (int i = 0; i < data.Length; i++)
                    {
                        data[i] = new double[samplesNumber];
                        for (int j = 0; j < data[i].Length; j++)
                        {
                            for (int k = 0; k < FrequenciesOfSins.Length; k++)
                            {
                                // The time in seconds is the block start plus the sample offset:
                                // with _duration at 100 ms, sample 5 sits at 0.105 s.
                                data[i][j] += Amplitude * Math.Sin(2 * Math.PI * FrequenciesOfSins[k] * (_duration / 1000.0 + j / RateEeg));
                            }
                        }
                    }
                    _duration += _interval;
                }
                catch (Exception)
                {
                    // Any failure while building the block emits this fixed one-channel,
                    // three-sample block instead.
                    data = new[] { new[] { 0.0, 10, 100 } };
                }
                finally
                {
                    if (data != null)
                        OnNewDataEvent((double[][])data.Clone());
                    Thread.Sleep(_interval);
                }
            }
        }

        public override string ToString()
        {
            return "Sinus Oscillator";
        }

        /// <summary>
        /// The rate is fixed at 1000 by the constructor, so requests to change it are ignored.
        /// </summary>
        public override void SetFrequency(double samplingRate)
        {
            
        }
    }
}
