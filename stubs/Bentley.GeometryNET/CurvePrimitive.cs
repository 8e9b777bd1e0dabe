// A stand-in for the outside geometry kernel's CurvePrimitive (namespace Bentley.GeometryNET),
// written from the calls 011 makes: lines, line strings, elliptic arcs, child curve vectors and
// partial curves. Fractions run along the whole primitive: line strings and child vectors by arc
// length, arcs by sweep angle.
using System;
using System.Collections.Generic;

namespace Bentley.GeometryNET
{
    public class CurvePrimitive
    {
        public enum CurvePrimitiveType
        {
            Invalid = 0,
            Line = 1,
            LineString = 2,
            Arc = 3,
            BsplineCurve = 4,
            InterpolationCurve = 5,
            CurveVector = 6,
            AkimaCurve = 7,
            PointString = 8,
            PartialCurve = 9,
            Spiral = 10,
            Unknown = 11,
        }

        private readonly CurvePrimitiveType m_type;
        private DSegment3d m_segment;
        private List<DPoint3d> m_points;
        private DEllipse3d m_ellipse;
        private CurveVector m_child;
        private CurvePrimitive m_parent;
        private double m_fraction0, m_fraction1;

        private CurvePrimitive(CurvePrimitiveType type)
        {
            m_type = type;
        }

        public static CurvePrimitive CreateLine(DSegment3d segment)
        {
            return new CurvePrimitive(CurvePrimitiveType.Line) { m_segment = segment };
        }

        public static CurvePrimitive CreateArc(DEllipse3d ellipse)
        {
            return new CurvePrimitive(CurvePrimitiveType.Arc) { m_ellipse = ellipse };
        }

        public static CurvePrimitive CreateLineString(IList<DPoint3d> points)
        {
            return new CurvePrimitive(CurvePrimitiveType.LineString) { m_points = new List<DPoint3d>(points) };
        }

        /// <summary>A child-vector primitive that takes over the contents of the source, leaving it empty.</summary>
        public static CurvePrimitive CreateChildCurveVectorSwapFromSource(CurveVector source)
        {
            CurveVector child = CurveVector.Create(source.GetBoundaryType());
            child.SwapContents(source);
            return new CurvePrimitive(CurvePrimitiveType.CurveVector) { m_child = child };
        }

        internal static CurvePrimitive CreateChildCurveVector(CurveVector child)
        {
            return new CurvePrimitive(CurvePrimitiveType.CurveVector) { m_child = child };
        }

        /// <summary>Fraction f of the result is fraction f0 + f·(f1 − f0) of the parent.</summary>
        public static CurvePrimitive CreatePartialCurve(CurvePrimitive parent, double fraction0, double fraction1, long userData)
        {
            // The userData argument is ignored, so the partial curve made here keeps no tag,
            // unlike the kernel's partial curves, which store it.
            return new CurvePrimitive(CurvePrimitiveType.PartialCurve) { m_parent = parent, m_fraction0 = fraction0, m_fraction1 = fraction1 };
        }

        public CurvePrimitiveType GetCurvePrimitiveType()
        {
            return m_type;
        }

        public bool TryGetLine(out DSegment3d segment)
        {
            segment = m_segment;
            return m_type == CurvePrimitiveType.Line;
        }

        public bool TryGetArc(out DEllipse3d ellipse)
        {
            ellipse = m_ellipse;
            return m_type == CurvePrimitiveType.Arc;
        }

        /// <summary>Fills the caller's list with the points of a line string.</summary>
        public bool TryGetLineString(IList<DPoint3d> points)
        {
            if (m_type != CurvePrimitiveType.LineString)
                return false;
            points.Clear();
            foreach (DPoint3d point in m_points)
                points.Add(point);
            return true;
        }

        public CurveVector GetChildCurveVector()
        {
            return m_type == CurvePrimitiveType.CurveVector ? m_child : null;
        }

        internal CurvePrimitive PartialParent { get { return m_parent; } }
        internal double PartialFraction0 { get { return m_fraction0; } }
        internal double PartialFraction1 { get { return m_fraction1; } }

        public bool FractionToPoint(double fraction, out DPoint3d point)
        {
            DVector3d derivative;
            return FractionToPoint(fraction, out point, out derivative);
        }

