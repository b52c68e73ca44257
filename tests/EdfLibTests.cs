using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using edfLib;
using Xunit;

namespace GardeVex.Tests
{
    using Math = System.Math;

    public class EdfLibTests
    {
        private static EDFData Open(string file)
        {
            var staticHeader = new EDFStaticHeader(file);
            return new EDFData(staticHeader, new EDFDynamicHeader(staticHeader));
        }

        private static string Write(double rate, string[] labels, double[][] volts)
        {
            var file = Path.Combine(TestData.NewFolder(), "rec.edf");
            TestData.WriteEdf(file, rate, labels, volts);
            return file;
        }

        [Fact]
        public void HeadersAndSamplesComeBackAsWrittenInPhysicalUnitsAlsoForAnAsymmetricRange()
        {
            var volts = TestData.Sine(2, 400, 250, 7, 100e-6, 2);
            var file = Write(250, new[] { "ECG", "EEG" }, volts);
            // Signal 1 gets the physical range 0..512 µV for the digital -2048..2048: values read 256 µV higher.
            using (var stream = File.OpenWrite(file))
            {
                stream.Seek(256 + 2 * 104 + 8, SeekOrigin.Begin);
                stream.Write(Encoding.ASCII.GetBytes("0       "));
                stream.Seek(256 + 2 * 112 + 8, SeekOrigin.Begin);
                stream.Write(Encoding.ASCII.GetBytes("512     "));
            }

            var culture = CultureInfo.CurrentCulture;
            EDFData data;
            try
            {
                // A decimal comma culture must not change how the record duration "0.16" reads.
                CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
                data = Open(file);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            data.ReadAllData();

            Assert.Equal(2, data.EDFStaticHeader.NumberOfSignals);
            Assert.Equal(10, data.EDFStaticHeader.NumberOfDataRecords);
            Assert.Equal(0.16, data.EDFStaticHeader.DurationOfDataRecords, 9);
            Assert.Equal(new[] { "ECG", "EEG" }, data.EDFDynamicHeader.Label);
            Assert.Equal(new[] { "uV", "uV" }, data.EDFDynamicHeader.PhysicalDimension);
            Assert.Equal(new[] { -256.0, 0 }, data.EDFDynamicHeader.PhysicalMinimum);
            Assert.Equal(new[] { 256.0, 512 }, data.EDFDynamicHeader.PhysicalMaximum);
            Assert.Equal(new[] { -2048, -2048 }, data.EDFDynamicHeader.DigitalMinimum);
            Assert.Equal(new[] { 40, 40 }, data.EDFDynamicHeader.NumberOfSamplesInEachDataRecord);
            for (int c = 0; c < 2; c++)
            {
                Assert.Equal(250, data.SignalDataValues[c].SampleRating, 9);
                Assert.Equal(400, data.SignalDataValues[c].Data.Length);
                for (int i = 0; i < 400; i++)
                    Assert.Equal(volts[c][i] * 1e6 + 256 * c, data.SignalDataValues[c].Data[i], 0.07);
            }

            // Display scales: 30 mm/s and 10 µV/mm at 96 dpi, in pixels per sample and per microvolt.
            var view = new ViewParams[2];
            data.UpdateVisualData(view, new ScalesContainer(), 4, 6);
            Assert.Equal(30 / 25.4 * 96 / 250, view[1].HorizontalScale, 9);
            Assert.Equal(96 / (10 * 25.4), view[1].VerticalScale, 9);

            // A file that is not there fails as such, not as a header of zeros.
            Assert.Throws<FileNotFoundException>(() => new EDFStaticHeader(Path.Combine(TestData.NewFolder(), "missing.edf")));
        }

        /// <summary>ECG in volts: a Gaussian R wave (sigma 12 ms, 200 µV) and a T wave 250 ms after it.</summary>
        private static double[] Ecg(double bpm, double rate, double seconds, List<double> beats)
        {
            var ecg = new double[(int)(seconds * rate)];
            for (double t = 0.5; t < seconds - 0.5; t += 60 / bpm)
                beats.Add(t);
            for (int i = 0; i < ecg.Length; i++)
            {
                foreach (var b in beats)
                {
                    double dr = i / rate - b, dt = dr - 0.25;
                    ecg[i] += 200e-6 * Math.Exp(-dr * dr / (2 * 0.012 * 0.012)) + 60e-6 * Math.Exp(-dt * dt / (2 * 0.04 * 0.04));
                }
            }
            return ecg;
        }

        [Fact]
        public void DetectQrsFindsOneGoodComplexPerBeatWithTheBeatIntervalAndAnAveragedComplex()
        {
            const double bpm = 72;
            const double rate = 250;
            var beats = new List<double>();
            var data = Open(Write(rate, new[] { "ECG" }, new[] { Ecg(bpm, rate, 20, beats) }));
            data.ReadAllData();

            var qrs = data.DetectQRS();

            // The filters settle within the first 2 s; from there on each beat has its good complex,
            // marked after the R wave, whose peak is the one found, not the T wave after it.
            Assert.Equal(beats.Count, qrs.Count);
            for (int k = 0; k < beats.Count; k++)
                if (beats[k] > 2)
                    Assert.True(qrs[k].IsGood && qrs[k].StartTime > beats[k] && Math.Abs(qrs[k].RPeak.Time - beats[k]) <= 1 / rate, "beat " + k);
            Assert.All(qrs.ReturnRRIntervals().Skip(5), v => Assert.Equal(60 / bpm, v, 1 / rate + 1e-9));
            // The 8 derived traces are appended to the signal list; the header keeps its own count.
            Assert.Equal(9, data.SignalDataValues.Count);
            Assert.Equal(1, data.EDFStaticHeader.NumberOfSignals);

            // Each good complex adds the 0.15 s before and 0.75 s after its peak: at the peak's index
            // the average is the mean peak amplitude of the complexes that end 0.9 s before the record does.
            var signal = data.ReturnSignal();
            var average = qrs.AverageAndAccumulate(signal, 0);
            int before = (int)(0.15 * rate);
            Assert.Equal(before + (int)(0.75 * rate), average.Length);
            var averaged = qrs.Where(q => q.IsGood && Math.Round(q.RPeak.Time * rate) + average.Length < signal.Length);
            Assert.Equal(averaged.Average(q => q.RPeak.Amplitude), average[before], 9);

            // One complex's window, on a signal that ends 10 samples after its peak: zeros past the end.
            int last = qrs.Count - 1, peak = (int)Math.Round(qrs[last].RPeak.Time * rate);
            var window = qrs.ReturnQRSToDoubleArray(signal.Take(peak + 10).ToArray(), last);
            Assert.Equal(average.Length, window.Length);
            Assert.Equal(qrs[last].RPeak.Amplitude, window.Max());
            Assert.Equal(0, window[^1]);
        }

        [Fact]
        public void ScrollingPastTheBufferReadsTheBlockHoldingTheRequestedSample()
        {
            // 4500 records of 40 samples; the buffer holds 1500 records.
            Func<int, double> value = i => 200e-6 * Math.Sin(2 * Math.PI * i / 7919.0);
            var data = Open(Write(250, new[] { "EEG" }, new[] { Enumerable.Range(0, 180000).Select(value).ToArray() }));
            data.ReadAllData();
            var samples = data.GetSignalData(0);

            // Into the middle of the file, then into its last records.
            foreach (var first in new[] { 70000, 170000 })
            {
                // A read still in progress makes the next request wait for a later call.
                var deadline = DateTime.UtcNow.AddSeconds(10);
                for (data.UpdateCurrentBlock(first, 1000); data.BlockPointer != first / 40 && DateTime.UtcNow < deadline; Thread.Sleep(10))
                    data.UpdateCurrentBlock(first, 1000);
                Assert.Equal(first / 40, data.BlockPointer);
                while (Math.Abs(samples[0] - value(first) * 1e6) > 0.07 && DateTime.UtcNow < deadline)
                    Thread.Sleep(10);
                Assert.Equal(value(first) * 1e6, samples[0], 0.07);
                Assert.Equal(value(first + 999) * 1e6, samples[999], 0.07);
            }

            // A screen that stays inside the loaded records reads nothing again.
            data.UpdateCurrentBlock(171000, 1000);
            Assert.Equal(170000 / 40, data.BlockPointer);

            // A file shorter than the buffer is held whole: scrolled to its end, with the screen
            // reaching past the buffer, nothing is read again.
            var shortData = Open(Write(250, new[] { "EEG" }, new[] { Enumerable.Range(0, 58000).Select(value).ToArray() }));
            shortData.ReadAllData();
            shortData.UpdateCurrentBlock(57960, 2205);
            Assert.False(shortData.IsAsyncReadInProgress);
            Assert.Equal(0, shortData.BlockPointer);
            Assert.Equal(value(57999) * 1e6, shortData.GetSignalData(0)[57999], 0.07);
        }
    }
}
