// Stand-in for CamBam's geometry types (CamBam.Geom): CamBam, the host program, can't be had here.
// Only what the DSM Export plug-in calls, written from those calls.
using System.Collections.Generic;

namespace CamBam.Geom
{
    public struct Point3F
    {
        public double X;
        public double Y;
        public double Z;

        public Point3F(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class Point3FArray : List<Point3F>
    {
        public Point3FArray(IEnumerable<Point3F> points) : base(points)
        {
        }
    }
}
