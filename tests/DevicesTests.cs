using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ng8ble;
using SignalManagement.Devices;
using SignalManagement.Devices.Kardi3;
using SignalManagement.Devices.NG8;
using Xunit;

namespace GardeVex.Tests
{
    /// <summary>The catalogue's entries are shared, so these tests don't run beside the Portal model's.</summary>
    [Collection("Portal settings file")]
    public class DevicesTests
    {
        private static double[][] Take(BlockingCollection<double[][]> blocks)
        {
            // The timeout makes a silent device fail the test instead of hanging it.
            Assert.True(blocks.TryTake(out var block, 5000), "no block within 5 s");
            return block;
        }

        /// <summary>Started, the device delivers to the collection; the handler is dropped by the returned action.</summary>
        private static Action Collect(IDevice device, BlockingCollection<double[][]> blocks)
        {
            // The handler is kept in a local so the returned action removes the very delegate that
            // was added.
            NewDataEventHandler handler = (sender, data) => blocks.Add(data);
            device.NewDataEvent += handler;
            return () => device.NewDataEvent -= handler;
        }

        /// <summary>A sampled sine obeys x[n+1] = 2 cos(w) x[n] - x[n-1]; the worst departure from it.</summary>
        internal static double SineDeparture(double[] x, double hz, double rate)
        {
            // Any sampled sine at hz, whatever its amplitude and phase, satisfies the recurrence
            // up to rounding. A phase jump where two blocks meet shows up as a large residual
            // there. The series needs at least 3 samples.
            var c = 2 * System.Math.Cos(2 * System.Math.PI * hz / rate);
            return Enumerable.Range(1, x.Length - 2).Max(n => System.Math.Abs(x[n + 1] - c * x[n] + x[n - 1]));
        }

        private static void AssertNoMoreBlocks(BlockingCollection<double[][]> blocks)
        {
            // The first wait lets a block already in flight at Stop arrive. The count must then
            // stay the same over the second wait.
            Thread.Sleep(300);
            var count = blocks.Count;
            Thread.Sleep(300);
            Assert.Equal(count, blocks.Count);
        }

        [Fact]
        public void SineOscillatorFromTheCatalogueDeliversBlocksInPhaseUntilStopped()
        {
            var device = DeviceItems.GetDeviceItemsByType(DeviceType.TestSinusOscillator).AcquisitionDevices.Single();
            var blocks = new BlockingCollection<double[][]>();
            var drop = Collect(device, blocks);
            device.Start();
            var first = Take(blocks);
            var second = Take(blocks);
            device.Stop();
            AssertNoMoreBlocks(blocks);
            drop();

            Assert.Equal(device.NumberEEG, first.Length);
            // Samples per block are Interval milliseconds × RateEeg / 1000. For instance, 40 ms at
            // 250 Hz would give 10.
            Assert.Equal((int)(device.Interval * device.RateEeg / 1000), first[0].Length);
            // The second block continues the first one's sine without a jump.
            var joined = first[5].Concat(second[5]).ToArray();
            Assert.True(SineDeparture(joined, 1, device.RateEeg) < 1e-12);
            // A peak-to-peak swing of 1–60 µV rules out a flat channel and a signal left in
            // unscaled units.
            Assert.InRange(joined.Max() - joined.Min(), 1e-6, 60e-6);
        }

        [Fact]
        public void CatalogueKindsWithoutADriverHereFindNoneAndSaySo()
        {
            var kinds = new[] { DeviceType.NVX, DeviceType.NeurobeltZigBee, DeviceType.NeurobeltZigBeeV1, DeviceType.NeurobeltBle, DeviceType.NeurobeltBle2 };
            foreach (var kind in kinds)
            {
                var items = DeviceItems.GetDeviceItemsByType(kind);
                var notFound = 0;
                items.DeviceNotFindedEvent += (sender, e) => notFound++;
                // A search asked for while the entry is disabled is dropped.
                items.SearchDevices = true;
                Assert.Equal(0, notFound);
                // Once enabled, a search for a kind with no driver raises DeviceNotFindedEvent
                // exactly once and adds no devices.
                items.Enable = true;
                items.SearchDevices = true;
                Assert.Equal(1, notFound);
                Assert.Empty(items.AcquisitionDevices);
            }
        }

