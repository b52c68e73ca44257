/*
 * Hue selector drawn as a colour ring, with Value holding the chosen hue in degrees. Redraw paints
 * the ring and a handle into the Image bitmap and stores the centre and handle positions. It runs
 * on load, resize, visibility change and Value change, and returns early until the control is
 * loaded and large enough. A mouse press captures the mouse and starts a drag. Each move turns the
 * pointer's angle around the stored centre into a hue and writes Value, whose change callback
 * redraws the handle. Release ends the drag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GardeVex.Classes.EventArguments;
using GardeVex.UI.Classes;

namespace GardeVex.UI.Controls.ColorPicker
{
	/// <summary>
	/// Interaction logic for HuePicker.xaml
	/// </summary>
	public partial class HuePicker : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Binds two-way by default, so a hue set by dragging flows back to the bound source.
		/// </summary>
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
			"Value",
			typeof (int),
			typeof (HuePicker),
			new FrameworkPropertyMetadata(
				0,
				FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
				OnValueChanged));

		private Bitmap _image;

		private int _handleWidth;

		System.Drawing.Point ptCenter = new System.Drawing.Point(0, 0);

		System.Drawing.Point ptMax = new System.Drawing.Point(0, 0);

		System.Drawing.Point ptMin = new System.Drawing.Point(0, 0);

		private int max = 359;

		private int _M;

		int min = 0;

		internal bool IsCapture;

		// 0 - none, 1 - min, 2 - max
		private int trackMode = 0;

		public HuePicker()
		{
			InitializeComponent();
			// Redraw checks IsLoaded itself because a Value change can arrive before loading.
			Loaded += HuePickerLoaded;
		}

		private void HuePickerLoaded(object sender, RoutedEventArgs e)
		{
			MouseUp += HSLPicker_MouseUp;
			MouseMove += HslPickerMouseMove;
			MouseDown += HSLPicker_MouseDown;
			SizeChanged += HuePickerSizeChanged;

			Redraw();

			IsVisibleChanged += HuePickerIsVisibleChanged;
		}

		private void HuePickerIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			Redraw();
		}

		private void HuePickerSizeChanged(object sender, SizeChangedEventArgs e)
		{
			Redraw();
		}

		public Bitmap Image
		{
			get { return _image; }
			set
			{
				_image = value;
				ChangedProperty("Image");
			}
		}

		public int Value
		{
			get { return (int) GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			HuePicker picker = (HuePicker) d;
			picker.Redraw();
		}

		/// <summary>
		/// Draws the hue ring around the control's centre into Image, with the handle at Value, and
		/// sets ptCenter, which drag angles are measured from, and ptMin, the handle's centre. Hue h
		/// sits h degrees clockwise from the right, matching the angle-to-Value mapping of a drag.
		/// </summary>
		private void Redraw()
		{
			int w = (int) ActualWidth;
			int h = (int) ActualHeight;
			// Keeps a 5-pixel margin. For example, a 100 by 80 control gives outer 35, inner 23,
			// and the handle on radius 29, midway across the ring.
			int outer = Math.Min(w, h) / 2 - 5;
			if (!IsLoaded || outer < 4)
			{
				return;
			}
			int inner = outer * 2 / 3;
			ptCenter = new System.Drawing.Point(w / 2, h / 2);

			Bitmap image = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			using (Graphics gr = Graphics.FromImage(image))
			{
				gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				var ring = new Rectangle(ptCenter.X - outer, ptCenter.Y - outer, 2 * outer, 2 * outer);
				for (int hue = 0; hue < 360; hue++)
				{
					using (var brush = new SolidBrush(HueColor(hue)))
					{
						// Each wedge sweeps 1.5 degrees, so it overlaps the next and no seams are
						// left between the 360 wedges.
						gr.FillPie(brush, ring, hue, 1.5f);
					}
				}
				// Clears the middle, so only the ring remains.
				gr.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
				using (var hole = new SolidBrush(Color.Transparent))
				{
					gr.FillEllipse(hole, ptCenter.X - inner, ptCenter.Y - inner, 2 * inner, 2 * inner);
				}
				// SourceCopy above wrote the transparent pixels directly, since blending
				// transparent onto the ring would change nothing. Normal blending is restored for
				// the handle.
				gr.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

				double angle = Value * Math.PI / 180;
				int mid = (outer + inner) / 2;
				// ptMin is also the centre of the 8-pixel handle, which the hover test in
				// HslPickerMouseMove checks against.
				ptMin = new System.Drawing.Point(ptCenter.X + (int) (mid * Math.Cos(angle)), ptCenter.Y + (int) (mid * Math.Sin(angle)));
				gr.FillEllipse(Brushes.White, ptMin.X - 4, ptMin.Y - 4, 8, 8);
				gr.DrawEllipse(Pens.Black, ptMin.X - 4, ptMin.Y - 4, 8, 8);
			}
			Image = image;
		}

		/// <summary>The fully saturated, full-brightness colour of a hue in degrees.</summary>
		private static Color HueColor(int hue)
		{
			// rise climbs from 0 to 255 across each 60-degree sector. Hue 30 gives rise 127 and
			// orange (255, 127, 0), and hue 359 gives (255, 0, 5).
			int rise = hue % 60 * 255 / 60;
			switch (hue / 60)
			{
				case 0: return Color.FromArgb(255, rise, 0);
				case 1: return Color.FromArgb(255 - rise, 255, 0);
				case 2: return Color.FromArgb(0, 255, rise);
				case 3: return Color.FromArgb(0, 255 - rise, 255);
				case 4: return Color.FromArgb(rise, 0, 255);
				default: return Color.FromArgb(255, 0, 255 - rise);
			}
		}

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;
		public void ChangedProperty(string name)
		{
			EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
		}

		public int HandleWidth
		{
			get { return _handleWidth; }
			set
			{
				_handleWidth = value;
				ChangedProperty("HandleWidth");
			}
		}

		public int M
		{
			get { return _M; }
			set
			{
				_M = value;
				ChangedProperty("M");
			}
		}

		private void HSLPicker_MouseDown(object sender, MouseButtonEventArgs m)
		{
			System.Windows.Point msPos = m.GetPosition(this);

			// Pressing anywhere on the control starts a drag in mode 1, which moves min. The mouse
			// is captured, so the release ends the drag even outside the control.
			trackMode = 1;

			// Value is only updated on a later MouseMove, so a click without movement leaves the
			// hue unchanged.
			IsCapture = true;
			CaptureMouse();
		}

		private void HSLPicker_MouseUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
		{
			// Only a drag in progress is ended; any other release changes nothing.
			if (trackMode != 0)
			{
				IsCapture = false;
				trackMode = 0;
				ReleaseMouseCapture();
			}
		}

		private void HslPickerMouseMove(object sender, MouseEventArgs m)
		{
			Cursor curs = Cursors.Arrow;
			// get position of event
			System.Windows.Point msPos = m.GetPosition(this);

			if (trackMode != 0)
			{
				if (!IsCapture)
				{
					return;
				}

				curs = Cursors.Hand;
				// Offsets are taken from the centre stored by the last Redraw, in the same
				// coordinates that GetPosition(this) uses.
				int by = (int) (msPos.Y - ptCenter.Y);

				int bx = (int) (msPos.X - ptCenter.X);

				if (trackMode == 1)
				{
					// Negating y turns the screen's downward axis into a counter-clockwise angle,
					// which is then mapped to 0 to 359.
					min = (int) (Math.Atan2(-by, bx)*180/Math.PI);
					if (min < 0)
					{
						min = 360 + min;
					}
				}
				else
				{
					max = (int) (Math.Atan2(-by, bx)*180/Math.PI);
					if (max < 0)
					{
						max = 360 + max;
					}
				}

				// Converts to a clockwise angle, as the ring is drawn. A pointer straight below
				// the centre gives min 270 and hue 90. Straight above gives min 90 and hue 270.
				// Min 0 gives 360, which the loop wraps to 0.
				int hue = -min + 360;
				if (hue < 0)
				{
					hue = 360 + min;
				}

				while (hue >= 360)
				{
					hue -= 360;
				}

				Value = hue;
			}
			else
			{
				// The hand cursor shows over the handle's 8-pixel box.
				if (msPos.X >= ptMin.X - 4 && msPos.Y >= ptMin.Y - 4 && msPos.X < ptMin.X + 4 && msPos.Y < ptMin.Y + 4)
				{
					curs = Cursors.Hand;
				}
			}

			Cursor = curs;
		}
	}
}
