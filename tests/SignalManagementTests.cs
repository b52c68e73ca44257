/*
 * Checks the signal-management side against files on disk. An EDF written by EdfWriter is read
 * back through EDFReader. An EdfHeader is taken through its text form and then written and read
 * under two different cultures. EdfFile.Close is checked with a header it cannot write, and
 * montages saved into MontageManager.Path are listed by a new manager until their files are
 * deleted. Each test works in its own fresh temporary folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using SignalManagement.Devices;
using SignalManagement.ExperimentSettings;
using SignalManagement.IO;
using Xunit;

namespace GardeVex.Tests
{
    public class SignalManagementEdfTests
    {
        [Fact]
        public void EdfWrittenByEdfWriterReadsBackWithLabelsRateAndValues()
        {
            var file = Path.Combine(TestData.NewFolder(), "rec.edf");
            // Three channels of 1000 samples at 250 Hz, which is 4 s of a 7 Hz sine of 100 µV with
            // up to ±10 µV of noise; seed 1 makes every run write the same values.
            var data = TestData.Sine(3, 1000, 250, 7, 100e-6, 1);
            TestData.WriteEdf(file, 250, new[] { "Fp1", "Пульс", "O2" }, data);

            var reader = new EDFReader();
            // The exclusive open below throws an IOException if a handle to the file is still open
            // after Read.
            reader.Read(file);
            // The file is released once read.
            new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();

            // The Cyrillic label comes back in Latin letters, since EDF header text is ASCII.
            Assert.Equal(new[] { "Fp1", "Puls", "O2" }, reader.Labels);
            Assert.Equal(250, reader.SamplingRate, 6);
            Assert.Equal(3, reader.Data.Length);
            for (int c = 0; c < 3; c++)
            {
                Assert.Equal(1000, reader.Data[c].Length);
                // One digital step is 0.125 µV, so a value comes back within half of it.
                Assert.True(data[c].Zip(reader.Data[c], (a, b) => System.Math.Abs(a - b)).Max() <= 0.0625e-6 + 1e-12);
            }
        }
    }

    public class SignalManagementEdfHeaderTests
    {
        [Fact]
        public void EdfHeaderKeepsItsStartAndARangeOffZeroWhateverTheMachinesCulture()
        {
            var culture = CultureInfo.CurrentCulture;
            try
            {
                // A header taken from its text keeps the recording's start, and its bytes are its characters.
                var text = new EdfHeader(1, 250).ToStringInternal();
                // In an EDF header, characters 168 to 183 hold the start date and start time, 8
                // characters each in dd.mm.yy and hh.mm.ss form. This splices a known start into
                // an otherwise default header.
                var header = EdfHeader.FromString(text.Substring(0, 168) + "13.05.2414.03.22" + text.Substring(184));
                var start = new DateTime(2024, 5, 13, 14, 3, 22);
                Assert.Equal(start, header.StartFullTimeOfRecording);
                Assert.Equal(Encoding.ASCII.GetBytes(header.ToStringInternal()), header.ToByteArray());

                // -100.5..411.5 µV keeps 0.125 µV per step but is not centred on 0; written where "−100,5" is the local form.
                header.Signals[0].PhysicalMinimum = -100.5;
                header.Signals[0].PhysicalMaximum = 411.5;
                var file = Path.Combine(TestData.NewFolder(), "offset.edf");
                // Forty samples from −100 to 387.5 µV in steps of 12.5 µV. Each one is a whole
                // number of 0.125 µV steps above −100.5 µV (4 steps, then 100 more per sample), so
                // the round trip below is exact.
                var volts = Enumerable.Range(0, 40).Select(i => (-100 + 12.5 * i) * 1e-6).ToArray();
                CultureInfo.CurrentCulture = new CultureInfo("sv-SE");
                var writer = new EdfFile(file, header, FileAccess.Write);
                writer.AppendData(new[] { volts });
                writer.Close();

                // Read where dates are month first.
                CultureInfo.CurrentCulture = new CultureInfo("en-US");
                // A parse bound to the current culture would misread or reject the dd.mm.yy date
                // under en-US, so an equal start shows the header is read in a fixed form.
                var read = new EdfHeader(file);
                Assert.Equal(start, read.StartFullTimeOfRecording);
                Assert.Equal((-100.5, 411.5), (read.Signals[0].PhysicalMinimum, read.Signals[0].PhysicalMaximum));
                var reader = new EDFReader();
                reader.Read(file);
                Assert.True(volts.Zip(reader.Data[0], (a, b) => System.Math.Abs(a - b)).Max() < 1e-12);
            }
            finally
            {
                // Restored in finally so that a failed assertion does not leave sv-SE or en-US in
                // force for later tests on this thread.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void EdfFileCloseReportsAHeaderItCannotWriteAndReleasesTheFile()
        {
            var file = Path.Combine(TestData.NewFolder(), "unlabelled.edf");
            var header = new EdfHeader(1, 250);
            // A null label makes a header that Close is expected to report as an exception.
            header.Signals[0].Label = null;
            var writer = new EdfFile(file, header, FileAccess.Write);
            writer.AppendData(new[] { new double[40] });

            Assert.NotNull(Record.Exception(() => writer.Close()));
            // Succeeds only if Close let go of the file even though it threw.
            new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }
    }

    public class MontageTests
    {
        [Fact]
        public void SavedMontageIsListedBackWithItsChannelsUntilItsFileIsDeleted()
        {
            // MontageManager.Path is static, so every manager created later in this test lists
            // this fresh folder.
            MontageManager.Path = TestData.NewFolder("montages");
            var montage = new Montage { Name = "Sleep" };
            montage.Channels.Add(new Channel { HPF = FiltersManager.HiPassFrequency[3], LPF = FiltersManager.LowPassFrequency[7], BSF = FiltersManager.BandStopFrequency[1] });
            montage.Save(MontageManager.Path);
            // The clone's channel is changed below while the original still reports 70 Hz, so the
            // copy has channels of its own.
            var copy = montage.Clone();
            copy.Name = "Sleep copy";
            copy.Channels[0].LPF = 35;
            copy.Save(MontageManager.Path);

            var manager = new MontageManager();
            Assert.Equal(new[] { "Sleep", "Sleep copy" }, manager.Items.Select(m => m.Name).OrderBy(n => n));
            var listed = manager.Items.Single(m => m.Name == "Sleep").Channels.Single();
            Assert.Equal((0.5, 70.0, 50.0), (listed.HPF, listed.LPF, listed.BSF));
            Assert.Equal(70, montage.Channels[0].LPF);

            // Each montage is saved as its name plus .xml, and deleting that file drops it from
            // the next manager's list.
            File.Delete(Path.Combine(MontageManager.Path, "Sleep.xml"));
            Assert.Equal("Sleep copy", new MontageManager().Items.Single().Name);
        }
    }
}
