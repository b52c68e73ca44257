using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Portal;
using SignalManagement.Devices;
using SignalManagement.Devices.VirtualDevices.TestSinusOscillator;
using SignalManagement.LAN;
using Xunit;

namespace GardeVex.Tests
{
    /// <summary>PortalSettings lives in Settings.xml of the current folder, so these tests don't run in parallel.</summary>
    [CollectionDefinition("Portal settings file", DisableParallelization = true)]
    public class PortalSettingsFileCollection
    {
    }

    public class PortalKnnTests
    {
        public const double Rate = 250;

        /// <summary>
        /// A training folder: class 1 has a 10 Hz rhythm, class 2 a 20 Hz one, on two channels. Its
        /// name ends in a backslash, the separator BasePortal.Train appends, so the Windows path
        /// code finds it here too.
        /// </summary>
        public static string TrainingFolder()
        {
            var folder = TestData.NewFolder("train\\");
            TestData.WriteEdf(Path.Combine(folder, "rec_1.edf"), Rate, new[] { "C3", "C4" }, TestData.Sine(2, 5000, Rate, 10, 50e-6, 11));
            TestData.WriteEdf(Path.Combine(folder, "rec_2.edf"), Rate, new[] { "C3", "C4" }, TestData.Sine(2, 5000, Rate, 20, 50e-6, 12));
            return folder;
        }

        public static double[,] Window(IBasePortal portal, double hz, int seed)
        {
            var sine = TestData.Sine(2, portal.RequiredSampleLength(), Rate, hz, 50e-6, seed);
            var window = new double[2, sine[0].Length];
            for (int c = 0; c < 2; c++)
                for (int i = 0; i < sine[c].Length; i++) window[c, i] = sine[c][i];
            return window;
        }

        [Fact]
        public void TrainsOnLabelledEdfFilesAndClassifiesFreshWindows()
        {
            var portal = new PortalKNN(TestData.NewFolder("profile"), Rate);
            Assert.Equal(-1, portal.Classify(Window(portal, 10, 20)));
            Assert.Equal(2, portal.Train(TrainingFolder()));

            double[] distances = null;
            portal.GraphicsEvent += (sender, e) => distances = e.Value;
            Assert.Equal(1, portal.Classify(Window(portal, 10, 21)));
            Assert.Equal(2, distances.Length);
            Assert.True(distances[0] != distances[1]);
            Assert.Equal(2, portal.Classify(Window(portal, 20, 22)));

            // A feature setting drops the training: -1 until it is trained again.
            portal.Settings.NPca = portal.Settings.NPca + 1;
            Assert.Equal(-1, portal.Classify(Window(portal, 10, 23)));
            Assert.Equal(2, portal.Train());
            Assert.Equal(1, portal.Classify(Window(portal, 10, 23)));
        }

        [Fact]
        public void TheWindowThatApplicationXamlStartsIsCompiledWhereItsStartupUriPoints()
        {
            // StartupUri="MainWindowPortal.xaml" is resolved from the root of the Portal assembly.
            using (var reader = new System.Resources.ResourceReader(typeof(PortalModel).Assembly.GetManifestResourceStream("Portal.g.resources")))
                Assert.Contains(reader.Cast<System.Collections.DictionaryEntry>(), entry => (string)entry.Key == "mainwindowportal.baml");
        }

        [Fact]
        public void EmptyOrMissingFolderTrainsNothing()
        {
            var portal = new PortalKNN(TestData.NewFolder("profile"), Rate);
            Assert.Equal(0, portal.Train(TestData.NewFolder("empty\\")));
            Assert.Equal(0, portal.Train(Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid() + "\\")));
            Assert.Equal(0, portal.Train(""));
            Assert.Equal("", portal.TrainFolder);
        }

