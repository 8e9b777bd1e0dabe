// A stand-in for the outside geometry kernel's segment, ellipse and range value types
// (namespace Bentley.GeometryNET), written from the calls 011 makes. Everything lies in the XY plane.
using System;
using System.Collections.Generic;

namespace Bentley.GeometryNET
{
    public struct DSegment3d
    {
        public DPoint3d StartPoint { get; set; }
        public DPoint3d EndPoint { get; set; }

        public DSegment3d(DPoint3d start, DPoint3d end) { StartPoint = start; EndPoint = end; }

        public DSegment3d(double x0, double y0, double x1, double y1)
        {
            StartPoint = new DPoint3d(x0, y0, 0);
            EndPoint = new DPoint3d(x1, y1, 0);
        }

        public double Length { get { return StartPoint.Distance(EndPoint); } }

        public DPoint3d PointAtFraction(double fraction)
        {
            return DPoint3d.Add(StartPoint, EndPoint - StartPoint, fraction);
        }

        public DPoint3d PointAtFraction(double fraction, out DVector3d tangent)
        {
            tangent = EndPoint - StartPoint;
            return PointAtFraction(fraction);
        }

        /// <summary>
        /// Projection of the point on the line. With restrictToSegment the fraction is clamped to
        /// [0, 1] (the nearer end); otherwise it runs along the infinite line. False for a
        /// zero-length segment (fraction 0, the start point).
        /// </summary>
        public bool ClosestFractionAndPointXY(DPoint3d point, bool restrictToSegment, out double fraction, out DPoint3d closestPoint)
        {
            DVector3d d = EndPoint - StartPoint;
            d.Z = 0;
            double dd = d.X * d.X + d.Y * d.Y;
            if (dd == 0)
            {
                fraction = 0;
                closestPoint = StartPoint;
                return false;
            }
            fraction = ((point.X - StartPoint.X) * d.X + (point.Y - StartPoint.Y) * d.Y) / dd;
            if (restrictToSegment)
                fraction = Math.Max(0.0, Math.Min(1.0, fraction));
            closestPoint = PointAtFraction(fraction);
            return true;
        }
    }

    /// <summary>
    /// Elliptic arc P(θ) = C + U·cos θ + V·sin θ, θ from StartAngle over SweepAngle.
    /// </summary>
    public struct DEllipse3d
    {
        public DPoint3d Center { get; set; }
        public DVector3d Vector0 { get; set; }
        public DVector3d Vector90 { get; set; }
        public Angle StartAngle { get; set; }
        public Angle SweepAngle { get; set; }

        public DEllipse3d(DPoint3d center, DVector3d vector0, DVector3d vector90)
        {
            Center = center;
            Vector0 = vector0;
            Vector90 = vector90;
            StartAngle = Angle.FromRadians(0);
            SweepAngle = Angle.FromRadians(2 * Math.PI);
        }

        public static DEllipse3d FromCenterRadiusXY(DPoint3d center, double radius)
        {
            return new DEllipse3d(center, new DVector3d(radius, 0, 0), new DVector3d(0, radius, 0));
        }

        public DPoint3d PointAtAngle(Angle angle)
        {
            return PointAtRadians(angle.Radians);
        }

        public DPoint3d PointAtAngle(Angle angle, out DVector3d tangent)
        {
            tangent = DerivativeAtRadians(angle.Radians);
            return PointAtRadians(angle.Radians);
        }

        public Angle AngleAtFraction(double fraction)
        {
            return Angle.FromRadians(StartAngle.Radians + fraction * SweepAngle.Radians);
        }

        public DPoint3d PointAtFraction(double fraction)
        {
            return PointAtRadians(AngleAtFraction(fraction).Radians);
        }

        /// <summary>The tangent is the derivative with respect to the fraction.</summary>
        public DPoint3d PointAtFraction(double fraction, out DVector3d tangent)
        {
            double theta = AngleAtFraction(fraction).Radians;
            tangent = DerivativeAtRadians(theta) * SweepAngle.Radians;
            return PointAtRadians(theta);
        }

