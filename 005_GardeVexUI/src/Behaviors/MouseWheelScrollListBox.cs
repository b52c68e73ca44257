using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using GardeVex.UI.Classes;

namespace GardeVex.UI.Behaviors
{
    /// <summary>
    /// This class attach to the scroll viewer and change the standard mouse wheel scroll behavior
    /// This behavior selects the next or previous item in the list when the ctrl key is pressed and the mouse wheel is used
    /// This behavior can also scroll to the selected item if the property is set to true
    /// This behavior can load the ScrollViewer object from the XAML template
    /// </summary>
    public class MouseWheelScrollListBox : Behavior<ListBox>
    {
        /// <summary>
        /// Horizontal scrolling is the default, so vertical wheel use becomes sideways movement
        /// unless this is turned off.
        /// </summary>
        private bool _scrollHorizontally = true;
        private double _scrollCoefficient = 0.01;
        private bool _scrollToNextItemOnCtrl = true;
        private bool _autoScrollToSelectedItem = true;
        #region properties
        public ScrollViewer ScrollViewer
        {
            set;
            get;
        }

        public double ScrollCoefficient
        {
            get { return _scrollCoefficient; }
            set { _scrollCoefficient = value; }
        }

        public bool ScrollToNextItemOnCtrl
        {
            get { return _scrollToNextItemOnCtrl; }
            set { _scrollToNextItemOnCtrl = value; }
        }

        public bool AutoScrollToSelectedItem
        {
            get { return _autoScrollToSelectedItem; }
            set { _autoScrollToSelectedItem = value; }
        }

        public bool ScrollHorizontally
        {
            get { return _scrollHorizontally; }
            set { _scrollHorizontally = value; }
        }
        #endregion

        /// <summary>
        /// This functions waits for the elements in the associated list box to load and then executes them
        /// </summary>
        protected override void OnAttached()
        {
            // The template and scroll viewer are not available until the list box has loaded, so
            // the rest of the setup waits for Loaded.
            AssociatedObject.Loaded += AssociatedObjectLoaded;
        }
        /// <summary>
        /// This function lads the scroll viewer from the style the first time the associted list box is loaded,
        /// if it is not loaded, then it looked for the father element, if it is not found, then looks for the children.
        /// This is a simple workaround in order to make the behavior generic and not dependant of the implementation 
        /// of the list box containterstyle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            //I get the scrollviewer from the template style
            ScrollViewer = AssociatedObject.Template.FindName("Scroller", AssociatedObject) as ScrollViewer;
            //if the scrollviewer is still null, then I try to get the scroll viewer as a parent
            if (ScrollViewer == null)
                ScrollViewer = WPFHelper.GetParent<ScrollViewer>(AssociatedObject) as ScrollViewer;
            //if the scrollviewer is STILL null, then I try to get the scroll viewer as a children
            if (ScrollViewer == null)
                ScrollViewer = WPFHelper.FindVisualChild<ScrollViewer>(AssociatedObject);
            
            // Subscribed only after the scroll viewer lookup, so the handler never sees the viewer
            // before the lookup has run. PreviewMouseWheel fires before the list box's own wheel
            // handling. Loaded comes again after each unload (a tab switch), so each handler is
            // removed before it is added and stays subscribed once.
            AssociatedObject.PreviewMouseWheel -= AssociatedObjectMouseWheel;
            AssociatedObject.PreviewMouseWheel += AssociatedObjectMouseWheel;

            if (AutoScrollToSelectedItem)
            {
                AssociatedObject.SelectionChanged -= AssociatedObjectSelectionChanged;
                AssociatedObject.SelectionChanged += AssociatedObjectSelectionChanged;
                // Brings an item that was selected before loading into view.
                ScrollToSelectedItem();
            }
        }

        void AssociatedObjectSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ScrollToSelectedItem();
        }

        /// <summary>
        /// This funciton forces the listbox to scroll to the current selected item
        /// </summary>
        private void ScrollToSelectedItem()
        {
            if (AssociatedObject.SelectedItem != null) AssociatedObject.ScrollIntoView(AssociatedObject.SelectedItem);
        }
        /// <summary>
        /// This function changes the default scroll behavior of the mouse wheel event of the list box. this function can 
        /// scroll horizontally an even can change the selected item if the control button is held
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssociatedObjectMouseWheel(object sender, MouseWheelEventArgs e)
        {
            //if there is no scroll viewer, then I do not scroll
            if (ScrollViewer == null) return;

            // The wheel delta is scaled by the coefficient, so with the default 0.01 a typical
            // notch of 120 moves the offset by 1.2 units.
            var scrollDelta = e.Delta * ScrollCoefficient;

            //If the scroll to the next item with ctrl, then I select the next item in the collection
            if (ScrollToNextItemOnCtrl && Keyboard.Modifiers == ModifierKeys.Control && AssociatedObject.Items != null && AssociatedObject.Items.Count > 0)
            {
                // Only the sign of the scaled delta matters here: wheel up selects the next item
                // and wheel down the previous one. With a zero or negative coefficient the
                // direction flips or always steps back.
                var nextIndex = AssociatedObject.SelectedIndex + (scrollDelta > 0 ? 1 : -1);
                // Stops at the first and last item instead of wrapping around. With no selection
                // (index -1), wheel up selects the first item.
                if (nextIndex >= 0 && nextIndex < AssociatedObject.Items.Count)
                {
                    AssociatedObject.SelectedIndex = nextIndex;
                }
            } //else I scroll
            else
            {
                // Only one axis is moved per wheel event; the other offset is left as it is.
                if (ScrollHorizontally)
                {
                    ScrollViewer.ScrollToHorizontalOffset(ScrollViewer.HorizontalOffset + scrollDelta);
                }
                else
                {
                    ScrollViewer.ScrollToVerticalOffset(ScrollViewer.VerticalOffset + scrollDelta);
                }
            }
            // The wheel has been used here, so the list box does not scroll by it as well.
            e.Handled = true;
        }
    }
}
