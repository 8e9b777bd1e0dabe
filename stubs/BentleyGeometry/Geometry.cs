// Stand-in for the outside geometry library (namespace Bentley.Geometry): the point, vector, segment, plane,
// transform and angle value types with the members the link plug-in calls, and their math.
using System;

namespace Bentley.Geometry
{
    public struct Angle
    {
        internal Angle(double radians) : this() { Radians = radians; }

        public double Radians { get; set; }

        public double Degrees
        {
            get { return Radians * 180.0 / Math.PI; }
            set { Radians = value * Math.PI / 180.0; }
        }

        public double Cos { get { return Math.Cos(Radians); } }

        // To [0, 2pi).
        public Angle NormalizeToPositive()
        {
            double r = Radians % (2.0 * Math.PI);
            if (r < 0)
                r += 2.0 * Math.PI;
            return new Angle(r);
        }
    }

    public struct DPoint2d
    {
        public DPoint2d(double x, double y) : this() { X = x; Y = y; }

        // Drops z.
        public DPoint2d(ref DPoint3d point) : this(point.X, point.Y) { }

        public double X { get; set; }
        public double Y { get; set; }

        // The library spells the coordinates both ways; both name the same values.
        public double x { get { return X; } set { X = value; } }
        public double y { get { return Y; } set { Y = value; } }

        public double Distance(ref DPoint2d other)
        {
            double dx = other.X - X, dy = other.Y - Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }

    public struct DPoint3d
    {
        public DPoint3d(double x, double y, double z) : this() { X = x; Y = y; Z = z; }

        public DPoint3d(double x, double y) : this(x, y, 0.0) { }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public double x { get { return X; } set { X = value; } }
        public double y { get { return Y; } set { Y = value; } }
        public double z { get { return Z; } set { Z = value; } }

        public double Distance(ref DPoint3d other)
        {
            double dx = other.X - X, dy = other.Y - Y, dz = other.Z - Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public static explicit operator DPoint3d(DVector3d v) { return new DPoint3d(v.X, v.Y, v.Z); }
    }

    public struct DVector3d
    {
        const double ParallelTolerance = 1e-10;

        public DVector3d(double x, double y, double z) : this() { X = x; Y = y; Z = z; }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public double Magnitude { get { return Math.Sqrt(X * X + Y * Y + Z * Z); } }

        internal double DotProduct(ref DVector3d other) { return X * other.X + Y * other.Y + Z * other.Z; }

        internal DVector3d CrossProduct(ref DVector3d other)
        {
            return new DVector3d(Y * other.Z - Z * other.Y, Z * other.X - X * other.Z, X * other.Y - Y * other.X);
        }

        // Unsigned angle, 0..pi.
        public Angle AngleTo(ref DVector3d other)
        {
            DVector3d cross = CrossProduct(ref other);
            return new Angle(Math.Atan2(cross.Magnitude, DotProduct(ref other)));
        }

        // Signed angle from this vector to the other in the XY plane, -pi..pi.
        public Angle AngleToXY(ref DVector3d other)
        {
            double cross = X * other.Y - Y * other.X;
            double dot = X * other.X + Y * other.Y;
            return new Angle(Math.Atan2(cross, dot));
        }

        public bool IsParallelOrOppositeTo(ref DVector3d other)
        {
            double a = Magnitude, b = other.Magnitude;
            if (a == 0.0 || b == 0.0)
                return false;
            return CrossProduct(ref other).Magnitude <= ParallelTolerance * a * b;
        }

        public bool IsParallelTo(ref DVector3d other)
        {
            return IsParallelOrOppositeTo(ref other) && DotProduct(ref other) > 0.0;
        }

        // Rotates in place about the Z axis.
        public void RotateXY(Angle angle)
        {
            double c = Math.Cos(angle.Radians), s = Math.Sin(angle.Radians);
            double x = X * c - Y * s;
            Y = X * s + Y * c;
            X = x;
        }

        public void ScaleInPlace(double scale) { X *= scale; Y *= scale; Z *= scale; }

        public void NegateInPlace() { X = -X; Y = -Y; Z = -Z; }
    }

    public struct DSegment3d
    {
        public DSegment3d(ref DPoint3d start, ref DPoint3d end) : this() { StartPoint = start; EndPoint = end; }

        public DSegment3d(double x0, double y0, double z0, double x1, double y1, double z1) : this()
        {
            StartPoint = new DPoint3d(x0, y0, z0);
            EndPoint = new DPoint3d(x1, y1, z1);
        }

        public DPoint3d StartPoint { get; set; }
        public DPoint3d EndPoint { get; set; }

        public double Length
        {
            get { DPoint3d s = StartPoint, e = EndPoint; return s.Distance(ref e); }
        }

        internal DPoint3d PointAtFraction(double fraction)
        {
            DPoint3d s = StartPoint, e = EndPoint;
            return new DPoint3d(s.X + fraction * (e.X - s.X), s.Y + fraction * (e.Y - s.Y), s.Z + fraction * (e.Z - s.Z));
        }

        // Orthogonal projection on the segment's line; the fraction is clamped to [0, 1] unless extend.
        public void ClosestFractionAndPoint(ref DPoint3d spacePoint, bool extend, out double fraction, out DPoint3d closestPoint)
        {
            DPoint3d s = StartPoint, e = EndPoint;
            double dx = e.X - s.X, dy = e.Y - s.Y, dz = e.Z - s.Z;
            double len2 = dx * dx + dy * dy + dz * dz;
            fraction = len2 == 0.0 ? 0.0 : ((spacePoint.X - s.X) * dx + (spacePoint.Y - s.Y) * dy + (spacePoint.Z - s.Z) * dz) / len2;
            if (!extend)
                fraction = Math.Max(0.0, Math.Min(1.0, fraction));
            closestPoint = PointAtFraction(fraction);
        }

