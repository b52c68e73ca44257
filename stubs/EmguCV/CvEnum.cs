// Stand-in for Emgu CV's flags (Emgu.CV.CvEnum) that the camera-calibration program uses; the
// values are OpenCV's.
namespace Emgu.CV.CvEnum
{
    public enum CALIB_CB_TYPE
    {
        DEFAULT = 0,
        ADAPTIVE_THRESH = 1,
        NORMALIZE_IMAGE = 2,
        FILTER_QUADS = 4,
        FAST_CHECK = 8
    }

    public enum CALIB_TYPE
    {
        DEFAULT = 0,
        CV_CALIB_RATIONAL_MODEL = 16384
    }
}
