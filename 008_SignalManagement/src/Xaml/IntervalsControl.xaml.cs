/*
 * Draws a bar chart of a list of interval values into a bitmap shown in ImagePlot. AddInterval,
 * Clear and size changes do not draw directly. They call StartRedraw, which debounces through a
 * 100 ms DispatcherTimer, and the timer's tick runs Redraw. Redraw scales the vertical axis from
 * Maximum, which is clamped to between 100 and MaxMaximum. It draws the grid and labels, then
 * fills one bar per value for the newest values that fit the width. The timer is created in the
 * Loaded handler, so StartRedraw and the methods that call it need the control to be loaded first.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using GardeVex;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;
using System.Windows;
using System.Windows.Threading;
using DPI = GardeVex.Classes.DPI;

namespace SignalManagement.Xaml
{
    public partial class IntervalsControl : INotifyPropertyChanged
    {
        public int IntervalWidth
        {
            get { return _intervalWidth; }
            set
            {
                // Clamps the value to 1..20, so 0 becomes 1 and 25 becomes 20. The new width is
                // only drawn on the next redraw, because this setter does not request one.
                if (value < IntervalWidthMinimum)
                {
                    value = IntervalWidthMinimum;
                }
                else if (value > IntervalWidthMaximum)
                {
                    value = IntervalWidthMaximum;
                }
                if (value == _intervalWidth)
                {
                    return;
                }
                else
                {
                    _intervalWidth = value;
                    ChangedProperty("IntervalWidth");
                }
            }
        }

        public Color IntervalColor
        {
            get { return _intervalColor; }
            set
            {
                _intervalColor = value;
                ChangedProperty("IntervalColor");
                // The brush is replaced so that bars drawn after this use the new colour.
                IntervalBrush = new SolidBrush(value);
            }
        }

        public List<double> Intervals
        {
            get { return _Intervals; }
            // Replacing the list does not recompute Maximum, which is only raised in AddInterval
            // and reset in Clear.
            set
            {
                _Intervals = value;
                ChangedProperty("Intervals");
            }
        }

        public static int IntervalWidthMinimum = 1;
        public static int IntervalWidthMaximum = 20;
        public static int IntervalWidthDefault = 3;
        public static Color IntervalColorDefault = Color.FromArgb(130, 170, 230);
        private int _intervalWidth = IntervalWidthDefault;
        private Color _intervalColor = IntervalColorDefault;
        private SolidBrush IntervalBrush = new SolidBrush(IntervalColorDefault);
        private List<double> _Intervals = new List<double>();
        private DispatcherTimer _redrawTimer;
        private readonly int redrawTimerMax = 10;
        private int _redrawTimerCount = 0;

        public void Clear()
        {
            Intervals.Clear();
            Maximum = 0;
            StartRedraw();
        }

        public void AddInterval(double interval)
        {
            Intervals.Add(interval);
            if (interval > Maximum)
            {
                // The value is truncated, so 812.7 raises Maximum to 812.
                Maximum = (int)interval;
            }
            StartRedraw();
        }

        private void StartRedraw()
        {
            // Each call restarts the 100 ms countdown, up to 10 times. After the tenth call,
            // further calls stop delaying, so a steady stream of values still gets a redraw; the
            // tick resets the count.
            if (_redrawTimerCount < redrawTimerMax)
            {
                _redrawTimerCount++;
                _redrawTimer.Stop();
                _redrawTimer.Start();
            }
        }

        public IntervalsControl()
        {
            InitializeComponent();
            Loaded += IntervalsControl_Loaded;
        }

        private void IntervalsControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The timer is started once here so the chart is drawn right after loading.
            _redrawTimer = new DispatcherTimer { Interval = System.TimeSpan.FromMilliseconds(100) };
            _redrawTimer.Tick += RedrawTimer_Tick;
            SizeChanged += IntervalsControl_SizeChanged;
            _redrawTimer.Start();
            lightlightgridpen.DashPattern = new float[] { 2, 2 };
        }

        private void IntervalsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            StartRedraw();
        }

        private void RedrawTimer_Tick(object sender, System.EventArgs e)
        {
            _redrawTimer.Stop();
            // Stops the timer before drawing so each burst of requests gives a single Redraw.
            _redrawTimerCount = 0;
            Redraw();
        }


        public int MaxMaximum
        {
            get { return _MaxMaximum; }
            set
            {
                _MaxMaximum = value;
                ChangedProperty("MaxMaximum");
            }
        }

        public int Maximum
        {
            get { return _Maximum; }
            set
            {
                _Maximum = value;
                ChangedProperty("Maximum");
            }
        }

        public int Minimum
        {
            get { return _Minimum; }
            set
            {
                _Minimum = value;
                ChangedProperty("Minimum");
            }
        }



        /// <summary>
        /// Caps the vertical scale, so taller values are clipped at the top of the plot.
        /// </summary>
        private int _MaxMaximum = 1000;
        private int _Maximum;
        private int _Minimum;
        private Pen gridpen = new Pen(Color.Gray, 1);
        private Pen lightgridpen = new Pen(Color.FromArgb(180, 180, 180), 1);
        private Pen lightlightgridpen = new Pen(Color.FromArgb(230, 230, 230), 1);
        private Font font = new Font("Arial", 10);
        private Bitmap _Plot;

        private void Redraw()
        {
            if (!IsLoaded)
            {
                return;
            }
            // The bitmap is sized in device pixels, so the element size is multiplied by the zoom
            // factor.
            var w = (int)(holder.ActualWidth * DPI.ZoomFactor);
            var h = (int)(holder.ActualHeight * DPI.ZoomFactor);
            if (w <= 0 || h <= 0)
            {
                return;
            }
            var result = new System.Drawing.Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            var gfx = Graphics.FromImage(result);
            gfx.Clear(Color.White);
            var leftHeaderWidth = 50f;
            var bottomHeaderHeight = 20f;
            var valueHeaderMinimumWidth = 100;
            var valueMaximum = Maximum;
            if (valueMaximum < 100)
            {
                valueMaximum = 100;
            }
            if (valueMaximum > MaxMaximum)
            {
                valueMaximum = MaxMaximum;
            }
            var valueMinimum = 0;
            var valueHeaderMaximum = GardeVex.Math.RoundTo((float)valueMaximum, valueHeaderMinimumWidth, true);
            var sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            sf.LineAlignment = StringAlignment.Far;
            // Value units per pixel. For example, h = 220 leaves 200 plot pixels, and a header
            // maximum of 1000 gives 5. Labels every 100 units are then 20 px apart and halfStep is
            // 10, so the dashed half-step lines are skipped.
            var yScale = (float)valueHeaderMaximum / (h - bottomHeaderHeight);
            var halfStep = valueHeaderMinimumWidth / yScale / 2f;
            // Прописываем заголовки - метки по левой оси
            for (var value = valueMinimum; value <= valueHeaderMaximum; value += valueHeaderMinimumWidth)
            {
                var labelY = h - bottomHeaderHeight - value / yScale;
                gfx.DrawLine(lightgridpen, leftHeaderWidth - 2, labelY, w, labelY);
                gfx.DrawString(value.ToString(), font, Brushes.Black,
                    new RectangleF(0, labelY, leftHeaderWidth, bottomHeaderHeight),
                    sf);
                // Если разделение слишком маленькое, то не будем рисовать промежуточные линии
                if (halfStep > bottomHeaderHeight)
                {
                    gfx.DrawLine(lightlightgridpen, leftHeaderWidth - 2, labelY - halfStep, w, labelY - halfStep);
                }
            }
            float barCount;
            const int xHeaderMinimumWidth = 50;
            // Chooses how many bars each x label spans. Starting from 1, the count goes to 5 and
            // then rises by 5 until count × IntervalWidth is at least 50 px. With IntervalWidth 3
            // this gives 20 bars per 60 px label. Because IntervalWidth is at most 20, the loop
            // always runs and the count is a multiple of 5.
            var xHeaderWidth = 1;
            var xHeaderWidthRelativeToPointsWidth = xHeaderWidth * IntervalWidth;
            while (xHeaderWidthRelativeToPointsWidth < xHeaderMinimumWidth)
            {
                if (xHeaderWidth < 2)
                {
                    xHeaderWidth = 0;
                }
                xHeaderWidth += 5;
                xHeaderWidthRelativeToPointsWidth = xHeaderWidth * IntervalWidth;
            }
            // A fractional count of bars that fit to the right of the 50 px header. It sets both
            // the number of x grid lines and how many values are drawn.
            barCount = (w - leftHeaderWidth) / IntervalWidth;
            var n = barCount / xHeaderWidth + 1;
            for (var i = 0; i < n; i++)
            {
                var nx = leftHeaderWidth + i * xHeaderWidthRelativeToPointsWidth;
                gfx.DrawLine(lightgridpen, nx, 0, nx, h - bottomHeaderHeight + 4);
                if (i > 0)
                {
                    gfx.DrawString((i * xHeaderWidth).ToString(),
                        font,
                        Brushes.Black,
                        nx,
                        h - bottomHeaderHeight + 2);
                }
            }
            // The same units-per-pixel ratio as yScale, used to turn values into bar heights.
            var yd = valueHeaderMaximum / (h - bottomHeaderHeight);
            var intervalCount = Intervals.Count;
            // Shows the newest values, with the oldest of them on the left. For example, 500
            // values and a barCount of 116.67 draw the last 116.
            var shownCount = System.Math.Min(intervalCount, (int)(barCount));
            for (var i = 0; i < shownCount; i++)
            {
                var y = (float)(Intervals[intervalCount - shownCount + i] / yd);
                if (y > h - bottomHeaderHeight)
                {
                    y = h - bottomHeaderHeight;
                }
                // The width of IntervalWidth - 1 leaves a one-pixel gap between neighbouring bars;
                // at width 1 the bars are one pixel wide and touch.
                gfx.FillRectangle(IntervalBrush,
                    leftHeaderWidth + i * IntervalWidth,
                    h - bottomHeaderHeight - y,
                    System.Math.Max(IntervalWidth - 1, 1),
                    y);
            }
            // The Graphics is released before the bitmap is published.
            gfx.Dispose();
            // A new Bitmap is published through Plot, and shown, on every redraw.
            Plot = result;
            ImagePlot.Source = BitmapExtender.ToBitmapSource(result);
        }


        public Bitmap Plot
        {
            get { return _Plot; }
            set
            {
                _Plot = value;
                ChangedProperty("Plot");
            }
        }

        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }


    }
}
