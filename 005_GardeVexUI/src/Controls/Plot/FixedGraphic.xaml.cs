/*
 * Renders an array of doubles as a line or bar chart into a GDI+ bitmap and publishes it through
 * the Plot property with a PropertyChanged notification. SetData replaces NaN entries with zero,
 * folds the array's peak into a smoothed maximum and calls StartRedraw. Size and visibility
 * changes, hooked once the control has loaded, also call StartRedraw, which hands Redraw to
 * ThreadCollector.Invoke. Redraw scales every value against FixedMax when it is positive,
 * otherwise against the smoothed maximum, then draws the interval band, value scale, index grid,
 * series, axes and captions, stores the bitmap in Plot and raises OnGoodRedraw. Pens and the font
 * are created in the Loaded handler, and Redraw does nothing until the control is loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;
using Brushes = System.Drawing.Brushes;
using Color = System.Drawing.Color;
using Graphics = System.Drawing.Graphics;
using Pen = System.Drawing.Pen;

namespace GardeVex.UI.Controls.Plot
{
    /// <summary>Статический график рендерится по завершению работы</summary>
    public partial class FixedGraphic : INotifyPropertyChanged
    {
        #region Description
        /// <summary>
        /// Chooses how Redraw draws the series: Graphic joins neighbouring values with line
        /// segments, and Bars draws one outlined column per value.
        /// </summary>
        public enum GraphicDrawType
        {
            Graphic,
            Bars
        }

        #endregion

        /// <summary>
        /// Raised at the end of Redraw with the new bitmap, but only when Data holds more than one
        /// value.
        /// </summary>
        public event EventHandler<CustomEventArgs<System.Drawing.Bitmap>> OnGoodRedraw;

        #region Величины для определения шкалы
        /// <summary>
        /// Value range shaded pale green by Redraw: X and Y are two levels on the value scale, and
        /// the band is drawn only when at least one of them is positive.
        /// </summary>
        private System.Drawing.PointF _Interval = new System.Drawing.PointF(); // в единицах вертикали

        int redrawWaits = 10;
        int redrawWaitsMax = 10;
        private string _Title;
        public string Title
        {

            get { return _Title; }
            set
            {
                _Title = value;
                ChangedProperty("Title");
            }
        }
        public System.Drawing.PointF Interval
        {
            get { return _Interval; }
            set
            {
                _Interval = value;
                ChangedProperty("Interval");
            }
        }

        /// <summary>
        /// Smoothed peak of the data fed through SetData; -1 means no data yet, so the first
        /// SetData takes its peak as is. It is used for scaling only while FixedMax is not
        /// positive.
        /// </summary>
        private double Max = -1;

        #endregion

        /// <summary>
        /// Optional labels for the index axis, keyed by data index; an index with no entry is
        /// labelled with its number.
        /// </summary>
        public Dictionary<int, string> XSigns = new Dictionary<int, string>();

        /// <summary>
        /// When set, Redraw draws a grid line along the top edge and labels it with the scaling
        /// maximum to one decimal.
        /// </summary>
        public bool ShowMaximum = false;
        #region Стили рендера
        private uint _updateRate = 10;

        Color BackgroundColor = Color.White;
        Color GridColor = Color.LightGray;
        Color AxisColor = Color.DimGray;
        Color GraphicColor = Color.BlueViolet;

        Pen penAxis;
        Pen penGrid;
        Pen penGraphic;

        System.Drawing.Font font;

        System.Drawing.Brush fontBrush = Brushes.Black;
        #endregion

        #region Тексты
        public string XAxisText = "";
        public string YAxisText = "";
        /// <summary>
        /// Left margin in pixels kept free for the value labels; Redraw also uses it as the x
        /// position of the vertical axis.
        /// </summary>
        public uint YAxisTextWidth = 50;
        /// <summary>
        /// When positive, a fixed top of the value scale that is used instead of the smoothed
        /// maximum.
        /// </summary>
        public double FixedMax = -1;

        #endregion
        private System.Drawing.Bitmap _plot;
        public System.Drawing.Bitmap Plot
        {
            get
            {
                return _plot;
            }
            set
            {
                _plot = value;
                ChangedProperty("Plot");
            }
        }

        /// <summary>Тип рендера</summary>
        private GraphicDrawType _graphicType;
        /// <summary>
        /// The setter raises no PropertyChanged and schedules no redraw, so the new type appears
        /// only on the next Redraw.
        /// </summary>
        public GraphicDrawType GraphicType
        {
            get { return _graphicType; }
            set
            {
                _graphicType = value;
            }
        }

        #region Общие методы
        public FixedGraphic()
        {
            InitializeComponent();
            Loaded += FixedGraphicLoaded;
        }

        /// <summary>
        /// Pens and font are built here because Redraw, which needs them, returns early until
        /// IsLoaded is true. The 50 ms timer is created with its handler attached, and a first
        /// redraw is requested.
        /// </summary>
        void FixedGraphicLoaded(object sender, RoutedEventArgs e)
        {
            SizeChanged += GraphicSizeChanged;
            IsVisibleChanged += FixedGraphicIsVisibleChanged;
            penAxis = new Pen(AxisColor, 1f);
            penGrid = new Pen(GridColor, 1f);
            penGraphic = new Pen(GraphicColor, 1f);
            font = new System.Drawing.Font("Arial", 10);
            redrawTimer = new DispatcherTimer();
            redrawTimer.Interval = TimeSpan.FromMilliseconds(50);
            redrawTimer.Tick += RedrawTimer_Tick;
            StartRedraw();
        }

        DispatcherTimer redrawTimer;
        /// <summary>
        /// Stops the timer first so each start of it yields a single redraw.
        /// </summary>
        private void RedrawTimer_Tick(object sender, EventArgs e)
        {
            redrawTimer.Stop();
            ThreadCollector.Invoke(() => Redraw());
        }

        /// <summary>
        /// Only becoming visible triggers a redraw; Redraw skips hidden controls anyway.
        /// </summary>
        void FixedGraphicIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                StartRedraw();
            }
        }

        void GraphicSizeChanged(object sender, SizeChangedEventArgs e)
        {
            StartRedraw();
        }

        /// <summary>Запуск процесса перерисовки</summary>
        public void StartRedraw()
        {
            ThreadCollector.Invoke(() => Redraw());
        }

        /// <summary>Перерисовка</summary>
        public void Redraw()
        {
            // Nothing is drawn before loading, without data or while hidden, and Plot keeps its
            // previous bitmap in those cases.
            if (!IsLoaded || Data == null || Data.Length == 0 || !IsVisible)
            {
                return;
            }
            redrawWaits = redrawWaitsMax;

            // The bitmap matches the control's current pixel size; a zero dimension, as before
            // layout, leaves Plot unchanged.
            int w = (int)ActualWidth;
            int h = (int)ActualHeight;

            if (w == 0 || h == 0)
            {
                return;
            }

            System.Drawing.Bitmap image = new System.Drawing.Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Graphics gr = Graphics.FromImage(image);
            gr.Clear(BackgroundColor);
            // сдвиги
            uint y0 = YAxisTextWidth;
            // Layout: y0 is the left margin and the x of the vertical axis, x0 is the pixel row of
            // the horizontal axis 16 px above the bottom (leaving room for index labels), and w0
            // is the width left for the data.
            int bottomIndent = 16;
            int x0 = h - bottomIndent;
            int w0 = (int)(w - y0);
            // A zero maximum would make the scale factor infinite, so the redraw stops here.
            double max = FixedMax > 0 ? FixedMax : Max;
            if (max == 0)
            {
                return;
            }
            // Pixels per value unit: a value v is drawn at row x0 - v * sh. Example: h = 216 gives
            // x0 = 200; with max = 50, sh = 4, so the value 25 lands on row 100 and the maximum on
            // row 0.
            double sh = x0 / max;
            int count = Data.Length;
            if (count > 0) // Данные есть - пускаем график!
            {
                // отрисовка интервалов
                if (Interval.Y > 0 || Interval.X > 0)
                {
                    // Pixel rows of the two interval levels, measured up from the axis row x0;
                    // each level is labelled in green with two decimals just right of the vertical
                    // axis.
                    float pos1 = x0 - (float)(Interval.X * sh);
                    float pos2 = x0 - (float)(Interval.Y * sh);
                    gr.FillRectangle(Brushes.PaleGreen, y0, pos1, w, pos2 - pos1);
                    gr.DrawString(Interval.X.ToString("F2"), font, Brushes.Green, y0 + 1, pos1);
                    gr.DrawString(Interval.Y.ToString("F2"), font, Brushes.Green, y0 + 1, pos2);
                }

                // шкала
                if (max < 1) // компактный режим для мелких величин
                {
                    // For a maximum below 1, the digits after the leading "0." are scanned: zeros
                    // ends as one more than the count of leading zeros, and firstDigit holds the
                    // first non-zero digit. Example: 0.03 gives "0.030000000" and the digits
                    // "030000000", so zeros = 2 and firstDigit = 3.
                    string mstr = max.ToString("F9").Substring(2);
                    int zeros = 1;
                    int firstDigit = 5;

                    for (int i = 0; i < mstr.Length; i++)
                    {
                        if (mstr[i] == '0')
                        {
                            zeros++;
                        }
                        else
                        {
                            firstDigit = mstr[i] - '0';
                            break;
                        }
                    }

                    if (zeros > 0)
                    {
                        double delta = 5;
                        int decimals = zeros;
                        // A leading digit below 5 selects the finer step 0.5 instead of 5 and adds
                        // one decimal to its label; the step is then scaled by Math.Power(0.1,
                        // zeros). Example: 0.03 has firstDigit 3, so delta starts at 0.5 with
                        // decimals = 3.
                        if (SafeValueParser.SafeParseInt("" + firstDigit) < 5)
                        {
                            delta = 0.5;
                            decimals++;
                        }
                        delta *= Math.Power(0.1, zeros);
                        float posY0 = (float)(x0 - delta * sh);
                        // The step line is drawn only if its row lies below the top edge;
                        // otherwise a single line at the maximum itself is drawn, labelled with
                        // zeros + 1 decimals.
                        if (posY0 > 0)
                        {
                            gr.DrawLine(penGrid, y0 - 2, posY0, w, posY0);
                            gr.DrawString(delta.ToString("F" + decimals), font, fontBrush, 0, posY0);
                        }
                        else
                        {
                            float posY = (float)(x0 - max * sh);
                            gr.DrawLine(penGrid, y0 - 2, posY, w, posY);
                            gr.DrawString(max.ToString("F" + (zeros + 1)), font, fontBrush, 0, posY);
                        }
                    }
                }
                else if (System.Math.Abs(max - 1) < 10e-6)
                {
                    // Reached when max is within 10e-6 of 1: grid lines for 0.5 and 1, each drawn
                    // only if its row is greater than 0. With max exactly 1, the value 1 falls on
                    // row 0 and is skipped.
                    double[] deltas = new double[] { 0.5, 1 };
                    foreach (var delta in deltas)
                    {
                        float posY0 = (float)(x0 - delta * sh);
                        if (posY0 > 0)
                        {
                            gr.DrawLine(penGrid, y0 - 2, posY0, w, posY0);
                            gr.DrawString(delta.ToString("F1"), font, fontBrush, 0, posY0);
                        }
                    }

                }

                // Отображаем максимум на графике
                if (ShowMaximum)
                {
                    // Row 0 is where the scaling maximum falls, since x0 - max * sh = 0.
                    int yPos = 0;
                    gr.DrawLine(penGrid, y0 - 2, yPos, w, yPos);
                    gr.DrawString(max.ToString("F1"), font, fontBrush, 0, yPos);
                }

                // вертикальная шкала
                float dy = w0 / (float)count; // шаг "горизонтали"
                // Index grid: dy is the horizontal pixels per data point, and step doubles until
                // labelled lines are at least 30 px apart. Example: w0 = 300 and 100 values give
                // dy = 3; step goes 1, 2, 4, 8, 16 and stops at 48 px, so every 16th index gets a
                // line and a label.
                int step = 1;
                while (dy * step < 30) step *= 2;
                // Exceptions while drawing the grid are swallowed so the series and axes still get
                // drawn.
                try
                {
                    for (int i0 = 0; i0 < count; i0 += step)
                    {
                        gr.DrawLine(penGrid, y0 + i0 * dy, 0, y0 + i0 * dy, x0 + 2);
                        string ss = XSigns.ContainsKey(i0) ? XSigns[i0] : i0.ToString();
                        gr.DrawString(ss, font, fontBrush, y0 + i0 * dy, x0);
                    }
                }
                catch (Exception)
                { }
                // График
                float posx0 = y0,
                      posy0 = x0 - (float)(Data[0] * sh),
                      posx = y0;
                // The series starts at the left axis with the first value, and each following
                // value moves dy to the right.
                if (GraphicType == GraphicDrawType.Graphic)
                {
                    // Line mode joins value m-1 to value m, so count values make count - 1
                    // segments and a single value draws nothing.
                    for (int m = 1; m < count; m++)
                    {
                        posx += dy;
                        float posy = x0 - (float)(Data[m] * sh);
                        gr.DrawLine(penGraphic, posx0, posy0, posx, posy);
                        posx0 = posx;
                        posy0 = posy;
                    }
                }
                else if (GraphicType == GraphicDrawType.Bars)
                {
                    // Bar mode draws one dy-wide outline per value, from the value's row down to
                    // the axis row x0.
                    for (int m = 0; m < count; m++)
                    {
                        posx += dy;
                        float posy = x0 - (float)(Data[m] * sh);
                        gr.DrawRectangle(penGraphic, posx0, posy, dy, x0 - posy);
                        posx0 = posx;
                    }
                }
            }

            // The axes are drawn after the series so they stay on top of it.
            gr.DrawLine(penAxis, y0, 0, y0, h);             // ось ординат
            gr.DrawLine(penAxis, 0, x0, w, x0);             // ось абсцисс
            if (XAxisText.IsNotNullOrWhiteSpace())
            {
                // The X caption sits at x = w0, 16 px above the axis row; the Y caption sits at
                // the top next to the vertical axis.
                gr.DrawString(XAxisText, font, fontBrush, w0, x0 - 16);
            }
            if (YAxisText.IsNotNullOrWhiteSpace())
            {
                gr.DrawString(YAxisText, font, fontBrush, y0, 0);
            }
            if (Title.IsNotNullOrWhiteSpace())
            {
                // The title is drawn bold and right-aligned in a 30 px strip running from the
                // vertical axis to 2 px before the right edge.
                System.Drawing.Font titleFont = new System.Drawing.Font("Arial", 14, System.Drawing.FontStyle.Bold);
                System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
                sf.Alignment = System.Drawing.StringAlignment.Far;
                sf.LineAlignment = System.Drawing.StringAlignment.Near;
                gr.DrawString(Title, titleFont, fontBrush, new System.Drawing.RectangleF(y0, 1, w - y0 - 2, 30), sf);

            }
            // The Graphics object is released before the bitmap is published; assigning Plot
            // raises PropertyChanged for bindings.
            gr.Dispose();
            Plot = image;

            if (Data != null && Data.Length > 1)
            {
                EventHelper.Call(OnGoodRedraw, this, new CustomEventArgs<System.Drawing.Bitmap>(image));
            }
        }

        /// <summary>Эффективность обновление максимума</summary>
        public uint UpdateRate
        {
            get { return _updateRate; }
            set
            {
                // Zero is raised to 1, which keeps the divisor in SetData's smoothing non-zero.
                if (value == 0) { value = 1; }
                _updateRate = value;
                ChangedProperty("UpdateRate");
            }
        }


        public void SetData(double[] data)
        {
            // Null or empty input is ignored and the previous data stays.
            if (data == null || data.Length == 0) { return; }
            double max;
            int count = data.Length;
            // NaN entries are overwritten with 0 in the caller's own array, which is also the
            // array stored as Data.
            for (int i = 0; i < count; i++)
            {
                if (double.IsNaN(data[i]))
                {
                    data[i] = 0;
                }
            }
            max = data[0];
            for (int i = 1; i < count; i++)
            {
                if (data[i] > max) { max = data[i]; }
            }
            // The first peak is taken as is; after that, Max moves toward each new peak by
            // 1/UpdateRate of the gap. Example: UpdateRate 10, Max 100 and a new peak of 200 give
            // (100 * 9 + 200) / 10 = 110. A negative first peak leaves Max below 0, so the next
            // call also takes its peak directly.
            if (Max < 0)
            {
                Max = max;
            }
            else
            {
                Max = (Max * (UpdateRate - 1) + max) / UpdateRate;
            }
            Data = data;
            StartRedraw();
        }

        #endregion

        #region INotifyPropertyChanged Members

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given property name through EventHelper.Call.
        /// </summary>
        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
        #endregion

        /// <summary>
        /// The last array passed to SetData, after NaN cleanup; it is null until then, which keeps
        /// Redraw idle.
        /// </summary>
        protected double[] Data;
    }
}