        /// <summary>Point and derivative with respect to the fraction.</summary>
        public bool FractionToPoint(double fraction, out DPoint3d point, out DVector3d derivative)
        {
            switch (m_type)
            {
                case CurvePrimitiveType.Line:
                    point = m_segment.PointAtFraction(fraction, out derivative);
                    return true;
                case CurvePrimitiveType.Arc:
                    point = m_ellipse.PointAtFraction(fraction, out derivative);
                    return true;
                case CurvePrimitiveType.PartialCurve:
                    {
                        double span = m_fraction1 - m_fraction0;
                        bool ok = m_parent.FractionToPoint(m_fraction0 + fraction * span, out point, out derivative);
                        derivative = derivative * span;
                        return ok;
                    }
                case CurvePrimitiveType.LineString:
                case CurvePrimitiveType.CurveVector:
                    {
                        List<Piece> pieces = Pieces();
                        if (pieces.Count == 0)
                        {
                            point = m_points != null && m_points.Count > 0 ? m_points[0] : DPoint3d.Zero;
                            derivative = new DVector3d(0, 0, 0);
                            return false;
                        }
                        int index = pieces.Count - 1;
                        for (int i = 0; i < pieces.Count; i++)
                        {
                            if (fraction <= pieces[i].Fraction1)
                            {
                                index = i;
                                break;
                            }
                        }
                        Piece piece = pieces[index];
                        double width = piece.Fraction1 - piece.Fraction0;
                        double local = width > 0 ? (fraction - piece.Fraction0) / width : 0.0;
                        bool ok = piece.Primitive.FractionToPoint(local, out point, out derivative);
                        derivative = width > 0 ? derivative * (1.0 / width) : derivative;
                        return ok;
                    }
                default:
                    point = DPoint3d.Zero;
                    derivative = new DVector3d(0, 0, 0);
                    return false;
            }
        }

        /// <summary>End points and unit tangents in the direction of travel.</summary>
        public bool GetStartEnd(out DPoint3d pointA, out DPoint3d pointB, out DVector3d unitTangentA, out DVector3d unitTangentB)
        {
            bool okA = FractionToPoint(0.0, out pointA, out unitTangentA);
            bool okB = FractionToPoint(1.0, out pointB, out unitTangentB);
            unitTangentA.TryNormalizeInPlace();
            unitTangentB.TryNormalizeInPlace();
            return okA && okB;
        }

        /// <summary>
        /// For a partial curve, a real primitive covering its fractions (a line stays a line, a
        /// line string a line string, an arc an arc, a child vector the covered pieces). Any
        /// other primitive comes back as a copy.
        /// </summary>
        public CurvePrimitive CloneDereferenced(bool allowExtrapolation, bool maximumDeref)
        {
            if (m_type != CurvePrimitiveType.PartialCurve)
                return Clone();
            CurvePrimitive parent = m_parent;
            double f0 = m_fraction0, f1 = m_fraction1;
            while (parent.m_type == CurvePrimitiveType.PartialCurve)
            {
                double span = parent.m_fraction1 - parent.m_fraction0;
                f0 = parent.m_fraction0 + f0 * span;
                f1 = parent.m_fraction0 + f1 * span;
                parent = parent.m_parent;
            }
            return parent.Portion(f0, f1);
        }

        private CurvePrimitive Clone()
        {
            CurvePrimitive copy = (CurvePrimitive)MemberwiseClone();
            if (m_points != null)
                copy.m_points = new List<DPoint3d>(m_points);
            if (m_child != null)
                copy.m_child = m_child.CloneStructure();
            return copy;
        }

        /// <summary>The part of this (non-partial) primitive between two fractions, in that direction.</summary>
        internal CurvePrimitive Portion(double f0, double f1)
        {
            switch (m_type)
            {
                case CurvePrimitiveType.Line:
                    return CreateLine(new DSegment3d(m_segment.PointAtFraction(f0), m_segment.PointAtFraction(f1)));
                case CurvePrimitiveType.Arc:
                    {
                        DEllipse3d ellipse = m_ellipse;
                        ellipse.StartAngle = m_ellipse.AngleAtFraction(f0);
                        ellipse.SweepAngle = Angle.FromRadians((f1 - f0) * m_ellipse.SweepAngle.Radians);
                        return CreateArc(ellipse);
                    }
                case CurvePrimitiveType.LineString:
                    {
                        List<DPoint3d> points = new List<DPoint3d>();
                        DPoint3d p;
                        FractionToPoint(f0, out p);
                        points.Add(p);
                        List<Piece> pieces = Pieces();
                        double low = Math.Min(f0, f1), high = Math.Max(f0, f1);
                        List<DPoint3d> interior = new List<DPoint3d>();
                        for (int i = 0; i + 1 < pieces.Count; i++)
                        {
                            double f = pieces[i].Fraction1;
                            if (f > low && f < high)
                                interior.Add(m_points[i + 1]);
                        }
                        if (f1 < f0)
                            interior.Reverse();
                        points.AddRange(interior);
                        FractionToPoint(f1, out p);
                        points.Add(p);
                        return CreateLineString(points);
                    }
                case CurvePrimitiveType.CurveVector:
                    {
                        CurveVector result = CurveVector.Create(CurveVector.BoundaryType.None);
                        List<Piece> pieces = Pieces();
                        double low = Math.Min(f0, f1), high = Math.Max(f0, f1);
                        List<CurvePrimitive> parts = new List<CurvePrimitive>();
                        foreach (Piece piece in pieces)
                        {
                            double a = Math.Max(low, piece.Fraction0), b = Math.Min(high, piece.Fraction1);
                            double width = piece.Fraction1 - piece.Fraction0;
                            if (b <= a || width <= 0)
                                continue;
                            double la = (a - piece.Fraction0) / width, lb = (b - piece.Fraction0) / width;
                            parts.Add(f1 < f0 ? piece.Primitive.Portion(lb, la) : piece.Primitive.Portion(la, lb));
                        }
                        if (f1 < f0)
                            parts.Reverse();
                        if (parts.Count == 1)
                            return parts[0];
                        foreach (CurvePrimitive part in parts)
                            result.Add(part);
                        return CreateChildCurveVector(result);
                    }
                case CurvePrimitiveType.PartialCurve:
                    return CreatePartialCurve(this, f0, f1, 0).CloneDereferenced(false, true);
                default:
                    return Clone();
            }
        }