        internal DPoint3d PointAtRadians(double theta)
        {
            double c = Math.Cos(theta), s = Math.Sin(theta);
            return new DPoint3d(Center.X + Vector0.X * c + Vector90.X * s,
                                Center.Y + Vector0.Y * c + Vector90.Y * s,
                                Center.Z + Vector0.Z * c + Vector90.Z * s);
        }

        internal DVector3d DerivativeAtRadians(double theta)
        {
            double c = Math.Cos(theta), s = Math.Sin(theta);
            return new DVector3d(-Vector0.X * s + Vector90.X * c,
                                 -Vector0.Y * s + Vector90.Y * c,
                                 -Vector0.Z * s + Vector90.Z * c);
        }

        public double ArcLength()
        {
            double sweep = SweepAngle.Radians;
            if (IsCircular())
                return Math.Abs(sweep) * Vector0.Magnitude;
            double total = 0;
            DEllipse3d self = this;
            Quadrature.Integrate(StartAngle.Radians, sweep, theta => self.DerivativeAtRadians(theta).Magnitude, ref total);
            return Math.Abs(total);
        }

        public bool IsCircular()
        {
            double r0 = Vector0.Magnitude, r90 = Vector90.Magnitude;
            double tolerance = 1.0e-10 * Math.Max(r0, r90);
            return Math.Abs(r0 - r90) <= tolerance && Math.Abs(Vector0.DotProduct(Vector90)) <= tolerance * Math.Max(r0, r90);
        }

        /// <summary>U × V, not normalised.</summary>
        public DVector3d RawNormal
        {
            get
            {
                DVector3d u = Vector0, v = Vector90;
                return new DVector3d(u.Y * v.Z - u.Z * v.Y, u.Z * v.X - u.X * v.Z, u.X * v.Y - u.Y * v.X);
            }
        }

        public void ReverseInPlace()
        {
            StartAngle = Angle.FromRadians(StartAngle.Radians + SweepAngle.Radians);
            SweepAngle = Angle.FromRadians(-SweepAngle.Radians);
        }

        /// <summary>
        /// Ellipse-frame coordinates (a, b) of a point: P = C + a·U + b·V in XY. False when U and V
        /// are parallel.
        /// </summary>
        internal bool LocalCoordinatesXY(DPoint3d point, out double a, out double b)
        {
            return Geometry.Solve2x2(out a, out b, Vector0.X, Vector90.X, Vector0.Y, Vector90.Y,
                point.X - Center.X, point.Y - Center.Y);
        }

        /// <summary>Fraction of the angle θ, taking the 2π branch nearest the arc.</summary>
        internal double FractionOfRadians(double theta)
        {
            double start = StartAngle.Radians, sweep = SweepAngle.Radians;
            if (sweep == 0)
                return 0;
            double delta = (theta - start) * Math.Sign(sweep);   // measured in the sweep's direction
            delta = delta - 2 * Math.PI * Math.Floor(delta / (2 * Math.PI));   // in [0, 2π)
            double span = Math.Abs(sweep);
            if (delta > span)
            {
                // Outside the arc: choose the nearer end, past the end or before the start.
                double past = delta - span, before = 2 * Math.PI - delta;
                if (before < past)
                    delta -= 2 * Math.PI;
            }
            return delta / span;
        }

        /// <summary>
        /// Closest point on the ellipse in XY. With restrictToArc the answer stays on the arc (the
        /// nearer end when the free minimum falls outside); otherwise the whole ellipse is searched
        /// and the fraction is on the nearest 2π branch.
        /// </summary>
        public bool ClosestFractionAndPointXY(DPoint3d point, bool restrictToArc, out double fraction, out DPoint3d closestPoint)
        {
            double theta = ClosestRadiansXY(point);
            fraction = FractionOfRadians(theta);
            if (restrictToArc && (fraction < 0 || fraction > 1))
            {
                DPoint3d start = PointAtFraction(0), end = PointAtFraction(1);
                fraction = DistanceXY(start, point) <= DistanceXY(end, point) ? 0.0 : 1.0;
            }
            closestPoint = PointAtFraction(fraction);
            return true;
        }

