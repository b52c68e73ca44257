using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using AForge.Video.DirectShow;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;

namespace GardeVex.Video
{
    /// <summary>
    /// Base of the cameras. A camera hands each picture it gets to NewFrameHandler, which runs the
    /// enabled corrections on it, keeps the frame size and raises NewFrame.
    /// </summary>
    public abstract class Camera : ICamera, INotifyPropertyChanged
    {
        /// <summary>The file beside the program that keeps the IP cameras as a list of their settings.</summary>
        public const string CamerasFileName = "Cameras.xml";

        private static readonly object CamerasLock = new object();
        private static List<Camera> _cameras;

        /// <summary>
        /// The cameras this program knows: an IP camera for each settings entry of CamerasFileName
        /// beside the program, created on first use; none when there is no file.
        /// </summary>
        public static List<Camera> Cameras
        {
            get
            {
                lock (CamerasLock)
                {
                    if (_cameras == null)
                    {
                        _cameras = new List<Camera>();
                        var stored = ObjectSerializer.Load<List<IPCamera.IPCameraSettings>>(
                            Path.Combine(AppContext.BaseDirectory, CamerasFileName));
                        if (stored != null)
                            foreach (var settings in stored)
                                _cameras.Add(new IPCamera.IPCamera(settings));
                    }
                    return _cameras;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event FrameCaptureEventHandler NewFrame;
        public event EventHandler Started;
        public event EventHandler Stopped;
        public event EventHandler OnFrameSizeChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                ChangedProperty("Name");
            }
        }

        private Size _frameSize;
        /// <summary>The size of the last frame; empty until the first one.</summary>
        public Size FrameSize
        {
            get { return _frameSize; }
        }

        private VideoCapabilities[] _supportedDimensions;
        public VideoCapabilities[] SupportedDimensions
        {
            get { return _supportedDimensions; }
            set
            {
                _supportedDimensions = value;
                ChangedProperty("SupportedDimensions");
            }
        }

        private VideoCapabilities _dimension;
        public VideoCapabilities Dimension
        {
            get { return _dimension; }
            set
            {
                _dimension = value;
                ChangedProperty("Dimension");
                DoOnDimensionChanged();
            }
        }

        /// <summary>Corrections run on every frame, in order, while enabled.</summary>
        public List<CameraCorrection.CameraCorrection> Corrections { get; } = new List<CameraCorrection.CameraCorrection>();

        /// <summary>The camera fetches frames even with no NewFrame listener.</summary>
        public bool CurrentBitmapMode { get; set; }

        public bool HasNewFrameListeners()
        {
            return NewFrame != null;
        }

        public virtual void Start()
        {
            EventHelper.Call(Started, this);
        }

        public virtual void Stop()
        {
            EventHelper.Call(Stopped, this);
        }

        public virtual void PropertiesWindow(IntPtr handle)
        {
        }

        public abstract CameraBaseSettings GetSettings();
        public abstract void SetSettings(CameraBaseSettings settings);

        /// <summary>Called when Dimension is set.</summary>
        internal virtual void DoOnDimensionChanged()
        {
        }

        /// <summary>
        /// Runs the enabled corrections on the picture (one that gives nothing leaves it as it is),
        /// keeps its size and raises NewFrame with it. The picture and its corrected copies are
        /// disposed once the handlers return, so a handler copies what it keeps.
        /// </summary>
        protected void NewFrameHandler(Bitmap bitmap)
        {
            var frame = bitmap;
            foreach (var correction in Corrections.ToArray())
            {
                if (!correction.IsEnabled)
                    continue;
                var corrected = correction.Process(frame);
                if (corrected == null)
                    continue;
                if (frame != bitmap && frame != corrected)
                    frame.Dispose();
                frame = corrected;
            }

            if (frame.Size != _frameSize)
            {
                _frameSize = frame.Size;
                ChangedProperty("FrameSize");
                EventHelper.Call(OnFrameSizeChanged, this);
            }

            var handler = NewFrame;
            if (handler != null)
                handler(this, new FrameCaptureEventArgs(frame));
            if (frame != bitmap)
                frame.Dispose();
            bitmap.Dispose();
        }

        /// <summary>
        /// A picture that stands for a frame while the camera is offline: the camera's name and the
        /// message, over the background when one is given, else on black, in the frame size (640x480
        /// before the first frame).
        /// </summary>
        protected Bitmap OfflinePic(string message, Bitmap background)
        {
            var size = background != null ? background.Size : FrameSize.IsEmpty ? new Size(640, 480) : FrameSize;
            var picture = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb);
            using (var graphics = Graphics.FromImage(picture))
            using (var font = new Font(FontFamily.GenericSansSerif, 14))
            {
                graphics.Clear(Color.Black);
                if (background != null)
                    graphics.DrawImage(background, 0, 0, size.Width, size.Height);
                graphics.DrawString(Name + Environment.NewLine + message, font, Brushes.White,
                    new RectangleF(10, 10, size.Width - 20, size.Height - 20));
            }
            return picture;
        }
    }
}
