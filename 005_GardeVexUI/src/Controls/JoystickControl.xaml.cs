/*
 * Turns left-button drags on a square pad into X and Y, each clamped to -1..1, and draws a handle
 * at the matching spot. A press on the pad starts a drag. The drag then listens for moves, leaving
 * and release on the enclosing window if one was found at load, else on the pad. Release, leaving,
 * or a move with the button up ends it and snaps both values to 0. A 50 ms timer redraws the
 * handle from X and Y while visible, so values set through the two-way bindings also move it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace GardeVex.UI.Controls
{
    /// <summary>
    /// Логика взаимодействия для JoystickControl.xaml
    /// </summary>
    public partial class JoystickControl : UserControl
    {
        /// <summary>
        /// Created anew on each load and ticks only while the control is visible.
        /// </summary>
        private DispatcherTimer positionTimer;

        public static readonly DependencyProperty JoystickColorProperty
            = DependencyProperty.Register("JoystickColor", typeof(Color), typeof(JoystickControl), new PropertyMetadata(Colors.DarkGray));
        public Color JoystickColor
        {
            get { return (Color)GetValue(JoystickColorProperty); }
            set { SetValue(JoystickColorProperty, value); }
        }

        /// <summary>
        /// Two-way by default, so a bound source gets every drag update and the 0 reset on release.
        /// </summary>
        public static readonly DependencyProperty XProperty
            = DependencyProperty.Register("X", typeof(double), typeof(JoystickControl), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public double X
        {
            get { return (double)GetValue(XProperty); }
            set { SetValue(XProperty, value); }
        }

        public static readonly DependencyProperty InvertXProperty
          = DependencyProperty.Register("InvertX", typeof(bool), typeof(JoystickControl), new PropertyMetadata(false));
        public bool InvertX
        {
            get { return (bool)GetValue(InvertXProperty); }
            set { SetValue(InvertXProperty, value); }
        }

        public static readonly DependencyProperty InvertYProperty
        = DependencyProperty.Register("InvertY", typeof(bool), typeof(JoystickControl), new PropertyMetadata(false));
        public bool InvertY
        {
            get { return (bool)GetValue(InvertYProperty); }
            set { SetValue(InvertYProperty, value); }
        }

        /// <summary>
        /// With InvertY off, up is positive, because screen Y grows downward and DoDragging negates
        /// it.
        /// </summary>
        public static readonly DependencyProperty YProperty
            = DependencyProperty.Register("Y", typeof(double), typeof(JoystickControl), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public double Y
        {
            get { return (double)GetValue(YProperty); }
            set { SetValue(YProperty, value); }
        }

        /// <summary>
        /// Guards StartDragging and StopDragging so the mouse handlers are attached once and
        /// detached once per drag.
        /// </summary>
        internal bool IsDragging = false;

        /// <summary>
        /// First Window found up the parent chain at load. When it is null, tracking stays on the
        /// pad, so moving off the pad ends the drag.
        /// </summary>
        public Window ParentWindow;

        public JoystickControl()
        {
            InitializeComponent();

            SizeChanged += JoystickSizeChanged;
            Loaded += JoystickLoaded;
        }

        void JoystickSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The pad fits the smaller side, and the handle is a third of the width left after a
            // 16 px margin each side. For example, a 200 px pad gives (200 - 32) / 3 = 56.
            holder.Width = holder.Height = Math.Min(ActualHeight, ActualWidth);

            Handle.Width = Handle.Height = (holder.Width - offset * 2) / factor;

            PositionHandle();
        }

        private void JoystickLoaded(object sender, RoutedEventArgs e)
        {

            FrameworkElement parent = (FrameworkElement)this.Parent;
            while (!(parent is Window) && parent != null)
                parent = (FrameworkElement)parent.Parent;

            if(parent != null)
                ParentWindow = (Window)parent;

            // Loaded comes again after each unload (a tab switch), so each handler is removed
            // before it is added, and the timer of an earlier load is stopped before it is
            // replaced.
            holder.MouseLeftButtonDown -= HolderMouseLeftButtonDown;
            holder.MouseLeftButtonDown += HolderMouseLeftButtonDown;

            IsVisibleChanged -= Joystick_IsVisibleChanged;
            IsVisibleChanged += Joystick_IsVisibleChanged;

            positionTimer?.Stop();
            positionTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(50)
            };

            positionTimer.Tick += PositionTimerTick;

            // If the control is hidden now, Joystick_IsVisibleChanged starts the timer later.
            if (IsVisible)
                positionTimer.Start();
        }

        void Joystick_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
                positionTimer.Start();
            else
                positionTimer.Stop();
        }

        void PositionTimerTick(object sender, EventArgs e)
        {
            PositionHandle();
        }

        void holder_MouseMove(object sender, MouseEventArgs e)
        {

            DoDragging();
        }

        void HolderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            StartDragging();
        }


        void HolderMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            StopDragging();
            Console.WriteLine("Stopped dragging");
        }

        void HolderMouseLeave(object sender, MouseEventArgs e)
        {
            StopDragging();
        }

        /// <summary>
        /// Listening on the window keeps the drag alive when the pointer leaves the pad. The first
        /// DoDragging call sets the values at the press point at once.
        /// </summary>
        private void StartDragging()
        {
            if (IsDragging)
                return;

            if (ParentWindow != null)
            {
                ParentWindow.MouseMove += holder_MouseMove;
                ParentWindow.MouseLeave += HolderMouseLeave;
                ParentWindow.MouseLeftButtonUp += HolderMouseLeftButtonUp;
            }
            else
            {
                holder.MouseMove += holder_MouseMove;
                holder.MouseLeave += HolderMouseLeave;
                holder.MouseLeftButtonUp += HolderMouseLeftButtonUp;
            }

            IsDragging = true;

            DoDragging();
        }

        private int offset = 16;
        private void DoDragging()
        {


            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {

                StopDragging();
                return;
            }

            Point p = Mouse.GetPosition(holder);

            var position = new Point(p.X - offset, p.Y - offset);

            double maxdistPixels = holder.Width - offset * 2;

            double maxdist = 1.0;

            // Maps 0..maxdistPixels to -1..1. With a 200 px pad maxdistPixels is 168; a pointer at
            // 100 gives 84 / 168 = 0.5, so x = 0, and a pointer at 16 gives -1.
            double x = (position.X / maxdistPixels - 0.5) * 2;
            double y = (position.Y / maxdistPixels - 0.5) * 2;


            if (x < -maxdist) x = -maxdist;
            if (x > maxdist) x = maxdist;

            if (y < -maxdist) y = -maxdist;
            if (y > maxdist) y = maxdist;


            // Inversion is applied here and undone in PositionHandle, so the handle follows the
            // pointer whatever the flags.
            if (InvertX)
                X = -x;
            else
                X = x;

            if (InvertY)
                Y = y;
            else
                Y = -y;
        }



        /// <summary>
        /// Handle travel is the usable width minus the handle size, scaled by (value + 1) / 2. With
        /// 168 usable and a 56 px handle, a value of 0 gives 56 and 1 gives 112.
        /// </summary>
        private void PositionHandle()
        {
            double maxdist = holder.Width - offset*2;

            double absoluteHandleSize = Handle.Width;

            double x = InvertX ? -X : X;
            double y = InvertY ? Y : -Y;

            Canvas.SetLeft(Handle, (maxdist - absoluteHandleSize) * (x + 1) / 2);
            Canvas.SetTop(Handle, (maxdist - absoluteHandleSize) * (y + 1) / 2);
        }

        double factor = 3;

        /// <summary>
        /// Detaches from the same source StartDragging chose, as long as ParentWindow has not
        /// changed since. The next timer tick recentres the handle.
        /// </summary>
        private void StopDragging()
        {
            if (!IsDragging)
                return;

            IsDragging = false;


            X = 0;
            Y = 0;

            if (ParentWindow != null)
            {
                ParentWindow.MouseMove -= holder_MouseMove;
                ParentWindow.MouseLeave -= HolderMouseLeave;
                ParentWindow.MouseLeftButtonUp -= HolderMouseLeftButtonUp;
            }
            else
            {
                holder.MouseMove -= holder_MouseMove;
                holder.MouseLeave -= HolderMouseLeave;
                holder.MouseLeftButtonUp -= HolderMouseLeftButtonUp;
            }



        }
    }
}
