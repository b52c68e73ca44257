using System.IO;
using System.Linq;
using SignalManagement.Devices;
using SignalManagement.ExperimentSettings;
using Xunit;

namespace GardeVex.Tests
{
    public class SignalManagementEdfTests
    {
        [Fact]
        public void EdfWrittenByEdfWriterReadsBackWithLabelsRateAndValues()
        {
            var file = Path.Combine(TestData.NewFolder(), "rec.edf");
            var data = TestData.Sine(3, 1000, 250, 7, 100e-6, 1);
            TestData.WriteEdf(file, 250, new[] { "Fp1", "Пульс", "O2" }, data);

            var reader = new EDFReader();
            reader.Read(file);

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

    public class MontageTests
    {
        [Fact]
        public void SavedMontageIsListedBackWithItsChannelsUntilItsFileIsDeleted()
        {
            MontageManager.Path = TestData.NewFolder("montages");
            var montage = new Montage { Name = "Sleep" };
            montage.Channels.Add(new Channel { HPF = FiltersManager.HiPassFrequency[3], LPF = FiltersManager.LowPassFrequency[7], BSF = FiltersManager.BandStopFrequency[1] });
            montage.Save(MontageManager.Path);
            var copy = montage.Clone();
            copy.Name = "Sleep copy";
            copy.Channels[0].LPF = 35;
            copy.Save(MontageManager.Path);

            var manager = new MontageManager();
            Assert.Equal(new[] { "Sleep", "Sleep copy" }, manager.Items.Select(m => m.Name).OrderBy(n => n));
            var listed = manager.Items.Single(m => m.Name == "Sleep").Channels.Single();
            Assert.Equal((0.5, 70.0, 50.0), (listed.HPF, listed.LPF, listed.BSF));
            Assert.Equal(70, montage.Channels[0].LPF);

            File.Delete(Path.Combine(MontageManager.Path, "Sleep.xml"));
            Assert.Equal("Sleep copy", new MontageManager().Items.Single().Name);
        }
    }
}
