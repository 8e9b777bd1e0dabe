// A stand-in for the outside geometry kernel's curve/curve intersection in XY (CurveCurve,
// PartialCurveDetail; namespace Bentley.GeometryNET), written from the calls 011 makes. Lines,
// line strings, arcs and child vectors; crossings and overlaps, with fractions along the whole
// primitives passed in.
using System;
using System.Collections.Generic;

namespace Bentley.GeometryNET
{
    public class PartialCurveDetail
    {
        public CurvePrimitive ParentCurve { get; internal set; }
        public double Fraction0 { get; internal set; }
        public double Fraction1 { get; internal set; }
    }

    public static class CurveCurve
    {
        /// <summary>
        /// One intersection: a crossing (A0 = A1, B0 = B1) or an overlap. B0 is at the point of A0.
        /// </summary>
        internal struct Hit
        {
            public double A0, A1, B0, B1;
            public bool IsOverlap;
        }

        /// <summary>
        /// Fills the two vectors in step: entry i of curvesA (a partial curve of primitiveA) pairs
        /// with entry i of curvesB (of primitiveB). The matrix is not used (011 passes the identity).
        /// </summary>
        public static void IntersectionsXY(CurveVector curvesA, CurveVector curvesB, CurvePrimitive primitiveA, CurvePrimitive primitiveB, DMatrix4d worldToLocal)
        {
            // Only the lines and arcs that Pieces yields are intersected here, so other kinds,
            // such as B-spline curves, give no hits; the library intersects those too.
            foreach (Hit hit in Intersect(primitiveA, primitiveB))
            {
                curvesA.Add(CurvePrimitive.CreatePartialCurve(primitiveA, hit.A0, hit.A1, 0));
                curvesB.Add(CurvePrimitive.CreatePartialCurve(primitiveB, hit.B0, hit.B1, 0));
            }
        }

        public static bool IsSinglePointPair(CurveVector curvesA, CurveVector curvesB, uint index,
            out double fractionA, out DPoint3d pointA, out double fractionB, out DPoint3d pointB)
        {
            fractionA = fractionB = 0;
            pointA = pointB = DPoint3d.Zero;
            CurvePrimitive a = Entry(curvesA, index), b = Entry(curvesB, index);
            if (a == null || b == null || a.PartialFraction0 != a.PartialFraction1)
                return false;
            fractionA = a.PartialFraction0;
            fractionB = b.PartialFraction0;
            a.PartialParent.FractionToPoint(fractionA, out pointA);
            b.PartialParent.FractionToPoint(fractionB, out pointB);
            return true;
        }

        public static bool IsPartialCurveDetailPair(CurveVector curvesA, CurveVector curvesB, uint index,
            out PartialCurveDetail detailA, out PartialCurveDetail detailB)
        {
            detailA = detailB = null;
            CurvePrimitive a = Entry(curvesA, index), b = Entry(curvesB, index);
            if (a == null || b == null || a.PartialFraction0 == a.PartialFraction1)
                return false;
            detailA = new PartialCurveDetail { ParentCurve = a.PartialParent, Fraction0 = a.PartialFraction0, Fraction1 = a.PartialFraction1 };
            detailB = new PartialCurveDetail { ParentCurve = b.PartialParent, Fraction0 = b.PartialFraction0, Fraction1 = b.PartialFraction1 };
            return true;
        }

        private static CurvePrimitive Entry(CurveVector vector, uint index)
        {
            if (vector == null || index >= vector.Count)
                return null;
            CurvePrimitive entry = vector.GetAt((int)index);
            return entry.GetCurvePrimitiveType() == CurvePrimitive.CurvePrimitiveType.PartialCurve ? entry : null;
        }

