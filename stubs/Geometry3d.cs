// Stand-in for Tekla Structures (Tekla.Structures.Geometry3d): only the members that the plug-in
// calls, written from its callers.
using System;

namespace Tekla.Structures.Geometry3d
{
    /// <summary>
    /// A point in model coordinates, in millimetres.
    /// </summary>
    public class Point
    {
        public double X;
        public double Y;
        public double Z;

        public Point()
        {
        }

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    /// <summary>
    /// A direction, held the same way as a point.
    /// </summary>
    public class Vector : Point
    {
        public Vector(double x, double y, double z) : base(x, y, z)
        {
        }
    }

    /// <summary>
    /// An origin and the directions of its x and y axes.
    /// </summary>
    public class CoordinateSystem
    {
        public Point Origin;
        public Vector AxisX;
        public Vector AxisY;

        public CoordinateSystem(Point origin, Vector axisX, Vector axisY)
        {
            Origin = origin;
            AxisX = axisX;
            AxisY = axisY;
        }
    }

    public static class Distance
    {
        public static double PointToPoint(Point point1, Point point2)
        {
            double dx = point2.X - point1.X;
            double dy = point2.Y - point1.Y;
            double dz = point2.Z - point1.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }
}
