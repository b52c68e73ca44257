/*
 * A WPF control that asks for a name and reports it through NameEntered: OK or the Return key
 * passes the text box contents, and Cancel passes null.
 */
using System.Windows.Controls;

namespace SignalManagement.Xaml
{
    /// <summary>
    /// Interaction logic for EnterNameControl.xaml
    /// </summary>
    public partial class EnterNameControl : UserControl
    {
        /// <summary>
        /// Reads the caption back through ToString of the button's Content.
        /// </summary>
        public string ButtonOkString
        {
            get { return ButtonOk.Content.ToString(); }
            set { ButtonOk.Content = value;}
        }

        public string ButtonCancelString
        {
            get { return ButtonCancel.Content.ToString(); }
            set { ButtonCancel.Content = value; }
        }


        public delegate void NameEnteredHandler(string name);
        public event NameEnteredHandler NameEntered;

        public EnterNameControl()
        {
            InitializeComponent();
            TextBoxName.Focus();
            // Return in the text box reuses the OK path by passing ButtonOk as the sender.
            TextBoxName.KeyDown += (sender, args) =>
            {
                if(args.Key == System.Windows.Input.Key.Return)
                    ButtonOnClick(ButtonOk, null);
            };
        }

        /// <summary>
        /// Dispatches on the sender's Name, so the buttons must keep the names ButtonOk and
        /// ButtonCancel; other senders do nothing.
        /// </summary>
        private void ButtonOnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            switch (((Button)sender).Name)
            {
                case "ButtonOk":
                    if (NameEntered != null)
                        NameEntered.Invoke(TextBoxName.Text);
                    break;

                case "ButtonCancel":
                    if (NameEntered != null)
                        NameEntered.Invoke(null);
                    break;
            }
        }

        private void UserControlPreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return && NameEntered != null)
                NameEntered.Invoke(TextBoxName.Text);

            // Every key-up is marked handled here in the preview stage, not only Return.
            e.Handled = true;
        }


    }
}
