/*
 * Holds a folder path in SelectedFolder, which binds two-way and defaults to "C:/", and lets the
 * user change it through the Windows Forms folder browser. FolderExistsRule is a validation rule
 * that accepts only a value naming an existing folder.
 */
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace GardeVex.UI.Controls
{
    /// <summary>
    /// Interaction logic for PickFolderControl.xaml
    /// </summary>
    public partial class PickFolderControl
    {
        public static readonly DependencyProperty SelectedFolderProperty = DependencyProperty.Register(
            "SelectedFolder", typeof (string), typeof (PickFolderControl),
            new FrameworkPropertyMetadata("C:/", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        
        public PickFolderControl()
        {
            InitializeComponent();
        }
        public string SelectedFolder
        {
            get { return (string)GetValue(SelectedFolderProperty); }
            set
            {
                SetValue(SelectedFolderProperty, value);
            }
        }

        private void BtnPickFolder_OnClick(object sender, RoutedEventArgs e)
        {
            StartPickingFolder();
        }

        public void StartPickingFolder()
        {
            var fbd = new System.Windows.Forms.FolderBrowserDialog();
            // The browser opens at the current folder. Only OK writes the choice back, so
            // cancelling keeps the old path.
            fbd.SelectedPath = SelectedFolder;
            if(fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SelectedFolder = fbd.SelectedPath;
            }
        }
    }

    public class FolderExistsRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // The value is checked through ToString, so a relative path is resolved against the
            // process's current directory. A null value fails with the message below.
            if (value == null || !Directory.Exists(value.ToString()))
            {
                return new ValidationResult(false, "Folder does not exist");
            }
            return new ValidationResult(true, null);
        }
    }

}
