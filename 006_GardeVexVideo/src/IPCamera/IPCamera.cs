/*
 * Reads video from a network camera over HTTP on a worker thread and passes each decoded frame to
 * the base camera's frame handler. Start creates the stop and reload events and a thread that
 * loops. On each pass it reads the settings and runs either MJPEGWork, which keeps one stream open
 * and cuts JPEG frames out of it, or JPEGWork, which downloads one still image. Any change to the
 * settings sets the reload event, which ends the current MJPEG connection so the next pass
 * reconnects with the new values. Stop sets the stop event, joins the thread and closes both
 * events, while pan and tilt commands go out on their own short threads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using AForge.Video.DirectShow;
using GardeVex.Classes;
using GardeVex.Enums;

namespace GardeVex.Video.IPCamera
{
    public class IPCamera : Camera
    {
        private bool _isConnected;
        private IPCameraType _cameraOptions;
        private int _framesReceived;
        private int _bytesReceived;
        /// <summary>
        /// Size of _buffer, which JPEGWork fills. 524288 bytes is 512 KiB, and once total passes
        /// BufSize - ReadSize (523264) JPEGWork writes from the start again.
        /// </summary>
        private const int BufSize = 524288;
        private const int ReadSize = 1024;
        private Thread _thread;
        /// <summary>
        /// Manual-reset, so once set it stays set and every later check in both workers sees it. It
        /// is created in Start and closed in Free.
        /// </summary>
        private ManualResetEvent _stopEvent;
        /// <summary>
        /// Set by ReloadConnection. Only MJPEGWork watches it, and it resets the event at each new
        /// connection.
        /// </summary>
        private ManualResetEvent _reloadEvent;
        private bool _connectionValid;
        private byte[] _buffer;
        /// <summary>
        /// Set by a worker once it sees the stop event, and it ends the ThreadWork loop.
        /// </summary>
        private bool _breakThread;
        /// <summary>
        /// The request, response and stream of the current JPEGWork call live in fields and are
        /// cleared in its finally block.
        /// </summary>
        private HttpWebRequest _req;
        private WebResponse _resp;
        private Stream _stream;
        /// <summary>
        /// Size of the MJPEG buffer that MJPEGWork allocates per connection, 1048576 bytes (1 MiB).
        /// </summary>
        private const int bufSize = 1048576;
        private const int readSize = 1024;
        private Thread _singleCommandThread;
        /// <summary>
        /// Holds the latest command request, and each SingleCommandWork overwrites it.
        /// </summary>
        private HttpWebRequest _commandRequest;

        public event EventHandler OnSettingsChanged;

        private IPCameraSettings _settings = new IPCameraSettings();
        private bool _useSeparateConnectionGroup = true;
        /// <summary>
        /// MJPEG paths already tried by the auto-select fallback in MJPEGWork's catch block.
        /// </summary>
        private List<string> _connectionStrings = new List<string>();

        public IPCameraSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                // The new object, and every later edit to it, raises OnSettingsChanged and asks
                // the worker to reconnect.
                _settings.PropertyChanged += SettingsPropertyChanged;
                ReloadConnection();
                ChangedProperty("Settings");
                if (OnSettingsChanged != null)
                {
                    OnSettingsChanged(this, null);
                }
            }
        }

        public override void PropertiesWindow(IntPtr handle)
        {
            IPCameraSettingsWin window = new IPCameraSettingsWin(this);
            window.ShowDialog();
        }

        /// <summary>
        /// Handles every property change on the current settings object: listeners are told first,
        /// then the worker is asked to reconnect.
        /// </summary>
        private void SettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (OnSettingsChanged != null)
            {
                OnSettingsChanged(this, null);
            }
            ReloadConnection();
        }

        public IPCamera()
        {
            // Assigning through the property subscribes to the new settings. ReloadConnection does
            // nothing yet because no thread exists.
            Settings = new IPCameraSettings();
            InitBase();
        }

        public IPCamera(IPCameraType options, string login, string password, string url, string connectionString, IPCameraConnectionType ipCameraConnection = IPCameraConnectionType.MJPEG)
        {
            Settings = new IPCameraSettings(options, url, login, password, ipCameraConnection, connectionString);
            InitBase();
        }

        public IPCamera(IPCameraSettings settings)
        {
            Settings = settings;
            InitBase();
        }

        public override CameraBaseSettings GetSettings()
        {
            return Settings;
        }

        /// <summary>
        /// Settings of any other type are ignored without an error.
        /// </summary>
        public override void SetSettings(CameraBaseSettings settings)
        {
            if (settings is IPCameraSettings)
            {
                Settings = (IPCameraSettings)settings;
            }
        }

        /// <summary>
        /// Routes the base class's Started and Stopped events to Start and Stop, and keeps the
        /// reported dimensions in step with the frame size.
        /// </summary>
        private void InitBase()
        {
            Name = "IP-Camera";
            Started += (sender, e) => Start();
            Stopped += (sender, e) => Stop();
            OnFrameSizeChanged += IPCamera_OnFrameSizeChanged;
        }

        /// <summary>
        /// Reports exactly one capability, the current frame size with frame rate 0, as both the
        /// supported list and the active dimension.
        /// </summary>
        private void IPCamera_OnFrameSizeChanged(object sender, EventArgs e)
        {
            VideoCapabilities capabilities = new VideoCapabilities();
            capabilities.FrameSize = FrameSize;
            capabilities.FrameRate = 0;
            SupportedDimensions = new VideoCapabilities[] { capabilities };
            Dimension = capabilities;
        }

        public bool IsConnected
        {
            get { return _isConnected; }
            set
            {
                _isConnected = value;
                ChangedProperty("IsConnected");
            }
        }

        /// <summary>
        /// Does nothing before Start or after Free, because _reloadEvent exists only while a worker
        /// thread does.
        /// </summary>
        private void ReloadConnection()
        {
            if (_thread != null)
            {
                _reloadEvent.Set();
            }
        }

        public IPCameraType CameraOptions
        {
            get { return _cameraOptions; }
            set
            {
                _cameraOptions = value;
                ChangedProperty("CameraOptions");
            }
        }

        /// <summary>
        /// Read by JPEGWork. When true, each snapshot request gets a connection group named after
        /// this object's hash code.
        /// </summary>
        public bool SeparateConnectionGroup
        {
            get { return _useSeparateConnectionGroup; }
            set { _useSeparateConnectionGroup = value; }
        }

        /// <summary>
        /// Reading returns the frames counted since the last read and resets the count to zero, so
        /// two quick reads give n and then 0. Only JPEGWork increments it.
        /// </summary>
        public int FramesReceived
        {
            get
            {
                int frames = _framesReceived;
                _framesReceived = 0;
                return frames;
            }
        }

        /// <summary>
        /// Bytes follow the same read-and-reset rule and are also counted only by JPEGWork.
        /// </summary>
        public int BytesReceived
        {
            get
            {
                int bytes = _bytesReceived;
                _bytesReceived = 0;
                return bytes;
            }
        }

        public object UserData { get; set; }

        /// <summary>
        /// Join(0) returns at once, and true means the thread has ended. In that case the getter
        /// also calls Free, so reading Running can release the events.
        /// </summary>
        public bool Running
        {
            get
            {
                if (_thread != null)
                {
                    if (!_thread.Join(0))
                    {
                        return true;
                    }
                    Free();
                }
                return false;
            }
        }

        /// <summary>
        /// A second call while a thread exists does nothing. The events are created before the
        /// thread starts because ThreadWork reads them at once.
        /// </summary>
        public override void Start()
        {
            if (_thread == null)
            {
                _framesReceived = 0;
                _bytesReceived = 0;
                _breakThread = false;
                _stopEvent = new ManualResetEvent(false);
                _reloadEvent = new ManualResetEvent(false);
                // The thread passes through ThreadCollector.New. Its name is the camera URL with a
                // random whole number appended.
                _thread = ThreadCollector.New(new Thread(ThreadWork)
                {
                    Name = Settings.URL + ThreadCollector.GetRandom(100d, 29898393d).ToString("F0")
                });
                _thread.Start();
            }
        }

        /// <summary>
        /// Only sets the event. The worker leaves at its next check, which in MJPEGWork comes after
        /// the read in progress returns.
        /// </summary>
        public void SignalToStop()
        {
            if (_thread != null)
            {
                _stopEvent.Set();
            }
        }

        /// <summary>
        /// Blocks until the worker thread ends, then closes the events. With no thread it returns
        /// at once.
        /// </summary>
        public void WaitForStop()
        {
            if (_thread != null)
            {
                _thread.Join();
                Free();
            }
        }

        public bool ConnectionValid
        {
            get { return _connectionValid; }
            set
            {
                // Equal values return early, so listeners hear only real changes.
                if (_connectionValid == value)
                {
                    return;
                }
                _connectionValid = value;
                ChangedProperty("ConnectionValid");
            }
        }

        public override void Stop()
        {
            if (Running)
            {
                // The workers see the stop event between reads, close the request, stream and
                // response in their finally blocks and end the loop.
                SignalToStop();
                WaitForStop();
            }
        }

        internal override void DoOnDimensionChanged()
        {
        }

        /// <summary>
        /// Must run only after the thread has ended, since the worker uses both events while it is
        /// alive.
        /// </summary>
        private void Free()
        {
            _thread = null;
            _stopEvent.Close();
            _stopEvent = null;
            _reloadEvent.Close();
            _reloadEvent = null;
        }

        /// <summary>
        /// The JPEGWork receive buffer is allocated once per thread. Each pass re-reads
        /// IPCameraConnectionType, so switching it in the settings takes effect at the next
        /// connection.
        /// </summary>
        private void ThreadWork()
        {
            _buffer = new byte[BufSize];
            do
            {
                if (Settings.IPCameraConnectionType == IPCameraConnectionType.MJPEG)
                {
                    MJPEGWork();
                }
                else
                {
                    JPEGWork();
                }
            } while (!_breakThread);
        }

        private void MJPEGWork()
        {
            // With no listener and no bitmap mode, this returns without connecting. ThreadWork
            // calls it again at once, until a stop is seen here.
            if (!HasNewFrameListeners() && !CurrentBitmapMode)
            {
                _breakThread = _stopEvent.WaitOne(0, true);
                return;
            }

            // The stream address is the base URL and the MJPEG path joined by a slash.
            string url = Settings.URL + "/" + Settings.MJPEGURL;
            // Cleared before connecting, so a reload set during the last connection does not end
            // this one at once.
            _reloadEvent.Reset();

            HttpWebRequest request = null;
            WebResponse response = null;
            Stream stream = null;
            byte[] boundary = null;
            string boundaryText = null;
            int boundaryLength;
            bool boundaryChecked = false;
            int read;
            int todo = 0;
            int total = 0;
            int position = 0;
            int align = 1;
            int frameStart = 0;
            int frameEnd = 0;
            // One second, used both for connecting and for each read. A stalled read throws and
            // sends control to the catch block.
            int timeout = 1000;
            byte[] buffer = new byte[bufSize];
            byte[] jpegMagic = new byte[] { 255, 216, 255 };
            int jpegMagicLength = 3;

            try
            {
                request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = timeout;
                request.ReadWriteTimeout = timeout;
                // Credentials are sent only when the login is non-empty and the password is
                // non-null.
                if (Settings.Login != null && Settings.Password != null && Settings.Login != "")
                {
                    request.Credentials = new NetworkCredential(Settings.Login, Settings.Password);
                }
                response = request.GetResponse();

                string contentType = response.ContentType;
                string[] contentTypeParts = contentType.Split('/');
                // A plain octet-stream gets no boundary, and frames are then cut at the next
                // jpegMagic sequence.
                if (contentTypeParts[0] == "application" && contentTypeParts[1] == "octet-stream")
                {
                    boundaryLength = 0;
                    boundary = new byte[0];
                }
                else if (contentTypeParts[0] == "multipart" && contentType.Contains("mixed"))
                {
                    // For a value such as multipart/x-mixed-replace; boundary=frame, the text
                    // after the '=' that follows "boundary" is taken and trimmed of spaces and
                    // quotes, giving frame.
                    int boundaryIndex = contentType.IndexOf("boundary", 0);
                    if (boundaryIndex != -1)
                    {
                        boundaryIndex = contentType.IndexOf("=", boundaryIndex + 8);
                    }
                    if (boundaryIndex == -1)
                    {
                        boundaryLength = 0;
                        boundary = new byte[0];
                    }
                    else
                    {
                        boundaryText = contentType.Substring(boundaryIndex + 1);
                        boundaryText = boundaryText.Trim(' ', '"');
                        boundary = Encoding.ASCII.GetBytes(boundaryText);
                        boundaryLength = boundary.Length;
                        // boundaryChecked stays false so that the first occurrence in the body can
                        // extend the text to the full delimiter line.
                        boundaryChecked = false;
                    }
                }
                else
                {
                    // The message contains "Invalid", so the catch block treats this like a 404.
                    throw new Exception("Invalid content type.");
                }

                stream = response.GetResponseStream();

                while (!_stopEvent.WaitOne(0, false) && !_reloadEvent.WaitOne(0, false))
                {
                    // When fewer than readSize bytes of room remain (total above 1047552), all
                    // buffered data is dropped, including a partial frame, and filling restarts at
                    // 0.
                    if (total > bufSize - readSize)
                    {
                        total = position = todo = 0;
                    }

                    // A read of zero bytes means the server closed the stream. The exception leads
                    // to the catch block and, through ThreadWork, to a new connection.
                    if ((read = stream.Read(buffer, total, readSize)) == 0)
                    {
                        throw new ApplicationException();
                    }
                    total += read;
                    todo += read;

                    if (boundaryLength != 0 && !boundaryChecked)
                    {
                        // Runs once: the boundary found in the body is extended leftwards up to
                        // the previous line break. For a header boundary frame and a body line
                        // --frame, the delimiter becomes --frame.
                        position = ByteArrayUtils.Find(buffer, boundary, 0, todo);
                        if (position == -1)
                        {
                            // Not seen yet, so more is read before looking for frames.
                            continue;
                        }
                        for (int i = position - 1; i >= 0; i--)
                        {
                            byte current = buffer[i];
                            if (current == 10 || current == 13)
                            {
                                break;
                            }
                            boundaryText = ((char)current).ToString() + boundaryText;
                        }
                        boundary = Encoding.ASCII.GetBytes(boundaryText);
                        boundaryLength = boundary.Length;
                        boundaryChecked = true;
                    }

                    // align 1 means searching for a frame start, and align 2 means searching for
                    // its end.
                    if (align == 1 && todo >= jpegMagicLength)
                    {
                        frameStart = ByteArrayUtils.Find(buffer, jpegMagic, position, todo);
                        if (frameStart != -1)
                        {
                            position = frameStart + jpegMagicLength;
                            todo = total - position;
                            align = 2;
                        }
                        else
                        {
                            // Not found, so only the last two bytes are kept for the next search,
                            // in case the three-byte start sequence is split across reads.
                            todo = jpegMagicLength - 1;
                            position = total - todo;
                        }
                    }

                    while (align == 2 && todo != 0 && todo >= boundaryLength)
                    {
                        // A frame ends at the boundary or, with no boundary, at the next start
                        // sequence.
                        frameEnd = ByteArrayUtils.Find(buffer, boundaryLength != 0 ? boundary : jpegMagic, position, todo);
                        if (frameEnd != -1)
                        {
                            position = frameEnd;
                            todo = total - position;

                            // Decoded only if someone listens and no stop was asked for. The
                            // bitmap is copied to bytes before it is disposed.
                            if (HasNewFrameListeners() && !_stopEvent.WaitOne(0, false))
                            {
                                Bitmap bitmap = (Bitmap)Image.FromStream(new MemoryStream(buffer, frameStart, frameEnd - frameStart));
                                NewFrameHandler(BitmapExtender.CopyAsBytes(bitmap, default(Rectangle)));
                                bitmap.Dispose();
                            }

                            // The bytes after the delimiter move to the buffer start. With no
                            // boundary, the next frame's start sequence sits at index 0, where
                            // align 1 finds it.
                            position = frameEnd + boundaryLength;
                            todo = total - position;
                            Array.Copy(buffer, position, buffer, 0, todo);
                            total = todo;
                            position = 0;
                            align = 1;
                        }
                        else if (boundaryLength != 0)
                        {
                            // Keeps boundaryLength - 1 trailing bytes so that a delimiter split
                            // across two reads is still found.
                            todo = boundaryLength - 1;
                            position = total - todo;
                        }
                        else
                        {
                            // With no boundary, the scan resumes at the first byte of the next
                            // read.
                            todo = 0;
                            position = total;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, such as a closed stream, a timeout or a bad content type, marks
                // the connection invalid and shows an offline picture with the message.
                ConnectionValid = false;
                string message = ex.Message;
                if (message.Contains("404") || message.Contains("Invalid"))
                {
                    message = "Такого адреса потока " + Settings.IPCameraConnectionType + " для этой камеры не существует" + Environment.NewLine + "Пробуем подключиться по другому адресу";
                    // Only when the first preset (auto-select) is chosen: the failing MJPEG path
                    // is recorded, and the first preset path not yet tried is written to
                    // Settings.MJPEGURL. The next pass of ThreadWork connects to that path.
                    if (Settings.CameraOptions.Name == IPCameraType.SupportedTypes[0].Name)
                    {
                        // With the nine presets the limit is eight entries. Once it is reached,
                        // the list is cleared and the message emptied, so the search starts over.
                        if (_connectionStrings.Count < IPCameraType.SupportedTypes.Count - 1)
                        {
                            _connectionStrings.Add(Settings.MJPEGURL);
                            bool found = false;
                            foreach (IPCameraType type in IPCameraType.SupportedTypes)
                            {
                                if (!string.IsNullOrEmpty(type.MjpegUrl) && !_connectionStrings.Contains(type.MjpegUrl))
                                {
                                    // Setting this raises OnSettingsChanged and sets the reload
                                    // event, which MJPEGWork resets at its next connection.
                                    Settings.MJPEGURL = type.MjpegUrl;
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                message = "Невозможно подключиться к камере этого типа. Совсем.";
                            }
                        }
                        else
                        {
                            _connectionStrings.Clear();
                            message = "";
                        }
                    }
                }
                else if (message.Contains("401"))
                {
                    message = "Логин и пароль не правильные";
                }
                NewFrameHandler(OfflinePic(message, null));
                Console.WriteLine("=============: " + message);
                // Waits 250 ms before ThreadWork retries, so failing attempts repeat at most about
                // four times a second.
                Thread.Sleep(250);
            }
            finally
            {
                // Runs on success, failure and reload alike, before the next pass opens a new
                // connection.
                if (request != null)
                {
                    request.Abort();
                }
                if (stream != null)
                {
                    stream.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }

            // Only a stop ends ThreadWork's loop; a reload does not.
            if (_stopEvent.WaitOne(0, true))
            {
                _breakThread = true;
            }
        }

        /// <summary>
        /// Both command styles are sent for every move: first the ptctl path with the lowercased
        /// direction name (h for Center), then decoder_control with a numeric code.
        /// </summary>
        public void Move(Direction direction)
        {
            string command = direction.ToString().ToLower();
            if (direction == Direction.Center)
            {
                command = "h";
            }
            SingleCommand("admin/ptctl.cgi?move=" + command);

            // A direction outside these five cases keeps the word from the first command.
            switch (direction)
            {
                case Direction.Left:
                    command = "4&onestep=1";
                    break;
                case Direction.Right:
                    command = "6&onestep=1";
                    break;
                case Direction.Down:
                    command = "2&onestep=1";
                    break;
                case Direction.Center:
                    command = "25&onestep=1";
                    break;
                case Direction.Up:
                    command = "0&onestep=1";
                    break;
            }
            SingleCommand("decoder_control.cgi?command=" + command);
        }

        private void SingleCommand(string command)
        {
            // A new command waits for a previous command thread still alive. That thread only
            // creates the request and calls BeginGetResponse.
            if (_singleCommandThread != null && _singleCommandThread.IsAlive)
            {
                _singleCommandThread.Join();
            }
            // Background threads, so a pending command does not keep the process alive.
            _singleCommandThread = ThreadCollector.New(new Thread(() => SingleCommandWork(command)) { IsBackground = true });
            _singleCommandThread.Start();
        }

        /// <summary>
        /// Any error in creating or sending the request is swallowed, and the caller is never told.
        /// </summary>
        private void SingleCommandWork(string command)
        {
            try
            {
                _commandRequest = (HttpWebRequest)WebRequest.Create(Settings.URL + "/" + command);
                if (Settings.Login != null && Settings.Password != null && Settings.Login != "")
                {
                    _commandRequest.Credentials = new NetworkCredential(Settings.Login, Settings.Password);
                }
                _commandRequest.BeginGetResponse(CommandResponseCallback, _commandRequest);
            }
            catch (Exception)
            {
            }
        }

        private void CommandResponseCallback(IAsyncResult result)
        {
            try
            {
                // The response is not read. The callback aborts its own request.
                ((HttpWebRequest)result.AsyncState).Abort();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Downloads one still image per call: the response is read to its end into _buffer and
        /// decoded as a single bitmap. ThreadWork calls it again at once for the next image.
        /// </summary>
        public void JPEGWork()
        {
            string url = Settings.URL + "/" + Settings.JPEGURL;
            int total = 0;
            try
            {
                _req = (HttpWebRequest)WebRequest.Create(url);
                if (Settings.Login != null && Settings.Password != null && Settings.Login != "")
                {
                    _req.Credentials = new NetworkCredential(Settings.Login, Settings.Password);
                }
                if (_useSeparateConnectionGroup)
                {
                    // A connection group per camera keeps these requests off connections pooled
                    // for other cameras on the same host.
                    _req.ConnectionGroupName = GetHashCode().ToString();
                }
                _resp = _req.GetResponse();
                _stream = _resp.GetResponseStream();

                // The reload event is not checked here, so a settings change applies at the next
                // call.
                while (!_stopEvent.WaitOne(0, true))
                {
                    // An image longer than 523264 bytes wraps to the start of the buffer and
                    // overwrites earlier data.
                    if (total > BufSize - ReadSize)
                    {
                        total = 0;
                    }
                    int read;
                    if ((read = _stream.Read(_buffer, total, ReadSize)) == 0)
                    {
                        break;
                    }
                    total += read;
                    _bytesReceived += read;
                }

                // A stop during the download skips decoding.
                if (!_stopEvent.WaitOne(0, true))
                {
                    _framesReceived++;
                    Bitmap bitmap = (Bitmap)Image.FromStream(new MemoryStream(_buffer, 0, total));
                    NewFrameHandler(bitmap);
                    bitmap.Dispose();
                }
            }
            catch (WebException ex)
            {
                // HTTP errors get the same readable messages as in MJPEGWork, but without the path
                // fallback.
                string message = ex.Message;
                if (message.Contains("404"))
                {
                    message = "Такого адреса потока " + Settings.IPCameraConnectionType + " для этой камеры не существует" + Environment.NewLine + "Пробуем подключиться по другому адресу";
                }
                else if (message.Contains("401"))
                {
                    message = "Логин и пароль не правильные";
                }
                NewFrameHandler(OfflinePic(message, null));
                Console.WriteLine("=============: " + message);
                Thread.Sleep(250);
            }
            catch (Exception ex)
            {
                // Other failures, such as data that cannot be decoded as an image, show the raw
                // message and retry without the pause.
                NewFrameHandler(OfflinePic(ex.Message, null));
                Console.WriteLine("=============: " + ex.Message);
            }
            finally
            {
                if (_req != null)
                {
                    _req.Abort();
                    _req = null;
                }
                if (_stream != null)
                {
                    _stream.Close();
                    _stream = null;
                }
                if (_resp != null)
                {
                    _resp.Close();
                    _resp = null;
                }
            }

            if (_stopEvent.WaitOne(0, true))
            {
                _breakThread = true;
            }
        }
    }
}
