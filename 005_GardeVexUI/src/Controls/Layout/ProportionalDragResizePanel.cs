using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GardeVex.UI.Controls.Layout
{
	/// <summary>
	/// A canvas that shows DragResizeElements, each through a DragResizeElementControl. Element
	/// coordinates run from 0 to CoordinateMultiplier across the panel's width and height, so the
	/// layout keeps its proportions when the panel is resized. While IsEditable, pressing an
	/// element selects it; dragging it moves it and dragging one of its corner thumbs resizes it.
	/// </summary>
	public class ProportionalDragResizePanel : Canvas
	{
		/// <summary>When an element shows its frame and thumbs (see DragResizeElementControl.CheckShowBounds).</summary>
		public enum ActivationModeType
		{
			None,
			MouseOver
		}

		public static readonly DependencyProperty IsEditableProperty = DependencyProperty.Register("IsEditable", typeof(bool), typeof(ProportionalDragResizePanel), new PropertyMetadata(true));
		public bool IsEditable
		{
			get { return (bool)GetValue(IsEditableProperty); }
			set { SetValue(IsEditableProperty, value); }
		}

		private double _coordinateMultiplier = 1000;
		/// <summary>Element units across the whole width (and height) of the panel.</summary>
		public double CoordinateMultiplier
		{
			get { return _coordinateMultiplier; }
			set { _coordinateMultiplier = value; }
		}

		/// <summary>The pixel area that CoordinateMultiplier units span.</summary>
		public Size AlignedSize
		{
			get { return new Size(ActualWidth, ActualHeight); }
		}

		private DragResizeElementControl _dragged;
		private Direction? _corner;
		private Point _start;
		private double _startX, _startY, _startWidth, _startHeight;

		public ProportionalDragResizePanel()
		{
			// A background makes the empty area hit-testable, so a click there clears the selection.
			Background = Brushes.Transparent;
		}

		/// <summary>Shows the element on the panel and hands back the control that shows it.</summary>
		public DragResizeElementControl Add(DragResizeElement element)
		{
			var control = new DragResizeElementControl { Panel = this, Source = element };
			control.ContainerMouseLeftButtonDown += (sender, e) => StartDrag(control, null, e);
			// The control makes its thumbs when it first loads, and keeps them when it loads again,
			// so they are hooked once.
			var thumbsHooked = false;
			control.Loaded += (sender, e) =>
			{
				if (!thumbsHooked)
				{
					foreach (var thumb in control.Thumbs)
					{
						thumb.MouseLeftButtonDown += (s, args) => StartDrag(control, ((Thumb)s).Direction, args);
					}
					thumbsHooked = true;
				}
				control.UpdatePosition();
			};
			Children.Add(control);
			return control;
		}

		private void StartDrag(DragResizeElementControl control, Direction? corner, MouseButtonEventArgs e)
		{
			if (!IsEditable || !control.IsEditable) return;
			foreach (var other in Children.OfType<DragResizeElementControl>())
			{
				other.Source.IsSelected = other == control;
			}
			_dragged = control;
			_corner = corner;
			_start = e.GetPosition(this);
			_startX = control.Source.X;
			_startY = control.Source.Y;
			_startWidth = control.Source.Width;
			_startHeight = control.Source.Height;
			CaptureMouse();
			e.Handled = true;
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);
			if (e.Handled || !IsEditable) return;
			foreach (var control in Children.OfType<DragResizeElementControl>())
			{
				control.Source.IsSelected = false;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_dragged == null || ActualWidth <= 0 || ActualHeight <= 0) return;
			var p = e.GetPosition(this);
			double dx = (p.X - _start.X) * CoordinateMultiplier / AlignedSize.Width;
			double dy = (p.Y - _start.Y) * CoordinateMultiplier / AlignedSize.Height;
			var element = _dragged.Source;
			if (_corner == null)
			{
				element.X = _startX + dx;
				element.Y = _startY + dy;
				return;
			}
			// A left or top corner moves that edge and keeps the opposite one in place.
			if (_corner == Direction.TopLeft || _corner == Direction.BottomLeft)
			{
				element.Width = _startWidth - dx;
				element.X = _startX + _startWidth - element.Width;
			}
			else
			{
				element.Width = _startWidth + dx;
			}
			if (_corner == Direction.TopLeft || _corner == Direction.TopRight)
			{
				element.Height = _startHeight - dy;
				element.Y = _startY + _startHeight - element.Height;
			}
			else
			{
				element.Height = _startHeight + dy;
			}
		}

		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonUp(e);
			if (_dragged == null) return;
			_dragged = null;
			ReleaseMouseCapture();
		}
	}
}
