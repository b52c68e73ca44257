/*
 * Draws live multi-channel signals as a sweeping trace on a System.Drawing bitmap, which a WPF
 * image displays, with an optional pink grid and a separate column of channel labels.
 * NumberOfSignals must be set first, because its setter creates the per-channel buffers,
 * visibility flags and last-point array that AppendData and PlotWithDecimation use. AppendData
 * collects samples until they span at least one pixel. PlotWithDecimation then reduces each pixel
 * column to its minimum and maximum, erases the strip ahead of the trace, draws the lines, and
 * wraps to the left edge at the right border. _xPointer, _leftSeconds and _secondCounter carry the
 * sweep position and timing between calls, and Clear and SetMark rely on them. Each finished
 * redraw raises PropertyChanged for PlotImage, and the constructor's handler turns that into a new
 * image source.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;
using System.Windows.Media;
using System.Data;

namespace SignalManagement.Xaml
{
    /// <summary>
    /// Interaction logic for SignalGraphX.xaml
    /// </summary>
    public partial class SignalGraphX : UserControl, INotifyPropertyChanged
    {
        System.Drawing.Font font = new System.Drawing.Font("Tahoma",10);
        /// <summary>
        /// Matches the font's size of 10. PlotChannelNames draws each label this far above its band
        /// centre, which is where a value of zero is plotted.
        /// </summary>
        float textSize = 10;
        public double[][] NextData { get; set; }
        public bool NeedCardiGrid { get; set; }
        /// <summary>
        /// Total seconds appended while visible, counted for every chunk whether or not it has been
        /// drawn yet. SetMark ignores times beyond it.
        /// </summary>
        private double _secondCounter = 0;
        /// <summary>
        /// Signal time at the bitmap's left edge, so a time maps to x as (time - _leftSeconds) *
        /// HorizontalScale.
        /// </summary>
        private double _leftSeconds = 0;
        /// <summary>
        /// Pixel x where the next chunk starts. It is reset to 0 when the next sample would reach
        /// the right edge.
        /// </summary>
        private float _xPointer = 0;

        /// <summary>
        /// Per-channel samples waiting until they span at least one pixel.
        /// </summary>
        private System.Collections.Generic.List<double>[] _buffer;
        /// <summary>
        /// Last drawn point of each channel. It becomes the first point of the next chunk so the
        /// trace stays joined, and its x can be negative after a wrap.
        /// </summary>
        private System.Drawing.PointF[] _prevPoints;

        public ScreenScales ScreenScales;

        /// <summary>
        /// Stays -1 until set. AppendData needs it set first, because the buffers exist only after
        /// the setter runs.
        /// </summary>
        private int _numberOfSignals = -1;
        // For orientation reasons.
        private int _orientation = 1;

        //business logic
        private bool[] _isChannelVisible;
        /// <summary>
        /// Maps to the sign of the vertical coefficient. Screen y grows downward, so 1 draws
        /// positive values above the band centre and -1 draws them below.
        /// </summary>
        public bool IsPositiveOnTop
        {
            get
            {
                return _orientation == 1;
            }
            set
            {
                _orientation = value ? 1 : -1;
            }
        }
        
        //drawing
        private System.Drawing.Pen _pen = new System.Drawing.Pen(System.Drawing.Brushes.Black);
        private System.Drawing.Graphics _graphics;
        private System.Drawing.Bitmap _bitmap;

        public System.Drawing.Pen Pen 
        {
            get
            {
                return _pen;
            }
            set
            {
                _pen = value;
            }
        }
        
        public int NumberOfSignals
        {
            get
            {
                return _numberOfSignals;
            }
            set
            {
                // Setting this, even to the same value, turns every channel visible, empties the
                // buffers (dropping unplotted samples) and resets the last points.
                _numberOfSignals = value;
                _isChannelVisible = new bool[_numberOfSignals];
                // defauld - all channels selected
                for(int i = 0; i < _numberOfSignals; i++)
                    _isChannelVisible[i] = true;

                _buffer = new List<double>[_numberOfSignals];
                for(int i = 0; i < _buffer.Length; i++)
                    _buffer[i] = new List<double>();

                _prevPoints = new System.Drawing.PointF[_numberOfSignals];
            }
        }
        /// <summary>
        /// Elapsed appended time, not the span currently on screen.
        /// </summary>
        public double SecondsShown { get { return _secondCounter; } }

        public string[] ChannelLabels { get; set; }
        public ScreenScales Scales
        {
            get { return ScreenScales; }
        }
        public bool[] IsChannelVisible
        {
            get
            {
                return _isChannelVisible;
            }
            set
            {
                // The caller's array itself is stored, so later changes to it affect plotting.
                // Null is ignored. Labels redraw at once, while traces follow with the next
                // plotted chunk.
                if (value != null)
                {
                    _isChannelVisible = value;
                    PlotChannelNames();
                }
            }
        }

        public SignalGraphX()
        {
            InitializeComponent();
            ScreenScales = new ScreenScales();
            // The plot is a System.Drawing bitmap: the image shows a WPF copy of it after each change.
            PropertyChanged += (sender, e) => { if (e.PropertyName == "PlotImage") ImageMain.Source = GardeVex.Classes.BitmapExtender.ToBitmapSource(_bitmap); };
        }
        /// <summary>
        /// Rebuilds the plot bitmap at the plotter column's width and the control's height. This
        /// wipes the trace but keeps the sweep position and timing. Last points reset when the
        /// height changed, because band centres move with the height.
        /// </summary>
        public void Update()
        {
            if (_bitmap == null || (int)ActualHeight != _bitmap.Height || _bitmap == null)
                if (_prevPoints != null)
                    _prevPoints = new System.Drawing.PointF[_numberOfSignals];

            _bitmap = new System.Drawing.Bitmap((int)ColumnPlotter.ActualWidth, (int)ActualHeight);
            _bitmap.MakeTransparent(System.Drawing.Color.White);
            
            _graphics = System.Drawing.Graphics.FromImage(_bitmap);
            _graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            _graphics.Clear(System.Drawing.Color.White);

            PlotAllGrid();
            ChangedProperty("PlotImage");

            PlotChannelNames();

            GC.Collect();
        }

        #region IDEAL_SIGNAL_PLOTTING
        /// <summary>
        /// Wipes the trace and restarts the sweep at the left edge. _leftSeconds advances by the
        /// time the sweep had covered (e.g. _xPointer 500 at 250 px/s adds 2 s), so later marks
        /// still land at their time. Without a bitmap, only the labels redraw.
        /// </summary>
        public void Clear()
        {
            if (_graphics != null)
            {
                _graphics.Clear(System.Drawing.Color.White);
                PlotAllGrid();
                _leftSeconds += _xPointer / ScreenScales.HorizontalScale;
                _xPointer = 0;
            }
            PlotChannelNames();
        }
        public void AppendData(double samplingRate, double scaleToVolt, double[][] data)
        {
            // While hidden, chunks are dropped and are not counted in SecondsShown.
            if (!IsVisible)
                return;

            // If fewer arrays arrive than configured signals, the count, the buffers and the
            // visibility shrink to match. Any extra arrays are ignored.
            if (_numberOfSignals > data.Length)
                NumberOfSignals = data.Length;
            // Creates the drawing surface lazily when data arrives before any resize has built it.
            if (_bitmap == null)
            {
                _bitmap = new System.Drawing.Bitmap((int)ColumnPlotter.ActualWidth, (int)ActualHeight);
                _graphics = System.Drawing.Graphics.FromImage(_bitmap);
                _graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                _graphics.Clear(System.Drawing.Color.White);
                PlotAllGrid();
            }
            
            for (int i = 0; i < _buffer.Length; i++)
                _buffer[i].AddRange(data[i]);
            
            // Plots only once the buffer holds more than two samples covering at least one pixel.
            // At 250 px/s and 1000 Hz that is 4 samples (4 * 250 / 1000 = 1); smaller chunks keep
            // accumulating.
            if (_buffer[0].Count > 2 && _buffer[0].Count * ScreenScales.HorizontalScale / samplingRate >= 1)
            {
                double[][] bufferdata = new double[_buffer.Length][];
                for (int i = 0; i < bufferdata.Length; i++)
                    bufferdata[i] = _buffer[i].ToArray();
                try
                {
                    PlotWithDecimation(samplingRate, scaleToVolt, bufferdata);
                }
                catch (Exception)
                {
                    // A plotting failure restarts the sweep at the left edge. The buffered samples
                    // are still discarded below.
                    _xPointer = 0;
                }
                foreach (var list in _buffer)
                    list.Clear();
            }
            // E.g. 100 samples at 500 Hz add 0.2 s, whether or not they were drawn.
            _secondCounter += data[0].Length / samplingRate;
            GC.Collect();
        }
        #endregion

        #region SIGNAL_PLOTTING_MODIFICATION_METODS
        /// <summary>
        /// Draws a 2 px vertical line and text at the x for this time, relative to the current left
        /// edge. The bitmap must already exist. No PlotImage change is raised, so the mark appears
        /// with the next redraw.
        /// </summary>
        public void SetMark(double time, double samplingRate, System.Drawing.Brush brush, string text)
        {
            if (time > _secondCounter)
                return;
            // Example: time 6 s, _leftSeconds 4 s and 250 px/s give x = 500. A time from before
            // the last wrap gives a negative x and is not visible.
            float x = (float)((time - _leftSeconds) * ScreenScales.HorizontalScale);

            _graphics.DrawLine(new System.Drawing.Pen(brush, 2), x, -1, x, (float)ActualHeight + 1);
            _graphics.DrawString(text, font, brush, x - 15, 50);
        }
        #endregion

        /// <summary>
        /// Converts each chunk to microvolts, reduces it per pixel column, and draws each visible
        /// channel in its own band, handling the wrap at the right edge.
        /// </summary>
        private void PlotWithDecimation(double samplingRate, double scaleToVolt, double[][] data)
        {
            // Samples times scaleToVolt are volts, so this factor yields microvolts. VerticalScale
            // therefore acts as pixels per microvolt.
            double scaleTouV = scaleToVolt * 1e6;

            for (int i = 0; i < NumberOfSignals; i++)
                data[i] = data[i].Select(element => element * scaleTouV).ToArray();

            float currentX = _xPointer;
            // Pixels per sample. At 250 px/s and 1000 Hz each sample moves 0.25 px, so four
            // samples share a pixel column.
            float stepX = (float)(ScreenScales.HorizontalScale / samplingRate);

            int xCurrentInt = (int)_xPointer;

            // Erases the strip the chunk will cover, from just right of the current position and
            // one step longer, then redraws its grid. This is how the sweep overwrites the old
            // trace.
            RePlotGrid(currentX, (data[0].Length + 1) * stepX);

            int visibleChansCounter = _isChannelVisible.Count(t => t);
            double coef = ScreenScales.VerticalScale * _orientation;

            int isChannelVisibleCounter = 0;
            for (int channel = 0; channel < NumberOfSignals; channel++)
            {
                if (_isChannelVisible[channel] == false)
                    continue;

                // Centre of this channel's equal-height band among the visible ones. Height 400
                // with 2 visible channels gives 100 and 300.
                double partCenter = ActualHeight * (2 * isChannelVisibleCounter + 1) / (visibleChansCounter * 2);
                var chanData = data[channel];

                var pointsArray = new System.Collections.Generic.List<System.Drawing.PointF>();
                currentX = _xPointer;
                xCurrentInt = (int)_xPointer;
                // Starting from the previous chunk's last point joins the line across calls.
                pointsArray.Add(_prevPoints[channel]);

                // Min and max of the current pixel column. Because >= and <= are used, their x is
                // where each value was last reached.
                double minimum = chanData[0];
                double maximum = chanData[0];

                float minimumOccur = _xPointer;
                float maximumOccur = _xPointer;

                for (int sampleInd = 0; sampleInd < chanData.Length; sampleInd++)
                {
                    if (chanData[sampleInd] >= maximum)
                    {
                        maximum = chanData[sampleInd];
                        maximumOccur = currentX;
                    }
                    if (chanData[sampleInd] <= minimum)
                    {
                        minimum = chanData[sampleInd];
                        minimumOccur = currentX;
                    }

                    // Crossing into the next whole pixel closes the column. It emits one point if
                    // min and max fell at the same x, or both points in the order they occurred,
                    // so spikes survive while only about two points per column are drawn.
                    if (currentX >= xCurrentInt + 1)
                    {
                        float maximumY = (float)(partCenter - maximum * coef);
                        if (maximumOccur == minimumOccur)
                        {
                            pointsArray.Add(new System.Drawing.PointF(maximumOccur, maximumY));
                        }
                        if (maximumOccur != minimumOccur)
                        {
                            float minimumY = (float)(partCenter - minimum * coef);

                            if (maximumOccur <= minimumOccur)
                                pointsArray.Add(new System.Drawing.PointF(maximumOccur, maximumY));

                            pointsArray.Add(new System.Drawing.PointF(minimumOccur, minimumY));

                            if (maximumOccur > minimumOccur)
                                pointsArray.Add(new System.Drawing.PointF(maximumOccur, maximumY));
                        }
                        if (sampleInd + 1 < chanData.Length)
                        {
                            // The next column starts from the next sample and its x.
                            minimum = maximum = chanData[sampleInd + 1];
                            minimumOccur = maximumOccur = currentX + stepX;
                        }

                        // Moves the column start to the pixel holding currentX. From 10 with
                        // currentX 11.25 it becomes 11; with stepX above 1 it can jump several
                        // pixels.
                        xCurrentInt += (int)(currentX - xCurrentInt);
                    }
                    currentX += stepX;
                }
                if (pointsArray.Count > 1)
                {
                    if (pointsArray[pointsArray.Count - 1].X <= ColumnPlotter.ActualWidth)
                    {
                        _graphics.DrawLines(_pen, pointsArray.ToArray());
                        _prevPoints[channel] = pointsArray.Last();
                    }
                    else
                    {
                        // Splits at the first point at or past the right edge and draws the part
                        // before it in place.
                        int indexX = pointsArray.FindIndex(0, (System.Drawing.PointF f) => f.X >= ColumnPlotter.ActualWidth);
                        _graphics.DrawLines(_pen, pointsArray.Take(indexX).ToArray());

                        // Takes the last on-screen point onward, shifted left by the width, so the
                        // segment crossing the edge continues from a negative x. The size Count -
                        // indexX + 1 matches j running from indexX - 1 to the end.
                        var wrappedPoints = new System.Drawing.PointF[pointsArray.Count - indexX + 1];
                        for (int i = 0, j = indexX - 1; j < pointsArray.Count; j++, i++)
                            wrappedPoints[i] = new System.Drawing.PointF((float)(pointsArray[j].X - ColumnPlotter.ActualWidth), pointsArray[j].Y);

                        // The sweep goes on from the left edge where the next sample falls.
                        currentX -= (float)ColumnPlotter.ActualWidth;
                        // Replot grid only once, with the first visible channel, up to one step
                        // past that sample
                        if(isChannelVisibleCounter == 0)
                            RePlotGrid(-1, currentX + stepX + 1);

                        _graphics.DrawLines(_pen, wrappedPoints);
                        _prevPoints[channel] = wrappedPoints.Last();
                    }
                }
                isChannelVisibleCounter++;
            }

            // The time at the left edge moves on by as much as the sweep went back at a wrap:
            // the chunk's duration less the distance the sweep advanced.
            _leftSeconds += data[0].Length / samplingRate - (currentX - _xPointer) / ScreenScales.HorizontalScale;
            // currentX holds the last visible channel's end, which is the same for every channel.
            // Example: 1000 px wide at 250 px/s, a wrapped chunk moved currentX back 1000 px, so
            // _leftSeconds gained 4 s. Without a wrap it gains nothing.
            _xPointer = currentX;
            // When the next sample would reach the edge, the sweep restarts at 0 and the covered
            // time moves into _leftSeconds. Last points shift left by the width, so the next
            // chunk's first segment enters from just off the left edge.
            if (currentX + stepX >= ColumnPlotter.ActualWidth)
            {
                _leftSeconds += currentX / ScreenScales.HorizontalScale;
                _xPointer = 0;
                for (int i = 0; i < _prevPoints.Length; i++)
                    _prevPoints[i] = new System.Drawing.PointF((float)(_prevPoints[i].X - ColumnPlotter.ActualWidth), _prevPoints[i].Y);
            }

            ChangedProperty("PlotImage");
        }
        /// <summary>
        /// Draws the whole grid only when NeedCardiGrid is set. Vertical lines are thin every 0.1 s
        /// and thick every second; horizontal lines are thin every 100 µV and thick every 1000 µV,
        /// counted from y 0. E.g. 250 px/s gives 25 and 250 px.
        /// </summary>
        private void PlotAllGrid()
        {
            if (!NeedCardiGrid)
                return;
            float horizontalOneSecond = (float)(ScreenScales.HorizontalScale / 1);

            float minSize = horizontalOneSecond / 10;
            double smallLine = ScreenScales.VerticalScale * 100;
            double bigLine = smallLine * 10;

            for (int i = 0; i < ActualWidth / minSize; i++)
            {
                var x = minSize * i;
                _graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Brushes.LightPink, 0.5f), x, -1, x, (float)ActualHeight);
            }
            for (int i = 0; i < ActualWidth / horizontalOneSecond; i++)
            {
                var x = horizontalOneSecond * i;
                _graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Brushes.LightPink, 2f), x, -1, x, (float)ActualHeight);
            }

            for (int i = 0; i < ActualHeight / smallLine; i++)
            {
                var y = (float)smallLine * i;
                _graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Brushes.LightPink, 0.5f), 0, y, (float)ActualWidth, y);
            }
            for (int i = 0; i < ActualHeight / bigLine; i++)
            {
                var y = (float)bigLine * i;
                _graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Brushes.LightPink, 2f), 0, y, (float)ActualWidth, y);
            }
            _graphics.Flush();
        }
        /// <summary>
        /// Fills white from left + 1 for length pixels, then redraws only the grid lines inside
        /// that strip. Example: left 12.3 and minSize 25 start i at 0, skip x 0 as left of the
        /// strip, and draw at 25.
        /// </summary>
        private void RePlotGrid(float left, float length)
        {
            _graphics.FillRectangle(System.Drawing.Brushes.White, left + 1, -1, length, (float)ActualHeight + 1);
            if (!NeedCardiGrid)
                return;
            float horizontalOneSecond = (float)(ScreenScales.HorizontalScale / 1);

            float minSize = horizontalOneSecond / 10;
            double smallLine = ScreenScales.VerticalScale * 100;
            double bigLine = smallLine * 10;

            for (int i = (int)((left + 0) / minSize); i < (int)((left + length) / minSize) + 1; i++)
            {
                var x = minSize * i;
                if (x < left)
                    continue;
                _graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Brushes.LightPink, 0.5f), x, -1, x, (float)ActualHeight);
            }
            for (int i = (int)((left + 0) / horizontalOneSecond); i < (int)((left + length) / horizontalOneSecond) + 1; i++)
            {
                var x = horizontalOneSecond * i;

                if (x < left)
                    continue;
                _graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Brushes.LightPink, 2), x, -1, x, (float)ActualHeight);
            }

            for (int i = 0; i < ActualHeight / smallLine; i++)
            {
                var y = (float)smallLine * i;
                // Horizontal segments cover the same strip as the white fill.
                int currentX = (int)left + 1;
                _graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Brushes.LightPink, 0.5f), currentX, y, currentX + length, y);
            }
            for (int i = 0; i < ActualHeight / bigLine; i++)
            {
                var y = (float)bigLine * i;
                int currentX = (int)left + 1;
                _graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Brushes.LightPink, 2), currentX, y, (currentX + length), y);
            }

            _graphics.Flush();
        }
        /// <summary>
        /// Renders the label column on its own bitmap, crops it to the widest label, and sets the
        /// column width to match.
        /// </summary>
        private void PlotChannelNames()
        {
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(200, (int)ActualHeight);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            
            int maxWidth = 10;

            graphics.Clear(System.Drawing.Color.White);
            // Labels are drawn only when there is one per channel. Otherwise the column stays
            // blank at the minimum width of 10.
            if(ChannelLabels != null && ChannelLabels.Length == _isChannelVisible.Length)
            {
                int numberOfVisibleChanels = _isChannelVisible.Count(b => b);
                float spaceForChannel = (float)(ActualHeight / (2 * numberOfVisibleChanels));
                float currentY = spaceForChannel;
                // Plot channel label
                for (int i = 0; i < _isChannelVisible.Length; i++)
                {
                    if (!_isChannelVisible[i])
                        continue;

                    // Numbering follows the channel index from 1, so hidden channels leave gaps in
                    // it.
                    string label = (i + 1) + "." + ChannelLabels[i];
                    graphics.DrawString(label, font, System.Drawing.Brushes.Black, 2, currentY - textSize); 
                   
                    var size = graphics.MeasureString(label, font);
                    // Keeps the widest label plus 8 px of padding. The 200 px bitmap caps how much
                    // can show.
                    if (size.Width + 8 > maxWidth)
                        maxWidth = (int)size.Width + 8;
                    currentY += spaceForChannel * 2;
                }
            }
            
            graphics.Dispose();
            bitmap = bitmap.Clone(new System.Drawing.Rectangle(0,0, maxWidth, bitmap.Height), bitmap.PixelFormat);
            ColumnNames.Width = new GridLength(bitmap.Width);
            ImageChannelNames.Source = GardeVex.Classes.BitmapExtender.ToBitmapSource(bitmap);
            // Changing the label column's width resizes the plotter column, so a plot bitmap whose
            // width no longer matches is rebuilt.
            if(_bitmap != null && ColumnPlotter.ActualWidth > 0 && _bitmap.Width != (int)ColumnPlotter.ActualWidth)
                Update();
        }

        private void UserControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A System.Drawing bitmap can't have a zero dimension, so sizes with no area are
            // skipped.
            if((int)ColumnPlotter.ActualWidth == 0 ||(int)ActualHeight == 0)
                return;
            Update();
        }

        #region INotifyPropertyChanged
        public System.Drawing.Bitmap PlotImage
        {
            get
            {
                return _bitmap;
            }
            set
            {
                _bitmap = value;
                // Raising the change makes the constructor's handler show the new bitmap.
                ChangedProperty("PlotImage");
            }
        }
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region INotifyPropertyChanged_Helper
        /// <summary>
        /// Raises PropertyChanged through a helper. For PlotImage, the constructor's handler
        /// refreshes the displayed image.
        /// </summary>
        public void ChangedProperty(string name) { GardeVex.Classes.EventArguments.EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name)); }
        #endregion

    }
}
