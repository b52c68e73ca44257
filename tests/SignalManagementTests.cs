using System.IO;
using System.Linq;
using SignalManagement.Devices;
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
}
