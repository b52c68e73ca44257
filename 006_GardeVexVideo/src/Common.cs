/*
 * Declares the frame-capture event signature and a camera contract that exchanges
 * CameraBaseSettings.
 */
using AForge.Video;

namespace GardeVex.Video
{
    public delegate void FrameCaptureEventHandler(object sender, FrameCaptureEventArgs f);

    /// <summary>
    /// Interface to camera
    /// </summary>
    public interface ICamera
    {
        void SetSettings(CameraBaseSettings settings);
        CameraBaseSettings GetSettings();
    }
}
