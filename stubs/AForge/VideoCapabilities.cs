// Stand-in for AForge.NET's VideoCapabilities (AForge.Video.DirectShow): a frame size and frame
// rate that the cameras set themselves.
using System.Drawing;

namespace AForge.Video.DirectShow
{
    public class VideoCapabilities
    {
        public Size FrameSize { get; set; }
        public int FrameRate { get; set; }
    }
}
