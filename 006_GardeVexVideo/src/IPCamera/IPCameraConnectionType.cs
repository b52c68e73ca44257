/*
 * Lists the IP camera image delivery modes: JPEG or MJPEG.
 */
namespace GardeVex.Video.IPCamera
{
    public enum IPCameraConnectionType
    {
        JPEG,
        MJPEG,
    }
}