        [Fact]
        public void SettingChangeIsSavedClampedAndReadBackByANewPortal()
        {
            var profile = TestData.NewFolder("profile");
            var portal = new PortalKNN(profile, Rate);
            portal.Settings.NPca = 1000;
            portal.Settings.winSize = 0.1;
            Assert.True(File.Exists(Path.Combine(profile, "SettingsPortalKNN.xml")));

            var again = new PortalKNN(profile, Rate);
            Assert.Equal(PortalKNNSettings.NPcaMaximum, again.Settings.NPca);
            Assert.Equal(PortalKNNSettings.winSizeMinimum, again.Settings.winSize);
            Assert.Equal((int)(PortalKNNSettings.winSizeMinimum * Rate), again.RequiredSampleLength());
        }

    }

    [Collection("Portal settings file")]
    public class PortalModelTests : IDisposable
    {
        public PortalModelTests() { File.Delete("Settings.xml"); }
        public void Dispose() { File.Delete("Settings.xml"); }

        [Fact]
        public void ChoosingTheEngineBuildsTheMatchingPortalAndTrainingGoesThroughIt()
        {
            var model = new PortalModel(new PortalSettings());
            Assert.Null(model.Portal);
            model.SelectProfile(TestData.NewFolder("profile"));
            model.Settings.Engine = PortalEngines.KNN;

            Assert.IsType<PortalKNN>(model.Portal);
            Assert.IsType<PortalKNNSettings>(model.PortalSettings);
            Assert.Equal(2, model.Train(TrainingFolderOf()));
            Assert.Equal(2, model.TrainResult);

            // The profile is remembered, and a new model on the same settings builds the same portal.
            var again = new PortalModel(new PortalSettings());
            Assert.Equal(model.Profile.Path, again.Profile.Path);
            Assert.IsType<PortalKNN>(again.Portal);
        }

        [Fact]
        public void MatlabEngineThatCannotStartLeavesNoPortalAndSaysWhy()
        {
            var model = new PortalModel(new PortalSettings());
            model.SelectProfile(TestData.NewFolder("profile"));
            model.Settings.Engine = PortalEngines.MATLAB;
            Assert.Null(model.Portal);
            Assert.Contains("MATLAB engine cannot start", model.Status);
            Assert.Equal(0, model.Train(TestData.NewFolder("train\\")));
        }

        private static string TrainingFolderOf() { return PortalKnnTests.TrainingFolder(); }

        /// <summary>Two channels at the training rate, delivering the blocks the test hands it.</summary>
        private class FeedDevice : Device
        {
            public FeedDevice()
                : base(DeviceType.VirtualDevice)
            {
                NumberEEG = 2;
                RateEeg = PortalKnnTests.Rate;
                _isReady = true;
            }

            /// <summary>A block the device delivers as it starts.</summary>
            public double[][] FirstBlock;

            public override void Start()
            {
                if (FirstBlock != null) OnNewDataEvent(FirstBlock);
            }

            public void Feed(double[][] data, int block)
            {
                for (int i = 0; i < data[0].Length; i += block)
                    OnNewDataEvent(data.Select(channel => channel.Skip(i).Take(block).ToArray()).ToArray());
            }
        }

        private static PortalModel TrainedKnnModel()
        {
            var model = new PortalModel(new PortalSettings());
            model.SelectProfile(TestData.NewFolder("profile"));
            model.Settings.Engine = PortalEngines.KNN;
            Assert.Equal(2, model.Train(TrainingFolderOf()));
            return model;
        }

        [Fact]
        public void LiveBlocksAreClassifiedOnceAWindowIsHeldAndEachLabelIsPublished()
        {
            var model = TrainedKnnModel();
            var client = new TcpListener(IPAddress.Loopback, 0);
            client.Start();
            model.Settings.ExchangeAddress = "127.0.0.1";
            model.Settings.ExchangePort = ((IPEndPoint)client.LocalEndpoint).Port;
            model.Settings.HttpPort = 0;
            var length = model.Portal.RequiredSampleLength();
            var ten = TestData.Sine(2, length, PortalKnnTests.Rate, 10, 50e-6, 31);
            var device = new FeedDevice { FirstBlock = ten.Select(channel => channel.Take(25).ToArray()).ToArray() };
            model.Device = device;
            model.StartLive();
            try
            {
                using (var socket = LanTests.Accept(client))
                {
                    LanTests.WaitFor(() => PortalExchange.Exchanger.Connected);
                    device.Feed(ten.Select(channel => channel.Skip(25).Take(length - 50).ToArray()).ToArray(), 25);
                    Assert.Equal(-1, model.Label);
                    device.Feed(ten.Select(channel => channel.Skip(length - 25).ToArray()).ToArray(), 25);
                    Assert.Equal(1, model.Label);
                    // The window slides: once it holds only 20 Hz, the label follows.
                    device.Feed(TestData.Sine(2, length, PortalKnnTests.Rate, 20, 50e-6, 33), 25);
                    Assert.Equal(2, model.Label);

                    // Every label went to the client application and to the HTTP server, in order.
                    var states = LanTests.Get(model.Server.Port, "/getstate").GetProperty("states").EnumerateArray()
                        .Select(state => state.GetProperty("state").GetString()).ToArray();
                    Assert.Equal(1 + (length + 24) / 25, states.Length);
                    Assert.Equal("1", states.First());
                    Assert.Equal("2", states.Last());
                    var sent = string.Concat(states.Select(state => "{\"state\":\"" + state + "\"}"));
                    Assert.Equal(sent, LanTests.Receive(socket, sent));
                    var data = LanTests.Get(model.Server.Port, "/getdata").GetProperty("data").EnumerateArray().ToArray();
                    Assert.Equal((2 * length + 24) / 25, data.Length);
                }
            }
            finally
            {
                model.StopLive();
                client.Stop();
            }
            Assert.Null(model.Server);
            device.Feed(TestData.Sine(2, 250, PortalKnnTests.Rate, 10, 50e-6, 34), 25);
            Assert.Equal(2, model.Label);
        }

        [Fact]
        public void RecordingWritesTheDeviceChannelsForTheSetDurationUnderTheClassDigit()
        {
            var model = new PortalModel(new PortalSettings());
            model.SelectProfile(TestData.NewFolder("profile"));
            model.Settings.RecommendedRecordDuration = 1;
            model.Settings.HttpPort = 0;
            model.Settings.ExchangePort = LanTests.FreePort();
            model.ChooseDevice(DeviceType.TestSinusOscillator);
            var device = Assert.IsType<TestSinusOscillator>(model.Device);
            Assert.Equal(device.RateEeg, model.Frequency);

            model.StartLive();
            var file = model.Record(3);
            var waited = 0;
            while (!model.Status.StartsWith("Recorded") && waited < 5000) { Thread.Sleep(50); waited += 50; }
            model.StopLive();
            Assert.StartsWith("Recorded", model.Status);

            Assert.EndsWith("_3.edf", file);
            Assert.Equal(Path.GetFullPath(model.Profile.Path), Path.GetDirectoryName(file));
            var reader = new EDFReader();
            reader.Read(file);
            Assert.Equal(device.RateEeg, reader.SamplingRate, 6);
            Assert.Equal(device.NumberEEG, reader.Data.Length);
            Assert.All(reader.Data, channel => Assert.Equal((int)device.RateEeg, channel.Length));
            // The oscillator's 1 Hz sine of 30 µV, within the file's 0.125 µV steps.
            Assert.True(DevicesTests.SineDeparture(reader.Data[0], 1, device.RateEeg) < 0.3e-6);
            Assert.InRange(reader.Data[0].Max() - reader.Data[0].Min(), 10e-6, 60e-6);
        }
    }
}