        /// <summary>All crossings and overlaps of two primitives, fractions along each whole primitive.</summary>
        internal static List<Hit> Intersect(CurvePrimitive primitiveA, CurvePrimitive primitiveB)
        {
            List<CurvePrimitive.Piece> piecesA = primitiveA.Pieces();
            List<CurvePrimitive.Piece> piecesB = primitiveB.Pieces();
            double size = Math.Max(Size(piecesA), Size(piecesB));
            double tolerance = Tolerance.Relative * Math.Max(size, 1.0e-300);

            List<Hit> overlaps = new List<Hit>();
            List<Hit> crossings = new List<Hit>();
            DRange3d[] rangesB = new DRange3d[piecesB.Count];
            for (int j = 0; j < piecesB.Count; j++)
                rangesB[j] = RangeOf(piecesB[j].Primitive, tolerance);
            foreach (CurvePrimitive.Piece pa in piecesA)
            {
                DRange3d rangeA = RangeOf(pa.Primitive, tolerance);
                for (int j = 0; j < piecesB.Count; j++)
                {
                    CurvePrimitive.Piece pb = piecesB[j];
                    DRange3d rangeB = rangesB[j];
                    if (rangeA.Low.X > rangeB.High.X || rangeB.Low.X > rangeA.High.X || rangeA.Low.Y > rangeB.High.Y || rangeB.Low.Y > rangeA.High.Y)
                        continue;
                    foreach (Hit local in IntersectSimple(pa.Primitive, pb.Primitive, tolerance))
                    {
                        Hit hit = new Hit
                        {
                            A0 = Map(pa, local.A0), A1 = Map(pa, local.A1),
                            B0 = Map(pb, local.B0), B1 = Map(pb, local.B1),
                            IsOverlap = local.IsOverlap,
                        };
                        (hit.IsOverlap ? overlaps : crossings).Add(hit);
                    }
                }
            }

            // Overlaps that continue across a vertex are joined into one.
            overlaps.Sort((x, y) => Math.Min(x.A0, x.A1).CompareTo(Math.Min(y.A0, y.A1)));
            List<Hit> joined = new List<Hit>();
            foreach (Hit hit in overlaps)
            {
                if (joined.Count > 0)
                {
                    Hit last = joined[joined.Count - 1];
                    if (Math.Abs(last.A1 - hit.A0) <= Tolerance.Fraction * 10 && Math.Abs(last.B1 - hit.B0) <= Tolerance.Fraction * 10)
                    {
                        last.A1 = hit.A1;
                        last.B1 = hit.B1;
                        joined[joined.Count - 1] = last;
                        continue;
                    }
                }
                joined.Add(hit);
            }

            List<Hit> result = new List<Hit>(joined);
            foreach (Hit hit in crossings)
            {
                DPoint3d point;
                primitiveA.FractionToPoint(hit.A0, out point);
                bool duplicate = false;
                foreach (Hit other in result)
                {
                    if (other.IsOverlap)
                    {
                        if (hit.A0 >= Math.Min(other.A0, other.A1) - Tolerance.Fraction && hit.A0 <= Math.Max(other.A0, other.A1) + Tolerance.Fraction)
                            duplicate = true;
                    }
                    else
                    {
                        DPoint3d otherPoint;
                        primitiveA.FractionToPoint(other.A0, out otherPoint);
                        if (point.Distance(otherPoint) <= tolerance)
                            duplicate = true;
                    }
                    if (duplicate)
                        break;
                }
                if (!duplicate)
                    result.Add(hit);
            }
            result.Sort((x, y) => x.A0.CompareTo(y.A0));
            return result;
        }

        /// <summary>The box of a line or arc, widened by the tolerance.</summary>
        private static DRange3d RangeOf(CurvePrimitive simple, double tolerance)
        {
            DSegment3d segment;
            DEllipse3d ellipse;
            DRange3d range = simple.TryGetLine(out segment) ? DRange3d.FromPoints(segment.StartPoint, segment.EndPoint)
                : simple.TryGetArc(out ellipse) ? DRange3d.FromEllipse(ellipse) : DRange3d.NullRange;
            range.ExtendX(range.Low.X - tolerance); range.ExtendX(range.High.X + tolerance);
            range.ExtendY(range.Low.Y - tolerance); range.ExtendY(range.High.Y + tolerance);
            return range;
        }

