/*
 * Test helpers: a fresh folder per call, and reproducible noisy sine data that WriteEdf stores as
 * an EDF file by calling EdfWriter's StartWrite, AppendData and EndWrite in that order.
 */
using System;
using System.IO;
using SignalManagement.Devices;

namespace GardeVex.Tests
{
    /// <summary>Test folders and synthetic signals, written through the program's own EdfWriter.</summary>
    public static class TestData
    {
        public static string NewFolder(string name = "data")
        {
            // The GUID in N form is 32 hex digits, which gives each call its own folder under the
            // temp path; the folders are not removed.
            var folder = Path.Combine(Path.GetTempPath(), "gv-tests-" + Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>channels × samples of a sine in volts with a little noise, each channel its own phase.</summary>
        public static double[][] Sine(int channels, int samples, double rate, double hz, double amplitudeVolts, int seed)
        {
            var random = new Random(seed);
            var data = new double[channels][];
            for (int c = 0; c < channels; c++)
            {
                data[c] = new double[samples];
                // Each channel takes one random draw for its phase, then one per sample for noise
                // within ±10% of the amplitude. With the same seed, the whole array is identical
                // on every run.
                double phase = random.NextDouble() * 2 * System.Math.PI;
                for (int i = 0; i < samples; i++)
                    data[c][i] = amplitudeVolts * System.Math.Sin(2 * System.Math.PI * hz * i / rate + phase) +
                                 amplitudeVolts * 0.2 * (random.NextDouble() - 0.5);
            }
            return data;
        }

        public static void WriteEdf(string file, double rate, string[] labels, double[][] data)
        {
            var writer = new EdfWriter();
            writer.StartWrite(file, rate, labels, 0);
            writer.AppendData(data);
            writer.EndWrite();
        }
    }
}
