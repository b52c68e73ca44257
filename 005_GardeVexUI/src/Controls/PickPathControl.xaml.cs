/*
 * Holds a file path in SelectedPath, which binds two-way, and lets the user change it through a
 * Windows Forms open dialog when OpenOrSave is true (the default) or a save dialog when it is
 * false. FileTypes holds extensions that Pick prefixes with "*." for the dialog filter. The static
 * Pick does the work and returns the starting path unchanged when the dialog is cancelled.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using Microsoft.Win32;
using GardeVex.Classes;

namespace GardeVex.UI.Controls
{
    /// <summary>
    /// Interaction logic for PickPathControl.xaml
    /// </summary>
    public partial class PickPathControl
    {
        public static readonly DependencyProperty OpenOrSaveProperty = DependencyProperty.Register(
          "OpenOrSave", typeof(bool), typeof(PickPathControl),
          new PropertyMetadata(true)
          );
        /// <summary>
        /// Defaults to empty, which makes the dialog open at "C:/".
        /// </summary>
        public static readonly DependencyProperty SelectedPathProperty = DependencyProperty.Register(
            "SelectedPath", typeof(string), typeof(PickPathControl),
            new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty FileTypesProperty = DependencyProperty.Register(
            "FileTypes", typeof(string[]), typeof(PickPathControl),
            new PropertyMetadata(null));

        public PickPathControl()
        {
            InitializeComponent();
        }
        public bool OpenOrSave
        {
            get { return (bool)GetValue(OpenOrSaveProperty); }
            set { SetValue(OpenOrSaveProperty, value); }
        }
        public string SelectedPath
        {
            get { return (string)GetValue(SelectedPathProperty); }
            set { SetValue(SelectedPathProperty, value); }
        }
        public string[] FileTypes
        {
            get { return (string[])GetValue(FileTypesProperty); }
            set { SetValue(FileTypesProperty, value); }
        }
        private void BtnPickFolder_OnClick(object sender, RoutedEventArgs e)
        {
            // On cancel Pick returns the old path, so assigning it back leaves the value as it
            // was.
            SelectedPath = Pick(SelectedPath, OpenOrSave, FileTypes);
        }
        public static string Pick(string initialPath, bool openOrSave, params string[] fileTypes)
        {
            // For example, a start path of "C:\data\file.txt" makes the dialog open in "C:\data".
            string selected = initialPath;
            if (selected.IsNullOrEmpty())
            {
                selected = "";
            }
            // The "|DataDirectory|" token is removed before taking the parent directory. With no
            // path left, the dialog starts at "C:/"; a root such as "C:\" has no parent and is
            // taken itself.
            string directory = (!string.IsNullOrEmpty(selected.Replace("|DataDirectory|", ""))) ? (Directory.GetParent(selected.Replace("|DataDirectory|", ""))?.FullName ?? selected.Replace("|DataDirectory|", "")) : "C:/";

            string filter = "";
            if (fileTypes != null)
            {
                // The filter is a description, a bar, then the patterns; for { "png", "jpg" } the
                // patterns read "*.png;*.jpg". With no file types the filter stays empty.
                filter = fileTypes.Join(", ");
                filter += "|";
                for (int i = 0; i < fileTypes.Length; i++)
                {
                    var t = fileTypes[i];
                    filter += "*." + t;
                    // Semicolons go only between patterns, never after the last one.
                    if (i < fileTypes.Length - 1)
                    {
                        filter += ";";
                    }
                }
            }
            // Both dialogs start in the same directory and use the same filter, and only OK
            // replaces the starting path.
            if (openOrSave)
            {
                var ofd = new System.Windows.Forms.OpenFileDialog();
                ofd.InitialDirectory = directory;
                ofd.Filter = filter;
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    selected = ofd.FileName;
                }
            }
            else
            {
                var sfd = new System.Windows.Forms.SaveFileDialog();
                sfd.InitialDirectory = directory;
                sfd.Filter = filter;
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    selected = sfd.FileName;
                }
            }
            return selected;

        }

       
    }
}