        [Fact]
        public void Kardi3SearchFindsTheRecorderAtTheSetAddressAgainAndItDeliversUntilStopped()
        {
            // The address is static, so it is set again in every test that searches for a Kardi3.
            Kardi3Device.Address = "127.0.0.1";
            var items = DeviceItems.GetDeviceItemsByType(DeviceType.Kardi3);
            var found = new ManualResetEventSlim();
            items.DeviceFindedEvent += (sender, e) => found.Set();
            items.Enable = true;
            items.SearchDevices = true;
            Assert.True(found.Wait(5000));
            var device = items.AcquisitionDevices.Single();
            Assert.NotEqual(0u, device.ID);

            var blocks = new BlockingCollection<double[][]>();
            var drop = Collect(device, blocks);
            device.Start();
            var received = Enumerable.Range(0, 8).Select(i => new System.Collections.Generic.List<double>()).ToArray();
            // Channel 0 collects at least 500 samples. Every block must carry NumberEEG channels.
            while (received[0].Count < 500)
            {
                var block = Take(blocks);
                Assert.Equal(device.NumberEEG, block.Length);
                for (int c = 0; c < block.Length; c++) received[c].AddRange(block[c]);
            }
            device.Stop();
            AssertNoMoreBlocks(blocks);
            drop();

            // Each new search closes the recorder found before, so it finds it again every time.
            for (int i = 0; i < 9; i++)
            {
                // The event is reset before each search, so the wait sees only the new find.
                // Setting SearchDevices to false and then true starts a fresh search.
                found.Reset();
                items.SearchDevices = false;
                items.SearchDevices = true;
                Assert.True(found.Wait(5000));
                Assert.NotEqual(0u, items.AcquisitionDevices.Single().ID);
            }
        }

        [Fact]
        public void RmsKardi3DeviceDeliversTheRecorderInVoltsBandPassedFrom35Hz()
        {
            Kardi3Device.Address = "127.0.0.1";
            var device = DeviceItems.GetDeviceItemsByType(DeviceType.RmsKardi3Device).AcquisitionDevices.Single();
            Assert.Equal(8, device.NumberEEG);
            var blocks = new BlockingCollection<double[][]>();
            var drop = Collect(device, blocks);
            device.Start();
            var received = new System.Collections.Generic.List<double>();
            while (received.Count < 600) received.AddRange(Take(blocks)[7]);
            device.Stop();
            drop();

            // The recorder's 8 Hz sine of 50 µV (50000 in its nanovolts) is all below the band.
            var settled = received.Skip(200).ToArray();
            Assert.InRange(settled.Max(System.Math.Abs), 1e-12, 1e-6);
        }

        [Fact]
        public void Ng8DeviceReceivesEightChannelsAt125HzFromTheHelper()
        {
            // Port 0 makes the system choose a free port. The client is pointed at that port
            // before Ng8Device is created.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            ng8_TcpClient.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Serve returns once listener.Stop in the finally block makes AcceptTcpClient throw.
            new Thread(() => QtNp8g.Program.Serve(listener)) { IsBackground = true }.Start();
            var device = new Ng8Device();
            try
            {
                var clock = Stopwatch.StartNew();
                while (!device._ng8_client._IsConnected && clock.ElapsedMilliseconds < 5000) Thread.Sleep(20);
                Assert.True(device._ng8_client._IsConnected);

                var blocks = new BlockingCollection<double[][]>();
                // This handler is never removed; the device is disposed in the finally block
                // instead.
                Collect(device, blocks);
                clock.Restart();
                device.Start();
                var samples = 0;
                while (samples < 125)
                {
                    var block = Take(blocks);
                    Assert.Equal(8, block.Length);
                    Assert.All(block, channel => Assert.Equal(block[0].Length, channel.Length));
                    samples += block[0].Length;
                }
                // 125 samples take a second at 125 Hz.
                Assert.InRange(clock.Elapsed.TotalSeconds, 0.85, 10);
                device.Stop();
                // After STOP, the helper's rate is 0 and it sends nothing further.
                AssertNoMoreBlocks(blocks);
            }
            finally
            {
                device.Dispose();
                listener.Stop();
            }
        }
    }
}
