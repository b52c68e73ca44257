/*
 * Renders Data as a vertical bar chart of percentages into a System.Drawing Bitmap and publishes
 * it through Plot with a change notification. SetData cleans NaN values and stores the array, and
 * StartRedraw passes Redraw to ThreadCollector.Invoke. The Loaded handler creates the pens and
 * font that Redraw uses and starts listening for size changes. Redraw returns early before load or
 * without data. Bars are added automatically, with generated names and colours, whenever Data
 * holds more values than Bars.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;
using GardeVex.Enums;
using FontFamily = System.Windows.Media.FontFamily;
using StringFormat = System.Drawing.StringFormat;

namespace GardeVex.UI.Controls.Plot
{
	/// <summary>
	///     Interaction logic for PercentBar.xaml
	/// </summary>
	public partial class PercentBar : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Bars[i] supplies the colour and label for Data[i]; Redraw only ever grows this list.
		/// </summary>
		protected List<Bar> Bars = new List<Bar>();
		private Bitmap  _plot;

		private Color BackgroundColor       = Color.White;
		private Color GridColor             = Color.LightGray;
		private Color AxisColor             = Color.DimGray;
		private Color GraphicColor          = Color.BlueViolet;
		private Brush fontBrush			    = Brushes.Black;
		private readonly StringFormat _centerTextFormat;

		private Pen penAxis;
		private Pen penGrid;
		private Pen penGraphic;
		
		private Font font;
		
		private double Max = -1;

		protected double[] Data;

		public string XAxisText = "";
		public string YAxisText = "%";
		/// <summary>
		/// Pixel width reserved on the left for the Y-axis label; the vertical axis is drawn at
		/// this x.
		/// </summary>
		public uint YAxisTextWidth = 20;

		private uint _updateRate = 10;

		public Bitmap Plot
		{
			get { return _plot; }
			set
			{
				_plot = value;
				ChangedProperty("Plot");
			}
		}

		public Dictionary<int, string> XSigns = new Dictionary<int, string>();

		public PercentBar()
		{
			InitializeComponent();
			Loaded += PercentBar_Loaded;
			_centerTextFormat = new StringFormat()
			                    {
				                    Alignment     = StringAlignment.Center,
				                    LineAlignment = StringAlignment.Center
			                    };
		}

		public void AddBar(string name, Color color)
		{
			Bars.Add(new Bar()
			         {
				         Name  = name,
				         Color = color
			         });
		}
		/// <summary>
		/// Pens and font are created here rather than in the constructor, and Redraw needs them,
		/// which its IsLoaded check ensures.
		/// </summary>
		private void PercentBar_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{
			SizeChanged += PercentBar_SizeChanged;

			penAxis = new Pen(AxisColor, 1);
			penGrid = new Pen(GridColor, 1);
			penGrid.DashPattern = new[] { 2f, 2f };
			penGraphic = new Pen(GraphicColor, 1);
			font = new Font("Arial", 10);
			StartRedraw();
		}

		private void PercentBar_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
		{
			StartRedraw();
		}

		public void StartRedraw()
		{
			ThreadCollector.Invoke(() =>
			{
				Redraw();
			});
		}

		public void Redraw()
		{
			// Nothing is drawn before load, without data, or at zero size, because a Bitmap cannot
			// be created with a zero dimension.
			if(!IsLoaded || Data == null ||  Data.Length == 0) return;
			int width = (int)ActualWidth;
			int height = (int)ActualHeight;
			if(width == 0 || height == 0)
			{
				return;
			}
			// A fresh bitmap is built each time and assigned to Plot only when finished, so
			// listeners never see a half-drawn image.
			var newplot = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			var g = Graphics.FromImage(newplot);
			g.Clear(BackgroundColor);
			

			// Reserves 16-pixel bands above for value labels and below for names. For example,
			// height 232 gives drawHeight 200 and gridHeightPart 2 pixels per percent.
			float axisTextWidth = YAxisTextWidth; float bottomText = 16; float topText = 16; float drawHeight = height - (bottomText + topText);

			int drawWidth = (int)(width - axisTextWidth);
			float gridHeightPart = drawHeight/100;
			int count = Data.Length;
			// Extra bars are named by position, so three values with one existing bar add bars "2"
			// and "3", each with a random colour.
			while(Bars.Count < count)
			{
				var name = (Bars.Count + 1).ToString();
				AddBar(name, BitmapExtender.RandomStandartColor());
			}
			
			// Draw 50% and 100% lines
			g.DrawLine(penGrid, axisTextWidth - 2, topText + drawHeight/2, width, topText + drawHeight/2);
			g.DrawLine(penGrid, axisTextWidth - 2, topText, width, topText);
			if(count > 0)
			{
				// draw bars
				float sStolb = (float)drawWidth/count;
				for(int i = 0; i < count; i++)
				{
					var br = Bars[i];
					Color stolbcolor = br.Color;
					string name = br.Name;
					
					// Truncates and clamps to 0–100: 57.9 draws as 57 and 140 as 100. With
					// drawHeight 200, a value of 57 fills 114 pixels upward from y = 216.
					int val = (int)Data[i];
					if(val < 0) val = 0;
					if(val > 100) val = 100;
					float xs = axisTextWidth + sStolb*i;
					float hght = gridHeightPart * val;
					g.FillRectangle(new SolidBrush(stolbcolor), xs, topText + drawHeight - hght, sStolb, hght);
					// The value label sits centred in the top band over its bar, and the name is
					// centred in the bottom band under it.
					g.DrawString(val.ToString(), font, fontBrush, new RectangleF(xs, 0, sStolb, topText), _centerTextFormat);
					g.DrawString(name, font, fontBrush, new RectangleF(xs, topText + drawHeight, sStolb, bottomText), _centerTextFormat);
				}
			}

			// Draw axes

			g.DrawLine(penAxis, axisTextWidth, 0, axisTextWidth, height);

			g.DrawLine(penAxis, 0, drawHeight + topText, width, drawHeight + bottomText);
			if(XAxisText.IsNotNullOrWhiteSpace())
			{
				g.DrawString(XAxisText, font, fontBrush, drawWidth, drawHeight - 16);
			}
			// Draw Y axis text
			if(YAxisText.IsNotNullOrWhiteSpace())
			{
				g.DrawString(YAxisText, font, fontBrush, 0, 0);
			}
			g.Dispose();
			Plot = newplot;
		}

		public void SetData(double[] data)
		{
			// Null or empty input is ignored, and the previous Data keeps being shown.
			if(data == null || data.Length == 0) return;
			int length = data.Length;
			for(int i = 0; i < length; i++)
			{
				// Rewrites the caller's array in place, so {NaN, 40} becomes {0, 40} for the
				// caller too.
				if(double.IsNaN(data[i])) data[i] = 0;

			}

			// The array reference is stored, not a copy, so later edits by the caller appear on
			// the next redraw.
			Data = data;
			StartRedraw();
		}

		#region Property

		/// <summary>
		///     Called when [property changed].
		/// </summary>
		/// <param name="name">The name.</param>
		public void ChangedProperty(string name)
		{
			EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
		}

		#endregion

		#region Implementation of INotifyPropertyChanged

		/// <summary>
		///     Определяет событие, которое возникает при изменении значения свойства.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		/// <summary>
		/// Display settings for one bar, matched to a data value by index.
		/// </summary>
		public struct Bar
		{
			public string Name;
			public Color Color;
		}
	}
}
