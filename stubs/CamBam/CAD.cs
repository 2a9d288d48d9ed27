// Stand-in for CamBam's drawing and its entities (CamBam.CAD): CamBam, the host program, can't be had here.
// Only what the DSM Export plug-in calls, with small but real geometry computed from each entity's own values.
using System;
using System.Collections.Generic;
using CamBam.Geom;

namespace CamBam.CAD
{
    public class CADFile
    {
        public List<object> Entities = new List<object>();
    }

    public class PointList
    {
        public Point3FArray Points;

        public PointList(params Point3F[] points)
        {
            Points = new Point3FArray(points);
        }
    }

    public class Line
    {
        public Point3FArray Points;

        public Line(Point3F start, Point3F end)
        {
            Points = new Point3FArray(new[] { start, end });
        }
    }

    public class PolyRectangle
    {
        public Point3F LowerLeft;
        public double Width;
        public double Height;

        public PolyRectangle(Point3F lowerLeft, double width, double height)
        {
            LowerLeft = lowerLeft;
            Width = width;
            Height = height;
        }
    }

    public class PolylineItem
    {
        public Point3F Point;
        public double Bulge; // tan(sweep / 4) of the arc to the next point, counter-clockwise when positive; 0 for a straight segment

        public PolylineItem(Point3F point, double bulge)
        {
            Point = point;
            Bulge = bulge;
        }
    }

    public class PolylineItemList : List<PolylineItem>
    {
    }

    public class Polyline
    {
        public PolylineItemList Points = new PolylineItemList();
        public bool Closed;

        public Polyline(bool closed, params PolylineItem[] items)
        {
            Closed = closed;
            Points.AddRange(items);
        }

        // A copy in which each arc segment becomes chords that stray no more than the tolerance from the arc.
        public Polyline RemoveArcs(double tolerance)
        {
            Polyline result = new Polyline(Closed);
            for (int i = 0; i < Points.Count; i++)
            {
                Point3F a = Points[i].Point;
                double bulge = Points[i].Bulge;
                result.Points.Add(new PolylineItem(a, 0));
                if (bulge == 0 || (i == Points.Count - 1 && !Closed))
                {
                    continue;
                }
                Point3F b = Points[(i + 1) % Points.Count].Point;
                double dx = b.X - a.X, dy = b.Y - a.Y;
                double chord = Math.Sqrt(dx * dx + dy * dy);
                double radius = chord * (1 + bulge * bulge) / (4 * Math.Abs(bulge));
                double offset = (1 - bulge * bulge) / (4 * bulge); // centre's distance left of the chord's middle, in chords
                double cx = (a.X + b.X) / 2 - dy * offset, cy = (a.Y + b.Y) / 2 + dx * offset;
                double start = Math.Atan2(a.Y - cy, a.X - cx);
                double sweep = 4 * Math.Atan(bulge);
                int n = (int)Math.Ceiling(Math.Abs(sweep) / (2 * Math.Acos(Math.Max(-1, 1 - tolerance / radius))));
                for (int k = 1; k < n; k++)
                {
                    double angle = start + sweep * k / n;
                    result.Points.Add(new PolylineItem(new Point3F(cx + radius * Math.Cos(angle), cy + radius * Math.Sin(angle), a.Z + (b.Z - a.Z) * k / n), 0));
                }
            }
            return result;
        }
    }

    public class Arc
    {
        public Point3F Center;
        public double Radius;
        public double StartAngle; // degrees, counter-clockwise from the X axis
        public double Sweep; // degrees, counter-clockwise when positive

        public Arc(Point3F center, double radius, double startAngle, double sweep)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            Sweep = sweep;
        }

        // From the start point through the middle to the end point, each half an arc segment.
        public Polyline ToPolyline()
        {
            double bulge = Math.Tan(Sweep / 8 * Math.PI / 180);
            return new Polyline(false, new PolylineItem(At(StartAngle), bulge), new PolylineItem(At(StartAngle + Sweep / 2), bulge), new PolylineItem(At(StartAngle + Sweep), 0));
        }

        private Point3F At(double angle)
        {
            double radians = angle * Math.PI / 180;
            return new Point3F(Center.X + Radius * Math.Cos(radians), Center.Y + Radius * Math.Sin(radians), Center.Z);
        }
    }

    public class Circle
    {
        public Point3F Center;
        public double Radius;

        public Circle(Point3F center, double radius)
        {
            Center = center;
            Radius = radius;
        }

        // Two half-circle arc segments, closed.
        public Polyline ToPolyline()
        {
            Polyline pl = new Arc(Center, Radius, 0, 360).ToPolyline();
            pl.Points.RemoveAt(2);
            pl.Closed = true;
            return pl;
        }
    }

    public class Spline
    {
        // Cubic Bezier spans: points 0, 3, 6, ... lie on the curve, the two between each pair are its handles.
        // A closed spline's last span runs back to point 0, which is not repeated.
        public Point3FArray ControlPoints;
        public bool Closed;

        public Spline(bool closed, params Point3F[] controlPoints)
        {
            Closed = closed;
            ControlPoints = new Point3FArray(controlPoints);
        }

        // Points on the curve, each span in steps whose chords stray no more than the tolerance from it.
        public Polyline ToPolyline(double tolerance)
        {
            Polyline result = new Polyline(Closed);
            int count = ControlPoints.Count;
            for (int s = 0; s + 3 <= (Closed ? count : count - 1); s += 3)
            {
                Point3F p0 = ControlPoints[s], p1 = ControlPoints[s + 1], p2 = ControlPoints[s + 2], p3 = ControlPoints[(s + 3) % count];
                // the chords of n equal steps stray at most 3/4 * (the largest second difference) / n^2
                double bend = Math.Max(SecondDifference(p0, p1, p2), SecondDifference(p1, p2, p3));
                int n = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(0.75 * bend / tolerance)));
                for (int k = 0; k < n; k++)
                {
                    double t = (double)k / n, u = 1 - t;
                    double w0 = u * u * u, w1 = 3 * u * u * t, w2 = 3 * u * t * t, w3 = t * t * t;
                    result.Points.Add(new PolylineItem(new Point3F(
                        w0 * p0.X + w1 * p1.X + w2 * p2.X + w3 * p3.X,
                        w0 * p0.Y + w1 * p1.Y + w2 * p2.Y + w3 * p3.Y,
                        w0 * p0.Z + w1 * p1.Z + w2 * p2.Z + w3 * p3.Z), 0));
                }
            }
            if (!Closed)
            {
                result.Points.Add(new PolylineItem(ControlPoints[count - 1], 0));
            }
            return result;
        }

        private static double SecondDifference(Point3F a, Point3F b, Point3F c)
        {
            double x = a.X - 2 * b.X + c.X, y = a.Y - 2 * b.Y + c.Y, z = a.Z - 2 * b.Z + c.Z;
            return Math.Sqrt(x * x + y * y + z * z);
        }
    }
}
