/*
 * Lets the user choose a .bmp, .jpg or .png file and holds it as a System.Drawing Bitmap in
 * SelectedImage, which binds two-way. ImageInfo shows the image size as text and is rebuilt on
 * load and on each change of SelectedImage. The default button clears the image. Pick is static
 * and can be called without the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interactivity;
using System.ComponentModel;
using GardeVex.Classes.EventArguments;
using Microsoft.Win32;
using System.IO;
using System.Drawing;

namespace GardeVex.UI.Controls
{
    /// <summary>
    /// Interaction logic for PickBitmapControl.xaml
    /// </summary>
    public partial class PickBitmapControl : INotifyPropertyChanged
    {
        /// <summary>
        /// OnImageChanged rebuilds ImageInfo whenever the image changes, including a change that
        /// comes from a binding.
        /// </summary>
        public static readonly DependencyProperty SelectedImageProperty = DependencyProperty.Register(
            "SelectedImage", typeof (Bitmap), typeof (PickBitmapControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                OnImageChanged)
            );
        public bool ShowDefaultButton
        {
            get
            {
                return showDefaultButton;
            }
            set
            {
                showDefaultButton = value;
                ChangedProperty("ShowDefaultButton");
            }
        }
        private bool showDefaultButton = true;

        public PickBitmapControl()
        {
            InitializeComponent();
            Loaded += PickBitmapControlLoaded;
        }

        void PickBitmapControlLoaded(object sender, RoutedEventArgs e)
        {
            RebuildImageInfo();
        }
        string imageInfo;
        public string ImageInfo
        {
            get
            {
                return imageInfo;
            }
            set
            {
                imageInfo = value;
                ChangedProperty("ImageInfo");
            }
        }


        public Bitmap SelectedImage
        {
            get { return (Bitmap)GetValue(SelectedImageProperty); }
            set
            {
                SetValue(SelectedImageProperty, value);
            }
        }

        private static void OnImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PickBitmapControl) d).RebuildImageInfo();
        }

        private void RebuildImageInfo()
        {
            if (SelectedImage == null)
            {
                // With no image the text is "[0x0]"; a 640 by 480 image shows "[640x480]".
                ImageInfo = "[0x0]";
            }
            else
            {
                ImageInfo = "[" + SelectedImage.Width + "x" + SelectedImage.Height + "]";
            }
        }

        private void BtnPickFolder_OnClick(object sender, RoutedEventArgs e)
        {
            // Pick returns null on cancel or when the file fails to load, and in either case the
            // current image stays.
            var newImg = Pick(null);
            if (newImg != null)
            {
                SelectedImage = newImg;
            }
        }

        public static Bitmap Pick(string initialDir = null)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Filter = "Image files |*.bmp;*.jpg;*.png";

            // A start folder is used only when one is given and it exists on disk; otherwise the
            // dialog chooses its own.
            if (!string.IsNullOrEmpty(initialDir) && Directory.Exists(initialDir))
            {
                fileDlg.InitialDirectory = initialDir;
            }

            if (fileDlg.ShowDialog() == true)
            {
                try
                {
                    // The cast fails for an image that is not a bitmap, and Image.FromFile throws
                    // on a file it cannot read. Either exception is caught and null is returned.
                    return (Bitmap)System.Drawing.Image.FromFile(fileDlg.FileName);
                }
                catch (Exception ex)
                {

                }
            }
            return null;
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }

        private void BtnDefault_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clearing the image goes through OnImageChanged, which sets the text to "[0x0]".
            SelectedImage = null;

        }
    }
}
