/*
 * Draws a bar chart with one bar per registered series into a GDI+ bitmap published through
 * PlotImage. AddHistrogramm registers a bar by appending to Histogramms, Values, ValuesProp and
 * HistBrushes together, so one index names the same bar in all four lists. New values arrive
 * through AddPoint, AddPoints or the HistogrammValues dependency property and either replace or
 * add to Values. Recalc then scales them to 0..1 in ValuesProp, and Redraw paints the bars,
 * hatching those the highlight mode leaves out. StartRedraw and StartRecalc restart 50 ms
 * dispatcher timers so bursts of changes end in one pass, and RecalcSize derives the drawing area
 * W × H from the brdPlot element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;
using Brushes = System.Drawing.Brushes;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using MessageBox = System.Windows.MessageBox;
using Pen = System.Windows.Media.Pen;

namespace GardeVex.UI.Controls.Plot
{
    /// <summary>Управляемая диаграмма</summary>
    public partial class Histogramm : INotifyPropertyChanged
    {
        /// <summary>Режим выделения столбцов диаграммы</summary>
        public enum HighlightMode
        {
            /// <summary>
            /// None leaves every bar solid. HighlightBest keeps only the largest bars solid, as
            /// many as HighlightParameter gives. HighlightCustom keeps only the bars whose indexes
            /// HighlightParameter lists solid. All other bars are hatched.
            /// </summary>
            None,
            HighlightBest,
            HighlightCustom
        };

        private HighlightMode _highlight;
        /// <summary>
        /// The setter raises PropertyChanged but schedules no redraw, so the mode takes effect on
        /// the next Redraw.
        /// </summary>
        public HighlightMode Highlight
        {
            get { return _highlight; }
            set
            {
                _highlight = value;
                ChangedProperty("Highlight");
            }
        }

        /// <summary>
        /// Changing the highlight parameter restarts the redraw timer through OnDPChanged.
        /// </summary>
        public static readonly DependencyProperty HighlightParameterProperty = DependencyProperty.Register("HighlightParameter", typeof(object), typeof(Histogramm), new PropertyMetadata(null, OnDPChanged));

        private static void OnDPChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Histogramm)d).StartRedraw();
        }

        /// <summary>Параметр выделения столбцов</summary>
        public object HighlightParameter
        {
            get { return GetValue(HighlightParameterProperty); }
            set { SetValue(HighlightParameterProperty, value); }
        }

        /// <summary>Сет данных диаграммы</summary>
        public static readonly DependencyProperty HistogrammValuesProperty = DependencyProperty.Register("HistogrammValues", typeof(IEnumerable<double>), typeof(Histogramm), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValuesChanged));

        /// <summary>
        /// Binds two-way by default; each new value goes through OnValuesChanged.
        /// </summary>
        public IEnumerable<double> HistogrammValues
        {
            get { return (IEnumerable<double>)GetValue(HistogrammValuesProperty); }
            set { SetValue(HistogrammValuesProperty, value); }
        }

        private static void OnValuesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Histogramm histogramm = (Histogramm)d;
            // A null or empty collection zeroes every bar. Otherwise the values go to AddPoints,
            // so with AccumulateValues each new collection adds onto the bars' existing totals.
            if (e.NewValue == null)
            {
                histogramm.Clear();
            }
            else
            {
                IEnumerable<double> values = (IEnumerable<double>)e.NewValue;
                if (values.Count() == 0)
                {
                    histogramm.Clear();
                }
                else
                {
                    histogramm.AddPoints(values);
                }
            }
        }

        #region Поля с настройками отображения

        /// <summary>
        /// With AutoFitWidth on, RecalcSize derives the bar width from brdPlot's width; otherwise W
        /// comes from ElementWidth.
        /// </summary>
        private bool _autoFitWidth = true;
        /// <summary>Автоматически растягивать/сжимать ширину столбцов по всей доступной ширине</summary>
        public bool AutoFitWidth
        {
            get
            {
                return _autoFitWidth;
            }
            set
            {
                _autoFitWidth = value;
                ChangedProperty("AutoFitWidth");
                // Сразу же перерисовываемся и перерасчитываем размеры
                RecalcSize();
            }
        }

        private bool _accumulateValues;
        /// <summary>Накапливать ранее установленные значения в диаграмме или затирать их новыми</summary>
        public bool AccumulateValues
        {
            get
            {
                return _accumulateValues;
            }
            set
            {
                _accumulateValues = value;
                ChangedProperty("AccumulateValues");
            }
        }

        /// <summary>
        /// While AutoFitWidth is on, RecalcSize overwrites this with the fitted width without
        /// raising PropertyChanged.
        /// </summary>
        private int _elementWidth = 30;
        /// <summary>Ширина одного столбца диаграммы (используется, если AutoFitWidth == false)</summary>
        public int ElementWidth
        {
            get
            {
                return _elementWidth;
            }
            set
            {
                _elementWidth = value;
                ChangedProperty("ElementWidth");
                RecalcSize();
            }
        }

        private bool _showLegend = true;
        /// <summary>Нужно ли отображать легенду</summary>
        public bool ShowLegend
        {
            get
            {
                return _showLegend;
            }
            set
            {
                _showLegend = value;
                ChangedProperty("ShowLegend");
                RecalcSize();
            }
        }

        private int _graphicFontSize = 10;
        /// <summary>Размер шрифта</summary>
        public int GraphicFontSize
        {
            get
            {
                return _graphicFontSize;
            }
            set
            {
                _graphicFontSize = value;
                ChangedProperty("GraphicFontSize");
                RecalcSize();
            }
        }

        #endregion

        /// <summary>
        /// Debounce timers; the constructor replaces both with 50 ms instances and attaches their
        /// handlers.
        /// </summary>
        internal DispatcherTimer RedrawTimer = new DispatcherTimer();
        internal DispatcherTimer RecalcTimer = new DispatcherTimer();
        /// <summary>
        /// ValuesProp holds each bar's height as a fraction 0..1, computed by Recalc from the raw
        /// Values.
        /// </summary>
        internal readonly List<double> ValuesProp = new List<double>();
        internal readonly List<double> Values = new List<double>();
        /// <summary>
        /// Transparent selects a 32-bit ARGB bitmap in Redraw; any other colour selects a 24-bit
        /// one.
        /// </summary>
        internal Color BackgroundColor = Color.Transparent;
        /// <summary>
        /// One brush per bar, added by AddHistrogramm with the bar's colour.
        /// </summary>
        internal readonly List<SolidBrush> HistBrushes = new List<SolidBrush>();

        private readonly System.Collections.ObjectModel.ObservableCollection<Histo> _histogramms = new System.Collections.ObjectModel.ObservableCollection<Histo>();

        // Общие методы
        public Histogramm()
        {
            InitializeComponent();
            Loaded += HistogrammLoaded;
            RedrawTimer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(50) };
            RedrawTimer.Tick += RedrawTimerTick;
            RecalcTimer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(50) };
            RecalcTimer.Tick += RecalcTimerTick;
        }

        /// <summary>
        /// Each tick redraws once; stopping the timer first makes it one-shot.
        /// </summary>
        private void RedrawTimerTick(object sender, EventArgs e)
        {
            RedrawTimer.Stop();
            Redraw();
        }

        private void RecalcTimerTick(object sender, EventArgs e)
        {
            RedrawTimer.Stop();
            Recalc();
        }

        /// <summary>
        /// Runs once the control is loaded, so brdPlot and legend report real ActualWidth values to
        /// RecalcSize; size changes are hooked only from this point on.
        /// </summary>
        void HistogrammLoaded(object sender, RoutedEventArgs e)
        {
            BackgroundChanged();
            RecalcSize();
            SizeChanged += HistoSizeChanged;
            StartRedraw();
        }

        void BackgroundChanged()
        {
            // Only an opaque SolidColorBrush colour is copied, via ToDrawingColor; a partly
            // transparent or non-solid background makes the bitmap transparent.
            if (Background is SolidColorBrush)
            {
                Color c = ((SolidColorBrush)Background).ToDrawingColor();
                if (c.A < 255)
                {
                    BackgroundColor = Color.Transparent;
                }
                else
                {
                    BackgroundColor = c;
                }
            }
            else
            {
                BackgroundColor = Color.Transparent;
            }

            StartRedraw();
        }

        private void HistoSizeChanged(object sender, SizeChangedEventArgs e)
        {
            RecalcSize();
            StartRedraw();
        }

        /// <summary>Внутренний метод пересчета размера ширины столбцов с учетом параметров AutoFitWidth , ElementWidth и ShowLegend</summary>
        public void RecalcSize()
        {
            // Размеры окна
            int count = Histogramms.Count;
            // Sets the control's MinWidth to the legend's width plus 2 px per bar.
            MinWidth = legend.ActualWidth + 2 * count;
            if (!AutoFitWidth)
            {
                W = count * ElementWidth;
            }
            else
            {
                if (count != 0)
                {
                    // Integer division spreads brdPlot's width over the bars, at least 1 px each,
                    // so W = ew * count can fall short of the full width by the remainder.
                    // Example: 305 px and 4 bars give ew = 76 and W = 304. With no bars, W keeps
                    // its old value.
                    int ew = (int)brdPlot.ActualWidth / count;
                    if (ew < 1) { ew = 1; }
                    _elementWidth = ew;
                    W = ew * count;
                }
            }
            H = (int)brdPlot.ActualHeight;
            StartRedraw();
        }

        /// <summary>Очищает диаграммы</summary>
        public void Clear()
        {
            // Keeps the bars and their colours but zeroes raw and scaled values, then redraws
            // immediately rather than through the timer.
            int count = Values.Count;
            for (int i = 0; i < count; i++)
            {
                Values[i] = 0;
                ValuesProp[i] = 0;
            }
            Redraw();
        }
        #region Публичные методы

        /// <summary>Перерисовка</summary>
        public void Redraw()
        {
            // A direct call cancels any pending timed redraw.
            RedrawTimer.Stop();
            const int add1 = 2;
            const int add2 = 3;
            // plotw leaves one pixel for the right outline and ploth leaves 3 px under the tallest
            // bar. A non-positive size, as before RecalcSize has run, skips drawing and keeps the
            // old PlotImage.
            int plotw = W - 1;
            // Нужно отступить еще длиной столбца
            int ploth = H - add2;
            if (plotw <= 0 || ploth <= 0)
            {
                return;
            }

            bool transparent = BackgroundColor == Color.Transparent;
            Bitmap image = new Bitmap(W, H, transparent ? System.Drawing.Imaging.PixelFormat.Format32bppArgb : System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Graphics gr = Graphics.FromImage(image);
            gr.Clear(BackgroundColor);
            int valuesCount = Values.Count;
            if (valuesCount > 0)
            {
                // Integer bar width taken from plotw, separate from the width RecalcSize stores.
                int ew = plotw / valuesCount;
                #region Определяем какие сделать выделенными
                bool[] highlighted = new bool[valuesCount];
                for (int x = 0; x < valuesCount; x++)
                {
                    highlighted[x] = true;
                }
                List<int> custom = new List<int>();
                if (Highlight == HighlightMode.HighlightBest)
                {
                    // HighlightBest keeps the first lastbest bars of the value ranking solid and
                    // hatches the rest; a parameter that is not an int counts as 0, which hatches
                    // every bar. Example: values 3, 9, 5 with parameter 1 rank as indexes 1, 2, 0,
                    // so bars 2 and 0 are hatched.
                    int lastbest = 0;
                    if (HighlightParameter != null)
                    {
                        if (HighlightParameter is int)
                        {
                            lastbest = (int)HighlightParameter;
                        }
                    }
                    // Bar indexes by value, largest first; equal values keep their bar order.
                    var byValue = Enumerable.Range(0, valuesCount).OrderByDescending(p => Values[p]).ToArray();
                    for (int i = lastbest; i < valuesCount; i++)
                    {
                        highlighted[byValue[i]] = false;
                    }
                }
                else if (Highlight == HighlightMode.HighlightCustom)
                {
                    // Accepts a single index, an int array or any IEnumerable<int>; any other
                    // parameter type leaves the list empty, which hatches every bar.
                    if (HighlightParameter != null)
                    {
                        if (HighlightParameter is int)
                        {
                            custom.Add((int)HighlightParameter);
                        }
                        else if (HighlightParameter is int[])
                        {
                            foreach (int i in (int[])HighlightParameter)
                            {
                                custom.Add(i);
                            }
                        }
                        else if (HighlightParameter is IEnumerable<int>)
                        {
                            foreach (int i in (IEnumerable<int>)HighlightParameter)
                            {
                                custom.Add(i);
                            }
                        }
                    }
                }
                #endregion
                for (int i2 = 0; i2 < valuesCount; i2++)
                {
                    // Bar height is ValuesProp times ploth, measured down from the top, and 2 px
                    // are then added so even a zero bar shows as a strip. Example: H = 103 gives
                    // ploth = 100; ValuesProp 0.5 gives h = 50 at y = 50, drawn 52 px tall.
                    int h = (int)(ploth * ValuesProp[i2]);
                    int x = ew * i2;
                    int y = ploth - h;
                    h += add1;
                    if (Highlight == HighlightMode.HighlightBest && !highlighted[i2] ||
                        Highlight == HighlightMode.HighlightCustom && !custom.Contains(i2))
                    {
                        // Hatched bars use background-coloured diagonal stripes over the bar's own
                        // colour.
                        System.Drawing.Drawing2D.HatchBrush hb = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DarkDownwardDiagonal, BackgroundColor, HistBrushes[i2].Color);
                        gr.FillRectangle(hb, x, y, ew, h);
                    }
                    else
                    {
                        // обычный столбец
                        gr.FillRectangle(HistBrushes[i2], x, y, ew, h);
                    }
                    // Every bar gets a dim grey outline, whether hatched or not.
                    gr.DrawRectangle(Pens.DimGray, x, y, ew, h);
                }
            }
            gr.Dispose();

            // Assigning PlotImage raises PropertyChanged so bindings pick up the new bitmap.
            PlotImage = image;
        }

        /// <summary>Коллекция диаграмм (нужна для генерации промежуточных диаграмм)</summary>
        public System.Collections.ObjectModel.ObservableCollection<Histo> Histogramms
        {
            get
            {
                return _histogramms;
            }
        }

        /// <summary>Формирует диаграмму с нулевым значением</summary>
        public void AddHistrogramm(string name, Color color)
        {
            // All four per-bar lists grow together here, with the bar starting at 0; the redraw
            // waits for the timer.
            Histogramms.Add(new Histo(name, color));
            Values.Add(0);
            ValuesProp.Add(0);
            HistBrushes.Add(new SolidBrush(color));
            StartRedraw();
        }

        /// <summary>Добавить данные к диаграмме</summary>
        public void AddPoint(int index, double value, bool recalcnow = true)
        {
            // An index past the last bar is ignored, but the recalculation still runs.
            if (index < Values.Count)
            {
                if (AccumulateValues)
                {
                    Values[index] += value;
                }
                else
                {
                    Values[index] = value;
                }
            }
            // Passing recalcnow = false batches updates: StartRecalc restarts the timer so several
            // calls in a row end in one Recalc.
            if (recalcnow)
            {
                Recalc();
            }
            else
            {
                StartRecalc();
            }
        }

        /// <summary>Добавить данные к диаграмме</summary>
        public void AddPoints(IEnumerable<double> values, bool recalcnow = true)
        {
            double[] v = values.ToArray();
            // Only as many values as there are bars are taken; extra values are dropped, and bars
            // without a value stay unchanged.
            int min = Math.Min(v.Length, Histogramms.Count);
            for (int i = 0; i < min; i++)
            {
                if (AccumulateValues)
                {
                    Values[i] += v[i];
                }
                else
                {
                    Values[i] = v[i];
                }
            }
            if (recalcnow)
            {
                Recalc();
            }
            else
            {
                StartRecalc();
            }
        }

        public void StartRecalc()
        {
            RecalcTimer.Stop();
            RecalcTimer.Start();
        }

        /// <summary>Пересчитать диаграмму по заданным данным (вызывать после AddPoint если recalcnow=false)</summary>
        public void Recalc()
        {
            RecalcTimer.Stop();
            int valuesCount = Values.Count;
            if (valuesCount == 0)
            {
                return;
            }
            // Min-max scaling turns each bar into (value - min) / (max - min), so the smallest bar
            // maps to 0 and the largest to 1. Example: 2, 5, 8 become 0, 0.5, 1. When all values
            // are equal (delta 0), every bar maps to 0.
            double min0 = Values[0], max0 = Values[0], delta;
            for (int i = 0; i < valuesCount; i++)
            {
                double value = Values[i];
                if (value < min0)
                {
                    min0 = value;
                }
                else if (value > max0)
                {
                    max0 = value;
                }
            }
            delta = max0 - min0;
            double max = 0;
            for (int i = 0; i < valuesCount; i++)
            {
                double d = delta > 0 ? (Values[i] - min0) / delta : 0;
                if (d > max) { max = d; }
                ValuesProp[i] = d;
            }
            // Divides by the largest scaled value so the tallest bar reaches 1; after min-max
            // scaling that value is already 1 whenever delta is positive.
            if (max > 0)
            {
                for (int i = 0; i < valuesCount; i++)
                {
                    ValuesProp[i] = ValuesProp[i] / max;
                }
            }
            Redraw();
        }

        #endregion

        #region Работа с PlotImage

        /// <summary>Запуск процесса перерисовки картинки</summary>
        public void StartRedraw()
        {
            // Restarting the timer pushes the redraw 50 ms past the latest call.
            RedrawTimer.Stop();
            RedrawTimer.Start();
        }

        /// <summary>
        /// Starts as a 1×1 bitmap so PlotImage is non-null before the first Redraw.
        /// </summary>
        private Bitmap _plotImage = new Bitmap(1, 1);
        /// <summary>Сама диаграмма</summary>
        public Bitmap PlotImage
        {
            get
            {
                return _plotImage;
            }
            set
            {
                _plotImage = value;
                ChangedProperty("PlotImage");
            }
        }

        /// <summary>Текущие размеры ширины области отрисовки</summary>
        private int W
        {
            // W and H are set by RecalcSize and read by Redraw as the bitmap size.
            get;
            set;
        }

        /// <summary>Текущие размеры высоты области отрисовки</summary>
        private int H
        {
            get;
            set;
        }

        #endregion

        #region INotifyPropertyChanged Members

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name through EventHelper.Call.
        /// </summary>
        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
