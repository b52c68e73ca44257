using System;
using System.Drawing;

namespace GardeVex.Video
{
    /// <summary>
    /// One frame of a camera. The bitmap belongs to the camera and may be disposed once the handlers
    /// return, so a handler that keeps it takes a copy.
    /// </summary>
    public class FrameCaptureEventArgs : EventArgs
    {
        public Bitmap Bitmap { get; private set; }

        public FrameCaptureEventArgs(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }
    }
}