        /// <summary>The same primitive run backwards.</summary>
        internal CurvePrimitive Reversed()
        {
            switch (m_type)
            {
                case CurvePrimitiveType.Line:
                    return CreateLine(new DSegment3d(m_segment.EndPoint, m_segment.StartPoint));
                case CurvePrimitiveType.LineString:
                    {
                        List<DPoint3d> points = new List<DPoint3d>(m_points);
                        points.Reverse();
                        return CreateLineString(points);
                    }
                case CurvePrimitiveType.Arc:
                    {
                        DEllipse3d ellipse = m_ellipse;
                        ellipse.ReverseInPlace();
                        return CreateArc(ellipse);
                    }
                default:
                    return Portion(1, 0);
            }
        }

        /// <summary>Length along the curve.</summary>
        internal double Length()
        {
            switch (m_type)
            {
                case CurvePrimitiveType.Line:
                    return m_segment.Length;
                case CurvePrimitiveType.Arc:
                    return m_ellipse.ArcLength();
                case CurvePrimitiveType.PartialCurve:
                    return CloneDereferenced(false, true).Length();
                default:
                    {
                        double total = 0;
                        foreach (CurvePrimitive leaf in Leaves())
                            total += leaf.Length();
                        return total;
                    }
            }
        }

        /// <summary>A simple piece (line or arc) of this primitive and the fractions it covers.</summary>
        internal struct Piece
        {
            public CurvePrimitive Primitive;
            public double Fraction0;
            public double Fraction1;
        }

        /// <summary>
        /// The lines and arcs this primitive is made of, with the fraction interval of each on
        /// the whole primitive (by arc length for line strings and child vectors).
        /// </summary>
        internal List<Piece> Pieces()
        {
            List<Piece> pieces = new List<Piece>();
            switch (m_type)
            {
                case CurvePrimitiveType.Line:
                case CurvePrimitiveType.Arc:
                    pieces.Add(new Piece { Primitive = this, Fraction0 = 0, Fraction1 = 1 });
                    return pieces;
                case CurvePrimitiveType.PartialCurve:
                    return CloneDereferenced(false, true).Pieces();
                case CurvePrimitiveType.LineString:
                    {
                        List<CurvePrimitive> lines = new List<CurvePrimitive>();
                        for (int i = 0; i + 1 < m_points.Count; i++)
                            lines.Add(CreateLine(new DSegment3d(m_points[i], m_points[i + 1])));
                        return ByLength(lines);
                    }
                case CurvePrimitiveType.CurveVector:
                    {
                        List<Piece> childPieces = new List<Piece>();
                        List<CurvePrimitive> children = new List<CurvePrimitive>();
                        for (int i = 0; i < m_child.Count; i++)
                            children.Add(m_child.GetAt(i));
                        List<Piece> byChild = ByLength(children);
                        foreach (Piece child in byChild)
                        {
                            double width = child.Fraction1 - child.Fraction0;
                            foreach (Piece inner in child.Primitive.Pieces())
                            {
                                childPieces.Add(new Piece
                                {
                                    Primitive = inner.Primitive,
                                    Fraction0 = child.Fraction0 + inner.Fraction0 * width,
                                    Fraction1 = child.Fraction0 + inner.Fraction1 * width,
                                });
                            }
                        }
                        return childPieces;
                    }
                default:
                    return pieces;
            }
        }

        private static List<Piece> ByLength(List<CurvePrimitive> parts)
        {
            List<Piece> pieces = new List<Piece>(parts.Count);
            double[] lengths = new double[parts.Count];
            double total = 0;
            for (int i = 0; i < parts.Count; i++)
            {
                lengths[i] = parts[i].Length();
                total += lengths[i];
            }
            double running = 0;
            for (int i = 0; i < parts.Count; i++)
            {
                double f0 = total > 0 ? running / total : (double)i / parts.Count;
                running += lengths[i];
                double f1 = total > 0 ? running / total : (double)(i + 1) / parts.Count;
                if (i == parts.Count - 1)
                    f1 = 1.0;
                pieces.Add(new Piece { Primitive = parts[i], Fraction0 = f0, Fraction1 = f1 });
            }
            return pieces;
        }

        /// <summary>Lines and arcs in order, line strings split into lines.</summary>
        internal IEnumerable<CurvePrimitive> Leaves()
        {
            foreach (Piece piece in Pieces())
                yield return piece.Primitive;
        }
    }
}