        // Intersection of the two unbounded lines in XY; false when they are parallel. The points are taken at the fractions in 3-D.
        public static bool IntersectXY(ref DSegment3d segmentA, ref DSegment3d segmentB, out double fractionA, out DPoint3d pointA, out double fractionB, out DPoint3d pointB)
        {
            DPoint3d a0 = segmentA.StartPoint, a1 = segmentA.EndPoint, b0 = segmentB.StartPoint, b1 = segmentB.EndPoint;
            double ux = a1.X - a0.X, uy = a1.Y - a0.Y, vx = b1.X - b0.X, vy = b1.Y - b0.Y;
            double det = ux * vy - uy * vx;
            double scale = Math.Sqrt((ux * ux + uy * uy) * (vx * vx + vy * vy));
            if (scale == 0.0 || Math.Abs(det) <= 1e-12 * scale)
            {
                fractionA = fractionB = 0.0;
                pointA = a0;
                pointB = b0;
                return false;
            }
            double wx = b0.X - a0.X, wy = b0.Y - a0.Y;
            fractionA = (wx * vy - wy * vx) / det;
            fractionB = (wx * uy - wy * ux) / det;
            pointA = segmentA.PointAtFraction(fractionA);
            pointB = segmentB.PointAtFraction(fractionB);
            return true;
        }
    }

    // Affine transform: rows of a 3x4 matrix.
    public struct DTransform3d
    {
        double[] m;

        internal DTransform3d(double[] matrix) { m = matrix; }

        public void Multiply(ref DPoint3d outPoint, ref DPoint3d inPoint)
        {
            double[] t = m ?? new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0 };
            double x = inPoint.X, y = inPoint.Y, z = inPoint.Z;
            outPoint = new DPoint3d(t[0] * x + t[1] * y + t[2] * z + t[3], t[4] * x + t[5] * y + t[6] * z + t[7], t[8] * x + t[9] * y + t[10] * z + t[11]);
        }
    }

    public struct DPlane3d
    {
        public DPlane3d(ref DPoint3d origin, ref DVector3d normal) : this() { Origin = origin; Normal = normal; }

        public DPlane3d(double ox, double oy, double oz, double nx, double ny, double nz) : this()
        {
            Origin = new DPoint3d(ox, oy, oz);
            Normal = new DVector3d(nx, ny, nz);
        }

        internal DPoint3d Origin { get; set; }
        internal DVector3d Normal { get; set; }

        DVector3d UnitNormal
        {
            get { DVector3d n = Normal; double m = n.Magnitude; if (m > 0) n.ScaleInPlace(1.0 / m); return n; }
        }

        public void ClosestPoint(ref DPoint3d point, out DPoint3d closest)
        {
            DVector3d n = UnitNormal;
            DPoint3d o = Origin;
            double d = (point.X - o.X) * n.X + (point.Y - o.Y) * n.Y + (point.Z - o.Z) * n.Z;
            closest = new DPoint3d(point.X - d * n.X, point.Y - d * n.Y, point.Z - d * n.Z);
        }

        // Frame with Z along the normal and the origin at the plane's origin. X is horizontal (global Z x normal) and
        // Y = normal x X, so Y points upward in a vertical plane; in a horizontal plane X is the global X axis.
        public void GetTransforms(out DTransform3d localToWorld, out DTransform3d worldToLocal)
        {
            DVector3d z = UnitNormal;
            DVector3d up = new DVector3d(0, 0, 1);
            DVector3d x = up.CrossProduct(ref z);
            if (x.Magnitude < 1e-9)
                x = new DVector3d(1, 0, 0);
            x.ScaleInPlace(1.0 / x.Magnitude);
            DVector3d y = z.CrossProduct(ref x);
            DPoint3d o = Origin;
            localToWorld = new DTransform3d(new[] { x.X, y.X, z.X, o.X, x.Y, y.Y, z.Y, o.Y, x.Z, y.Z, z.Z, o.Z });
            worldToLocal = new DTransform3d(new[] {
                x.X, x.Y, x.Z, -(x.X * o.X + x.Y * o.Y + x.Z * o.Z),
                y.X, y.Y, y.Z, -(y.X * o.X + y.Y * o.Y + y.Z * o.Z),
                z.X, z.Y, z.Z, -(z.X * o.X + z.Y * o.Y + z.Z * o.Z) });
        }

        // Intersection of the segment's unbounded line with the plane; false when they are parallel.
        public static bool Intersect(ref DPlane3d plane, ref DSegment3d segment, ref double fraction, ref DPoint3d point)
        {
            DVector3d n = plane.Normal;
            DPoint3d s = segment.StartPoint, e = segment.EndPoint, o = plane.Origin;
            double denom = (e.X - s.X) * n.X + (e.Y - s.Y) * n.Y + (e.Z - s.Z) * n.Z;
            if (Math.Abs(denom) <= 1e-14 * Math.Max(1.0, n.Magnitude * segment.Length))
                return false;
            fraction = ((o.X - s.X) * n.X + (o.Y - s.Y) * n.Y + (o.Z - s.Z) * n.Z) / denom;
            point = segment.PointAtFraction(fraction);
            return true;
        }
    }
}
