/*
 * Exercises the IP camera code against LoopbackCamera, a small HTTP server on loopback that serves
 * one JPEG either as an MJPEG stream or as snapshots, and logs each requested path. IPCameraTests
 * start an IPCamera and collect decoded frames from its NewFrame event through Frames. They check
 * restarts, reconnection after settings changes, the offline picture, automatic path search and
 * pan-tilt commands, and the cameras they start are stopped again in Dispose. Further tests cover
 * the IPCameraSettings rules and the fisheye and mirror corrections, using a bitmap whose colours
 * encode pixel coordinates.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GardeVex.Enums;
using GardeVex.Video;
using GardeVex.Video.CameraCorrection;
using GardeVex.Video.IPCamera;
using Xunit;

namespace GardeVex.Tests
{
    /// <summary>
    /// An IP camera on loopback: an MJPEG stream and JPEG snapshots of one picture at the given
    /// paths, 404 for anything else; it records every path asked for.
    /// </summary>
    public sealed class LoopbackCamera : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS pick a free port, which Url reads back.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly byte[] _jpeg;
        private readonly string _mjpegPath, _jpegPath;
        /// <summary>
        /// Volatile because Dispose sets it on the test's thread while the accept and streaming
        /// loops read it on pool threads.
        /// </summary>
        private volatile bool _closed;
        /// <summary>
        /// Concurrent because each connection is served on its own pool thread while the test reads
        /// the queue.
        /// </summary>
        public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();

        public LoopbackCamera(byte[] jpeg, string mjpegPath, string jpegPath)
        {
            _jpeg = jpeg;
            _mjpegPath = mjpegPath;
            _jpegPath = jpegPath;
            _listener.Start();
            Task.Run(Accept);
        }

        public string Url { get { return "127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        private async Task Accept()
        {
            while (!_closed)
            {
                TcpClient client;
                // After Dispose stops the listener, the pending accept throws, which ends the
                // loop.
                try { client = await _listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                // Not awaited, so a long MJPEG stream does not hold up later connections such as
                // snapshots or pan-tilt requests.
                _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    var head = new StringBuilder();
                    // Reads one byte at a time up to the blank line that ends the request head;
                    // any body is ignored.
                    while (!head.ToString().EndsWith("\r\n\r\n"))
                        head.Append((char)stream.ReadByte());
                    // The request line's second word without its slash, so
                    // "/admin/ptctl.cgi?move=left" is logged and matched as
                    // "admin/ptctl.cgi?move=left", query string included.
                    var path = head.ToString().Split(' ')[1].TrimStart('/');
                    Requests.Enqueue(path);
                    if (path == _mjpegPath)
                    {
                        // In a multipart/x-mixed-replace stream, each part below starts with
                        // --frame, carries its own type and length, and replaces the previous
                        // picture.
                        Write(stream, "HTTP/1.0 200 OK\r\nContent-Type: multipart/x-mixed-replace; boundary=frame\r\n\r\n");
                        // Bounded: at most 10 s of frames, every 20 ms, until the camera hangs up.
                        for (int i = 0; i < 500 && !_closed; i++)
                        {
                            Write(stream, "--frame\r\nContent-Type: image/jpeg\r\nContent-Length: " + _jpeg.Length + "\r\n\r\n");
                            stream.Write(_jpeg, 0, _jpeg.Length);
                            Write(stream, "\r\n");
                            Thread.Sleep(20);
                        }
                    }
                    else if (path == _jpegPath)
                    {
                        // Each snapshot is one connection: the body is the JPEG, and the socket
                        // closes when Serve returns.
                        Write(stream, "HTTP/1.0 200 OK\r\nContent-Type: image/jpeg\r\nContent-Length: " + _jpeg.Length + "\r\nConnection: close\r\n\r\n");
                        stream.Write(_jpeg, 0, _jpeg.Length);
                    }
                    else
                        Write(stream, "HTTP/1.0 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                }
                catch (Exception)
                {
                    // The camera hung up.
                }
            }
        }

        private static void Write(Stream stream, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            // Set before Stop, so the accept loop exits and any stream in progress ends after its
            // current frame.
            _closed = true;
            _listener.Stop();
        }
    }

    public class IPCameraTests : IDisposable
    {
        /// <summary>The worker threads are foreground threads: a camera left running by a failed test is stopped here.</summary>
        private readonly List<IPCamera> _started = new List<IPCamera>();

        public void Dispose()
        {
            foreach (var camera in _started) camera.Stop();
        }

        /// <summary>A 64x48 JPEG, red on the left half, blue on the right.</summary>
        public static byte[] Picture()
        {
            using (var bitmap = new Bitmap(64, 48, PixelFormat.Format24bppRgb))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var memory = new MemoryStream())
            {
                graphics.FillRectangle(Brushes.Red, 0, 0, 32, 48);
                graphics.FillRectangle(Brushes.Blue, 32, 0, 32, 48);
                // JPEG is lossy, so the tests check colours with margins (over 200, under 60)
                // rather than exact values.
                bitmap.Save(memory, ImageFormat.Jpeg);
                return memory.ToArray();
            }
        }

        /// <summary>Starts the camera and collects copies of its frames until count have come (10 s at most).</summary>
        private List<Bitmap> Frames(IPCamera camera, int count, Func<Bitmap, bool> wanted = null)
        {
            var frames = new List<Bitmap>();
            var done = new ManualResetEventSlim();
            // Runs on the camera's thread. The lock keeps the list and the count check consistent
            // across frames, and Clone gives the test a bitmap of its own that stays usable after
            // the handler returns.
            FrameCaptureEventHandler handler = (sender, e) =>
            {
                lock (frames)
                {
                    // Frames beyond count, or rejected by wanted, are dropped, so exactly count
                    // are returned.
                    if (frames.Count < count && (wanted == null || wanted(e.Bitmap)))
                        frames.Add((Bitmap)e.Bitmap.Clone());
                    if (frames.Count == count)
                        done.Set();
                }
            };
            camera.NewFrame += handler;
            // Listed before Start, so Dispose still stops the camera if the wait below fails.
            _started.Add(camera);
            camera.Start();
            Assert.True(done.Wait(10000), "no frames");
            camera.NewFrame -= handler;
            return frames;
        }

        [Fact]
        public void MjpegStreamDeliversDecodedFramesAndStopAndStartAgainWork()
        {
            using (var server = new LoopbackCamera(Picture(), "video/mjpg.cgi", "ipcam/image.cgi"))
            {
                var camera = new IPCamera(new IPCameraSettings(IPCameraType.SupportedTypes[1], server.Url, "", ""));
                // Started with no frame listener, it stops too.
                _started.Add(camera);
                camera.Start();
                // Stop runs on another task with a 5 s limit, so a Stop that never returns fails
                // the test instead of hanging it.
                Assert.True(Task.Run(camera.Stop).Wait(5000), "Stop hangs");
                var frames = Frames(camera, 3);
                Assert.All(frames, f => Assert.Equal(new Size(64, 48), f.Size));
                // (8, 24) lies in the red left half of the 64x48 picture.
                var left = frames[2].GetPixel(8, 24);
                Assert.True(left.R > 200 && left.B < 60, left.ToString());
                Assert.Equal(new Size(64, 48), camera.FrameSize);
                Assert.Equal(new Size(64, 48), camera.Dimension.FrameSize);

                camera.Stop();
                Assert.False(camera.Running);
                // Requests so far; the restart below must add at least one, showing it opens a new
                // connection.
                int served = server.Requests.Count;

                Assert.Single(Frames(camera, 1));
                Assert.True(server.Requests.Count > served);
                // A settings change makes the worker reconnect, and it goes on delivering.
                served = server.Requests.Count;
                camera.Settings.Password = "changed";
                // wanted accepts only frames that arrive after the server has logged a new
                // request, that is, after the reconnect the password change causes.
                Assert.Single(Frames(camera, 1, f => server.Requests.Count > served));
                // So does a replaced settings object: the worker streams from the new address.
                using (var other = new LoopbackCamera(Picture(), "video/mjpg.cgi", "ipcam/image.cgi"))
                {
                    camera.SetSettings(new IPCameraSettings(IPCameraType.SupportedTypes[1], other.Url, "", ""));
                    // Only frames that arrive once the second server has seen a request count, so
                    // they come from the new address.
                    Assert.Single(Frames(camera, 1, f => other.Requests.Count > 0));
                }
                camera.Stop();
                Assert.False(camera.Running);
            }
        }

        [Fact]
        public void JpegSnapshotsDeliverFramesThroughTheEnabledCorrections()
        {
            using (var server = new LoopbackCamera(Picture(), "video/mjpg.cgi", "ipcam/image.cgi"))
            {
                var camera = new IPCamera(new IPCameraSettings(IPCameraType.SupportedTypes[1], server.Url, "", "", IPCameraConnectionType.JPEG));
                // FlipY mirrors columns, so the halves come out swapped; with the disabled fisheye
                // still in the list, the frames keep their 64x48 size.
                camera.Corrections.Add(new MirrorCorrection { FlipY = true, IsEnabled = true });
                camera.Corrections.Add(new FisheyeCorrection { IsEnabled = false });
                var frames = Frames(camera, 2);
                camera.Stop();

                Assert.All(frames, f => Assert.Equal(new Size(64, 48), f.Size));
                // Mirrored left to right: blue on the left now.
                var left = frames[1].GetPixel(8, 24);
                Assert.True(left.B > 200 && left.R < 60, left.ToString());
                Assert.Contains("ipcam/image.cgi", server.Requests);
            }
        }

        [Fact]
        public void UnreachableCameraGivesTheOfflinePicture()
        {
            // Nothing listens on the port that LanTests.FreePort returns, so every connection
            // attempt fails.
            var camera = new IPCamera(new IPCameraSettings(IPCameraType.SupportedTypes[1], "127.0.0.1:" + LanTests.FreePort(), "", ""));
            var frame = Frames(camera, 1).Single();
            camera.Stop();

            Assert.Equal(new Size(640, 480), frame.Size);
            bool written = false;
            // Any pixel with red above 128 in the top-left 200x60 area is taken as a sign that
            // text was drawn there.
            for (int x = 0; x < 200 && !written; x++)
                for (int y = 0; y < 60 && !written; y++)
                    written = frame.GetPixel(x, y).R > 128;
            Assert.True(written, "no message on the offline picture");
        }

        [Fact]
        public void AutoTypeWalksThePresetStreamPathsUntilOneAnswers()
        {
            using (var server = new LoopbackCamera(Picture(), "cgi/mjpg/mjpeg.cgi", "cgi/jpg/image.cgi"))
            {
                // The server answers only the cgi/... paths, so the preset at index 0 has to try
                // others; video/mjpg.cgi is asked for and refused along the way.
                var camera = new IPCamera(new IPCameraSettings(IPCameraType.SupportedTypes[0], server.Url, "", ""));
                // Width 64 excludes the 640-wide offline picture that may arrive before a path
                // answers.
                Frames(camera, 1, f => f.Width == 64);
                camera.Stop();
                Assert.Equal("cgi/mjpg/mjpeg.cgi", camera.Settings.MJPEGURL);
                Assert.Contains("video/mjpg.cgi", server.Requests);
            }
        }

        [Fact]
        public void MoveSendsBothPanTiltCommandStyles()
        {
            using (var server = new LoopbackCamera(Picture(), "video/mjpg.cgi", "ipcam/image.cgi"))
            {
                var camera = new IPCamera(new IPCameraSettings(IPCameraType.SupportedTypes[6], server.Url, "", ""));
                // Each Move sends two requests, one in each command style. The server answers both
                // with 404 but logs them.
                camera.Move(Direction.Left);
                camera.Move(Direction.Center);
                var expected = new[] { "admin/ptctl.cgi?move=left", "decoder_control.cgi?command=4&onestep=1",
                                       "admin/ptctl.cgi?move=h", "decoder_control.cgi?command=25&onestep=1" };
                // Polls for up to 250 × 20 ms = 5 s until every expected request has arrived.
                for (int i = 0; i < 250 && !expected.All(server.Requests.Contains); i++)
                    Thread.Sleep(20);
                // Sorted because the requests arrive on separate connections in no fixed order.
                // Equality also rules out any extra request, since the camera was never started.
                Assert.Equal(expected.OrderBy(r => r), server.Requests.OrderBy(r => r));
            }
        }
    }

    public class IPCameraSettingsTests
    {
        [Fact]
        public void UrlGetsHttpOnlyWhenItHasNoScheme()
        {
            var settings = new IPCameraSettings();
            settings.URL = "127.0.0.1:8080";
            Assert.Equal("http://127.0.0.1:8080", settings.URL);
            settings.URL = "https://127.0.0.1";
            Assert.Equal("https://127.0.0.1", settings.URL);
        }

        [Fact]
        public void PresetIsChosenByNameAndBringsItsPaths()
        {
            var settings = new IPCameraSettings();
            // Only the name is used to find the preset: the setter stores the matching
            // SupportedTypes instance and takes its stream paths.
            settings.CameraOptions = new IPCameraType("TrendNet TV-IP201");
            Assert.Same(IPCameraType.SupportedTypes[3], settings.CameraOptions);
            Assert.Equal("goform/capture/video.cgi", settings.MJPEGURL);
            Assert.Equal("goform/capture", settings.JPEGURL);

            // An unknown name leaves the previous preset and paths in place.
            settings.CameraOptions = new IPCameraType("no such camera", "x", "y");
            Assert.Same(IPCameraType.SupportedTypes[3], settings.CameraOptions);
            Assert.Equal("goform/capture/video.cgi", settings.MJPEGURL);
        }

        [Fact]
        public void CloneKeepsEveryValueIncludingCustomPathsAndStandsApart()
        {
            var settings = new IPCameraSettings(IPCameraType.SupportedTypes[8], "cam", "admin", "secret", IPCameraConnectionType.JPEG, "live.mjpg");
            settings.JPEGURL = "still.jpg";
            Assert.Equal("live.mjpg", settings.MJPEGURL);

            var clone = settings.Clone();
            Assert.NotSame(settings, clone);
            // CameraOptions is shared rather than copied, while changing the clone's URL below
            // leaves the original's URL unchanged.
            Assert.Same(settings.CameraOptions, clone.CameraOptions);
            Assert.Equal(new[] { "http://cam", "admin", "secret", "live.mjpg", "still.jpg" },
                         new[] { clone.URL, clone.Login, clone.Password, clone.MJPEGURL, clone.JPEGURL });
            Assert.Equal(IPCameraConnectionType.JPEG, clone.IPCameraConnectionType);

            clone.URL = "other";
            Assert.Equal("http://cam", settings.URL);
        }
    }

    public class CameraCorrectionTests
    {
        /// <summary>A 24 bpp bitmap whose pixel (x, y) is coloured R = x, G = y.</summary>
        public static Bitmap Coordinates(int width, int height)
        {
            var bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    bitmap.SetPixel(x, y, Color.FromArgb(x, y, 0));
            return bitmap;
        }

        /// <summary>The source pixel the equisolid formula gives for output pixel (x, y).</summary>
        private static Point Source(int x, int y, int width, int height, double focal, double scale)
        {
            double cx = width / 2.0, cy = height / 2.0, mx = x - cx, my = y - cy;
            // d/f is quantised to thousandths by truncation into the integer i.
            int i = (int)(MathF.Sqrt((float)(mx * mx + my * my)) / focal * 1000);
            double r = focal * (System.Math.Sqrt(1.0 - 1.0 / System.Math.Sqrt(1.0 + i * i / (1000.0 * 1000.0))) * 1.4142136) / scale;
            double phi = System.Math.Atan2(my, mx);
            // The source lies on the same ray from the centre as (x, y), at radius r, truncated to
            // whole pixels.
            return new Point((int)(cx + r * System.Math.Cos(phi)), (int)(cy + r * System.Math.Sin(phi)));
        }

        private static Point At(Bitmap bitmap, int x, int y)
        {
            var c = bitmap.GetPixel(x, y);
            return new Point(c.R, c.G);
        }

        [Fact]
        public void FisheyeMapsEachPixelAsTheEquisolidFormulaSays()
        {
            var fisheye = new FisheyeCorrection { FocalLength = 100 };
            var output = fisheye.Process(Coordinates(200, 100));

            Assert.Equal(new Size(200, 100), output.Size);
            // The centre has d = 0, hence i = 0 and r = 0, so it maps to itself.
            Assert.Equal(new Point(100, 50), At(output, 100, 50));
            // For (160, 90): d = √(60² + 40²) ≈ 72.1 and i = 721; before dividing by the scale, r
            // ≈ 100 × 1.4142 × √(1 − 1/√1.5198) ≈ 61.5.
            var source = Source(160, 90, 200, 100, 100, FisheyeCorrection.ScaleDefault);
            Assert.Equal(source, At(output, 160, 90));
            // The picture moves outward: what was nearer the centre shows at (160, 90).
            Assert.True(source.X < 160 && source.X > 100 && source.Y < 90 && source.Y > 50, source.ToString());
        }

        [Fact]
        public void FisheyeRebuildsItsTablesWhenASettingOrTheFrameSizeChanges()
        {
            var fisheye = new FisheyeCorrection { FocalLength = 100 };
            fisheye.Process(Coordinates(200, 100));
            // A new Scale must replace the mapping built by the first Process call.
            fisheye.Scale = 1.8;
            Assert.Equal(Source(180, 50, 200, 100, 100, 1.8), At(fisheye.Process(Coordinates(200, 100)), 180, 50));

            var smaller = fisheye.Process(Coordinates(100, 60));
            Assert.Equal(new Size(100, 60), smaller.Size);
            Assert.Equal(new Point(50, 30), At(smaller, 50, 30));
            Assert.Equal(Source(90, 10, 100, 60, 100, 1.8), At(smaller, 90, 10));
        }

        [Fact]
        public void MirrorFlipsRowsForFlipXAndColumnsForFlipY()
        {
            var picture = Coordinates(3, 2);
            var mirror = new MirrorCorrection();
            // With neither flag set, the same bitmap is returned, not a copy.
            Assert.Same(picture, mirror.Process(picture));

            mirror.FlipX = true;
            // FlipX mirrors rows: in the 3x2 picture, output (0, 0) takes source (0, 1).
            Assert.Equal(new Point(0, 1), At(mirror.Process(picture), 0, 0));
            mirror.FlipY = true;
            Assert.Equal(new Point(2, 1), At(mirror.Process(picture), 0, 0));
            mirror.FlipX = false;
            var flipped = mirror.Process(picture);
            // FlipY alone mirrors columns: column 0 takes column 2, and column 2 takes column 0.
            Assert.Equal(new Point(2, 0), At(flipped, 0, 0));
            Assert.Equal(new Point(0, 1), At(flipped, 2, 1));
        }
    }
}
