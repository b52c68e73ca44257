/*
 * Runs a chessboard camera calibration window on Emgu CV. Camera frames arrive through the
 * camera's event, are handed one at a time to a worker thread, and the processed result is
 * published through the bound Image property. In the saving modes the worker finds the 9 by 6
 * inner corners in each frame and draws them. It stores grayscale copies into a buffer, either
 * every detected frame or one per button press. Once the buffer is full it detects corners again
 * in every stored frame, runs CalibrateCamera with the rational model and pushes the result into
 * IC and the bound Fx to K3 properties; in the calibrated mode each frame is undistorted through a
 * remap built from IC, and because the Fx to P2 setters write straight into IC, edits from
 * bindings, NullCalib, loading or calibration all reach the next undistorted frame.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Microsoft.Win32;
using GardeVex;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;
using GardeVex.FaceTracking.Helpers;
using GardeVex.Video;
using Point = System.Windows.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using Window = System.Windows.Window;


namespace LABS.CameraCalibration
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// Keeps the ThreadWork loop running; set true in Loaded just before the thread starts and
        /// false on closing, which lets the loop end.
        /// </summary>
        public bool IsWorking { get; set; }

        #region CalibrationSetup

        /// <summary>
        /// Inner-corner counts of the board per row and per column; they set the pattern size, the
        /// object-point grid and the 54-entry line colour array.
        /// </summary>
        private const int width = 9;
        private const int height = 6;

        /// <summary>
        /// Holds the 16 cells the constructor builds for coordinates 0 to 3 on each axis; the
        /// setter replaces the whole list and notifies bindings.
        /// </summary>
        private List<MatrixCell> _IntMatrix = new List<MatrixCell>();
        public List<MatrixCell> IntMatrix
        {
            get { return _IntMatrix; }
            set
            {
                _IntMatrix = value;
                ChangedProperty("IntMatrix");
            }
        }

        /// <summary>
        /// Runs ThreadWork as a foreground thread, so it keeps the process alive until IsWorking
        /// turns false and the loop exits.
        /// </summary>
        private Thread WorkerThread;
        private Camera _camera;
        /// <summary>
        /// Swapping cameras unhooks and stops the previous one before hooking and starting the new
        /// one, then resets the calibration to the new frame size; assigning null only stops the
        /// old camera, which the closing handler relies on.
        /// </summary>
        public Camera Camera
        {
            get { return _camera; }
            set
            {
                if (_camera != null)
                {
                    _camera.NewFrame -= _Camera_NewFrame;
                    _camera.Stop();
                }

                _camera = value;
                ChangedProperty("Camera");
                if (_camera != null)
                {
                    _camera.NewFrame += _Camera_NewFrame;
                    _camera.Start();

                    NullCalib();
                }
            }
        }
        /// <summary>
        /// Resets to a distortion-free calibration: focal lengths equal the frame width and height
        /// and the principal point sits at the centre, so a 640 by 480 frame gives Fx 640, Fy 480,
        /// Cx 320, Cy 240. With no camera every value becomes 0, which _Camera_NewFrame later spots
        /// through Fx. It ends in Calibrated mode, so the worker starts undistorting at once.
        /// </summary>
        public void NullCalib()
        {
            // These locals hide the board constants width and height for the rest of the method.
            var width = 0;
            var height = 0;
            if (Camera != null)
            {
                width = Camera.FrameSize.Width;
                height = Camera.FrameSize.Height;
            }
            Fx = width;
            Fy = height;
            Cx = Fx / 2.0;
            Cy = Fy / 2.0;

            K1 = 0;
            K2 = 0;
            K3 = 0;
            P1 = 0;
            P2 = 0;
            CurrentMode = Mode.Calibrated;
        }


        private bool _sideBySide = false;
        /// <summary>
        /// Changing the layout flag rebuilds the grid rows and columns straight away.
        /// </summary>
        public bool SideBySide
        {
            get
            {
                return _sideBySide;
            }
            set
            {
                _sideBySide = value;
                ChangedProperty("SideBySide");
                RebuildView();
            }
        }
        /// <summary>
        /// Places the two labels and two images in grdImages: side by side gives an Auto label row
        /// over a Star image row in two equal columns; otherwise four rows stack original label,
        /// original image, undistorted label and undistorted image. Before the window is loaded it
        /// returns, and Loaded calls it again; any exception is caught and ignored.
        /// </summary>
        void RebuildView()
        {
            try
            {
                if(!IsLoaded)
                {
                    return;
                }
                // Both definition lists are cleared first so a toggle does not keep the rows or
                // columns of the other layout.
                grdImages.ColumnDefinitions.Clear();
                grdImages.RowDefinitions.Clear();
                if (SideBySide)
                {
                    grdImages.RowDefinitions.Add(new RowDefinition()
                    {
                        Height = new GridLength(1, GridUnitType.Auto)
                    });
                    grdImages.RowDefinitions.Add(new RowDefinition()
                    {
                        Height = new GridLength(1, GridUnitType.Star)
                    });
                    grdImages.ColumnDefinitions.Add(new ColumnDefinition()
                    {
                        Width = new GridLength(1, GridUnitType.Star)
                    });
                    grdImages.ColumnDefinitions.Add(new ColumnDefinition()
                    {
                        Width = new GridLength(1, GridUnitType.Star)
                    });

                    Grid.SetColumn(txtOrig,0);
                    Grid.SetRow(txtOrig,0);
                    Grid.SetColumn(txtUndistort, 1);
                    Grid.SetRow(txtUndistort,0);

                    Grid.SetColumn(imgOrig, 0);
                    Grid.SetRow(imgOrig, 1);
                    Grid.SetColumn(imgUndist, 1);
                    Grid.SetRow(imgUndist, 1);
                }
                else
                {
                    grdImages.RowDefinitions.Add(new RowDefinition()
                    {
                        Height = new GridLength(1, GridUnitType.Auto)
                    });
                    grdImages.RowDefinitions.Add(new RowDefinition()
                    {
                        Height = new GridLength(1, GridUnitType.Star)
                    });
                    grdImages.RowDefinitions.Add(new RowDefinition()
                    {
                        Height = new GridLength(1, GridUnitType.Auto)
                    });
                    grdImages.RowDefinitions.Add(new RowDefinition()
                    {
                        Height = new GridLength(1, GridUnitType.Star)
                    });

                    Grid.SetColumn(txtOrig, 0);
                    Grid.SetRow(txtOrig, 0);
                    Grid.SetColumn(txtUndistort, 0);
                    Grid.SetRow(txtUndistort, 2);

                    Grid.SetColumn(imgOrig, 0);
                    Grid.SetRow(imgOrig, 1);
                    Grid.SetColumn(imgUndist, 0);
                    Grid.SetRow(imgUndist, 3);
                }
            }
            catch (Exception ee)
            {
            }
        }

        /// <summary>
        /// Number of frames stored so far, which is also the index of the next free buffer slot; it
        /// notifies so progress can be bound.
        /// </summary>
        private int _frame_buffer_savepoint = 0;
        public int FrameBufferSavepoint
        {
            get { return _frame_buffer_savepoint; }
            set { _frame_buffer_savepoint = value; ChangedProperty("FrameBufferSavepoint"); }
        }


        /// <summary>
        /// Worker states: Caluculating_Intrinsics runs the calibration once, Calibrated undistorts
        /// live frames, SavingFrames stores every detected board while started, SavingFramesManual
        /// stores one per button press.
        /// </summary>
        public enum Mode
        {
            Caluculating_Intrinsics,
            Calibrated,
            SavingFrames,
            SavingFramesManual
        }

        /// <summary>
        /// Static buffer of grayscale frames kept for calibration, 100 slots until a start button
        /// replaces it with SampleAmount slots; the two corner lists below are created with its
        /// length each time it is replaced.
        /// </summary>
        private static Image<Gray, byte>[] Frame_array_buffer = new Image<Gray, byte>[100];
        private static Bgr BGRYellow = new Bgr(Color.Yellow);
        private MCvPoint3D32f[][] corners_object_list = new MCvPoint3D32f[Frame_array_buffer.Length][];
        private PointF[][] corners_points_list = new PointF[Frame_array_buffer.Length][];
        /// <summary>
        /// Set by the start and add-frame buttons to allow storing; in manual mode each stored
        /// frame clears it again.
        /// </summary>
        private bool start_Flag = false;
        /// <summary>
        /// The 9 by 6 inner-corner layout FindChessboardCorners searches for.
        /// </summary>
        private Size _patternSize = new Size(width, height);
        /// <summary>
        /// The initial SavingFrames is replaced by Calibrated when Loaded calls NullCalib, so the
        /// window opens undistorting with the null calibration.
        /// </summary>
        private Mode _currentMode = Mode.SavingFrames;
        public Mode CurrentMode
        {
            get { return _currentMode; }
            set
            {
                _currentMode = value;
                ChangedProperty("CurrentMode");
            }
        }
        private double _Fx;
        /// <summary>
        /// Fx, Fy, Cx and Cy each mirror one entry of the 3 by 3 intrinsic matrix: Fx is [0,0], Fy
        /// [1,1], Cx [0,2], Cy [1,2]; writing the property writes IC directly, creating IC on first
        /// use.
        /// </summary>
        public double Fx
        {
            get { return _Fx; }
            set
            {
                _Fx = value;
                ChangedProperty("Fx");
                IC.IntrinsicMatrix[0, 0] = value;
            }
        }
        private double _Fy;
        public double Fy
        {
            get { return _Fy; }
            set
            {
                _Fy = value;
                ChangedProperty("Fy");
                IC.IntrinsicMatrix[1, 1] = value;
            }
        }
        /// <summary>
        /// The starting 10 lasts only until NullCalib overwrites it in Loaded.
        /// </summary>
        private double _Cx = 10;
        public double Cx
        {
            get { return _Cx; }
            set
            {
                _Cx = value;
                ChangedProperty("Cx");
                IC.IntrinsicMatrix[0, 2] = value;
            }
        }
        private double _Cy;
        public double Cy
        {
            get { return _Cy; }
            set
            {
                _Cy = value;
                ChangedProperty("Cy");
                IC.IntrinsicMatrix[1, 2] = value;
            }
        }
        private double _K1;
        public double K1
        {
            get { return _K1; }
            set
            {
                _K1 = value;
                ChangedProperty("K1");
                IC.DistortionCoeffs[0, 0] = value;
                // A write of K1 also sets slot 5 to its negation, so NullCalib clears the
                // rational-model terms too; the IC setter puts back the slots it is given.
                IC.DistortionCoeffs[5, 0] = -value;
            }
        }
        private double _K2;
        public double K2
        {
            get { return _K2; }
            set
            {
                _K2 = value;
                ChangedProperty("K2");
                IC.DistortionCoeffs[1, 0] = value;
                IC.DistortionCoeffs[6, 0] = -value;
            }
        }
        private double _P1;
        /// <summary>
        /// Tangential terms go to slots 2 and 3 and, unlike the radial ones, touch no other slot.
        /// </summary>
        public double P1
        {
            get { return _P1; }
            set
            {
                _P1 = value;
                ChangedProperty("P1");
                IC.DistortionCoeffs[2, 0] = value;
            }
        }
        private double _K3;
        /// <summary>
        /// K3 sits in slot 4, after the two tangential terms, in the coefficient order k1, k2, p1,
        /// p2, k3 that OpenCV uses.
        /// </summary>
        public double K3
        {
            get { return _K3; }
            set
            {
                _K3 = value;
                ChangedProperty("K3");
                IC.DistortionCoeffs[4, 0] = value;
                IC.DistortionCoeffs[7, 0] = -value;
            }
        }
        private double _P2;
        public double P2
        {
            get { return _P2; }
            set
            {
                _P2 = value;
                ChangedProperty("P2");
                IC.DistortionCoeffs[3, 0] = value;
            }
        }
        private IntrinsicCameraParameters _IC;
        /// <summary>
        /// The getter creates the parameters on first read with [2,2] set to 1, the fixed
        /// bottom-right entry of a camera matrix; the Fx to P2 setters all reach IC through it.
        /// </summary>
        public IntrinsicCameraParameters IC
        {
            get
            {
                if (_IC == null)
                {
                    _IC = new IntrinsicCameraParameters();
                    _IC.IntrinsicMatrix[2, 2] = 1;
                }
                return _IC;
            }
            // Copies the new parameters into the bound properties; each of those setters writes
            // back into _IC, so the values are rewritten into the same object they came from and
            // every binding is notified.
            set
            {
                _IC = value;
                ChangedProperty("IC");

                Fx = _IC.IntrinsicMatrix[0, 0];
                Fy = _IC.IntrinsicMatrix[1, 1];
                Cx = _IC.IntrinsicMatrix[0, 2];
                Cy = _IC.IntrinsicMatrix[1, 2];

                // Only slots 0 to 4 are read back; the K1, K2 and K3 setters overwrite slots 5, 6
                // and 7, so the rational terms loaded or computed into them are put back after.
                var rational = new[] { _IC.DistortionCoeffs[5, 0], _IC.DistortionCoeffs[6, 0], _IC.DistortionCoeffs[7, 0] };
                K1 = _IC.DistortionCoeffs[0,0];
                K2 = _IC.DistortionCoeffs[1,0];
                P1 = _IC.DistortionCoeffs[2,0];
                P2 = _IC.DistortionCoeffs[3,0];
                K3 = _IC.DistortionCoeffs[4,0];
                for (var i = 0; i < rational.Length; i++)
                {
                    _IC.DistortionCoeffs[5 + i, 0] = rational[i];
                }
            }
        }
        private ExtrinsicCameraParameters[] _EX;
        /// <summary>
        /// One rotation and translation per stored frame from the last calibration; filled through
        /// the out parameter, then reassigned here so bindings are notified.
        /// </summary>
        public ExtrinsicCameraParameters[] EX
        {
            get { return _EX; }
            set
            {
                _EX = value;
                ChangedProperty("EX");
            }
        }

        

        #endregion

        

        /// <summary>
        /// Builds the 16 cells in x-major order, so cell x, y sits at index x*4+y; cell 2, 1 is at
        /// index 9.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            Loaded += MainWindow_Loaded;
            for (var x = 0; x < 4; x++)
            {
                for (var y = 0; y < 4; y++)
                {
                    var cell = new MatrixCell()
                                   {
                                       X = x,
                                       Y = y
                                   };
                    IntMatrix.Add(cell);
                }
            }
        }

        /// <summary>
        /// Runs once the controls exist: assigns random line colours, picks the camera only when
        /// exactly one is listed, lays out the view, resets the calibration and starts the worker
        /// thread.
        /// </summary>
        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            //Random Colour Generate
            var rnd = new Random();
            for (var i = 0; i < _lineColourArray.Length; i++)
            {
                // Next(0, 255) excludes its upper bound, so each channel falls in 0 to 254.
                _lineColourArray[i] =
                    new Bgr(rnd.Next(0, 255), rnd.Next(0, 255), rnd.Next(0, 255));
            }

            Closing += MainWindow_Closing;

            // With zero or several cameras none is chosen here, and Camera stays null until
            // something else sets it.
            if (Camera.Cameras.Count == 1)
            {
                Camera = Camera.Cameras[0];
            }
            RebuildView();

            // Called even without a camera; Fx is then 0, so the first frame handler recalculates
            // it from the real frame size.
            NullCalib();

            IsWorking = true;
            WorkerThread = new Thread(ThreadWork);
            WorkerThread.Start();
        }

        /// <summary>
        /// Takes the pending frame, processes it according to CurrentMode and publishes the result
        /// to Image. Frames never queue up, because the camera handler only replaces img while
        /// ImageReady is false.
        /// </summary>
        private void ThreadWork()
        {
            while (IsWorking)
            {
                try
                {
                    // Each frame the camera hands over is processed once: ImageReady marks it pending.
                    if (img == null || !ImageReady)
                    {
                        Thread.Sleep(20);
                        continue;
                    }

                    // Drawing happens on a copy, so img stays unmarked; the undistort step only
                    // takes its size and type through CopyBlank.
                    var image = img.Copy();
                    var gray_image = image.Convert<Gray, Byte>();

                    if (CurrentMode == Mode.SavingFrames || CurrentMode == Mode.SavingFramesManual)
                    {
                        // Returns null when the full 9 by 6 board isn't found, and then nothing is
                        // stored or drawn for this frame.
                        _corners = Emgu.CV.CameraCalibration.FindChessboardCorners(gray_image, _patternSize,
                            CALIB_CB_TYPE.ADAPTIVE_THRESH);
                        if (_corners != null)
                        {
                            // Refines the corners to sub-pixel accuracy in an 11 by 11 window with
                            // no dead zone, stopping after 30 iterations or a 0.1 change;
                            // calibration uses the same settings.
                            gray_image.FindCornerSubPix(new PointF[][] { _corners }, new Size(11, 11), new Size(-1, -1),
                                new MCvTermCriteria(30, 0.1));

                            if (start_Flag)
                            {
                                // A copy is stored so later drawing cannot change the buffered
                                // frame; in SavingFrames every detected frame is stored, so a
                                // 50-slot buffer fills after 50 consecutive detections.
                                Frame_array_buffer[FrameBufferSavepoint] = gray_image.Copy();
                                FrameBufferSavepoint++;
                                // Filling the buffer switches to calibration with the next
                                // frame; in manual mode FrameBufferSavepoint must not pass
                                // SampleAmount, since the next store would index past the array.
                                if (FrameBufferSavepoint == Frame_array_buffer.Length)
                                {
                                    CurrentMode = Mode.Caluculating_Intrinsics;
                                }
                                if (CurrentMode == Mode.SavingFramesManual)
                                {
                                    start_Flag = false;
                                }
                            }
                            // Marks the first corner with a circle, then joins each corner to the
                            // one before in detection order, each segment with its own colour from
                            // the 54-entry array; index 0 is never used for a line.
                            image.Draw(new CircleF(_corners[0], 3), BGRYellow, 1);

                            for (var i = 1; i < _corners.Length; i++)
                            {
                                image.Draw(new LineSegment2DF(_corners[i - 1], _corners[i]), _lineColourArray[i], 2);
                                image.Draw(new CircleF(_corners[i], 3), BGRYellow, 1);
                            }
                        }
                        // Cleared after each frame, so no later mode draws corners from an earlier
                        // frame.
                        _corners = null;

                        if (image != null)
                        {
                            Image = image.ToBitmap();
                        }
                    }
                    else
                    {
                        if (CurrentMode == Mode.Caluculating_Intrinsics)
                        {
                            start_Flag = false;

                            // Every slot up to Frame_array_buffer.Length is used, so this pass
                            // runs only once the buffer is full; a null slot makes detection
                            // throw, and the catch below reports it.
                            for (var k = 0; k < Frame_array_buffer.Length; k++)
                            {
                                //Fill our objects list with the real world mesurements for the intrinsic calculations
                                corners_points_list[k] = Emgu.CV.CameraCalibration.FindChessboardCorners(Frame_array_buffer[k],
                                    _patternSize, CALIB_CB_TYPE.ADAPTIVE_THRESH);
                                Frame_array_buffer[k].FindCornerSubPix(new PointF[][] { corners_points_list[k] }, new Size(11, 11), new Size(-1, -1),
                                    new MCvTermCriteria(30, 0.1));

                                // Object points form the same 9 by 6 grid on the board plane with
                                // spacing 20 and z of 0, row by row to match the corner order;
                                // index 10 is row 1, column 1, giving (20, 20, 0). The spacing
                                // scales only the translations in EX, not the intrinsics.
                                var conersObject = new List<MCvPoint3D32f>();
                                for (var i = 0; i < height; i++)
                                {
                                    for (var j = 0; j < width; j++)
                                        conersObject.Add(new MCvPoint3D32f(j*20.0f, i*20.0f, 0.0f));
                                }
                                corners_object_list[k] = conersObject.ToArray();
                            }

                            // Fills IC in place with the rational model, which uses coefficient
                            // slots 5 to 7, and returns the reprojection error shown below;
                            // gray_image.Size is the current frame's size, so the resolution must
                            // match the stored frames.
                            double error = Emgu.CV.CameraCalibration.CalibrateCamera(corners_object_list, corners_points_list, gray_image.Size, IC, CALIB_TYPE.CV_CALIB_RATIONAL_MODEL, new MCvTermCriteria(30, 0.1), out _EX);
                            EX = _EX;
                            // Assigning IC to itself runs the setter, which copies the computed
                            // matrix and coefficients into Fx, Fy, Cx, Cy and K1 to K3 for the
                            // bindings and keeps the computed slots 5 to 7.
                            IC = IC;
                            // The message box blocks the worker thread until dismissed, so no
                            // frames are processed meanwhile.
                            MessageBox.Show("Intrinsic Calculation Error: " + (error).ToString(), "Results", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            CurrentMode = Mode.Calibrated;

                            if (image != null)
                            {
                                if (_corners != null)
                                {

                                    image.Draw(new CircleF(_corners[0], 3), BGRYellow, 1);

                                    for (var i = 1; i < _corners.Length; i++)
                                    {
                                        image.Draw(new LineSegment2DF(_corners[i - 1], _corners[i]),
                                                   _lineColourArray[i], 2);
                                        image.Draw(new CircleF(_corners[i], 3), BGRYellow, 1);
                                    }
                                }
                                Image = image.ToBitmap();
                            }
                        }
                        else if (CurrentMode == Mode.Calibrated && image != null)
                        {
                            if (_corners != null)
                            {
                                image.Draw(new CircleF(_corners[0], 3), BGRYellow, 1);
                                for (var i = 1; i < _corners.Length; i++)
                                {
                                    image.Draw(new LineSegment2DF(_corners[i - 1], _corners[i]),
                                               _lineColourArray[i], 2);
                                    image.Draw(new CircleF(_corners[i], 3), BGRYellow, 1);
                                }
                            }
                            // Grid lines are drawn on the raw frame before the remap, so they go
                            // through the same undistortion as the picture. Steps use integer
                            // division: a height of 480 gives 48, and the nine lines for i from 1
                            // to 9 fall at 48 to 432.
                            if(ShowGrid)
                            {
                                var height = image.Height/10;
                                var width = image.Width/10;
                                var clr = new Bgr(System.Drawing.Color.Yellow);

                                for (var i = 1; i < 10; i++)
				                {
                                    image.Draw(
                                        new LineSegment2DF(new PointF(0, height*i), new PointF(image.Width, height*i)), clr,
                                        2);
                                    image.Draw(
                                        new LineSegment2DF(new PointF(width*i, 0), new PointF(width*i, image.Height)), clr,
                                        2);
				 
				                }
                            }

                            //Use the parameters
                            Matrix<float> mapx, mapy;
                            // The maps are rebuilt from IC on every frame, so edits to Fx to P2
                            // show in the next frame.
                            IC.InitUndistortMap(image.Width, image.Height, out mapx, out mapy);

                            Image<Bgr, Byte> res = img.CopyBlank();

                            // Interpolation flag 0 selects nearest-neighbour sampling, and output
                            // pixels mapped from outside the frame are filled with 0.
                            CvInvoke.cvRemap(image.Ptr, res.Ptr, mapx.Ptr, mapy.Ptr, 0, new MCvScalar(0));
                            Image = res.ToBitmap();
                        }
                    }
                }
                catch (Exception ee)
                {
                    // A failed calibration or undistortion is reported, not run again on every
                    // frame: a failed calibration keeps the calibration in use, a failed
                    // undistortion goes back to showing the chessboard search.
                    if (CurrentMode == Mode.Caluculating_Intrinsics || CurrentMode == Mode.Calibrated)
                    {
                        start_Flag = false;
                        CurrentMode = CurrentMode == Mode.Caluculating_Intrinsics ? Mode.Calibrated : Mode.SavingFrames;
                        MessageBox.Show(ee.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                // Releases the handoff only after a frame was processed, since the early continue
                // skips this line; frames arriving meanwhile only update ImageOriginal.
                ImageReady = false;
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Stops the worker loop and, through the Camera setter, unhooks and stops the camera.
        /// </summary>
        void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            IsWorking = false;
            Camera = null;
        }
        /// <summary>
        /// Slot count the start buttons give the frame buffer, 50 by default; it is read only when
        /// a start button is pressed, so changing it mid-capture leaves the current buffer as it
        /// is.
        /// </summary>
        private int _sampleAmount = 50;
        public int SampleAmount
        {
            get
            {
                return _sampleAmount;
            }
            set
            {
                _sampleAmount = value;
                ChangedProperty("SampleAmount");
            }
        }

        private Bitmap _imageGrid = null;
        /// <summary>
        /// Transparent overlay with a 10 by 10 yellow grid, rebuilt by ImageOriginal only when the
        /// frame size changes.
        /// </summary>
        public Bitmap ImageGrid
        {
            get
            {
                return _imageGrid;
            }
            set
            {
                _imageGrid = value;
                ChangedProperty("ImageGrid");
            }
        }

        private Bitmap _imageOriginal = null;
        public Bitmap ImageOriginal
        {
            get
            {
                return _imageOriginal;
            }
            set
            {
                _imageOriginal = value;
                ChangedProperty("ImageOriginal");
                // For a 640 by 480 frame the steps are 64 and 48, giving nine lines each way at
                // multiples of those; integer division can leave the last cell slightly larger,
                // such as 69 pixels for a width of 645.
                if (value != null)
                {
                    int width = value.Width;
                    int height = value.Height;
                    if (ImageGrid == null || ImageGrid.Width != width || ImageGrid.Height != height)
                    {
                        var pen = new Pen(Color.Yellow, 3);

                        var bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);

                        var grph = Graphics.FromImage(bmp);
                        grph.Clear(Color.Transparent);

                        var COLS = 10;

                        var widthStep = width / COLS;
                        var heightStep = height / COLS;

                        for (var i = 1; i < COLS; i++)
                        {
                            grph.DrawLine(pen, 0, heightStep * i, width, heightStep * i);
                            grph.DrawLine(pen, widthStep * i, 0, widthStep * i, height);
                        }
                        // The Graphics object is released before the bitmap is published to
                        // bindings.
                        grph.Dispose();

                        ImageGrid = bmp;
                    }
                }
            }
        }

        private Bitmap _image = null;
        /// <summary>
        /// Output frame that the worker thread sets, in whichever mode produced it.
        /// </summary>
        public Bitmap Image
        {
            get { return _image; }
            set
            {
                _image = value;
                ChangedProperty("Image");
            }
        }
        private bool _ShowGrid = true;
        /// <summary>
        /// When true, the Calibrated branch draws a grid into the frame before undistortion;
        /// default true.
        /// </summary>
        public bool ShowGrid
        {
            get { return _ShowGrid; }
            set
            {
                _ShowGrid = value;
                ChangedProperty("ShowGrid");
            }
        }


        /// <summary>
        /// Runs for every camera frame: it always refreshes ImageOriginal but hands a frame to the
        /// worker only once the previous one is processed. Separate clones keep the display copy
        /// and the worker's copy apart from the camera's bitmap and from each other.
        /// </summary>
        void _Camera_NewFrame(object sender, FrameCaptureEventArgs fc)
        {
            // An Fx of 0, as left by NullCalib without a camera, triggers a reset using the real
            // frame size.
            if (Fx == 0)
            {
                NullCalib();
            }
            ImageOriginal = (Bitmap)fc.Bitmap.Clone();

            if (ImageReady == false)
            {
                img = new Image<Bgr, Byte>((Bitmap)fc.Bitmap.Clone());
                ImageReady = true;
                bg.RunWorkerAsync();
            }
        }
        [field: NonSerializedAttribute]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name through EventHelper; names are plain strings,
        /// so renaming a property means renaming its string too.
        /// </summary>
        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged,this,new PropertyChangedEventArgs(name));
        }
        #endregion

        /// <summary>
        /// Latest frame for the worker, written by the camera handler only while ImageReady is
        /// false.
        /// </summary>
        private Image<Bgr, byte> img;
        private BackgroundWorker bg = new BackgroundWorker();
        private PointF[] _corners;
        private Bgr[] _lineColourArray = new Bgr[height * width];
        /// <summary>
        /// Handoff flag between the camera handler, which sets it with each new img, and the
        /// worker, which clears it after processing.
        /// </summary>
        private bool ImageReady = false;

        /// <summary>
        /// Allocates a fresh buffer of SampleAmount slots with matching corner lists and starts
        /// storing every frame where the board is found; filling the last slot moves to
        /// calibration.
        /// </summary>
        private void BtnStart_OnClick(object sender, RoutedEventArgs e)
        {
            Frame_array_buffer = new Image<Gray, Byte>[SampleAmount];
            corners_object_list = new MCvPoint3D32f[Frame_array_buffer.Length][];
            corners_points_list = new PointF[Frame_array_buffer.Length][];

            FrameBufferSavepoint = 0;
            start_Flag = true;
            CurrentMode = Mode.SavingFrames;
        }

        /// <summary>
        /// Prepares the same fresh buffer but leaves storing off; each press of the add-frame
        /// button then stores the next frame where the board is found.
        /// </summary>
        private void BtnStartManual_OnClick(object sender, RoutedEventArgs e)
        {
            CurrentMode = Mode.SavingFramesManual;
            Frame_array_buffer = new Image<Gray, Byte>[SampleAmount];
            corners_object_list = new MCvPoint3D32f[Frame_array_buffer.Length][];
            corners_points_list = new PointF[Frame_array_buffer.Length][];

            FrameBufferSavepoint = 0;
            start_Flag = false;
        }

        /// <summary>
        /// Has effect only in the saving modes: in manual mode the next detected frame is stored
        /// and the flag clears, while in SavingFrames storing carries on with every detected frame.
        /// </summary>
        private void BtnAddCurFrame_OnClick(object sender, RoutedEventArgs e)
        {
            start_Flag = true;
        }

        /// <summary>
        /// IC's getter creates an instance when none exists, so this check always passes and the
        /// save always receives parameters.
        /// </summary>
        private void BtnSaveCalib_OnClick(object sender, RoutedEventArgs e)
        {
            if (IC != null)
            {
                EMGUHelper.SaveDialog(IC);
            }
        }

        /// <summary>
        /// A loaded set goes through the IC setter, which refreshes the bound values, and then
        /// undistortion starts; a null result changes nothing.
        /// </summary>
        private void BtnLoadCalib_OnClick(object sender, RoutedEventArgs e)
        {
            var ic = EMGUHelper.LoadDialog();
            if(ic != null)
            {
                IC = ic;
                CurrentMode = Mode.Calibrated;
            }
        }

        private void BtnNullCalib_Click(object sender, RoutedEventArgs e)
        {
            NullCalib();
        }

        /// <summary>
        /// Copies the embedded chessboard image to a chosen file and opens it with the shell's
        /// default handler for PNG files. A board of 10 by 7 squares, as the suggested name states,
        /// has the 9 by 6 inner corners _patternSize looks for.
        /// </summary>
        private void BtnPrintCalibration_Click(object sender, RoutedEventArgs e)
        {
            var sfd = new SaveFileDialog();
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            sfd.FileName = "Calibration Chessboard 10x7.png";
            sfd.Filter = "PNG|*.png";
            if(sfd.ShowDialog() == true)
            {
                Assembly.GetExecutingAssembly().CopyResourceFileToPath("calib.png", sfd.FileName, true);
                var p = new Process()
                            {
                                EnableRaisingEvents = false,
                                StartInfo = new ProcessStartInfo(){FileName = sfd.FileName, UseShellExecute = true}
                            };
                p.Start();
            }
        }
    }
}
