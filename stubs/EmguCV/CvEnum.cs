// Stand-in for Emgu CV's flags (Emgu.CV.CvEnum) that the camera-calibration program uses; the
// values are OpenCV's.
namespace Emgu.CV.CvEnum
{
    public enum CALIB_CB_TYPE
    {
        ADAPTIVE_THRESH = 1
    }

    public enum CALIB_TYPE
    {
        CV_CALIB_RATIONAL_MODEL = 16384
    }
}