        private static double Map(CurvePrimitive.Piece piece, double local)
        {
            return piece.Fraction0 + local * (piece.Fraction1 - piece.Fraction0);
        }

        internal static double Size(List<CurvePrimitive.Piece> pieces)
        {
            double size = 0;
            foreach (CurvePrimitive.Piece piece in pieces)
            {
                DPoint3d p0, p1;
                piece.Primitive.FractionToPoint(0, out p0);
                piece.Primitive.FractionToPoint(1, out p1);
                size = Math.Max(size, Math.Max(Math.Max(Math.Abs(p0.X), Math.Abs(p0.Y)), Math.Max(Math.Abs(p1.X), Math.Abs(p1.Y))));
                DEllipse3d e;
                if (piece.Primitive.TryGetArc(out e))
                    size = Math.Max(size, Math.Max(Math.Abs(e.Center.X), Math.Abs(e.Center.Y)) + Math.Max(e.Vector0.Magnitude, e.Vector90.Magnitude));
            }
            return size;
        }

        /// <summary>Intersections of two lines or arcs, fractions local to each.</summary>
        private static List<Hit> IntersectSimple(CurvePrimitive a, CurvePrimitive b, double tolerance)
        {
            DSegment3d sa, sb;
            DEllipse3d ea, eb;
            bool aIsLine = a.TryGetLine(out sa), bIsLine = b.TryGetLine(out sb);
            a.TryGetArc(out ea);
            b.TryGetArc(out eb);
            if (aIsLine && bIsLine)
                return LineLine(sa, sb, tolerance);
            if (aIsLine)
                return Swap(LineArc(sa, eb, tolerance));
            if (bIsLine)
                return LineArc(sb, ea, tolerance);
            return ArcArc(ea, eb, tolerance);
        }

        private static List<Hit> Swap(List<Hit> hits)
        {
            for (int i = 0; i < hits.Count; i++)
            {
                Hit h = hits[i];
                hits[i] = new Hit { A0 = h.B0, A1 = h.B1, B0 = h.A0, B1 = h.A1, IsOverlap = h.IsOverlap };
            }
            return hits;
        }

        private static bool OnUnit(double f) { return f >= -Tolerance.Fraction && f <= 1 + Tolerance.Fraction; }
        private static double Clamp(double f) { return Math.Max(0.0, Math.Min(1.0, f)); }

        private static List<Hit> LineLine(DSegment3d a, DSegment3d b, double tolerance)
        {
            List<Hit> hits = new List<Hit>();
            DVector3d da = a.EndPoint - a.StartPoint, db = b.EndPoint - b.StartPoint;
            double la = Math.Sqrt(da.X * da.X + da.Y * da.Y), lb = Math.Sqrt(db.X * db.X + db.Y * db.Y);
            if (la == 0 || lb == 0)
                return hits;
            DVector3d c = b.StartPoint - a.StartPoint;
            double cross = da.CrossProductXY(db);
            if (Math.Abs(cross) <= 1.0e-12 * la * lb)
            {
                // Parallel: an overlap when collinear.
                if (Math.Abs(da.CrossProductXY(c)) / la > tolerance)
                    return hits;
                double dd = da.X * da.X + da.Y * da.Y;
                double t0 = (c.X * da.X + c.Y * da.Y) / dd;                       // b start on a
                double t1 = ((b.EndPoint.X - a.StartPoint.X) * da.X + (b.EndPoint.Y - a.StartPoint.Y) * da.Y) / dd;
                double low = Math.Max(0.0, Math.Min(t0, t1)), high = Math.Min(1.0, Math.Max(t0, t1));
                double slack = tolerance / la;
                if (high < low - slack)
                    return hits;
                double bLow = (low - t0) / (t1 - t0), bHigh = (high - t0) / (t1 - t0);
                if (high - low <= slack)
                    hits.Add(new Hit { A0 = low, A1 = low, B0 = Clamp(bLow), B1 = Clamp(bLow) });
                else
                    hits.Add(new Hit { A0 = low, A1 = high, B0 = Clamp(bLow), B1 = Clamp(bHigh), IsOverlap = true });
                return hits;
            }
            double s = c.CrossProductXY(db) / cross;
            double t = c.CrossProductXY(da) / cross;
            // Allow a touch within the distance tolerance at the ends.
            double slackA = tolerance / la, slackB = tolerance / lb;
            if (s < -slackA || s > 1 + slackA || t < -slackB || t > 1 + slackB)
                return hits;
            hits.Add(new Hit { A0 = Clamp(s), A1 = Clamp(s), B0 = Clamp(t), B1 = Clamp(t) });
            return hits;
        }

