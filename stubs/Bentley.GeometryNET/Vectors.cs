// A stand-in for the outside geometry kernel's point, vector, angle and matrix value types
// (namespace Bentley.GeometryNET), written from the calls 011 makes; plain Euclidean math.
using System;

namespace Bentley.GeometryNET
{
    public struct DPoint3d
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public DPoint3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public static DPoint3d Zero { get { return new DPoint3d(0, 0, 0); } }

        public double Distance(DPoint3d other) { return Math.Sqrt(DistanceSquared(other)); }

        public double DistanceSquared(DPoint3d other)
        {
            double dx = other.X - X, dy = other.Y - Y, dz = other.Z - Z;
            return dx * dx + dy * dy + dz * dz;
        }

        /// <summary>p + s·v.</summary>
        public static DPoint3d Add(DPoint3d p, DVector3d v, double s)
        {
            return new DPoint3d(p.X + s * v.X, p.Y + s * v.Y, p.Z + s * v.Z);
        }

        public static bool operator ==(DPoint3d a, DPoint3d b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
        public static bool operator !=(DPoint3d a, DPoint3d b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is DPoint3d && this == (DPoint3d)obj; }
        public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17); }

        public static DPoint3d operator +(DPoint3d p, DVector3d v) { return new DPoint3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z); }
        public static DPoint3d operator -(DPoint3d p, DVector3d v) { return new DPoint3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z); }
        public static DVector3d operator -(DPoint3d a, DPoint3d b) { return new DVector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static DPoint3d operator +(DPoint3d a, DPoint3d b) { return new DPoint3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static DPoint3d operator *(DPoint3d p, double s) { return new DPoint3d(p.X * s, p.Y * s, p.Z * s); }

        public override string ToString() { return "(" + X + ", " + Y + ", " + Z + ")"; }
    }

    public struct DVector3d
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public DVector3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        /// <summary>The vector from one point to another (to − from).</summary>
        public DVector3d(DPoint3d from, DPoint3d to) { X = to.X - from.X; Y = to.Y - from.Y; Z = to.Z - from.Z; }

        public static DVector3d UnitZ { get { return new DVector3d(0, 0, 1); } }

        public double Magnitude { get { return Math.Sqrt(X * X + Y * Y + Z * Z); } }

        /// <summary>Makes the vector unit length and returns its former length.</summary>
        public double NormalizeInPlace()
        {
            double length = Magnitude;
            if (length > 0)
            {
                X /= length; Y /= length; Z /= length;
            }
            return length;
        }

        /// <summary>False, and the vector unchanged, when it has no length.</summary>
        public bool TryNormalizeInPlace()
        {
            if (Magnitude == 0)
                return false;
            NormalizeInPlace();
            return true;
        }

        public bool IsPerpendicularTo(DVector3d other)
        {
            double dot = X * other.X + Y * other.Y + Z * other.Z;
            return Math.Abs(dot) <= 1.0e-12 * Magnitude * other.Magnitude;
        }

        internal double DotProduct(DVector3d other) { return X * other.X + Y * other.Y + Z * other.Z; }
        internal double CrossProductXY(DVector3d other) { return X * other.Y - Y * other.X; }

        public static bool operator ==(DVector3d a, DVector3d b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
        public static bool operator !=(DVector3d a, DVector3d b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is DVector3d && this == (DVector3d)obj; }
        public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17); }

        public static DVector3d operator *(DVector3d v, double s) { return new DVector3d(v.X * s, v.Y * s, v.Z * s); }
        public static DVector3d operator +(DVector3d a, DVector3d b) { return new DVector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static DVector3d operator -(DVector3d a, DVector3d b) { return new DVector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }

        public override string ToString() { return "[" + X + ", " + Y + ", " + Z + "]"; }
    }

    /// <summary>An angle in radians, kept as given (no normalisation).</summary>
    public struct Angle
    {
        private readonly double m_radians;

        private Angle(double radians) { m_radians = radians; }

        public static Angle FromRadians(double radians) { return new Angle(radians); }

        public double Radians { get { return m_radians; } }

        public static Angle operator -(Angle a) { return new Angle(-a.m_radians); }

        public override string ToString() { return m_radians.ToString(); }
    }

    /// <summary>Plain 4×4 storage.</summary>
    public struct DMatrix4d
    {
        private double[] m_entries;

        internal DMatrix4d(double[] entries) { m_entries = entries; }

        public static DMatrix4d Zero { get { return new DMatrix4d(new double[16]); } }

        public static DMatrix4d Identity
        {
            get
            {
                double[] e = new double[16];
                e[0] = e[5] = e[10] = e[15] = 1;
                return new DMatrix4d(e);
            }
        }

        public double GetEntry(int row, int column)
        {
            return m_entries == null ? 0.0 : m_entries[4 * row + column];
        }
    }

    /// <summary>Affine transform: a 3×3 matrix Q and a translation T; t * p = Q·p + T.</summary>
    public struct DTransform3d
    {
        private readonly double[] m_q;
        private readonly DVector3d m_translation;

        /// <summary>Row-major 3×3 matrix, no translation.</summary>
        public DTransform3d(double qxx, double qxy, double qxz,
                            double qyx, double qyy, double qyz,
                            double qzx, double qzy, double qzz)
        {
            m_q = new[] { qxx, qxy, qxz, qyx, qyy, qyz, qzx, qzy, qzz };
            m_translation = new DVector3d(0, 0, 0);
        }

        private DTransform3d(double[] q, DVector3d translation)
        {
            m_q = q;
            m_translation = translation;
        }

        private static double[] IdentityMatrix() { return new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 }; }

        public static DTransform3d FromTranslation(DVector3d translation)
        {
            return new DTransform3d(IdentityMatrix(), translation);
        }

        /// <summary>Uniform scale about the origin.</summary>
        public static DTransform3d Scale(double scale)
        {
            return new DTransform3d(new double[] { scale, 0, 0, 0, scale, 0, 0, 0, scale }, new DVector3d(0, 0, 0));
        }

        /// <summary>Rotation by the angle about the axis through the point (right-hand rule, Rodrigues).</summary>
        public static DTransform3d FromRotationAroundLine(DPoint3d point, DVector3d axis, Angle angle)
        {
            DVector3d k = axis;
            k.NormalizeInPlace();
            double c = Math.Cos(angle.Radians), s = Math.Sin(angle.Radians), t = 1 - c;
            double[] q =
            {
                c + k.X * k.X * t,       k.X * k.Y * t - k.Z * s, k.X * k.Z * t + k.Y * s,
                k.Y * k.X * t + k.Z * s, c + k.Y * k.Y * t,       k.Y * k.Z * t - k.X * s,
                k.Z * k.X * t - k.Y * s, k.Z * k.Y * t + k.X * s, c + k.Z * k.Z * t,
            };
            // p' = Q(p - point) + point, so T = point - Q·point.
            DVector3d rotatedPoint = Multiply(q, new DVector3d(point.X, point.Y, point.Z));
            return new DTransform3d(q, new DVector3d(point.X - rotatedPoint.X, point.Y - rotatedPoint.Y, point.Z - rotatedPoint.Z));
        }

        private static DVector3d Multiply(double[] q, DVector3d v)
        {
            return new DVector3d(q[0] * v.X + q[1] * v.Y + q[2] * v.Z,
                                 q[3] * v.X + q[4] * v.Y + q[5] * v.Z,
                                 q[6] * v.X + q[7] * v.Y + q[8] * v.Z);
        }

        public static DPoint3d operator *(DTransform3d t, DPoint3d p)
        {
            DVector3d v = Multiply(t.m_q ?? IdentityMatrix(), new DVector3d(p.X, p.Y, p.Z));
            return new DPoint3d(v.X + t.m_translation.X, v.Y + t.m_translation.Y, v.Z + t.m_translation.Z);
        }

        public static DVector3d operator *(DTransform3d t, DVector3d v)
        {
            return Multiply(t.m_q ?? IdentityMatrix(), v);
        }
    }

    public static class Geometry
    {
        /// <summary>
        /// Solves a00·x + a01·y = b0, a10·x + a11·y = b1 by Cramer's rule. False (x = y = 0) when
        /// the determinant is negligible against the coefficients.
        /// </summary>
        public static bool Solve2x2(out double x, out double y, double a00, double a01, double a10, double a11, double b0, double b1)
        {
            double det = a00 * a11 - a01 * a10;
            double scale = Math.Abs(a00 * a11) + Math.Abs(a01 * a10);
            if (scale == 0 || Math.Abs(det) <= 1.0e-12 * scale)
            {
                x = 0;
                y = 0;
                return false;
            }
            x = (b0 * a11 - a01 * b1) / det;
            y = (a00 * b1 - b0 * a10) / det;
            return true;
        }
    }
}

namespace Bentley.GeometryNET.Common
{
    internal static class NamespaceMarker { }
}

namespace Bentley.GeometryNET.Structs
{
    internal static class NamespaceMarker { }
}
