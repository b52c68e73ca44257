using System.Windows;
using System.Windows.Interactivity;

namespace GardeVex.UI.Behaviors
{
    /// <summary>
    /// This class is a behavior class that holds a MaxWidth and a MaxHeight property for the associated object.
    /// When both properties are 0, the max height and max width of the associated object are set to 0.
    /// </summary>
    public class MaxSizeUIElementBehavior : Behavior<FrameworkElement>
    {

        /// <summary>
        /// The MaxWidth dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxWidthProperty =
            DependencyProperty.Register("MaxWidth", typeof(double), typeof(MaxSizeUIElementBehavior),
            new PropertyMetadata(0.0, OnSizeChanged));

        /// <summary>
        /// Zero is the default and, together with a zero MaxHeight, is the only value that changes
        /// the associated element; any other value leaves it untouched.
        /// </summary>
        public double MaxWidth
        {
            get { return (double)GetValue(MaxWidthProperty); }
            set { SetValue(MaxWidthProperty, value); }
        }

        /// <summary>
        /// Shared by both properties, so changing either one re-runs the same check. It also runs
        /// for changes made before attaching or after detaching, while AssociatedObject is null;
        /// Resize then leaves them to OnAttached.
        /// </summary>
        static void OnSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MaxSizeUIElementBehavior)d).Resize();
        }

        /// <summary>
        /// The MaxHeight dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxHeightProperty =
            DependencyProperty.Register("MaxHeight", typeof(double), typeof(MaxSizeUIElementBehavior),
            new PropertyMetadata(0.0, OnSizeChanged));


        public double MaxHeight
        {
            get { return (double)GetValue(MaxHeightProperty); }
            set { SetValue(MaxHeightProperty, value); }
        }
        /// <summary>
        /// Applies the current values once on attach, because the change callback only fires for
        /// later changes.
        /// </summary>
        protected override void OnAttached()
        {
            Resize();
        }

        void Resize()
        {
            // Both must be exactly zero; setting only one to zero does nothing.
            if (AssociatedObject != null && MaxWidth == 0 && MaxHeight == 0)
            {
                AssociatedObject.MaxHeight = 0;
                AssociatedObject.MaxWidth = 0;
                return;
            }
        }
    }
}
