/*
 * Draws the signals of an EDF recording as white traces in a WPF control, one horizontal band per
 * signal, with a column of signal labels and a scrollbar measured in samples of the first signal.
 * SetValues binds the data, hooks its block-read event and sizes the scrollbar. The caller must
 * also assign ParamsOfView, one entry per signal, before anything is drawn. Moving the scrollbar
 * asks the EDF data to load the matching block and then redraws. UpdateView renders with GDI+ into
 * a Bitmap and publishes it as a WPF BitmapSource through the ImageSource property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Collections.Generic;
using System.ComponentModel;

namespace edfLib
{
    /// <summary>
    /// Interaction logic for GraphArea.xaml
    /// </summary>
    public partial class GraphArea : UserControl, INotifyPropertyChanged
    {
        #region Parametrs
        private EDFData _edfData;
        private List<SignalData> _values;
        private Graphics _graphics;
        private BitmapSource _imageSource;

        /// <summary>
        /// Indexed like the signal list; entry 0 also drives scrolling and buffer sizing, and while
        /// this is null every redraw and scroll returns at once.
        /// </summary>
        public ViewParams[] ParamsOfView { get; set; }
        #endregion

        #region Event
        /// <summary>
        /// Starts with an empty handler so raising the event needs no null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (a, b) => { };
        #endregion

        #region Public
        public GraphArea()
        {
            InitializeComponent();
            VisualEffect = null;
        }
        public void Clear()
        {
            _edfData = null;
            _values = null;
            ParamsOfView = null;
            labels.Children.Clear();
            _imageSource = null;
            // ParamsOfView is null here, so UpdateView returns without drawing.
            UpdateView();
            GC.Collect();
        }
        public BitmapSource ImageSource
        {
            get { return _imageSource; }
            set
            {
                _imageSource = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ImageSource"));
            }
        }
        public double GetImageSize()
        {
            return img.ActualWidth;
        }
        public void SetBufferSize()
        {
            // Passes the control width minus the label column, so SetValues and ParamsOfView must
            // already be set.
            _edfData.SetBufferSize(ActualWidth - labels.ActualWidth, ParamsOfView[0].HorizontalScale);
        }
        public void SetValues(EDFData edfData)
        {
            _edfData = edfData;
            _values = edfData.SignalDataValues;
            // A block read ends on its own thread; the view is drawn again with its samples.
            _edfData.BlockRead += (a, b) => Dispatcher.BeginInvoke(new Action(UpdateView));
            UpdateLabels();
            // One scroll step is one data record; with 256 samples per record and 100 records,
            // Maximum is 25600 and ViewportSize 1280.
            scrollBar.SmallChange = _edfData.EDFDynamicHeader.NumberOfSamplesInEachDataRecord[0];
            scrollBar.LargeChange = _edfData.EDFDynamicHeader.NumberOfSamplesInEachDataRecord[0];
            scrollBar.Minimum = 0;
            scrollBar.Maximum = _edfData.EDFDynamicHeader.NumberOfSamplesInEachDataRecord[0] * _edfData.EDFStaticHeader.NumberOfDataRecords;
            scrollBar.ViewportSize = scrollBar.Maximum / 20;
            
        }
        #endregion

        #region Private
        /// <summary>
        /// Each label is dH tall with a top margin of dH, so each signal takes 2·dH and its label
        /// starts at the trace baseline; a height of 400 with 4 signals gives dH = 50.
        /// </summary>
        private void UpdateLabels()
        {
            labels.Children.Clear();
            foreach (var data in _values)
            {
                var lbl = new Label();
                var dH = (ActualHeight) / (_values.Count * 2);
                lbl.Content = data.Label;
                lbl.Foreground = System.Windows.Media.Brushes.White;
                lbl.Height = dH;
                lbl.Margin = new Thickness(0, dH, 0, 0);
                labels.Children.Add(lbl);
            }
        }
        private void ScrollBarValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Before SetValues and its view parameters, or after Clear, there is nothing to scroll.
            if (ParamsOfView == null) return;
            // Gives the first visible sample and the screen length, both in samples of signal 0,
            // so the EDF data can pick the block to hold.
            _edfData.UpdateCurrentBlock((int) scrollBar.Value, (int)ParamsOfView[0].SamplesPerScreen);
            UpdateView();
        }
        public void ScrollLeft()
        {
            // Steps back one record without going below zero; the value change then runs
            // ScrollBarValueChanged.
            if (scrollBar.Value - scrollBar.LargeChange >= 0)
            {
                scrollBar.Value -= scrollBar.LargeChange;
            }
        }
        public void ScrollRight()
        {
            if (scrollBar.Value + scrollBar.LargeChange<scrollBar.Maximum)
            {
                scrollBar.Value += scrollBar.LargeChange;
            }
        }

        public void UpdateView()
        {
            if (ParamsOfView == null) return;

            var width = (int)ActualWidth;
            if (width == 0) return;
            // Offset of the scroll position inside the loaded block; with Value 1000, BlockPointer
            // 3 and 256 samples per record, dL is 1000 − 768 = 232.
            var dL = (int)(scrollBar.Value - _edfData.BlockPointer * _edfData.EDFDynamicHeader.NumberOfSamplesInEachDataRecord[0]);
            for (var i = 0; i < ParamsOfView.Length; i++)
            {
                ParamsOfView[i].UpdateScreenWidth(column1.ActualWidth);
            }
            var bitmap = new Bitmap(width, (int)(ActualHeight));
            _graphics = System.Drawing.Graphics.FromImage(bitmap);
            var dH = (ActualHeight) / (_values.Count * 2);
            for (var j = 0; j < _values.Count; j++)
            {
                var points = new List<PointF>();
                var data = new double[_values[j].Data.Length];
                // Works on a copy so removing the mean leaves the shared signal data unchanged.
                _values[j].Data.CopyTo(data, 0);
                if (checkBoxCorrect.IsChecked == true)
                {
                    double average = 0;
                    for (int i = 0; i < data.Length; i++)
                    {
                        average += data[i];
                    }
                    average = average / data.Length;
                    for (int i = 0; i < data.Length; i++)
                    {
                        data[i] -= average;
                    }
                }
                // Start and end scale by the sample-rate ratio; with signal j at 512 against 256
                // for signal 0, dL 232 starts it at sample 464.
                var end = dL * _values[j].SampleRating / _values[0].SampleRating + ParamsOfView[j].SamplesPerScreen;
                double t = 0;
                var hs = ParamsOfView[j].HorizontalScale;
                var verticalScale = ParamsOfView[j].VerticalScale;
                double max = data[0], min = data[0];
                float maxCoord = 0, minCoord = 0;
                int dt = 0;
                // Stops one before the last sample so the data[i + 1] read below stays in range.
                for (int i = (int)(dL * _values[j].SampleRating / _values[0].SampleRating); i < Math.Min(end, data.Length - 1); i++)
                {
                    if (data[i] < min)
                    {
                        min = data[i];
                        minCoord = (float)t;
                    }
                    if (data[i] > max)
                    {
                        max = data[i];
                        maxCoord = (float)t;
                    }
                    // t is the x position, growing by hs per sample; when it passes dt + 1, the
                    // min and max seen since the last point are emitted in x order, so peaks
                    // survive the thinning.
                    if ((int)t > dt + 1)
                    {
                        var minpt = new PointF();
                        minpt.X = minCoord;
                        // Baseline is the middle of the signal's band; the value is subtracted
                        // because GDI+ y grows downward, so positive values go up.
                        minpt.Y = (float)(dH * (2 * ParamsOfView[j].PositionOfSignal + 1) - min * verticalScale);
                        var maxpt = new PointF();
                        maxpt.X = maxCoord;
                        maxpt.Y = (float)(dH * (2 * ParamsOfView[j].PositionOfSignal + 1) - max * verticalScale);
                       
                        if (maxCoord < minCoord) points.Add(maxpt);
                        points.Add(minpt);
                        if (maxCoord > minCoord) points.Add(maxpt);
                        // Starts the next span from the following sample.
                        max = min = data[i + 1];
                        maxCoord = minCoord = (float)(t+hs);
                        dt++;
                    }
                    t += hs;
                }
                if (points.Count != 0)
                    _graphics.DrawLines(new System.Drawing.Pen(System.Drawing.Color.White, 1.0f), points.ToArray());
            }
            // The setter raises PropertyChanged so a binding to ImageSource shows the new frame.
            ImageSource = ToBitmapSource(bitmap);
            bitmap.Dispose(); //Освобождение памяти
            GC.Collect();
        }

        /// <summary>
        /// Round-trips through a BMP in memory; with BitmapCacheOption.None the frame reads pixels
        /// from the stream, so the stream is left open.
        /// </summary>
        public static BitmapSource ToBitmapSource(Bitmap bmp)
        {
            if (bmp == null) return null;
            //Создаем поток
            var stream = new MemoryStream();
            //Сохраняем изображение в поток в формате bmp
            bmp.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
            //Переходим в начало потока.
            stream.Seek(0, SeekOrigin.Begin);
            //Создаем декодер.
            BitmapDecoder decoder = new BmpBitmapDecoder(stream,
                BitmapCreateOptions.PreservePixelFormat,
                BitmapCacheOption.None);
            return decoder.Frames[0];
        }

        /// <summary>
        /// Label heights and band positions depend on ActualHeight, so both are rebuilt on resize
        /// once view parameters exist.
        /// </summary>
        private void UserControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (ParamsOfView != null)
            {
                UpdateView();
                UpdateLabels();
            }
        }
        #endregion
    }
}