        private static double DistanceXY(DPoint3d a, DPoint3d b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        private double ClosestRadiansXY(DPoint3d point)
        {
            if (IsCircular())
            {
                double a, b;
                if (!LocalCoordinatesXY(point, out a, out b) || (a == 0 && b == 0))
                    return StartAngle.Radians;
                return Math.Atan2(b, a);
            }

            // Sample, then refine with Newton on g(θ) = (P − p)·P′ = 0.
            const int samples = 72;
            double best = 0, bestDistance = double.MaxValue;
            for (int i = 0; i < samples; i++)
            {
                double t = 2 * Math.PI * i / samples;
                double d = DistanceXY(PointAtRadians(t), point);
                if (d < bestDistance)
                {
                    bestDistance = d;
                    best = t;
                }
            }
            for (int iteration = 0; iteration < 50; iteration++)
            {
                DVector3d r = PointAtRadians(best) - point;
                DVector3d d1 = DerivativeAtRadians(best);
                DVector3d d2 = PointAtRadians(best) - Center;   // P″ = −(P − C)
                double g = r.X * d1.X + r.Y * d1.Y;
                double dg = d1.X * d1.X + d1.Y * d1.Y - (r.X * d2.X + r.Y * d2.Y);
                if (dg <= 0)
                    break;
                double step = g / dg;
                best -= step;
                if (Math.Abs(step) < 1.0e-15)
                    break;
            }
            return best;
        }

        /// <summary>
        /// Intersections of the ellipse with the segment in XY. Roots are kept when they lie on the
        /// arc (or extendEllipse) and on the segment (or extendSegment). The four lists are filled in
        /// step. False when the segment has no length or the ellipse is degenerate.
        /// </summary>
        public static bool IntersectXY(DEllipse3d ellipse, bool extendEllipse, DSegment3d segment, bool extendSegment,
            IList<double> ellipseFractions, IList<DPoint3d> ellipsePoints, IList<double> segmentFractions, IList<DPoint3d> segmentPoints)
        {
            double a0, b0, a1, b1;
            if (!ellipse.LocalCoordinatesXY(segment.StartPoint, out a0, out b0)
                || !ellipse.LocalCoordinatesXY(segment.EndPoint, out a1, out b1))
                return false;
            double da = a1 - a0, db = b1 - b0;
            // (a0 + t·da)² + (b0 + t·db)² = 1
            double qa = da * da + db * db, qb = 2 * (a0 * da + b0 * db), qc = a0 * a0 + b0 * b0 - 1;
            if (qa == 0)
                return false;
            double disc = qb * qb - 4 * qa * qc;
            List<double> roots = new List<double>();
            if (disc >= -1.0e-14 * qb * qb && disc <= 1.0e-14 * qb * qb)
                roots.Add(-qb / (2 * qa));
            else if (disc > 0)
            {
                double sq = Math.Sqrt(disc);
                double q = -0.5 * (qb + Math.Sign(qb == 0 ? 1 : qb) * sq);
                double t0 = q / qa, t1 = q != 0 ? qc / q : -t0;
                roots.Add(Math.Min(t0, t1));
                roots.Add(Math.Max(t0, t1));
            }
            foreach (double t in roots)
            {
                double theta = Math.Atan2(b0 + t * db, a0 + t * da);
                double f = ellipse.FractionOfRadians(theta);
                if (!extendEllipse && (f < -Tolerance.Fraction || f > 1 + Tolerance.Fraction))
                    continue;
                if (!extendSegment && (t < -Tolerance.Fraction || t > 1 + Tolerance.Fraction))
                    continue;
                ellipseFractions.Add(f);
                ellipsePoints.Add(ellipse.PointAtRadians(theta));
                segmentFractions.Add(t);
                segmentPoints.Add(segment.PointAtFraction(t));
            }
            return true;
        }
    }

    public struct DRange3d
    {
        public DPoint3d Low { get; set; }
        public DPoint3d High { get; set; }

        public static DRange3d NullRange
        {
            get
            {
                return new DRange3d
                {
                    Low = new DPoint3d(double.MaxValue, double.MaxValue, double.MaxValue),
                    High = new DPoint3d(-double.MaxValue, -double.MaxValue, -double.MaxValue),
                };
            }
        }

