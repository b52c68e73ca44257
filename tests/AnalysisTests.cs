using System;
using System.Linq;
using SignalManagement.Analisys;
using Xunit;

namespace GardeVex.Tests
{
    public class AnalysisTests
    {
        private const double Rate = 250;

        /// <summary>Amplitude of the hz component of data[from..], over whole periods.</summary>
        private static double ToneAmplitude(double[] data, int from, double hz)
        {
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

            var whole = (double[])input.Clone();
            var atOnce = new BpmAnalisys(Rate).AddData(ref whole);
            var inBlocks = new BpmAnalisys(Rate);
            var blocks = new double[input.Length];
            for (int offset = 0; offset < input.Length; offset += 40)
            {
                var block = input.Skip(offset).Take(40).ToArray();
                inBlocks.AddData(ref block).CopyTo(blocks, offset);
            }

            Assert.Equal(input, whole);
            Assert.True(atOnce.Zip(blocks, (a, b) => Math.Abs(a - b)).Max() < 1e-12);
            Assert.InRange(ToneAmplitude(atOnce, 4500, 5), 0.95e-3, 1.02e-3);
            Assert.True(ToneAmplitude(atOnce, 4500, 100) < 1e-5);
            Assert.True(ToneAmplitude(atOnce, 4500, 50) < 1e-5);
        }
    }
}
