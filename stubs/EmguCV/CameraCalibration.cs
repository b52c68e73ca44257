// Stand-in for Emgu CV's camera calibration (Emgu.CV.CameraCalibration, IntrinsicCameraParameters,
// ExtrinsicCameraParameters), handing on to OpenCvSharp4's calib3d calls.
using System;
using System.Drawing;
using System.Linq;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using OpenCvSharp;
using Size = System.Drawing.Size;

namespace Emgu.CV
{
    /// <summary>The camera matrix (3x3) and the distortion coefficients k1, k2, p1, p2, k3, k4, k5, k6 (8x1).</summary>
    public class IntrinsicCameraParameters
    {
        public Matrix<double> IntrinsicMatrix { get; set; }
        public Matrix<double> DistortionCoeffs { get; set; }

        public IntrinsicCameraParameters()
        {
            IntrinsicMatrix = new Matrix<double>(3, 3);
            DistortionCoeffs = new Matrix<double>(8, 1);
        }

        /// <summary>
        /// Maps for CvInvoke.cvRemap that undistort a width x height image: for each pixel, where it
        /// lies in the distorted image (the camera matrix is also the new one).
        /// </summary>
        public void InitUndistortMap(int width, int height, out Matrix<float> mapx, out Matrix<float> mapy)
        {
            mapx = new Matrix<float>(height, width);
            mapy = new Matrix<float>(height, width);
            Cv2.InitUndistortRectifyMap(IntrinsicMatrix.Mat, DistortionCoeffs.Mat, new Mat(), IntrinsicMatrix.Mat,
                new OpenCvSharp.Size(width, height), MatType.CV_32FC1, mapx.Mat, mapy.Mat);
        }
    }

    /// <summary>Where the pattern was in one view: rotation (Rodrigues vector) and translation.</summary>
    public class ExtrinsicCameraParameters
    {
        public Matrix<double> RotationVector { get; set; }
        public Matrix<double> TranslationVector { get; set; }
    }

    public static class CameraCalibration
    {
        /// <summary>The inner corners of a chessboard of patternSize corners, row by row, or null when not found.</summary>
        public static PointF[] FindChessboardCorners(Image<Gray, byte> image, Size patternSize, CALIB_CB_TYPE flags)
        {
            Point2f[] corners;
            if (!Cv2.FindChessboardCorners(image.Mat, new OpenCvSharp.Size(patternSize.Width, patternSize.Height), out corners, (ChessboardFlags)flags))
                return null;
            return corners.Select(p => new PointF(p.X, p.Y)).ToArray();
        }

        /// <summary>
        /// Computes the camera matrix and distortion coefficients from views of a known pattern into
        /// intrinsicParam (its values in are not used) and each view's pose; returns the RMS
        /// re-projection error in pixels.
        /// </summary>
        public static double CalibrateCamera(MCvPoint3D32f[][] objectPoints, PointF[][] imagePoints, Size imageSize,
            IntrinsicCameraParameters intrinsicParam, CALIB_TYPE flags, MCvTermCriteria termCriteria,
            out ExtrinsicCameraParameters[] extrinsicParams)
        {
            var objects = objectPoints.Select(view => (Mat)Mat.FromArray(view.Select(p => new Point3f(p.x, p.y, p.z)))).ToArray();
            var images = imagePoints.Select(view => (Mat)Mat.FromArray(view.Select(p => new Point2f(p.X, p.Y)))).ToArray();
            Mat[] rotations, translations;
            var distortion = new Mat();
            var error = Cv2.CalibrateCamera(objects, images, new OpenCvSharp.Size(imageSize.Width, imageSize.Height),
                intrinsicParam.IntrinsicMatrix.Mat, distortion, out rotations, out translations,
                (CalibrationFlags)flags, ToTermCriteria(termCriteria));
            // OpenCV hands back its full set of terms; the first eight are the ones kept here.
            distortion = distortion.Reshape(1, (int)distortion.Total());
            for (int i = 0; i < 8; i++)
                intrinsicParam.DistortionCoeffs[i, 0] = i < distortion.Rows ? distortion.Get<double>(i, 0) : 0;
            extrinsicParams = rotations.Select((r, i) => new ExtrinsicCameraParameters
            {
                RotationVector = new Matrix<double>(r),
                TranslationVector = new Matrix<double>(translations[i])
            }).ToArray();
            return error;
        }

        internal static TermCriteria ToTermCriteria(MCvTermCriteria criteria)
        {
            return new TermCriteria(CriteriaTypes.Count | CriteriaTypes.Eps, criteria.MaxIter, criteria.Epsilon);
        }
    }
}
