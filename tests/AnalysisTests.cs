/*
 * Checks the signal-analysis classes against synthetic signals sampled at 250 Hz: sines, a
 * Gaussian ECG model and a copy of it with a second R wave. Local helpers build these signals and
 * feed them in 40-sample blocks. Each test builds its own analyser or adapter and subscribes to
 * its events where it raises any. The tests then assert on the output, measured with ToneAmplitude
 * or compared through Tolerance, or on the events counted. The settings test subscribes to static
 * events and changes PPGSmoothing, so it unsubscribes and restores the default in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignalManagement.Analisys;
using SignalManagement.Signals;
using Xunit;

namespace GardeVex.Tests
{
    using Math = System.Math;

    public class AnalysisTests
    {
        /// <summary>
        /// Sample rate in Hz for every synthetic signal and every analyser here, so a 40-sample
        /// block spans 160 ms.
        /// </summary>
        private const double Rate = 250;

        /// <summary>Amplitude of the hz component of data[from..], over whole periods.</summary>
        private static double ToneAmplitude(double[] data, int from, double hz)
        {
            // a and b correlate the data with a sine and a cosine of the tone. Phases come from
            // the absolute index i, so they line up with the generators. For a tone of amplitude A
            // over whole periods, the sum a² + b² equals (A·n/2)², and the result is A. For
            // example, samples 4500..4999 at 5 Hz are 2 s, or 10 whole periods, so the sum is 250A
            // and the result is 2·250A/500 = A.
            double a = 0, b = 0;
            int n = data.Length - from;
            for (int i = from; i < data.Length; i++)
            {
                a += data[i] * Math.Sin(2 * Math.PI * hz * i / Rate);
                b += data[i] * Math.Cos(2 * Math.PI * hz * i / Rate);
            }
            return 2 * Math.Sqrt(a * a + b * b) / n;
        }

        [Fact]
        public void BpmFilterChainKeepsTheLowToneRemovesHighToneAndHumInBlocksAndAtOnceAlike()
        {
            // 5 Hz signal, 100 Hz (above the 40 Hz low-pass) and 50 Hz mains hum, 1 mV each, 20 s.
            var input = Enumerable.Range(0, 5000).Select(i => 1e-3 * (Math.Sin(2 * Math.PI * 5 * i / Rate) +
                Math.Sin(2 * Math.PI * 100 * i / Rate) + Math.Sin(2 * Math.PI * 50 * i / Rate))).ToArray();

            // AddData takes the array by ref, so a clone is passed. The assert at 410 then shows
            // that neither the array reference nor its contents were changed.
            var whole = (double[])input.Clone();
            var atOnce = new BpmAnalisys(Rate).AddData(ref whole);
            var inBlocks = new BpmAnalisys(Rate);
            var blocks = new double[input.Length];
            // Each block's output has the block's length, so CopyTo at the same offset rebuilds a
            // full-length result.
            for (int offset = 0; offset < input.Length; offset += 40)
            {
                var block = input.Skip(offset).Take(40).ToArray();
                inBlocks.AddData(ref block).CopyTo(blocks, offset);
            }

            Assert.Equal(input, whole);
            // The block-wise output must match the one-shot output to 1e-12. This holds only if
            // the filter carries its state across AddData calls.
            Assert.True(atOnce.Zip(blocks, (a, b) => Math.Abs(a - b)).Max() < 1e-12);
            // Measured over the last 500 samples, after 18 s of settling. The 5 Hz tone must keep
            // 95–102 % of its 1 mV, and the 100 Hz and 50 Hz tones must fall below 1 % of it.
            Assert.InRange(ToneAmplitude(atOnce, 4500, 5), 0.95e-3, 1.02e-3);
            Assert.True(ToneAmplitude(atOnce, 4500, 100) < 1e-5);
            Assert.True(ToneAmplitude(atOnce, 4500, 50) < 1e-5);
        }

        /// <summary>ECG in volts: a Gaussian R wave (sigma 12 ms) and a T wave 250 ms after it.</summary>
        private static double[] Ecg(double bpm, double seconds, double amplitude, out List<int> beats)
        {
            // Beats start at 0.5 s and repeat every 60/bpm seconds, rounded to a sample. At 72 bpm
            // the spacing is 208.33 samples: 125, 333, 542, and so on, 24 beats in 20 s.
            var data = new double[(int)(seconds * Rate)];
            beats = new List<int>();
            for (double t = 0.5; t < seconds; t += 60 / bpm)
                beats.Add((int)Math.Round(t * Rate));
            for (int i = 0; i < data.Length; i++)
            {
                double t = i / Rate;
                foreach (var b in beats)
                {
                    // dr is the time from this beat's R peak, and dt the time from its T wave.
                    // With sigma 12 ms, the R wave is about 3 samples wide; the T wave has sigma
                    // 40 ms and 0.3 of the amplitude.
                    double dr = t - b / Rate, dt = dr - 0.25;
                    data[i] += amplitude * (Math.Exp(-dr * dr / (2 * 0.012 * 0.012)) + 0.3 * Math.Exp(-dt * dt / (2 * 0.04 * 0.04)));
                }
            }
            return data;
        }

        /// <summary>The lead with a second, smaller R wave 120 ms after each beat, within the ECG's 150 ms skip.</summary>
        private static double[] Notched(double[] ecg)
        {
            // A 30-sample delay is 120 ms at 250 Hz. The first 30 samples get no echo.
            return ecg.Select((v, i) => v + (i >= 30 ? 0.6 * ecg[i - 30] : 0)).ToArray();
        }

        private static void FeedInBlocks(Func<double[], double[]> addData, double[] data)
        {
            // The last block may be shorter than 40. The analysers' output is discarded, because
            // these tests look only at events.
            for (int offset = 0; offset < data.Length; offset += 40)
                addData(data.Skip(offset).Take(40).ToArray());
        }

        [Fact]
        public void BpmAnalisysReportsTheHeartRateOfAnEcgFedInBlocks()
        {
            const double bpm = 72;
            // The detector negates its input by default, so the lead is fed reversed.
            var ecg = Ecg(bpm, 20, 1.5e-3, out var beats).Select(v => -v).ToArray();
            foreach (var signal in new[] { ecg, Notched(ecg) })
            {
                var analysis = new BpmAnalisys(Rate);
                var events = new List<BpmEvent>();
                analysis.NewBpmEvent += events.Add;
                FeedInBlocks(block => analysis.AddData(ref block), signal);

                // 24 beats are in the signal, so at least 21 events are required; up to 3 beats
                // may go unreported.
                Assert.True(events.Count >= beats.Count - 3);
                Assert.All(events, e => Assert.InRange(e.Bpm, bpm - 1, bpm + 1));
                // Each reported sample must lie within 2 samples (8 ms) of a true R peak. For the
                // notched lead, this means the echo 30 samples later is never reported as a beat.
                Assert.All(events, e => Assert.Contains(beats, b => Math.Abs(b - e.SampleNumber) <= 2));
            }
        }

        [Fact]
        public void BpmAnalisysRaisesNothingOnAFlatOrTooSmallSignal()
        {
            // An all-zero signal, and the same ECG model at 0.15 mV, a tenth of the amplitude the
            // previous test detects.
            foreach (var signal in new[] { new double[5000], Ecg(72, 20, 0.15e-3, out _).Select(v => -v).ToArray() })
            {
                var analysis = new BpmAnalisys(Rate);
                int count = 0;
                analysis.NewBpmEvent += e => count++;
                FeedInBlocks(block => analysis.AddData(ref block), signal);
                Assert.Equal(0, count);
            }
        }

        [Fact]
        public void RespirationPulseWaveAndConfiguredEcgPresetsDetectTheirOwnRates()
        {
            // 60 s of a sine with perMinute cycles per minute, 15000 samples in all.
            Func<double, double, double[]> sine = (perMinute, amplitude) => Enumerable.Range(0, (int)(60 * Rate))
                .Select(i => amplitude * Math.Sin(2 * Math.PI * perMinute / 60 * i / Rate)).ToArray();

            var resp = new BpmAnalisys(Rate);
            resp.ConfigForResp();
            var ppg = new BpmAnalisys(Rate);
            ppg.ConfigForPPG();
            var ecg2 = new BpmAnalisys2(Rate);
            ecg2.Config(0.2, 40, 30, 150, 0.25, 4, BpmAnalisys2.AnalysisPreset.ECG);
            // A separate instance from ecg2 with the same configuration, so the notched case
            // starts with fresh state.
            var notched = new BpmAnalisys2(Rate);
            notched.Config(0.2, 40, 30, 150, 0.25, 4, BpmAnalisys2.AnalysisPreset.ECG);

            // The subscribe and add delegates let one loop drive both analyser classes.
            var cases = new (double rate, Action<Action<BpmEvent>> subscribe, Func<double[], double[]> add, double[] data)[]
            {
                (15, h => resp.NewBpmEvent += h, b => resp.AddData(ref b), sine(15, 0.5e-3)),
                (60, h => ppg.NewBpmEvent += h, b => ppg.AddData(ref b), sine(60, 1e-3)),
                (120, h => ecg2.NewBpmEvent += h, b => ecg2.AddData(ref b), Ecg(120, 20, 1.5e-3, out _).Select(v => -v).ToArray()),
                (72, h => notched.NewBpmEvent += h, b => notched.AddData(ref b), Notched(Ecg(72, 20, 1.5e-3, out _).Select(v => -v).ToArray())),
            };
            foreach (var c in cases)
            {
                var events = new List<BpmEvent>();
                c.subscribe(events.Add);
                FeedInBlocks(c.add, c.data);
                // The expected count is rate × seconds / 60, less 4. For example, respiration at
                // 15/min over 60 s expects 15 and needs at least 11; ECG at 120 bpm over 20 s
                // expects 40 and needs 36. The message reports the rate and the count on failure.
                Assert.True(events.Count >= c.rate * c.data.Length / Rate / 60 - 4, c.rate + ": " + events.Count);
                Assert.All(events, e => Assert.InRange(e.Bpm, c.rate * 0.97, c.rate * 1.03));
            }
        }

        [Fact]
        public void FilterRRMergesASplitBeatReplacesALongOneAndSmoothsWithoutScaling()
        {
            var rr = new[] { 0.8, 0.8, 0.4, 0.4, 0.8, 0.8, 1.6, 1.0, 0.8, 0.8 };
            // With smoothing factor 1, the merged series comes back unsmoothed. With factor 2,
            // each inner value becomes the mean of itself and its two neighbours, and the ends
            // stay. For example, (0.8 + 0.8 + 0.9)/3 = 2.5/3, (0.8 + 0.9 + 1.0)/3 = 0.9 and (0.9 +
            // 1.0 + 0.8)/3 = 0.9.
            var filter = new FilterRR();

            // 0.4 + 0.4 becomes one 0.8; 1.6 becomes the mean of its neighbours 0.8 and 1.0.
            Assert.Equal(new[] { 0.8, 0.8, 0.8, 0.8, 0.8, 0.9, 1.0, 0.8, 0.8 }, filter.doFilter(rr, 0.9, 1), new Tolerance());
            // The default smoothing factor 2 averages three neighbours.
            Assert.Equal(new[] { 0.8, 0.8, 0.8, 0.8, 2.5 / 3, 0.9, 0.9, 0.8, 0.8 },
                filter.doFilter(rr, 0.9, AnalysisCommonSettings.ECGSmoothingDefault), new Tolerance());
        }

        /// <summary>
        /// Compares doubles within an absolute 1e-9. GetHashCode returns one constant, so values
        /// that Equals calls equal never hash apart.
        /// </summary>
        private class Tolerance : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-9; }
            public int GetHashCode(double value) { return 0; }
        }

        [Fact]
        public void ArtifactChannelFlagsEyeMovementAndMuscleNoiseEachByItsBand()
        {
            // 4 s blocks in volts: 20 µV alpha; a 150 µV slow eye swing; 3 × 40 µV of 23-33 Hz muscle noise.
            Func<Func<double, double>, double[]> block = f => Enumerable.Range(0, (int)(4 * Rate)).Select(i => f(i / Rate)).ToArray();
            Func<double, double> alpha = t => 20e-6 * Math.Sin(2 * Math.PI * 10 * t);
            var clean = block(alpha);
            var eye = block(t => alpha(t) + 150e-6 * Math.Sin(2 * Math.PI * 0.5 * t));
            var muscle = block(t => alpha(t) + 40e-6 * (Math.Sin(2 * Math.PI * 23 * t) + Math.Sin(2 * Math.PI * 29 * t + 1) + Math.Sin(2 * Math.PI * 33 * t + 2)));
            // The copy is compared at 549 to show that Validate leaves its input array unchanged.
            // Each check uses a new ArtifactChannel, so no state passes from one block to the
            // next.
            var muscleCopy = (double[])muscle.Clone();

            ArtifactStatus status;
            Assert.True(new ArtifactChannel(Rate).Validate(clean, out status));
            Assert.Equal(ArtifactStatus.None, status);
            Assert.False(new ArtifactChannel(Rate).Validate(eye, out status));
            Assert.Equal(ArtifactStatus.EOG, status);
            Assert.False(new ArtifactChannel(Rate).Validate(muscle, out status));
            Assert.Equal(ArtifactStatus.EMG, status);
            Assert.Equal(muscleCopy, muscle);
        }

        [Fact]
        public void AnalysisSettingsClampToTheirRangeAndNotifyOnlyOnChange()
        {
            var settings = new AnalysisCommonSettings();
            var changed = new List<string>();
            bool? ratsGlobal = null;
            int some = 0;
            EventHandler someHandler = (s, e) => some++;
            EventHandler<GardeVex.Classes.EventArguments.CustomEventArgs<bool>> ratsHandler = (s, e) => ratsGlobal = e.Value;
            settings.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            AnalysisCommonSettings.SomePropertyChanged += someHandler;
            AnalysisCommonSettings.ECGForRatsGlobalChanged += ratsHandler;
            try
            {
                // 25 clamps to the maximum, and notifies. 12 then clamps to the same maximum, so
                // nothing changes and nothing is raised. 0 clamps to the minimum and notifies
                // again. Together with ECGForRats, that gives three property names and three
                // SomePropertyChanged calls.
                settings.PPGSmoothing = 25;
                settings.PPGSmoothing = 12;
                Assert.Equal(AnalysisCommonSettings.PPGSmoothingMaximum, settings.PPGSmoothing);
                settings.PPGSmoothing = 0;
                Assert.Equal(AnalysisCommonSettings.PPGSmoothingMinimum, settings.PPGSmoothing);
                settings.ECGForRats = true;
                Assert.Equal(new[] { "PPGSmoothing", "PPGSmoothing", "ECGForRats" }, changed);
                Assert.Equal(3, some);
                Assert.True(ratsGlobal);
            }
            finally
            {
                settings.PPGSmoothing = AnalysisCommonSettings.PPGSmoothingDefault;
                AnalysisCommonSettings.SomePropertyChanged -= someHandler;
                AnalysisCommonSettings.ECGForRatsGlobalChanged -= ratsHandler;
            }
        }

        [Fact]
        public void DataAdaptersScaleTheirSamplesTakeDifferencesAndGiveTheMeanSquareEnvelope()
        {
            // Samples stored in microvolts.
            var g1 = new SimpleDoubleDataAdapter(Rate, 1e-6, "C3");
            var g2 = new SimpleDoubleDataAdapter(Rate, 1e-6, "A1");
            g1.AddData(new[] { 100.0, 200.0, 300.0 });
            g2.AddData(new[] { 10.0, 20.0, 30.0 });

            double[] millivolts = null;
            // Offset 0, count -1 and unit 1e-3 give each value × 1e-6 / 1e-3, for example 100 →
            // 0.1 mV. GetSample at 597 returns plain volts.
            g1.GetData(ref millivolts, 0, -1, 1e-3);
            Assert.Equal(new[] { 0.1, 0.2, 0.3 }, millivolts, new Tolerance());
            IDataAdapter<double> asInterface = g1;
            Assert.Equal(200e-6, asInterface.GetSample(1), 12);

            // The sample-by-sample difference g1 − g2, for example (100 − 10) µV = 90 µV.
            var reference = new ReferenceDoubleDataAdapter(g1, g2, "C3-A1");
            var difference = new double[3];
            reference.GetData(ref difference);
            Assert.Equal(new[] { 90e-6, 180e-6, 270e-6 }, difference, new Tolerance());
            // No array takes everything from the offset, or count samples; a longer array gets what remains.
            double[] rest = null, two = null, longer = new double[5];
            reference.GetData(ref rest, 1);
            reference.GetData(ref two, 0, 2);
            reference.GetData(ref longer, 1);
            Assert.Equal(new[] { 180e-6, 270e-6 }, rest, new Tolerance());
            Assert.Equal(new[] { 90e-6, 180e-6 }, two, new Tolerance());
            Assert.Equal(new[] { 180e-6, 270e-6 }, longer, new Tolerance());
            Assert.Equal(180e-6, reference.GetSample(1), 12);

            // A channel keeps about its newest 10000 samples, also after a block longer than that.
            var held = new SimpleDoubleDataAdapter(Rate, 1, "Long");
            // 12002 samples in total, so keeping 10000 leaves 2002 at index 0 and the newest
            // value, 12001, at index 9999.
            held.AddData(Enumerable.Range(0, 12000).Select(i => (double)i).ToArray());
            held.AddData(new[] { 12000.0, 12001.0 });
            Assert.Equal(10000, held.Length);
            Assert.Equal(12001, held.GetSample(9999));

            // A 10 Hz sine of 100 µV, read in volts, has the mean square 1000 · (100e-6)² / 2 after the 5 Hz smoothing.
            var sine = new SimpleDoubleDataAdapter(Rate, 1e-6, "EMG");
            // 1000 samples are 4 s, or 40 periods. The mean square (100e-6)²/2 = 5e-9 V², times
            // 1000, gives 5e-6.
            sine.AddData(Enumerable.Range(0, 1000).Select(i => 100 * Math.Sin(2 * Math.PI * 10 * i / Rate)).ToArray());
            double[] envelope = null;
            new RmsDataAdapter(sine).GetData(ref envelope);
            Assert.Equal(1000, envelope.Length);
            // The last 250 samples, after the smoothing has settled. Both the minimum and the
            // maximum must be within 2 % of 5e-6, so the envelope is flat there.
            Assert.InRange(envelope.Skip(750).Min(), 0.98 * 5e-6, 1.02 * 5e-6);
            Assert.InRange(envelope.Skip(750).Max(), 0.98 * 5e-6, 1.02 * 5e-6);
        }
    }
}