        /// <summary>Fractions local to the arc first (A), the line second (B).</summary>
        private static List<Hit> LineArc(DSegment3d line, DEllipse3d arc, double tolerance)
        {
            List<Hit> hits = new List<Hit>();
            List<double> fe = new List<double>(), fs = new List<double>();
            List<DPoint3d> pe = new List<DPoint3d>(), ps = new List<DPoint3d>();
            if (!DEllipse3d.IntersectXY(arc, true, line, true, fe, pe, fs, ps))
                return hits;
            double length = line.Length;
            double arcLength = Math.Max(arc.ArcLength(), 1.0e-300);
            for (int i = 0; i < fe.Count; i++)
            {
                double slackS = length > 0 ? tolerance / length : 0, slackE = tolerance / arcLength;
                if (fs[i] < -slackS || fs[i] > 1 + slackS || fe[i] < -slackE || fe[i] > 1 + slackE)
                    continue;
                hits.Add(new Hit { A0 = Clamp(fe[i]), A1 = Clamp(fe[i]), B0 = Clamp(fs[i]), B1 = Clamp(fs[i]) });
            }
            return hits;
        }

        private static List<Hit> ArcArc(DEllipse3d a, DEllipse3d b, double tolerance)
        {
            List<Hit> hits = new List<Hit>();
            double ra = a.Vector0.Magnitude, rb = b.Vector0.Magnitude;
            double la = Math.Max(a.ArcLength(), 1.0e-300), lb = Math.Max(b.ArcLength(), 1.0e-300);
            List<double[]> candidates = new List<double[]>();    // pairs of angles
            if (a.IsCircular() && b.IsCircular())
            {
                double dx = b.Center.X - a.Center.X, dy = b.Center.Y - a.Center.Y;
                double d = Math.Sqrt(dx * dx + dy * dy);
                if (d <= tolerance && Math.Abs(ra - rb) <= tolerance)
                    return CoCircular(a, b);
                if (d == 0 || d > ra + rb + tolerance || d < Math.Abs(ra - rb) - tolerance)
                    return hits;
                double along = (d * d + ra * ra - rb * rb) / (2 * d);
                double h2 = ra * ra - along * along;
                double h = h2 > 0 ? Math.Sqrt(h2) : 0;
                double mx = a.Center.X + along * dx / d, my = a.Center.Y + along * dy / d;
                List<DPoint3d> points = new List<DPoint3d> { new DPoint3d(mx - h * dy / d, my + h * dx / d, 0) };
                if (h > tolerance)
                    points.Add(new DPoint3d(mx + h * dy / d, my - h * dx / d, 0));
                foreach (DPoint3d p in points)
                {
                    double u, v, s, t;
                    a.LocalCoordinatesXY(p, out u, out v);
                    b.LocalCoordinatesXY(p, out s, out t);
                    candidates.Add(new[] { Math.Atan2(v, u), Math.Atan2(t, s) });
                }
            }
            else
            {
                // Sample arc a against the implicit form of the ellipse of b, refine by bisection.
                const int samples = 720;
                Func<double, double> g = theta =>
                {
                    double s, t;
                    b.LocalCoordinatesXY(a.PointAtRadians(theta), out s, out t);
                    return s * s + t * t - 1;
                };
                double start = a.StartAngle.Radians, sweep = a.SweepAngle.Radians;
                double previous = g(start);
                for (int i = 1; i <= samples; i++)
                {
                    double lo = start + sweep * (i - 1) / samples, hi = start + sweep * i / samples;
                    double value = g(hi);
                    if (previous == 0 || previous * value < 0)
                    {
                        double glo = previous;
                        for (int k = 0; k < 100; k++)
                        {
                            double mid = 0.5 * (lo + hi), gm = g(mid);
                            if (glo * gm <= 0) hi = mid; else { lo = mid; glo = gm; }
                        }
                        double theta = 0.5 * (lo + hi);
                        double s, t;
                        b.LocalCoordinatesXY(a.PointAtRadians(theta), out s, out t);
                        candidates.Add(new[] { theta, Math.Atan2(t, s) });
                    }
                    previous = value;
                }
            }
            foreach (double[] pair in candidates)
            {
                double fa = a.FractionOfRadians(pair[0]), fb = b.FractionOfRadians(pair[1]);
                if (fa < -tolerance / la || fa > 1 + tolerance / la || fb < -tolerance / lb || fb > 1 + tolerance / lb)
                    continue;
                hits.Add(new Hit { A0 = Clamp(fa), A1 = Clamp(fa), B0 = Clamp(fb), B1 = Clamp(fb) });
            }
            return hits;
        }

