// Stand-in for Emgu CV's value types (Emgu.CV.Structure) that the camera-calibration program uses.
using System.Drawing;

namespace Emgu.CV.Structure
{
    /// <summary>A blue-green-red colour.</summary>
    public struct Bgr : IColor
    {
        public double Blue, Green, Red;

        public Bgr(double blue, double green, double red)
        {
            Blue = blue;
            Green = green;
            Red = red;
        }

        public Bgr(Color color) : this(color.B, color.G, color.R)
        {
        }

        public int Dimension { get { return 3; } }
        public MCvScalar MCvScalar { get { return new MCvScalar(Blue, Green, Red); } }
    }

    /// <summary>A grey level.</summary>
    public struct Gray : IColor
    {
        public double Intensity;

        public int Dimension { get { return 1; } }
        public MCvScalar MCvScalar { get { return new MCvScalar(Intensity); } }
    }

    public struct MCvScalar
    {
        public double V0, V1, V2, V3;

        public MCvScalar(double v0, double v1 = 0, double v2 = 0, double v3 = 0)
        {
            V0 = v0;
            V1 = v1;
            V2 = v2;
            V3 = v3;
        }
    }

    /// <summary>Stop after MaxIter iterations or once a step moves less than Epsilon.</summary>
    public struct MCvTermCriteria
    {
        public int MaxIter;
        public double Epsilon;

        public MCvTermCriteria(int maxIter, double epsilon)
        {
            MaxIter = maxIter;
            Epsilon = epsilon;
        }
    }

    public struct MCvPoint3D32f
    {
        public float x, y, z;

        public MCvPoint3D32f(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct CircleF
    {
        public PointF Center;
        public float Radius;

        public CircleF(PointF center, float radius)
        {
            Center = center;
            Radius = radius;
        }
    }

    public struct LineSegment2DF
    {
        public PointF P1, P2;

        public LineSegment2DF(PointF p1, PointF p2)
        {
            P1 = p1;
            P2 = p2;
        }
    }
}
