/*
 * Shows a title with either text or a supplied element, optionally followed by a row of translated
 * buttons for one MessageBoxButton mode. Constructors set Title, content and ButtonMode before the
 * window loads, and the Loaded handler then reads ButtonMode once to build the button row. Static
 * Show opens the window modeless and returns it at once. ShowDialog blocks and returns the dialog
 * result that ButtonClick sets. Bindable properties raise PropertyChanged through
 * EventHelper.Call, and a left press anywhere drags the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GardeVex.Converters;
using GardeVex.Classes.EventArguments;

namespace GardeVex.UI.Controls
{
    /// <summary>
    /// Pop out window.
    /// </summary>
    public partial class MessageWindow : INotifyPropertyChanged
    {
        #region PROPERTIES

        private Visibility _titleVisibility;
        public Visibility TitleVisibility
        {
            get { return _titleVisibility; }
            set
            {
                _titleVisibility = value;
                ChangedProperty("TitleVisibility");
            }
        }

        private Visibility _buttonsVisibility;
        public Visibility ButtonsVisibility
        {
            get { return _buttonsVisibility; }
            set
            {
                _buttonsVisibility = value;
                ChangedProperty("ButtonsVisibility");
            }
        }

        private string _message;
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                ChangedProperty("Message");
            }
        }

        /// <summary>
        /// Read only in MessageWindowLoaded; null means no button row is built.
        /// </summary>
        public MessageBoxButton? ButtonMode;

        /// <summary>
        /// Opened by Show, not ShowDialog: WPF takes no DialogResult, so the buttons only close it.
        /// </summary>
        private bool _modeless;

        private UIElement _uiMessage;
        public UIElement UIMessage
        {
            get { return _uiMessage; }
            set
            {
                _uiMessage = value;
                ChangedProperty("UIMessage");
            }
        }
        #endregion

        #region EVENT_HANDLERS

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region METHODS_PUBLIC

        public MessageWindow()
        {
            Init();
        }

        private void Init()
        {
            this.InitializeComponent();
            MaxWidth = 800;

            MouseLeftButtonDown += MessageWindowMouseLeftButtonDown;

            Loaded += MessageWindowLoaded;
        }

        private void MessageWindowLoaded(object sender, RoutedEventArgs e)
        {
            // From load on, the window copies mainGrid's size whenever that grid resizes.
            mainGrid.SizeChanged += MainGridSizeChanged;

            if(ButtonMode != null)
            {
                // Row 0 (star) holds the existing content and takes spare height; row 1 (auto)
                // sizes to the buttons.
                ContentRoot.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                ContentRoot.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Auto) });

                List<Button> buttons = new List<Button>();
                switch (ButtonMode.Value)
                {
                    case MessageBoxButton.OK:
                        // Name, not the translated caption, is what ButtonClick switches on, so
                        // captions may vary with language.
                        buttons.Add(new Button() { Content = "Ok".Translate("UI"), Name = "Ok" });
                        break;
                    case MessageBoxButton.OKCancel:
                        buttons.Add(new Button() { Content = "Ok".Translate("UI"), Name = "Ok" });
                        buttons.Add(new Button() { Content = "Cancel".Translate("UI"), Name = "Cancel" });
                        break;
                    case MessageBoxButton.YesNo:
                        buttons.Add(new Button() { Content = "Yes".Translate("UI"), Name = "Yes" });
                        buttons.Add(new Button() { Content = "No".Translate("UI"), Name = "No" });
                        break;
                    case MessageBoxButton.YesNoCancel:
                        buttons.Add(new Button() { Content = "Yes".Translate("UI"), Name = "Yes" });
                        buttons.Add(new Button() { Content = "No".Translate("UI"), Name = "No" });
                        buttons.Add(new Button() { Content = "Cancel".Translate("UI"), Name = "Cancel" });
                        break;
                    default:
                        break;
                }

                // Children present before the buttons are added span every button column, so
                // content keeps the full width; YesNoCancel gives a span of 3.
                foreach (var child in ContentRoot.Children)
                {
                    if (child is FrameworkElement)
                        Grid.SetColumnSpan((FrameworkElement)child, buttons.Count);
                }

                for (int i = 0; i < buttons.Count; i++)
                {
                    // Equal star columns give each button the same width. Every button gets 8 px
                    // above it and all but the last a 4 px right gap.
                    ContentRoot.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });

                    Button button = buttons[i];

                    Grid.SetRow(button, 1);
                    Grid.SetColumn(button, i);

                    ContentRoot.Children.Add(button);
                    button.Click += ButtonClick;

                    if (i != buttons.Count - 1)
                        button.Margin = new Thickness(0, 8, 4, 0);
                    else
                        button.Margin = new Thickness(0, 8, 0, 0);
                }
            }    
        }

        /// <summary>
        /// Uses the grid's set Width and Height, not its rendered ActualWidth and ActualHeight.
        /// </summary>
        private void MainGridSizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.Width = mainGrid.Width;
            this.Height = mainGrid.Height;
        }

        public MessageWindow(string title, string content, MessageBoxButton? buttons = null)
        {
            Init();

            Title = title;
            Message = content;
            ButtonMode = buttons;
        }

        public MessageWindow(string title, UIElement content, MessageBoxButton? buttons = null)
        {
            Init();

            Title = title;
            UIMessage = content;
            ButtonMode = buttons;
        }

        /// <summary>
        /// Exceptions from building or showing propagate to the caller here.
        /// </summary>
        public static MessageWindow Show(UIElement content, string title = "", MessageBoxButton? buttons = null)
        {
            var window = new MessageWindow(title, content, buttons);
            window._modeless = true;
            window.Show();
            return window;
        }

        /// <summary>
        /// Unlike the element overload, any exception is written to the console and null is
        /// returned, so callers must check for null.
        /// </summary>
        public static MessageWindow Show(string content, string title = "", MessageBoxButton? buttons = null)
        {
            try
            {
                var window = new MessageWindow(title, content, buttons);
                window._modeless = true;
                window.Show();
                return window;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            return null;
        }

        /// <summary>
        /// Blocks until closed; the result is whatever DialogResult ButtonClick set.
        /// </summary>
        public static bool? ShowDialog(UIElement content, string title = "", MessageBoxButton? buttons = null)
        {
            var window = new MessageWindow(title, content, buttons);
            return window.ShowDialog();
        }

        public static bool? ShowDialog(string content, string title = "", MessageBoxButton? buttons = null)
        {
            var window = new MessageWindow(title, content, buttons);
            return window.ShowDialog();
        }

        #endregion

        #region EVENT_HANDLER_REALISATION

        /// <summary>
        /// DragMove throws if the left button is no longer down, and that is swallowed. Handled
        /// stays false so other handlers still see the press.
        /// </summary>
        private void MessageWindowMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
                e.Handled = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Dispatches on the button's Name. Besides the generated Ok, Yes, No and Cancel buttons,
        /// the names buttonExit, buttonMinimize and buttonMaximize are handled; any other name is
        /// ignored.
        /// </summary>
        private void ButtonClick(object sender, RoutedEventArgs e)
        {
            string name = ((Button)sender).Name;

            switch (name)
            {
                case "buttonExit":
                    Close();
                    break;
                case "buttonMinimize":
                    WindowState = WindowState.Minimized;
                    break;
                case "buttonMaximize":
                    WindowState = WindowState == WindowState.Maximized
                        ? WindowState.Normal
                        : WindowState.Maximized;
                    break;
                case "Yes":
                case "Ok":
                    // For a dialog, setting DialogResult already closes it; Close covers the
                    // modeless case.
                    if (!_modeless) DialogResult = true;
                    Close();
                    break;
                case "No":
                    if (!_modeless) DialogResult = false;
                    Close();
                    break;
                case "Cancel":
                    // Cancel is a plain refusal (false) when it is the only negative choice, and
                    // null when No already means false.
                    if (!_modeless) DialogResult = ButtonMode == MessageBoxButton.OKCancel ? false : (bool?)null;
                    Close();
                    break;
                default:
                    break;
            }
        }


        #endregion

        #region METHODS_PRIVATE



        /// <summary>
        /// Each property setter above calls this after storing its new value.
        /// </summary>
        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