        /// <summary>Overlap of two arcs of one circle: the common angular interval(s).</summary>
        private static List<Hit> CoCircular(DEllipse3d a, DEllipse3d b)
        {
            List<Hit> hits = new List<Hit>();
            // Angles about the common centre, measured from the x axis.
            double aStart = AbsoluteStart(a), aSweep = a.SweepAngle.Radians * Orientation(a);
            double bStart = AbsoluteStart(b), bSweep = b.SweepAngle.Radians * Orientation(b);
            double aLow = aSweep >= 0 ? aStart : aStart + aSweep, aWidth = Math.Abs(aSweep);
            double bLow = bSweep >= 0 ? bStart : bStart + bSweep, bWidth = Math.Abs(bSweep);
            if (aWidth == 0 || bWidth == 0)
                return hits;
            for (int k = -2; k <= 2; k++)
            {
                double shift = 2 * Math.PI * k;
                double low = Math.Max(aLow, bLow + shift), high = Math.Min(aLow + aWidth, bLow + shift + bWidth);
                if (high - low <= 1.0e-12)
                    continue;
                double fa0 = aSweep >= 0 ? (low - aLow) / aWidth : (aLow + aWidth - low) / aWidth;
                double fa1 = aSweep >= 0 ? (high - aLow) / aWidth : (aLow + aWidth - high) / aWidth;
                double fb0 = bSweep >= 0 ? (low - shift - bLow) / bWidth : (bLow + bWidth - (low - shift)) / bWidth;
                double fb1 = bSweep >= 0 ? (high - shift - bLow) / bWidth : (bLow + bWidth - (high - shift)) / bWidth;
                if (fa0 > fa1)
                    hits.Add(new Hit { A0 = Clamp(fa1), A1 = Clamp(fa0), B0 = Clamp(fb1), B1 = Clamp(fb0), IsOverlap = true });
                else
                    hits.Add(new Hit { A0 = Clamp(fa0), A1 = Clamp(fa1), B0 = Clamp(fb0), B1 = Clamp(fb1), IsOverlap = true });
            }
            return hits;
        }

        private static double Orientation(DEllipse3d e) { return e.RawNormal.Z >= 0 ? 1.0 : -1.0; }

        private static double AbsoluteStart(DEllipse3d e)
        {
            DPoint3d p = e.PointAtFraction(0);
            return Math.Atan2(p.Y - e.Center.Y, p.X - e.Center.X);
        }
    }
}
