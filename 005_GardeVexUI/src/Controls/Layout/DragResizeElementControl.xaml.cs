/*
 * Draws one DragResizeElement as a box on a Canvas inside a ProportionalDragResizePanel. It scales
 * the element's coordinates by the panel's AlignedSize divided by its CoordinateMultiplier.
 * Position is recomputed whenever the source moves, the panel resizes, or the control is loaded or
 * becomes visible. On first load it hooks the container's mouse events and builds four corner
 * ellipse thumbs, relaying their mouse button events to subscribers with this control or the Thumb
 * as sender. CheckShowBounds combines the source's enabled state, the panel's editability, the
 * activation mode, hover and selection to decide whether the frame and thumbs are shown. Both
 * Panel and Source must be assigned before positioning can happen.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using GardeVex.Classes.EventArguments;
using GardeVex.Enums;

namespace GardeVex.UI.Controls.Layout
{
	/// <summary>
	/// Interaction logic for DragResizeElementControl.xaml
	/// </summary>
	public partial class DragResizeElementControl : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Defaults to MouseOver, which shows bounds only on hover or selection; any change re-runs
		/// CheckShowBounds.
		/// </summary>
		public static readonly DependencyProperty ActivationModeProperty = DependencyProperty.Register("ActivationMode", typeof(ProportionalDragResizePanel.ActivationModeType), typeof(DragResizeElementControl), new PropertyMetadata(ProportionalDragResizePanel.ActivationModeType.MouseOver,OnActivationModeChanged));
		public ProportionalDragResizePanel.ActivationModeType ActivationMode
		{
			get { return (ProportionalDragResizePanel.ActivationModeType)GetValue(ActivationModeProperty); }
			set { SetValue(ActivationModeProperty, value); }
		}

		public static readonly DependencyProperty SelectionBorderBrushProperty = DependencyProperty.Register("SelectionBorderBrush", typeof(Brush), typeof(DragResizeElementControl), new PropertyMetadata(Brushes.Black));
		public Brush SelectionBorderBrush
		{
			get { return (Brush)GetValue(SelectionBorderBrushProperty); }
			set { SetValue(SelectionBorderBrushProperty, value); }
		}

		public static readonly DependencyProperty SelectionThicknessProperty = DependencyProperty.Register("SelectionThickness", typeof(double), typeof(DragResizeElementControl), new PropertyMetadata((double)1, OnSelectionThicknessChanged));
		public double SelectionThickness
		{
			get { return (double)GetValue(SelectionThicknessProperty); }
			set { SetValue(SelectionThicknessProperty, value); }
		}
		/// <summary>
		/// Turns the double into a uniform Thickness floored at 0.01, so 0 or -3 become 0.01 on
		/// every side and 2 stays 2.
		/// </summary>
		private static void OnSelectionThicknessChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DragResizeElementControl)d).SelectionThicknessValue = new Thickness(Math.Max(.01,(double)e.NewValue));
		}

		/// <summary>
		/// Starts at 1 to match the SelectionThickness default, because the change callback does
		/// not run for the default value.
		/// </summary>
		private Thickness _selectionThicknessValue = new Thickness(1);
		public Thickness SelectionThicknessValue
		{
			get { return _selectionThicknessValue; }
			set
			{
				_selectionThicknessValue = value;
				ChangedProperty("SelectionThicknessValue");
			}
		}

		public static readonly DependencyProperty ThumbDiameterProperty = DependencyProperty.Register("ThumbDiameter", typeof(double), typeof(DragResizeElementControl), new PropertyMetadata(8.0, OnThumbDiameterChanged));
		public double ThumbDiameter
		{
			get { return (double)GetValue(ThumbDiameterProperty); }
			set { SetValue(ThumbDiameterProperty, value); }
		}

		/// <summary>
		/// -4 is half of the default ThumbDiameter of 8. A corner-aligned ellipse pulled out by
		/// half its diameter is centred on the corner.
		/// </summary>
		private Thickness _thumbMargin = new Thickness(-4);
		public Thickness ThumbMargin
		{
			get { return _thumbMargin; }
			set
			{
				_thumbMargin = value;
				ChangedProperty("ThumbMargin");
			}
		}
		/// <summary>
		/// Keeps ThumbMargin at minus half the diameter, so a diameter of 10 gives a margin of -5
		/// on every side.
		/// </summary>
		static void OnThumbDiameterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DragResizeElementControl)d).ThumbMargin = new Thickness(-(double)e.NewValue / 2);
		}

		public static readonly DependencyProperty ThumbFillProperty = DependencyProperty.Register("ThumbFill", typeof(Brush), typeof(DragResizeElementControl), new PropertyMetadata(Brushes.LimeGreen));
		public Brush ThumbFill
		{
			get { return (Brush)GetValue(ThumbFillProperty); }
			set { SetValue(ThumbFillProperty, value); }
		}

		public static readonly DependencyProperty ThumbStrokeProperty = DependencyProperty.Register("ThumbStroke", typeof(Brush), typeof(DragResizeElementControl), new PropertyMetadata(Brushes.DimGray));
		public Brush ThumbStroke
		{
			get { return (Brush)GetValue(ThumbStrokeProperty); }
			set { SetValue(ThumbStrokeProperty, value); }
		}

		public static readonly DependencyProperty ThumbStrokeThicknessProperty = DependencyProperty.Register("ThumbStrokeThickness", typeof(double), typeof(DragResizeElementControl), new PropertyMetadata(1.0));
		public double ThumbStrokeThickness
		{
			get { return (double)GetValue(ThumbStrokeThicknessProperty); }
			set { SetValue(ThumbStrokeThicknessProperty, value); }
		}

		private ProportionalDragResizePanel _panel;

		public ProportionalDragResizePanel Panel
		{
			get { return _panel; }
			// Moves the SizeChanged subscription from the old panel to the new one and binds
			// IsEditable to the panel's own IsEditable, so editability follows the panel.
			set
			{
				if(_panel != null)
				{
					_panel.SizeChanged -= _Panel_SizeChanged;
				}
				_panel = value;
				ChangedProperty("Panel");
				this.SetBinding(IsEditableProperty, new Binding("IsEditable") { Source = value });
				if(_panel != null)
				{
					_panel.SizeChanged += _Panel_SizeChanged;
					UpdatePosition();
				}
			}
		}

		/// <summary>
		/// A panel resize changes AlignedSize, so the pixel position and size must be recomputed.
		/// </summary>
		void _Panel_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			UpdatePosition();
		}
		public static readonly DependencyProperty IsEditableProperty = DependencyProperty.Register("IsEditable", typeof(bool), typeof(DragResizeElementControl), new PropertyMetadata(true, OnEditableChanged));
		public bool IsEditable
		{
			get { return (bool)GetValue(IsEditableProperty); }
			set { SetValue(IsEditableProperty, value); }
		}

		private bool _showBounds = true;
		public bool ShowBounds
		{
			get { return _showBounds; }
			set
			{
				_showBounds = value;
				ChangedProperty("ShowBounds");
			}
		}

		private DragResizeElement _source;

		public DragResizeElement Source
		{
			get { return _source; }
			// Subscribes to the source's events so that any geometry or selection change updates
			// this view.
			set
			{
				_source = value;
				ChangedProperty("Source");
				if(value != null)
				{
					value.OnPositionChanged += ValueOnPositionChanged;
					value.OnSelectedChanged += value_OnSelectedChanged;
					UpdatePosition();
				}
			}
		}

		void value_OnSelectedChanged(object sender, EventArgs e)
		{
			CheckShowBounds();
		}

		private void ValueOnPositionChanged(object sender, EventArgs eventArgs)
		{
			UpdatePosition();
		}

		/// <summary>
		/// Scales model coordinates to pixels. For example, with X = 250, AlignedSize.Width = 400
		/// and CoordinateMultiplier = 1000, Left = 250 * 400 / 1000 = 100. Expects Source to be set
		/// whenever Panel is set and the control is loaded and visible.
		/// </summary>
		public void UpdatePosition()
		{
			if(Panel == null) return;
			// Skipped while hidden or unloaded. The Loaded and IsVisibleChanged handlers run it
			// again, so the position catches up once the control is loaded and shown.
			if(!IsVisible || !IsLoaded) return;

			Canvas.SetLeft(this, Source.X*Panel.AlignedSize.Width/Panel.CoordinateMultiplier);
			Canvas.SetTop(this, Source.Y*Panel.AlignedSize.Height/Panel.CoordinateMultiplier);
			// Width and height never drop below one pixel, so a source Width of 0 still yields a
			// 1-pixel-wide control.
			Width = Math.Max(1, Source.Width*Panel.AlignedSize.Width/Panel.CoordinateMultiplier);
			Height = Math.Max(1, Source.Height*Panel.AlignedSize.Height/Panel.CoordinateMultiplier);
		}

		public DragResizeElementControl()
		{
			InitializeComponent();
			Loaded += DragResizeElementControl_Loaded;
		}

		/// <summary>
		/// Raised with this control as sender, not Container, so handlers can reach Panel and
		/// Source.
		/// </summary>
		public event MouseButtonEventHandler ContainerMouseLeftButtonDown;
		public event MouseButtonEventHandler ContainerMouseLeftButtonUp;

		void DragResizeElementControl_Loaded(object sender, RoutedEventArgs e)
		{
			// UpdatePosition skipped every change made while the control was not loaded.
			UpdatePosition();
			// Loaded comes again after each unload (a tab switch, a move in the tree); the
			// handlers and thumbs below are made on the first load only.
			if(Thumbs != null) return;

			Container.MouseLeftButtonDown += (sendr, args) =>
			{
				if(ContainerMouseLeftButtonDown != null)
				{
					ContainerMouseLeftButtonDown(this, args);
				}
			};
			Container.MouseLeftButtonUp += (sendr, args) =>
			{
				if(ContainerMouseLeftButtonUp != null)
				{
					ContainerMouseLeftButtonUp(this, args);
				}
			};

			// Both entering and leaving re-check bounds; in MouseOver mode this shows the frame on
			// hover and hides it on exit unless the source is selected.
			MouseEnter += DragResizeElementControl_MouseMove;
			MouseLeave += DragResizeElementControl_MouseMove;


			// Thumbs stays null until the control is first loaded. Thumbs[i] corresponds to
			// (Direction)i.
			Thumbs = new Thumb[4];
			for(int i = 0; i < 4; i++)
			{

				// Create and Style <Ellipse .../>
				var ellipse = new Ellipse();
				ellipse.SetBinding(Shape.StrokeProperty, new Binding("ThumbStroke") { Source = this });
				ellipse.SetBinding(Shape.StrokeThicknessProperty, new Binding("ThumbStrokeThickness") { Source = this });
				ellipse.SetBinding(Shape.FillProperty, new Binding("ThumbFill") { Source = this });
				ellipse.SetBinding(WidthProperty, new Binding("ThumbDiameter") { Source = this });
				ellipse.SetBinding(HeightProperty, new Binding("ThumbDiameter") { Source = this });
				
				ellipse.SetBinding(MarginProperty, new Binding("ThumbMargin") { Source = this });

				// The switch picks each corner's alignment and diagonal resize cursor; a Direction
				// value not listed keeps centre alignment and Cursors.None.
				Direction direction = (Direction)i;
				// Determine Cursor, Alignment properties by current direction
				HorizontalAlignment hAlign = HorizontalAlignment.Center;
				VerticalAlignment vAlign = VerticalAlignment.Center;
				Cursor cursor = Cursors.None;
				switch(direction)
				{
					case Direction.TopLeft:
						vAlign = VerticalAlignment.Top; hAlign = HorizontalAlignment.Left;
						cursor = Cursors.SizeNWSE;
						break;
					case Direction.TopRight:
						vAlign = VerticalAlignment.Top; hAlign = HorizontalAlignment.Right;
						cursor = Cursors.SizeNESW;
						break;
					case Direction.BottomLeft:
						vAlign = VerticalAlignment.Bottom; hAlign = HorizontalAlignment.Left;
						cursor = Cursors.SizeNESW;
						break;
					case Direction.BottomRight:
						vAlign = VerticalAlignment.Bottom;
						hAlign = HorizontalAlignment.Right;
						cursor = Cursors.SizeNWSE;
						break;
				}

				ellipse.HorizontalAlignment = hAlign;
				ellipse.VerticalAlignment = vAlign;
				ellipse.Cursor = cursor;
				SelectionGrid.Children.Add(ellipse);
				// The Thumb wrapper subscribes to the ellipse's mouse buttons as soon as Element
				// is assigned.
				Thumbs[i] = new Thumb()
				            { Element = ellipse, Direction = direction, Parent = this };
			}
			// Subscribed inside the first-load branch, so it is attached only once even though
			// Loaded repeats.
			IsVisibleChanged += DragResizeElementControl_IsVisibleChanged;
		}

		void DragResizeElementControl_MouseMove(object sender, MouseEventArgs e)
		{
			CheckShowBounds();
		}
		void DragResizeElementControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			UpdatePosition();
		}

		#region PropertyChanged

		/// <summary>
		///     Происходит при изменении значений свойств этого объекта.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		///     Вызывает событие PropertyChanged для последующей передачи подписавшемуся объекту, который необходимо обновить
		/// </summary>
		/// <param name="name">Имя свойства этого объекта, который необходимо обновить, передается в событие PropertyChanged</param>
		public void ChangedProperty(string name)
		{
			EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
		}

		#endregion

		public Thumb[] Thumbs;

		private static void OnEditableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DragResizeElementControl)d).CheckShowBounds();
		}

		/// <summary>
		/// The rules are checked in order. A disabled source turns editing and bounds off. A
		/// non-editable panel hides bounds. Mode None shows bounds whenever editable. MouseOver
		/// shows them when editable and either hovered or selected. Any other mode leaves
		/// ShowBounds unchanged.
		/// </summary>
		public void CheckShowBounds()
		{

			if(Source != null && !Source.IsEnabled)
			{
				// This can re-enter through OnEditableChanged. That nested call reaches this same
				// branch, finds IsEditable already false and raises nothing further, so there is
				// no loop.
				IsEditable = false;
				ShowBounds = false;
				return;
			}
			if(!Panel.IsEditable)
			{
				ShowBounds = false;
				return;
			}
			if(ActivationMode == ProportionalDragResizePanel.ActivationModeType.None)
			{
				ShowBounds = IsEditable;
				return;
			}
			if(ActivationMode == ProportionalDragResizePanel.ActivationModeType.MouseOver)
			{
				ShowBounds = IsEditable && (IsMouseOver || Source.IsSelected);
			}
		}
		private static void OnActivationModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DragResizeElementControl)d).CheckShowBounds();
		}
	}
	/// <summary>
	/// Pairs a corner element with its Direction and owning control, re-raising the element's mouse
	/// button events with the Thumb as sender so handlers know which corner and which control were
	/// grabbed.
	/// </summary>
	public class Thumb
	{
		public Direction Direction;
		public DragResizeElementControl Parent;
		private UIElement _element;
		public UIElement Element
		{
			get { return _element; }
			set
			{
				_element = value;
				if(value != null)
				{
					value.MouseLeftButtonDown += value_MouseLeftButtonDown;
					value.MouseLeftButtonUp += value_MouseLeftButtonUp;
				}
			}
		}

		void value_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if(MouseLeftButtonUp != null)
			{
				MouseLeftButtonUp(this, e);
			}
		}

		public event MouseButtonEventHandler MouseLeftButtonDown;
		public event MouseButtonEventHandler MouseLeftButtonUp;

		void value_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if(MouseLeftButtonDown != null)
			{
				MouseLeftButtonDown(this, e);
			}
		}
	}
}
