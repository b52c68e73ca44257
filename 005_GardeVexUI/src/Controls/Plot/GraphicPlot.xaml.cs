/*
 * Draws line and point series into a GDI+ Bitmap exposed as PlotImage, with a scrollable X window,
 * a Y grid and two canvas markers for the cursor position and the selected point. Series come in
 * through AddGraphic, and points through AddPoint, AddPoints or a series' own PointAdded event;
 * each addition runs InternalPointRecalc, which updates MaxX and DeltaX, may widen the Y range and
 * scroll, then redraws. Drawing and mouse code share one mapping: pixel = (x - StartX) * XScale +
 * GraphicMargin.Left, with VerticalScale giving Y units per pixel over the inner area GW by GH.
 * Property setters either call Redraw directly or go through StartRedraw, which waits on a 50 ms
 * DispatcherTimer. Nothing is drawn until GraphicPlotLoaded has created the timer, measured fonts
 * and margins, and set IsPlotInitialized.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;
using GardeVex.Converters;
using Brush = System.Drawing.Brush;
using Color = System.Drawing.Color;
using FontStyle = System.Drawing.FontStyle;
using Graphics = System.Drawing.Graphics;
using Pen = System.Drawing.Pen;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using Point = System.Windows.Point;

namespace GardeVex.UI.Controls.Plot
{
    public partial class GraphicPlot : INotifyPropertyChanged
    {
        /// <summary>
        /// Chooses how vertical grid labels are written: Time passes the integer X value through
        /// TimeToTextConverter, and DiscreteValue prints the integer as is.
        /// </summary>
        public enum XAxisStyleType
        {
            DiscreteValue,
            Time
        }

        /// <summary>
        /// Backing fields for the marker behaviour; CurrentPoint and SelectedPoint hold X values in
        /// data units, not pixels.
        /// </summary>
        private bool _canSelectPoint;
        private bool _snapCurrentPointMarker;
        private bool _scrollToSelectedValue = true;
        private bool _showCurrentPointMarker = true;
        private double _currentPoint;
        private double _selectedPoint;

        public bool ScrollToSelectedValue
        {
            get { return _scrollToSelectedValue; }
            set
            {
                _scrollToSelectedValue = value;
                ChangedProperty("ScrollToSelectedValue");
            }
        }

        /// <summary>
        /// Turning this off also detaches the mouse handlers, so the cursor marker stops following
        /// the mouse and clicks no longer select a point.
        /// </summary>
        public bool ShowCurrentPointMarker
        {
            get { return _showCurrentPointMarker; }
            set
            {
                _showCurrentPointMarker = value;
                ChangedProperty("ShowCurrentPointMarker");
                ReassignMouseEvents();
            }
        }

        /// <summary>
        /// Each handler is removed before it is added again, so repeated calls (the setter and
        /// every Loaded) never leave a handler attached twice.
        /// </summary>
        private void ReassignMouseEvents()
        {
            brdPlot.MouseMove -= BrdPlotMouseMove;
            brdPlot.MouseDown -= BrdPlotMouseDown;

            if (ShowCurrentPointMarker)
            {
                brdPlot.MouseMove += BrdPlotMouseMove;
                brdPlot.MouseDown += BrdPlotMouseDown;
            }
        }

        /// <summary>
        /// Sets SelectedPoint from the cursor's X. Without snapping it copies CurrentPoint. With
        /// snapping, each graphic is scanned in order and its result overwrites SelectedPoint, so
        /// the last graphic that has a point right of cp - tolerance decides the final value.
        /// </summary>
        private void BrdPlotMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (SnapCurrentPointMarker)
            {
                // A 4-pixel tolerance in data units; with XScale 20 it is 0.2 X units.
                double tolerance = 4 / XScale;
                double cp = CurrentPoint;

                for (int k = 0; k < Graphics.Count; k++)
                {
                    Graphic graphic = Graphics[k];

                    for (int i = 0; i < graphic.Points.Count; i++)
                    {
                        Point pointG = graphic.Points[i];

                        // Takes the first point with X + tolerance > cp, then the next point
                        // instead if that one is closer to the cursor.
                        if (pointG.X - tolerance > cp || pointG.X + tolerance > cp)
                        {
                            //Busca o ponto mais prï¿½ximo
                            if (i < graphic.Points.Count - 1)
                            {
                                // Example: cp 5.3 with points at 5 and 6 gives d1 0.3 and d2 0.7,
                                // so the point at 5 is kept; with cp 5.7 d1 exceeds d2 and 6 is
                                // chosen.
                                double d1 = Math.Abs(pointG.X - cp);
                                double d2 = Math.Abs(graphic.Points[i + 1].X - cp);
                                if (d1 - d2 > 0)
                                {
                                    SelectedPoint = graphic.Points[i + 1].X;
                                    break;
                                }
                            }

                            SelectedPoint = pointG.X;
                            break;
                        }
                    }
                }
                return;
            }
            SelectedPoint = CurrentPoint;
        }

        private void BrdPlotMouseMove(object sender, MouseEventArgs e)
        {
            AssignCurrentPosition();
        }

        /// <summary>
        /// Converts the mouse's X pixel on brdPlot into data units by inverting the plot mapping.
        /// Example: StartX 5, left margin 30, XScale 20, mouse at 70 px gives 5 + 40 / 20 = 7.
        /// </summary>
        private void AssignCurrentPosition()
        {
            Point p = Mouse.GetPosition(brdPlot);
            CurrentPoint = StartX + ((p.X - GraphicMargin.Left) / XScale);
        }


        public bool CanSelectPoint
        {
            get { return _canSelectPoint; }
            set
            {
                _canSelectPoint = value;
                ChangedProperty("CanSelectPoint");
            }
        }

        public bool SnapCurrentPointMarker
        {
            get { return _snapCurrentPointMarker; }
            set
            {
                _snapCurrentPointMarker = value;
                ChangedProperty("SnapCurrentPointMarker");
            }
        }

        /// <summary>
        /// Every assignment, even an unchanged value, raises PropertyChanged and moves the markers.
        /// </summary>
        public double CurrentPoint
        {
            get { return _currentPoint; }
            set
            {
                _currentPoint = value;
                ChangedProperty("CurrentPoint");
                RedrawMarkers();
            }
        }

        /// <summary>
        /// Places the markers by the forward mapping. The current marker is always positioned, even
        /// outside the plot area. The selected marker is shown only while its pixel lies in [left
        /// margin, W) and is hidden otherwise, and it is touched only when CanSelectPoint is true.
        /// </summary>
        private void RedrawMarkers()
        {
            if (!IsVisible)
            {
                return;
            }

            // Example: CurrentPoint 7, StartX 5, XScale 20, left margin 30 gives 2 * 20 + 30 = 70
            // px.
            double left = (CurrentPoint - StartX) * XScale + GraphicMargin.Left;
            Canvas.SetLeft(markerCurrent, left);

            if (CanSelectPoint)
            {
                left = (SelectedPoint - StartX) * XScale + GraphicMargin.Left;

                if (left >= GraphicMargin.Left && left < W)
                {
                    Canvas.SetLeft(markerSelected, left);

                    if (markerSelected.Visibility != Visibility.Visible)
                    {
                        markerSelected.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    if (markerSelected.Visibility != Visibility.Hidden)
                    {
                        markerSelected.Visibility = Visibility.Hidden;
                    }
                }
            }
        }

        public event EventHandler<CustomEventArgs<double>> SelectedPointChanged;

        /// <summary>
        /// The setter runs in a fixed order: PropertyChanged, then SelectedPointChanged with the
        /// new value, then optional scrolling, then marker placement. Placement comes last so it
        /// uses any StartX that scrolling has just changed.
        /// </summary>
        public double SelectedPoint
        {
            get { return _selectedPoint; }
            set
            {
                _selectedPoint = value;
                ChangedProperty("SelectedPoint");
                if (SelectedPointChanged != null)
                {
                    SelectedPointChanged(this, new CustomEventArgs<double>(value));
                }

                if (IsVisible && ScrollToSelectedValue)
                {
                    MoveToSelectedPoint();
                }

                RedrawMarkers();
            }
        }

        /// <summary>
        /// Example: StartX 10, DeltaX 20, SelectedPoint 35 gives StartX 15, so the view spans 15 to
        /// 35.
        /// </summary>
        private void MoveToSelectedPoint()
        {
            // Left of the view, the point becomes the left edge. Beyond the view's right edge
            // (StartX + DeltaX), StartX is set DeltaX units back from it, so it becomes the right
            // edge.
            if (SelectedPoint < StartX)
            {
                StartX = SelectedPoint;
                return;
            }

            if (SelectedPoint > StartX + DeltaX)
            {
                StartX = SelectedPoint - DeltaX;
            }
        }

        /// <summary>
        /// Numeric format string for Y labels, rebuilt by YAxisDecimalOrder and used both for
        /// drawing and for measuring the left margin.
        /// </summary>
        internal string YAxisStringFormat = "F2";
        private int _yAxisDecimalOrder = 2;

        /// <summary>
        /// Clamped to 0..10 digits; 3 gives "F3", so 12.3456 is printed as 12.346. RecalcFontSizes
        /// runs next because the label width, and with it the left margin, changes.
        /// </summary>
        public int YAxisDecimalOrder
        {
            get { return _yAxisDecimalOrder; }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                else if (value > 10)
                {
                    value = 10;
                }

                _yAxisDecimalOrder = value;

                ChangedProperty("YAxisDecimalOrder");
                YAxisStringFormat = "F" + value;
                RecalcFontSizes();
            }
        }

        private bool _autoVerticalScale = true;

        /// <summary>
        /// When true, InternalPointRecalc can only widen YMinimum/YMaximum to fit the data; it
        /// never narrows them.
        /// </summary>
        public bool AutoVerticalScale
        {
            get { return _autoVerticalScale; }
            set
            {
                _autoVerticalScale = value;
                ChangedProperty("AutoVerticalScale");
            }
        }

        private int _graphicFontSize = 10;

        /// <summary>
        /// A new size rebuilds GraphFont and the margins measured with it.
        /// </summary>
        public int GraphicFontSize
        {
            get { return _graphicFontSize; }
            set
            {
                _graphicFontSize = value;
                ChangedProperty("GraphicFontSize");
                RecalcFontSizes();
            }
        }

        private XAxisStyleType _xAxisStyle = XAxisStyleType.Time;

        public XAxisStyleType XAxisStyle
        {
            get { return _xAxisStyle; }
            set
            {
                _xAxisStyle = value;
                ChangedProperty("XAxisStyle");
                RecalcFontSizes();
            }
        }

        private float _pointSize = 4;

        /// <summary>
        /// Diameter in pixels of each point tip; values below 1 are raised to 1.
        /// </summary>
        public float PointSize
        {
            get { return _pointSize; }
            set
            {
                if (value < 1)
                {
                    value = 1;
                }
                _pointSize = value;


                ChangedProperty("PointSize");
                StartRedraw();
            }
        }

        private int _graphicThickness = 2;

        /// <summary>
        /// Values below 1 are raised to 1 before a redraw is requested.
        /// </summary>
        public int GraphicThickness
        {
            get { return _graphicThickness; }
            set
            {
                if (value < 1)
                {
                    value = 1;
                }

                _graphicThickness = value;


                ChangedProperty("GraphicThickness");
                StartRedraw();
            }
        }

        private bool _showYAxisText = true;

        public bool ShowYAxisText
        {
            get { return _showYAxisText; }
            set
            {
                _showYAxisText = value;
                ChangedProperty("ShowYAxisText");

                RecalcFontSizes();
            }
        }

        private bool _showXAxisText = true;

        public bool ShowXAxisText
        {
            get { return _showXAxisText; }
            set
            {
                _showXAxisText = value;
                ChangedProperty("ShowXAxisText");

                RecalcFontSizes();
            }
        }

        /// <summary>
        /// Graphics added through AddGraphic get the redraw and recalculation handlers; graphics
        /// added to the collection directly, or a collection passed to this setter, get neither.
        /// </summary>
        private ObservableCollection<Graphic> _graphics = new ObservableCollection<Graphic>();

        public ObservableCollection<Graphic> Graphics
        {
            get { return _graphics; }
            set
            {
                _graphics = value;
                ChangedProperty("Graphics");
            }
        }

        /// <summary>
        /// Same as the color-first overload, with name placed first.
        /// </summary>
        public void AddGraphic(string name, Color color, int thickness = 1, Graphic.PointTipStyle style = Graphic.PointTipStyle.None)
        {
            AddGraphic(color, name, thickness, style);
        }

        /// <summary>
        /// Creates the series and subscribes to it: property changes request a debounced redraw,
        /// and each added point runs InternalPointRecalc.
        /// </summary>
        public void AddGraphic(Color color, string name = "", int thickness = 1, Graphic.PointTipStyle style = Graphic.PointTipStyle.None)
        {
            Graphic graphic = new Graphic(color, name, thickness, style);
            Graphics.Add(graphic);
            graphic.PropertyChanged += GraphicPropertyChanged;
            graphic.PointAdded += GraphicPointAdded;
        }

        /// <summary>
        /// Recalculates using the new point's X and redraws at once rather than through the timer.
        /// </summary>
        private void GraphicPointAdded(object sender, CustomEventArgs<Point> e)
        {
            InternalPointRecalc(e.Value.X, true);
        }

        private void GraphicPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            StartRedraw();
        }

        private double _verticalScale = 1;

        /// <summary>
        /// Y data units per pixel of plot height, set by RecalcSize as (YMaximum - YMinimum) / GH;
        /// Redraw divides by it to turn a Y value into a pixel offset.
        /// </summary>
        public double VerticalScale
        {
            get { return _verticalScale; }
            set
            {
                _verticalScale = value;
                ChangedProperty("VerticalScale");
            }
        }

        private bool _showPoints = true;

        public bool ShowPoints
        {
            get { return _showPoints; }
            set
            {
                _showPoints = value;
                ChangedProperty("ShowPoints");
                StartRedraw();
            }
        }

        private bool _showGraphic = true;

        public bool ShowGraphic
        {
            get { return _showGraphic; }
            set
            {
                _showGraphic = value;
                ChangedProperty("ShowGraphic");
                StartRedraw();
            }
        }

        private bool _showHorizontalLines = true;

        public bool ShowHorizontalLines
        {
            get { return _showHorizontalLines; }
            set
            {
                _showHorizontalLines = value;
                ChangedProperty("ShowHorizontalLines");

                StartRedraw();
            }
        }

        private bool _showVerticalLines = true;

        public bool ShowVerticalLines
        {
            get { return _showVerticalLines; }
            set
            {
                _showVerticalLines = value;
                ChangedProperty("ShowVerticalLines");
                StartRedraw();
            }
        }

        private double _yMaximum = 100;

        /// <summary>
        /// Changing either Y bound re-measures the Y labels, since the widest label sets the left
        /// margin.
        /// </summary>
        public double YMaximum
        {
            get { return _yMaximum; }
            set
            {
                _yMaximum = value;
                ChangedProperty("YMaximum");
                RecalcFontSizes();
            }
        }

        private double _yMinimum;

        public double YMinimum
        {
            get { return _yMinimum; }
            set
            {
                _yMinimum = value;
                ChangedProperty("YMinimum");
                RecalcFontSizes();
            }
        }

        private bool _autoHorizontalScale;

        public bool AutoHorizontalScale
        {
            get { return _autoHorizontalScale; }
            set
            {
                _autoHorizontalScale = value;
                ChangedProperty("AutoHorizontalScale");
            }
        }

        private double _minHorizontalScale = 1;
        public double MinHorizontalScale
        {
            get { return _minHorizontalScale; }
            set
            {
                _minHorizontalScale = value;
                ChangedProperty("MinHorizontalScale");
            }
        }

        private double _maxHorizontalScale = 100;

        public double MaxHorizontalScale
        {
            get { return _maxHorizontalScale; }
            set
            {
                _maxHorizontalScale = value;
                ChangedProperty("MaxHorizontalScale");
            }
        }

        private double _horizontalScale = 10;

        /// <summary>
        /// Clamped to [MinHorizontalScale, MaxHorizontalScale]; out-of-range values are replaced by
        /// the nearest bound.
        /// </summary>
        public double HorizontalScale
        {
            get { return _horizontalScale; }
            set
            {
                if (value < MinHorizontalScale)
                {
                    value = MinHorizontalScale;
                }
                else if (value > MaxHorizontalScale)
                {
                    value = MaxHorizontalScale;
                }

                _horizontalScale = value;
                ChangedProperty("HorizontalScale");
            }
        }

        /// <summary>
        /// W and H are the whole plot border in pixels; GW and GH are the inner area after
        /// subtracting GraphicMargin, all set by RecalcSize.
        /// </summary>
        private int W { get; set; }
        private int H { get; set; }
        private double GW { get; set; }
        private double GH { get; set; }
        private bool _useMinMaxInterpolation = true;

        public bool UseMinMaxInterpolation
        {
            get { return _useMinMaxInterpolation; }
            set
            {
                _useMinMaxInterpolation = value;
                ChangedProperty("UseMinMaxInterpolation");
                StartRedraw();
            }
        }

        private bool _smoothLines = true;

        public bool SmoothLines
        {
            get { return _smoothLines; }
            set
            {
                _smoothLines = value;
                ChangedProperty("SmoothLines");

                StartRedraw();
            }
        }

        private bool _smoothText;

        public bool SmoothText
        {
            get { return _smoothText; }
            set
            {
                _smoothText = value;
                ChangedProperty("SmoothText");
            }
        }

        /// <summary>
        /// Counter for StartRedraw: it counts down on each request, and Redraw resets it to
        /// waitsMax, so a steady stream of requests still draws every 30th time.
        /// </summary>
        private int waitsMax = 30;
        private int waits = 30;

        private double _startX;

        /// <summary>
        /// The equality guard stops redundant redraws. This setter calls Redraw directly rather
        /// than StartRedraw, so scrolling is drawn at once. CurrentPoint is then recomputed because
        /// the pixel under the mouse now maps to a different X.
        /// </summary>
        public double StartX
        {
            get { return _startX; }
            set
            {
                if (_startX == value)
                {
                    return;
                }

                _startX = value;

                ChangedProperty("StartX");

                Redraw();
                
                if (IsVisible)
                {
                    AssignCurrentPosition();
                }
            }
        }

        private double _deltaX = 2;

        /// <summary>
        /// Visible width of the view in X units (GW / XScale); negative values become 0, and EndX
        /// is set to MaxX minus this width.
        /// </summary>
        public double DeltaX
        {
            get { return _deltaX; }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                _deltaX = value;

                ChangedProperty("DeltaX");
                EndX = MaxX - value;
                StartRedraw();
            }
        }

        private double _endX;

        public double EndX
        {
            get { return _endX; }
            set
            {
                _endX = value;

                ChangedProperty("EndX");
            }
        }

        private double _xScaleMinimum = 2;

        /// <summary>
        /// Raising the minimum goes through the XScale setter, so the clamp, DeltaX and the redraw
        /// all follow.
        /// </summary>
        public double XScaleMinimum
        {
            get { return _xScaleMinimum; }
            set
            {
                _xScaleMinimum = value;
                ChangedProperty("XScaleMinimum");

                if (XScale < XScaleMinimum)
                {
                    XScale = XScaleMinimum;
                }
            }
        }

        private double _xScaleMaximum = 2000;

        public double XScaleMaximum
        {
            get { return _xScaleMaximum; }
            set
            {
                _xScaleMaximum = value;
                ChangedProperty("XScaleMaximum");

                if (XScale > XScaleMaximum)
                {
                    XScale = XScaleMaximum;
                }
            }
        }

        private double _xScale = 20;

        /// <summary>
        /// Setting XScale recomputes DeltaX. When that visible width exceeds MaxX, all the data
        /// fits on screen, so the view is reset to start at 0. Example: GW 400 and XScale 20 give
        /// DeltaX 20; with MaxX 15, StartX becomes 0.
        /// </summary>
        public double XScale
        {
            get { return _xScale; }
            set
            {
                // Clamped to [XScaleMinimum, XScaleMaximum]; XScale is pixels per X unit.
                if (value < XScaleMinimum)
                {
                    value = XScaleMinimum;
                }

                if (value > XScaleMaximum)
                {
                    value = XScaleMaximum;
                }

                _xScale = value;

                ChangedProperty("XScale");
                DeltaX = GW / XScale;
                if (DeltaX > MaxX)
                {
                    StartX = 0;
                }

                StartRedraw();
            }
        }

        private double _maxX = 0;

        /// <summary>
        /// Largest X across all series, or a width derived from the plot area when there is no
        /// data; only this class can assign it.
        /// </summary>
        public double MaxX
        {
            get { return _maxX; }
            private set
            {
                _maxX = value;
                ChangedProperty("MaxX");
            }
        }

        private Thickness _graphicMargin = new Thickness(0, 0, 10, 14);

        /// <summary>
        /// Left is the widest Y label and Bottom the X label height. Each assignment recomputes all
        /// sizes through RecalcSize.
        /// </summary>
        public Thickness GraphicMargin
        {
            get { return _graphicMargin; }
            set
            {
                _graphicMargin = value;
                ChangedProperty("GraphicMargin");
                RecalcSize();
            }
        }

        private Bitmap _plotImage = new Bitmap(1, 1);

        /// <summary>
        /// The latest rendered bitmap. Redraw replaces it with a new Bitmap on each pass and raises
        /// PropertyChanged for it.
        /// </summary>
        public Bitmap PlotImage
        {
            get { return _plotImage; }
            set
            {
                _plotImage = value;
                ChangedProperty("PlotImage");
            }
        }

        /// <summary>
        /// Transparent here also selects an ARGB bitmap and anti-aliased text in Redraw.
        /// </summary>
        internal Color BackgroundColor = System.Drawing.Color.Transparent;

        internal Pen GraphPen;
        internal Font GraphFont;
        internal Brush GraphTextBrush;

        /// <summary>
        /// Only builds the XAML tree here; everything that needs a laid-out control is put off
        /// until Loaded.
        /// </summary>
        public GraphicPlot()
        {
            InitializeComponent();

            Loaded += GraphicPlotLoaded;
        }

        private int xAxisTextWidth = 30;
        private DispatcherTimer _sizeChangedDelayTimer;

        internal bool IsPlotInitialized = false;

        private void GraphicPlotLoaded(object sender, RoutedEventArgs e)
        {
            // Brushes are set before the first paint. The timer is created here, so StartRedraw is
            // inert until now. IsPlotInitialized is set last, so Redraw waits for the font and
            // margins from RecalcFontSizes. Loaded comes again after each unload (a tab switch):
            // the timer is kept, since its tick stops only the timer in the field, and the size
            // handler is removed before it is added.
            ForegroundChanged();
            BackgroundChanged();
            if (_sizeChangedDelayTimer == null)
            {
                _sizeChangedDelayTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(50) };
                _sizeChangedDelayTimer.Tick += SizeChangedDelayTimerTick;
            }
            SizeChanged -= GraphicPlotSizeChanged;
            SizeChanged += GraphicPlotSizeChanged;
            RecalcFontSizes();
            ReassignMouseEvents();
            IsPlotInitialized = true;
        }

        /// <summary>
        /// Rebuilds the background color and requests a redraw.
        /// </summary>
        private void OnBackgroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BackgroundChanged();
        }

        /// <summary>
        /// Only an opaque SolidColorBrush is used as a fill color; a semi-transparent brush or any
        /// other brush type is treated as fully transparent.
        /// </summary>
        private void BackgroundChanged()
        {
            if (Background is SolidColorBrush)
            {
                Color color = DrawingToMediaHelper.ToDrawingColor((SolidColorBrush) Background);
                BackgroundColor = color.A < 255 ? Color.Transparent : color;
            }
            else
            {
                BackgroundColor = Color.Transparent;
            }
            
            StartRedraw();
        }

        /// <summary>
        /// Unlike ForegroundChanged alone, this also requests a redraw so the new text color is
        /// shown.
        /// </summary>
        private void OnForegroundChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ForegroundChanged();
            StartRedraw();
        }

        /// <summary>
        /// Rebuilds the text brush from a SolidColorBrush foreground, falling back to black for
        /// other brush types.
        /// </summary>
        private void ForegroundChanged()
        {
            if (Foreground is SolidColorBrush)
            {
                Color color = DrawingToMediaHelper.ToDrawingColor((SolidColorBrush)Foreground);
                GraphTextBrush = new SolidBrush(color);
            }
            else
            {
                GraphTextBrush = new SolidBrush(Color.Black);
            }
        }

        private void GraphicPlotSizeChanged(object sender, SizeChangedEventArgs e)
        {
            RecalcSize();
        }

        /// <summary>
        /// Sizes are read from brdPlot's actual layout size and cut to whole pixels. Example: H 214
        /// with top 0 and bottom 14 gives GH 200; a Y range of 0..100 then gives VerticalScale 0.5
        /// units per pixel. With no data, MaxX is set to the width that fits on screen, so the view
        /// starts at 0.
        /// </summary>
        private void RecalcSize()
        {
            W = (int)brdPlot.ActualWidth;
            H = (int)brdPlot.ActualHeight;

            GW = (int)(W - GraphicMargin.Left - GraphicMargin.Right);
            GH = (int)(H - GraphicMargin.Top - GraphicMargin.Bottom);

            double Disp = YMaximum - YMinimum;
            VerticalScale = Disp / GH;

            if (Graphics.Count == 0 || Graphics[0].XMaximum == 0)
            {
                MaxX = GW / XScale;
            }

            DeltaX = GW / XScale;

            StartRedraw();
        }

        /// <summary>
        /// The timer is stopped first so each burst of requests ends in one tick. Colors are
        /// refreshed before drawing, and this call bypasses the countdown.
        /// </summary>
        private void SizeChangedDelayTimerTick(object sender, EventArgs e)
        {
            _sizeChangedDelayTimer.Stop();
            BackgroundChanged();
            ForegroundChanged();

            Redraw();
        }

        /// <summary>
        /// Requests a redraw with a delay. Each call restarts the 50 ms timer, so a burst ends in
        /// one tick-driven redraw. Every 30th consecutive call draws at once instead: waits goes
        /// from 30 down to 0 on the 30th call. Before Loaded creates the timer, every call is
        /// ignored.
        /// </summary>
        private void StartRedraw()
        {
            if (_sizeChangedDelayTimer == null)
                return;

            waits--;

            if (waits > 0)
            {
                _sizeChangedDelayTimer.Stop();
                _sizeChangedDelayTimer.Start();
                return;
            }
            waits = waitsMax;

            Redraw();
        }

        /// <summary>
        ///     Adiciona um ponto ao grï¿½fico
        /// </summary>
        /// <param name="index">ï¿½ndice do grï¿½fico</param>
        /// <param name="value">Valor no eixo y</param>
        /// <param name="x"> valor no eixo x</param>
        public void AddPoint(int index, double value, double x)
        {
            // An index outside the collection is ignored without error.
            if (index < 0 || index >= Graphics.Count)
            {
                return;
            }

            Graphic graph = Graphics[index];

            graph.AddPoint(x, value, true);
        }

        /// <summary>
        /// Adds one value to each series at the same X. A negative x means the first series'
        /// current point count, that is, the next index. Only the first min(values.Count,
        /// Graphics.Count) series get a value. Extra values are dropped and extra series get
        /// nothing. One recalculation then covers the whole batch.
        /// </summary>
        public void AddPoints(System.Collections.Generic.List<double> values, double x = -1)
        {
            if (x < 0)
            {
                x = Count();
            }

            int min = values.Count;

            if (min > Graphics.Count)
            {
                min = Graphics.Count;
            }

            for (int i = 0; i < min; i++)
            {
                Graphics[i].AddPoint(x, values[i], false);
            }

            InternalPointRecalc(x);
        }

        /// <summary>
        /// Shared follow-up to every point addition. MaxX becomes the largest XMaximum over all
        /// series (0 when there are none), and DeltaX is refreshed from the current width and
        /// scale. The Y range may then grow, and auto-scroll may move the view. The flag chooses
        /// between an immediate redraw and the debounced one.
        /// </summary>
        private void InternalPointRecalc(double? x = null, bool redraw = true)
        {
            double nextMaxX = 0;

            for (int i = 0; i < Graphics.Count; i++)
            {
                double mx = Graphics[i].XMaximum;
                if (mx > nextMaxX)
                {
                    nextMaxX = mx;
                }
            }

            MaxX = nextMaxX;

            DeltaX = GW / XScale;

            if (AutoVerticalScale) //Autoscalable
            {
                // Starting min at YMaximum and max at YMinimum means any series extends the range
                // but none can narrow it. Example: range 0..100 and a series peaking at 130 give
                // YMaximum 130.
                var min = YMaximum;
                var max = YMinimum;
                for (int i = 0; i < Graphics.Count; i++)
                {
                    Graphic graph = Graphics[i];
                    if (graph.YMinimum < min)
                    {
                        min = graph.YMinimum;
                    }
                    if (graph.YMaximum > max)
                    {
                        max = graph.YMaximum;
                    }
                }

                if (min < YMinimum)
                {
                    YMinimum = min;
                }
                if (max > YMaximum)
                {
                    YMaximum = max;
                }
            }

            // Keeps the newest X at the right edge once the data is wider than the view. Example:
            // x 50 and DeltaX 20 give StartX 30. Results below 0 are clamped so the view never
            // starts left of 0.
            if (AutoScroll && x.HasValue && MaxX > DeltaX)
            {
                double newX = x.Value - DeltaX;
                if (newX < 0)
                {
                    newX = 0;
                }

                StartX = newX;
            }

            if (redraw)
            {
                Redraw();
            }
            else
            {
                StartRedraw();
            }
        }

        /// <summary>
        /// Resets both marker values first; this raises SelectedPointChanged and moves the markers.
        /// The series are then emptied and the X window reset. RecalcSize rebuilds MaxX, DeltaX and
        /// VerticalScale from the current size before the final redraw.
        /// </summary>
        public void Clear()
        {
            SelectedPoint = 0;
            CurrentPoint = 0;

            foreach (Graphic graph in Graphics)
            {
                graph.Clear();
            }
            StartX = 0;
            MaxX = 0;
            StartX = 0;
            DeltaX = 0;

            RecalcSize();

            Redraw();
        }

        private bool _autoScroll;

        public bool AutoScroll
        {
            get { return _autoScroll; }
            set
            {
                _autoScroll = value;

                ChangedProperty("AutoScroll");
            }
        }

        /// <summary>
        /// Point count of the first series only, or 0 with no series; AddPoints uses it as the
        /// default next X.
        /// </summary>
        public int Count()
        {
            if (Graphics.Count > 0)
            {
                return Graphics[0].Points.Count;
            }
            return 0;
        }

        /// <summary>
        ///     Desenha o grï¿½fico
        /// </summary>
        private void Redraw()
        {
            // Returns without resetting waits while the control is hidden, unloaded or before
            // GraphicPlotLoaded has set IsPlotInitialized.
            if (!IsVisible || !IsLoaded || !IsPlotInitialized)
            {
                return;
            }

            waits = waitsMax;

            if (W <= 0 || H <= 0)
            {
                return;
            }

            bool transparent = BackgroundColor == Color.Transparent;

            // An opaque background needs no alpha channel, so the bitmap uses 32bpp RGB; a
            // transparent one keeps ARGB.
            var pixelFormat = transparent
                                  ? PixelFormat.Format32bppArgb
                                  : PixelFormat.Format32bppRgb;
            Bitmap image = new Bitmap(W, H, pixelFormat);
            Graphics graph = System.Drawing.Graphics.FromImage(image);

            graph.Clear(BackgroundColor);

            double left = GraphicMargin.Left;
            double top = GraphicMargin.Top;

            if (SmoothLines)
            {
                graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            }

            if (SmoothText || transparent)
            {
                graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            }

            //x == 0 das linhas verticais
            int x0 = (int)Math.Ceiling(StartX);

            var gridPen = new Pen(Color.LightGray);
            var mainGridPen = new Pen(Color.DimGray);

            double lineTo = StartX + DeltaX;
            double oldX = -1, oldY = 0;

            #region VerticalLines

            if (ShowVerticalLines)
            {
                for (int i = 0; i < DeltaX; i++) //Desenha as linhas verticais da perliclina a direita 
                {
                    int xLineValue = i + x0; //desenha a partir de x0
                    double xRealValue = xLineValue - StartX; //cacula o novo x

                    double x = left + xRealValue * XScale; //acha o ponto
                    int heightAddon = 0;
                    string strValue = "";

                    if (XAxisStyle == XAxisStyleType.Time)
                    {
                        strValue = TimeToTextConverter.Convert(xLineValue);
                    }
                    else
                    {
                        strValue = xLineValue.ToString();
                    }

                    // A label is drawn only if it is at least xAxisTextWidth pixels right of the
                    // last label, so dense grids label every n-th line. Labelled lines also get a
                    // 4 px tick below the plot area.
                    if (oldX == -1 || x - oldX >= xAxisTextWidth)
                    {
                        graph.DrawString(strValue, GraphFont, GraphTextBrush, (float)x, (float)GH);
                        oldX = x;
                        heightAddon = 4;
                    }

                    graph.DrawLine(gridPen, (float)x, 0, (float)x, (float)GH + heightAddon);
                }
            }

            #endregion

            #region HorizontalLines

            if (ShowHorizontalLines)
            {
                int minY = (int)Math.Ceiling(YMinimum);
                int maxY = (int)YMaximum;
                double disp = YMaximum - YMinimum;

                // The grid step follows the Y range: 1 for a range of 10 or more, 0.5 for 2 to 10,
                // and 0.1 for 1 to 2. Below 1 the step is 10, which gives at most one line between
                // the integer bounds.
                double increment = 10;

                if (disp >= 10) //10 a 1200
                {
                    increment = 1;
                }
                else if (disp >= 2) //2 a 10
                {
                    increment = .5;
                }
                else if (disp >= 1) //1 a2
                {
                    increment = .1;
                }

                for (double yLineValue = minY; yLineValue <= maxY; yLineValue += increment)
                {
                    // Pixels up from the plot's bottom edge. Example: range 0..100 with
                    // VerticalScale 0.5 puts the value 50 at 100 px, drawn at GH - 100.
                    double yAxisRealValue = ((yLineValue - YMinimum) / VerticalScale);

                    graph.DrawLine(gridPen, (float)(left - 4), (float)(GH - yAxisRealValue),
                                   W,
                                   (float)(GH - yAxisRealValue));

                    if (ShowYAxisText)
                    {
                        graph.DrawString(yLineValue.ToString(YAxisStringFormat), GraphFont, GraphTextBrush,
                                         new RectangleF(0, (float)(GH - yAxisRealValue), (float)GraphicMargin.Left, 40));
                    }
                }
            }

            #endregion


            // The darker line marks Y = 0 across the plot, and the second line is the Y axis at
            // the left margin.
            double yAxis = (0 - YMinimum) / VerticalScale;

            graph.DrawLine(mainGridPen, (float)(left - 2), (float)(GH - yAxis), W, (float)(GH - yAxis));
            graph.DrawLine(mainGridPen, (float)left, 0, (float)left, (float)GH + 2); //y axis

            #region Graphics

            int c = Graphics.Count;

            for (int graphIndex = 0; graphIndex < c; graphIndex++)
            {
                int i1 = -1, i2 = -1;


                Graphic gr = Graphics[graphIndex];
                var points = gr.Points;
                int count = points.Count;

                // A series with fewer than two points is skipped entirely, with neither a line nor
                // a tip drawn.
                if (count < 2)
                {
                    continue;
                }

                // i1 is the first point at or right of StartX, and i2 the first point at or right
                // of the view's right edge (lineTo).
                for (int i = 0; i < count; i++)
                {
                    Point p = points[i];
                    if (i1 == -1 && p.X >= StartX)
                    {
                        i1 = i;
                    }

                    if (i2 == -1 && p.X >= lineTo)
                    {
                        i2 = i;
                    }
                }

                // Steps back one point so the segment that enters from the left edge is drawn too.
                if (i1 > 0)
                {
                    i1--;
                }

                // If no point reaches the right edge, drawing runs to the last point.
                if (i2 == -1 && count > 1)
                {
                    i2 = count - 1;
                }

                oldX = 0;
                oldY = 0;

                // With no point at or right of StartX (i1 still -1) the series ends left of the
                // view and nothing of it is drawn.
                if (i1 != -1 && i2 != -1)
                {
                    for (int p = i1; p <= i2; p++)
                    {
                        Point point = points[p];
                        double x = (((point.X - StartX) * XScale) + left);
                        // GH minus the Y offset turns pixels measured up from the bottom into
                        // bitmap rows, which count down from the top; the top margin is then
                        // added.
                        double y = GH - (((point.Y - YMinimum)) / VerticalScale) + top;

                        if (ShowGraphic && gr.ShowGraphic)
                        {
                            if (p != i1) //Se e o primeiro ponto nao desenha
                            {
                                var x2 = oldX;
                                var y2 = oldY;
                                //Se e o segundo ponto mantem x2 y2
                                //desenha da margem a esquerda ate o primeiro ponto
                                if (oldX < left)
                                {
                                    y2 = (left - oldX) * (y - oldY) / (x - oldX) + oldY;
                                    x2 = left;
                                }

                                graph.DrawLine(gr.Pen, (float)x2, (float)y2, (float)x, (float)y);
                            }
                        }

                        // Tips are drawn only for points strictly right of the left margin, so the
                        // stepped-back point i1 gets no tip.
                        if (ShowPoints && x > left && gr.ShowPoints)
                        {
                            float width = PointSize;
                            float halfwidth = width / 2;

                            var circlex = (float)(x - halfwidth);
                            var circley = (float)(y - halfwidth);

                            switch (gr.PointStyle)
                            {
                                case Graphic.PointTipStyle.FilledCircle:
                                    graph.FillEllipse(gr.Brush, circlex, circley, width, width);
                                    break;
                                case Graphic.PointTipStyle.EmptyCircle:
                                    graph.DrawEllipse(gr.HairPen, circlex, circley, width, width);
                                    break;
                                case Graphic.PointTipStyle.Square:
                                    graph.FillRectangle(gr.Brush, circlex, circley, width, width);
                                    break;
                                case Graphic.PointTipStyle.EmptySquare:
                                    graph.DrawRectangle(gr.HairPen, circlex, circley, width, width);
                                    break;
                                case Graphic.PointTipStyle.Cross:
                                    graph.DrawLine(gr.HairPen, circlex, circley, circlex + width, circley + width);
                                    graph.DrawLine(gr.HairPen, circlex, circley + width, circlex + width, circley);
                                    break;
                                case Graphic.PointTipStyle.Dot:
                                    graph.DrawRectangle(gr.HairPen, circlex, circley, 1, 1);
                                    break;
                            }
                        }

                        oldX = x;
                        oldY = y;
                    }
                }
            }

            #endregion


            // The drawing surface is released before the bitmap is published, so PlotImage never
            // changes while it is being drawn on.
            graph.Dispose();

            PlotImage = image;

            // Markers are placed again because StartX or XScale may have changed the mapping since
            // they were last set.
            RedrawMarkers();
        }

        [field: NonSerialized] //don't serialize events
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given property name through EventHelper.Call; every
        /// setter in this class calls it.
        /// </summary>
        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Rebuilds GraphFont and derives the margins from text sizes measured on a scratch 100x100
        /// bitmap. The left margin is the wider of the formatted YMinimum and YMaximum labels, or 0
        /// when Y text is hidden. The bottom margin is the height of an X label, and the top and
        /// right margins become 0. Assigning GraphicMargin triggers RecalcSize and so a redraw.
        /// </summary>
        public void RecalcFontSizes()
        {
            GraphFont = new Font("Arial", GraphicFontSize);
            Graphics graph = System.Drawing.Graphics.FromImage(new Bitmap(100, 100));

            SizeF minStrSize = graph.MeasureString(YMinimum.ToString(YAxisStringFormat), GraphFont);
            SizeF maxStrSize = graph.MeasureString(YMaximum.ToString(YAxisStringFormat), GraphFont);

            SizeF bottomSize;

            if (XAxisStyle == XAxisStyleType.Time)
            {
                // Time labels are measured with a fixed five-character sample; discrete labels use
                // the current MaxX as the widest likely value.
                bottomSize = graph.MeasureString("00:00", GraphFont);
            }
            else
            {
                bottomSize = graph.MeasureString(MaxX.ToString(), GraphFont);
            }

            var hSize = Math.Max(minStrSize.Width, maxStrSize.Width);
            var vSize = bottomSize.Height;

            GraphicMargin = new Thickness((ShowYAxisText ? hSize : 0), 0, 0, vSize);

            if (IsVisible)
            {
                scroll.Margin = new Thickness(GraphicMargin.Left, 0, 0, 0);
            }

            // The label width plus 5 px becomes the minimum spacing between X labels in Redraw.
            xAxisTextWidth = (int)(bottomSize.Width + 5);
        }

        /// <summary>
        /// Uses integer division, so each 120-unit wheel notch changes XScale by 1 and any delta
        /// under 120 changes nothing; the XScale setter clamps the result and redraws.
        /// </summary>
        private void BrdPlot_OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            XScale += e.Delta / 120;
        }
    }
}