        public static DRange3d FromPoints(DPoint3d a, DPoint3d b)
        {
            DRange3d range = NullRange;
            range.Extend(a);
            range.Extend(b);
            return range;
        }

        /// <summary>The exact box of the arc: its ends and the axis extremes inside the sweep.</summary>
        public static DRange3d FromEllipse(DEllipse3d ellipse)
        {
            DRange3d range = NullRange;
            range.Extend(ellipse.PointAtFraction(0));
            range.Extend(ellipse.PointAtFraction(1));
            double[] axisAngles =
            {
                Math.Atan2(ellipse.Vector90.X, ellipse.Vector0.X),
                Math.Atan2(ellipse.Vector90.Y, ellipse.Vector0.Y),
            };
            foreach (double axisAngle in axisAngles)
            {
                for (int k = 0; k < 2; k++)
                {
                    double theta = axisAngle + k * Math.PI;
                    double f = ellipse.FractionOfRadians(theta);
                    if (f >= 0 && f <= 1)
                        range.Extend(ellipse.PointAtRadians(theta));
                }
            }
            return range;
        }

        private void Extend(DPoint3d p)
        {
            ExtendX(p.X);
            ExtendY(p.Y);
            ExtendZ(p.Z);
        }

        public double XSize { get { return High.X - Low.X; } }
        public double YSize { get { return High.Y - Low.Y; } }

        /// <summary>Widens the range on x to include the value.</summary>
        public void ExtendX(double x)
        {
            Low = new DPoint3d(Math.Min(Low.X, x), Low.Y, Low.Z);
            High = new DPoint3d(Math.Max(High.X, x), High.Y, High.Z);
        }

        public void ExtendY(double y)
        {
            Low = new DPoint3d(Low.X, Math.Min(Low.Y, y), Low.Z);
            High = new DPoint3d(High.X, Math.Max(High.Y, y), High.Z);
        }

        public void ExtendZ(double z)
        {
            Low = new DPoint3d(Low.X, Low.Y, Math.Min(Low.Z, z));
            High = new DPoint3d(High.X, High.Y, Math.Max(High.Z, z));
        }

        public bool ContainsXY(DPoint3d point)
        {
            return point.X >= Low.X && point.X <= High.X && point.Y >= Low.Y && point.Y <= High.Y;
        }

        public bool ContainsXY(DRange3d other)
        {
            return other.Low.X >= Low.X && other.High.X <= High.X && other.Low.Y >= Low.Y && other.High.Y <= High.Y;
        }
    }

    /// <summary>Tolerances shared by the stand-in.</summary>
    internal static class Tolerance
    {
        /// <summary>Slack on a fraction when deciding whether it lies on a curve.</summary>
        public const double Fraction = 1.0e-10;

        /// <summary>Relative distance tolerance; multiplied by the size of the geometry.</summary>
        public const double Relative = 1.0e-9;
    }

    /// <summary>Gauss–Legendre quadrature on pieces of at most 45°.</summary>
    internal static class Quadrature
    {
        private static readonly double[] s_nodes =
        {
            -0.9324695142031521, -0.6612093864662645, -0.2386191860831969,
             0.2386191860831969,  0.6612093864662645,  0.9324695142031521,
        };
        private static readonly double[] s_weights =
        {
            0.1713244923791704, 0.3607615730481386, 0.4679139345726910,
            0.4679139345726910, 0.3607615730481386, 0.1713244923791704,
        };

        /// <summary>Adds ∫ f(θ) dθ from start over sweep (signed) to total.</summary>
        public static void Integrate(double start, double sweep, Func<double, double> f, ref double total)
        {
            int pieces = Math.Max(1, (int)Math.Ceiling(Math.Abs(sweep) / (Math.PI / 4)));
            double h = sweep / pieces;
            for (int piece = 0; piece < pieces; piece++)
            {
                double mid = start + (piece + 0.5) * h;
                for (int i = 0; i < s_nodes.Length; i++)
                    total += 0.5 * h * s_weights[i] * f(mid + 0.5 * h * s_nodes[i]);
            }
        }
    }
}
