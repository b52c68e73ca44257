/*
 * Mirrors frames with the AForge Mirror filter according to two flags. If neither flag is set, the
 * frame passes through unchanged.
 */
using System.Drawing;
using AForge.Imaging.Filters;

namespace GardeVex.Video.CameraCorrection
{
    public class MirrorCorrection : CameraCorrection
    {
        private bool _flipX, _flipY;
        public bool FlipX
        {
            get { return _flipX; }
            // A change notification is raised on every assignment, even when the value is the
            // same.
            set { _flipX = value;
                ChangedProperty("FlipX");
            }
        }

        public bool FlipY

        {
            get { return _flipY; }
            set { _flipY = value;
                ChangedProperty("FlipY");
            }
        }

        #region Overrides of CameraCorrection

        public override Bitmap Process(Bitmap bmp)
        {
            // With a flag set, the result is a new bitmap. Otherwise the same instance comes back.
            if (FlipX || FlipY)
                return new Mirror(FlipX, FlipY).Apply(bmp);
            return bmp;
        }

        #endregion
    }
}
