// Stand-in for the model-repository API: the geometry values (points, vectors, curves, 2-D shapes, coordinate
// systems, extrusions) that the IIsmApi.New... factories make. They are values: never stored by Id, changed
// only by making new ones. Each knows its XML form (Repository.cs) and how to move into or out of a coordinate system.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Bentley.Structural.Ism.Api_3_0
{
    abstract class Geometry : IIsmGeometric
    {
        // Applies a point map (positions) and a vector map (directions) to every coordinate of the value.
        internal abstract Geometry Map(Func<Point3D, Point3D> point, Func<Point3D, Point3D> vector);

        internal abstract XElement ToXml();

        internal static string Format(double v) { return v.ToString("R", CultureInfo.InvariantCulture); }

        internal static double Parse(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }

        internal static string FormatPoints(IEnumerable<Point3D> points) { return string.Join("; ", points.Select(p => p.ToText())); }

        internal static List<Point3D> ParsePoints(string text)
        {
            return text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(Point3D.FromText).ToList();
        }

        internal static Geometry FromXml(XElement e)
        {
            switch (e.Name.LocalName)
            {
                case "Point3D": return Point3D.FromText(e.Value);
                case "Point2D": return Point2D.FromText(e.Value);
                case "LineSegment3D": { var p = ParsePoints(e.Value); return new LineSegment3D(p[0], p[1]); }
                case "Polyline3D": return new Polyline3D(ParsePoints(e.Value), (bool?)e.Attribute("closed") ?? false);
                case "LineSegment2D": { var p = ParsePoints(e.Value); return new LineSegment2D(p[0].To2D(), p[1].To2D()); }
                case "Polyline2D": return new Polyline2D(ParsePoints(e.Value).Select(p => p.To2D()));
                case "CircularArc2D": return new CircularArc2D(Point2D.FromText((string)e.Attribute("center")), Parse((string)e.Attribute("radius")));
                case "Surface2D": return new Surface2D((IIsmCurve2D)FromXml(e.Elements().First()));
                case "AxesOrientation3D": return new AxesOrientation3D(Point3D.FromText((string)e.Attribute("r")), Point3D.FromText((string)e.Attribute("s")));
                case "CoordinateSystem3D": return new CoordinateSystem3D(Point3D.FromText((string)e.Attribute("origin")), new AxesOrientation3D(Point3D.FromText((string)e.Attribute("r")), Point3D.FromText((string)e.Attribute("s"))));
                case "VolumeExtrusion3D":
                    return new VolumeExtrusion3D((CoordinateSystem3D)FromXml(e.Element("CoordinateSystem3D")), (IIsmShape2D)FromXml(e.Element("BaseShape").Elements().First()),
                        Parse((string)e.Attribute("depth")), (IsmExtrusionPlacement)Enum.Parse(typeof(IsmExtrusionPlacement), (string)e.Attribute("placement")));
                default: throw new FormatException("Unknown geometry element " + e.Name);
            }
        }
    }

    class Point3D : Geometry, IIsmPoint3D
    {
        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        internal static Point3D Of(IIsmPoint3D p) { return p as Point3D ?? new Point3D(p.X, p.Y, p.Z); }

        public IIsmPoint3D Plus(IIsmPoint3D other) { return new Point3D(X + other.X, Y + other.Y, Z + other.Z); }
        public IIsmPoint3D Minus(IIsmPoint3D other) { return new Point3D(X - other.X, Y - other.Y, Z - other.Z); }
        public IIsmPoint3D Offset(IIsmPoint3D vector) { return Plus(vector); }
        public IIsmPoint3D Times(double factor) { return new Point3D(X * factor, Y * factor, Z * factor); }
        public double DotProduct(IIsmPoint3D other) { return X * other.X + Y * other.Y + Z * other.Z; }
        public IIsmPoint3D CrossProduct(IIsmPoint3D o) { return new Point3D(Y * o.Z - Z * o.Y, Z * o.X - X * o.Z, X * o.Y - Y * o.X); }
        public double Magnitude() { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        public double Distance(IIsmPoint3D other) { return Minus(other).Magnitude(); }

        public IIsmPoint3D UnitVector()
        {
            double m = Magnitude();
            return m == 0.0 ? new Point3D(0, 0, 0) : new Point3D(X / m, Y / m, Z / m);
        }

        // Each coordinate equal within absoluteTolerance + relativeTolerance * the larger magnitude.
        public bool Equals(IIsmPoint3D other, double relativeTolerance, double absoluteTolerance)
        {
            if (other == null)
                return false;
            double tol = absoluteTolerance + relativeTolerance * Math.Max(Magnitude(), other.Magnitude());
            return Math.Abs(X - other.X) <= tol && Math.Abs(Y - other.Y) <= tol && Math.Abs(Z - other.Z) <= tol;
        }

        public override string ToString() { return ToText(); }

        internal string ToText() { return Format(X) + " " + Format(Y) + " " + Format(Z); }

        internal static Point3D FromText(string text)
        {
            var v = text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(Parse).ToArray();
            return new Point3D(v[0], v[1], v.Length > 2 ? v[2] : 0.0);
        }

        internal Point2D To2D() { return new Point2D(X, Y); }

        internal override Geometry Map(Func<Point3D, Point3D> point, Func<Point3D, Point3D> vector) { return point(this); }

        internal override XElement ToXml() { return new XElement("Point3D", ToText()); }
    }

    class Point2D : Geometry, IIsmPoint2D
    {
        public Point2D(double x, double y) { X = x; Y = y; }

        public double X { get; }
        public double Y { get; }

        internal static Point2D FromText(string text) { return Point3D.FromText(text).To2D(); }

        internal string ToText() { return Format(X) + " " + Format(Y); }

        internal double Distance(IIsmPoint2D o) { return Math.Sqrt((X - o.X) * (X - o.X) + (Y - o.Y) * (Y - o.Y)); }

        internal override Geometry Map(Func<Point3D, Point3D> point, Func<Point3D, Point3D> vector) { return this; }

        internal override XElement ToXml() { return new XElement("Point2D", ToText()); }
    }

    // An open or closed polyline; a closed one lists each corner once.
    class Polyline3D : Geometry, IIsmCurve3D
    {
        protected readonly List<Point3D> m_points;

        public Polyline3D(IEnumerable<IIsmPoint3D> points, bool closed)
        {
            m_points = points.Select(Point3D.Of).ToList();
            Closed = closed;
        }

        internal bool Closed { get; }

        public virtual IsmCurve3DType CurveType { get { return IsmCurve3DType.ePolyline; } }

        public IIsmPoint3D StartPoint { get { return m_points[0]; } }

        public IIsmPoint3D EndPoint { get { return Closed ? m_points[0] : m_points[m_points.Count - 1]; } }

        public IIsmPoint3D ControlPoint(int index) { return m_points[index]; }

        public List<IIsmPoint3D> ControlPoints() { return m_points.Cast<IIsmPoint3D>().ToList(); }

        // The pieces in order, the closing one included.
        IEnumerable<Tuple<Point3D, Point3D>> Segments()
        {
            for (int i = 0; i + 1 < m_points.Count; i++)
                yield return Tuple.Create(m_points[i], m_points[i + 1]);
            if (Closed && m_points.Count > 2)
                yield return Tuple.Create(m_points[m_points.Count - 1], m_points[0]);
        }

        public double Length { get { return Segments().Sum(s => s.Item1.Distance(s.Item2)); } }

        public IIsmPoint3D Vector() { return EndPoint.Minus(StartPoint); }

        public IIsmPoint3D UnitVector() { return Vector().UnitVector(); }

        public IIsmPoint3D StartDirection { get { return m_points[1].Minus(m_points[0]).UnitVector(); } }

        public IIsmPoint3D PointAlongRatio(double ratio) { return PointAlongLength(ratio * Length); }

        // Point at the given distance from the start, measured along the curve; beyond the ends along the end pieces.
        public IIsmPoint3D PointAlongLength(double length)
        {
            Tuple<Point3D, Point3D> last = null;
            foreach (var s in Segments())
            {
                double l = s.Item1.Distance(s.Item2);
                if (length <= l || last == null && length < 0)
                    return s.Item1.Plus(s.Item2.Minus(s.Item1).UnitVector().Times(length));
                length -= l;
                last = s;
            }
            return last.Item2.Plus(last.Item2.Minus(last.Item1).UnitVector().Times(length));
        }

        public IIsmPoint3D DirectionAlongLength(double length)
        {
            Tuple<Point3D, Point3D> last = null;
            foreach (var s in Segments())
            {
                double l = s.Item1.Distance(s.Item2);
                last = s;
                if (length <= l)
                    break;
                length -= l;
            }
            return last.Item2.Minus(last.Item1).UnitVector();
        }

        public IIsmPoint3D ClosestPoint(IIsmPoint3D point)
        {
            IIsmPoint3D best = m_points[0];
            foreach (var s in Segments())
            {
                var c = ClosestOnSegment(s.Item1, s.Item2, point);
                if (c.Distance(point) < best.Distance(point))
                    best = c;
            }
            return best;
        }

        internal static IIsmPoint3D ClosestOnSegment(IIsmPoint3D a, IIsmPoint3D b, IIsmPoint3D p)
        {
            var ab = b.Minus(a);
            double len2 = ab.DotProduct(ab);
            double t = len2 == 0.0 ? 0.0 : Math.Max(0.0, Math.Min(1.0, p.Minus(a).DotProduct(ab) / len2));
            return a.Plus(ab.Times(t));
        }

        // All points within tolerance of the plane through the first point with the polygon's (Newell) normal.
        public bool IsPlanar(double tolerance)
        {
            IIsmPoint3D n = new Point3D(0, 0, 0);
            for (int i = 0; i < m_points.Count; i++)
                n = n.Plus(m_points[i].CrossProduct(m_points[(i + 1) % m_points.Count]));
            if (n.Magnitude() == 0.0)
                return true;
            n = n.UnitVector();
            return m_points.All(p => Math.Abs(p.Minus(m_points[0]).DotProduct(n)) <= tolerance);
        }

        internal IIsmPoint3D Normal()
        {
            IIsmPoint3D n = new Point3D(0, 0, 0);
            for (int i = 0; i < m_points.Count; i++)
                n = n.Plus(m_points[i].CrossProduct(m_points[(i + 1) % m_points.Count]));
            return n.UnitVector();
        }

        public IIsmCurve3D Offset(IIsmPoint3D vector) { return (IIsmCurve3D)Map(p => (Point3D)p.Plus(vector), v => v); }

        internal override Geometry Map(Func<Point3D, Point3D> point, Func<Point3D, Point3D> vector)
        {
            return new Polyline3D(m_points.Select(point), Closed);
        }

        internal override XElement ToXml()
        {
            var e = new XElement("Polyline3D", FormatPoints(m_points));
            if (Closed)
                e.SetAttributeValue("closed", "true");
            return e;
        }
    }

    class LineSegment3D : Polyline3D, IIsmLineSegment3D
    {
        public LineSegment3D(IIsmPoint3D start, IIsmPoint3D end) : base(new[] { start, end }, false) { }

        public override IsmCurve3DType CurveType { get { return IsmCurve3DType.eLineSegment; } }

        public double DistanceFromSegment(IIsmPoint3D point) { return ClosestOnSegment(m_points[0], m_points[1], point).Distance(point); }

        internal override Geometry Map(Func<Point3D, Point3D> point, Func<Point3D, Point3D> vector)
        {
            return new LineSegment3D(point(m_points[0]), point(m_points[1]));
        }

        internal override XElement ToXml() { return new XElement("LineSegment3D", FormatPoints(m_points)); }
    }

    class LineSegment2D : Geometry, IIsmLineSegment2D
    {
        public LineSegment2D(IIsmPoint2D start, IIsmPoint2D end) { StartPoint = start; EndPoint = end; }

        public IIsmPoint2D StartPoint { get; }
        public IIsmPoint2D EndPoint { get; }
        public IsmCurve2DType CurveType { get { return IsmCurve2DType.eLineSegment; } }

        public double Length { get { return new Point2D(StartPoint.X, StartPoint.Y).Distance(EndPoint); } }

        // Fraction of the projection of the point along the segment.
        public double Ratio(IIsmPoint2D point)
        {
            double dx = EndPoint.X - StartPoint.X, dy = EndPoint.Y - StartPoint.Y, len2 = dx * dx + dy * dy;
            return len2 == 0.0 ? 0.0 : ((point.X - StartPoint.X) * dx + (point.Y - StartPoint.Y) * dy) / len2;
        }

        public double DistanceFromSegment(IIsmPoint2D point)
        {
            double t = Math.Max(0.0, Math.Min(1.0, Ratio(point)));
            var c = new Point2D(StartPoint.X + t * (EndPoint.X - StartPoint.X), StartPoint.Y + t * (EndPoint.Y - StartPoint.Y));
            return c.Distance(point);
        }

        internal override Geometry Map(Func<Point3D, Point3D> point, Func<Point3D, Point3D> vector) { return this; }

        internal override XElement ToXml()
        {
            return new XElement("LineSegment2D", ((Point2D)StartPoint).ToText() + "; " + ((Point2D)EndPoint).ToText());
        }
    }

    class Polyline2D : Geometry, IIsmPolyline2D
    {
        readonly List<Point2D> m_points;

        public Polyline2D(IEnumerable<IIsmPoint2D> points) { m_points = points.Select(p => new Point2D(p.X, p.Y)).ToList(); }

        public IsmCurve2DType CurveType { get { return IsmCurve2DType.ePolyline; } }
        public int PointCount { get { return m_points.Count; } }
        public IIsmPoint2D Point(int index) { return m_points[index]; }

        // The point at index and the last point coincide within tolerance.
        public bool IsClosed(int index, double tolerance) { return m_points.Count > 2 && m_points[index].Distance(m_points[m_points.Count - 1]) <= tolerance; }

        internal override Geometry Map(Func<Point3D, Point3D> point, Func<Point3D, Point3D> vector) { return this; }

        internal override XElement ToXml() { return new XElement("Polyline2D", string.Join("; ", m_points.Select(p => p.ToText()))); }
    }

    // A full circle.
    class CircularArc2D : Geometry, IIsmCircularArc2D
    {
        public CircularArc2D(IIsmPoint2D center, double radius) { Center = center; Radius = radius; }

        public IIsmPoint2D Center { get; }
        public double Radius { get; }
        public IsmCurve2DType CurveType { get { return IsmCurve2DType.eCircle; } }

        internal override Geometry Map(Func<Point3D, Point3D> point, Func<Point3D, Point3D> vector) { return this; }

        internal override XElement ToXml()
        {
            return new XElement("CircularArc2D", new XAttribute("center", new Point2D(Center.X, Center.Y).ToText()), new XAttribute("radius", Format(Radius)));
        }
    }

    class Surface2D : Geometry, IIsmSurface2D
    {
        public Surface2D(IIsmCurve2D perimeter) { Perimeter = perimeter; }

        public IIsmCurve2D Perimeter { get; }

        public IIsmSurface2D Surface(int index) { return this; }

        public IIsmSurface2D Offset(IIsmPoint2D vector)
        {
            var arc = Perimeter as IIsmCircularArc2D;
            if (arc != null)
                return new Surface2D(new CircularArc2D(new Point2D(arc.Center.X + vector.X, arc.Center.Y + vector.Y), arc.Radius));
            var line = Perimeter as IIsmLineSegment2D;
            if (line != null)
                return new Surface2D(new LineSegment2D(new Point2D(line.StartPoint.X + vector.X, line.StartPoint.Y + vector.Y), new Point2D(line.EndPoint.X + vector.X, line.EndPoint.Y + vector.Y)));
            var poly = (IIsmPolyline2D)Perimeter;
            return new Surface2D(new Polyline2D(Enumerable.Range(0, poly.PointCount).Select(i => (IIsmPoint2D)new Point2D(poly.Point(i).X + vector.X, poly.Point(i).Y + vector.Y))));
        }

        internal override Geometry Map(Func<Point3D, Point3D> point, Func<Point3D, Point3D> vector) { return this; }

        internal override XElement ToXml() { return new XElement("Surface2D", ((Geometry)Perimeter).ToXml()); }
    }

    // R and S axes as given (unit length); T = R x S.
    class AxesOrientation3D : Geometry, IIsmAxesOrientation3D
    {
        public AxesOrientation3D(IIsmPoint3D rAxis, IIsmPoint3D sAxis) { RAxis = rAxis.UnitVector(); SAxis = sAxis.UnitVector(); }

        public IIsmPoint3D RAxis { get; }
        public IIsmPoint3D SAxis { get; }
        public IIsmPoint3D TAxis { get { return RAxis.CrossProduct(SAxis); } }

        internal override Geometry Map(Func<Point3D, Point3D> point, Func<Point3D, Point3D> vector)
        {
            return new AxesOrientation3D(vector(Point3D.Of(RAxis)), vector(Point3D.Of(SAxis)));
        }

        internal override XElement ToXml()
        {
            return new XElement("AxesOrientation3D", new XAttribute("r", Point3D.Of(RAxis).ToText()), new XAttribute("s", Point3D.Of(SAxis).ToText()));
        }
    }

    class CoordinateSystem3D : Geometry, IIsmCoordinateSystem3D
    {
        public CoordinateSystem3D(IIsmPoint3D origin, IIsmAxesOrientation3D axes)
        {
            Origin = origin;
            Axes = (AxesOrientation3D)axes;
        }

        internal AxesOrientation3D Axes { get; }
        public IIsmPoint3D Origin { get; }
        public IIsmPoint3D RAxis { get { return Axes.RAxis; } }
        public IIsmPoint3D SAxis { get { return Axes.SAxis; } }
        public IIsmPoint3D TAxis { get { return Axes.TAxis; } }

        public IIsmPoint3D ToLocalVector(IIsmPoint3D globalVector)
        {
            return new Point3D(globalVector.DotProduct(RAxis), globalVector.DotProduct(SAxis), globalVector.DotProduct(TAxis));
        }

        internal Point3D ToLocalPoint(IIsmPoint3D p) { return (Point3D)ToLocalVector(p.Minus(Origin)); }

        internal Point3D ToGlobalVector(IIsmPoint3D v) { return (Point3D)RAxis.Times(v.X).Plus(SAxis.Times(v.Y)).Plus(TAxis.Times(v.Z)); }

        internal Point3D ToGlobalPoint(IIsmPoint3D p) { return (Point3D)Origin.Plus(ToGlobalVector(p)); }

        internal override Geometry Map(Func<Point3D, Point3D> point, Func<Point3D, Point3D> vector)
        {
            return new CoordinateSystem3D(point(Point3D.Of(Origin)), Axes.Map(point, vector) as IIsmAxesOrientation3D);
        }

        internal override XElement ToXml()
        {
            return new XElement("CoordinateSystem3D", new XAttribute("origin", Point3D.Of(Origin).ToText()),
                new XAttribute("r", Point3D.Of(RAxis).ToText()), new XAttribute("s", Point3D.Of(SAxis).ToText()));
        }
    }

    class VolumeExtrusion3D : Geometry, IIsmVolumeExtrusion3D
    {
        public VolumeExtrusion3D(IIsmCoordinateSystem3D cs, IIsmShape2D baseShape, double depth, IsmExtrusionPlacement placement)
        {
            CoordinateSystem = cs;
            BaseShape = baseShape;
            Depth = depth;
            Placement = placement;
        }

        public IIsmCoordinateSystem3D CoordinateSystem { get; }
        public IIsmShape2D BaseShape { get; }
        internal double Depth { get; }
        internal IsmExtrusionPlacement Placement { get; }

        internal override Geometry Map(Func<Point3D, Point3D> point, Func<Point3D, Point3D> vector)
        {
            return new VolumeExtrusion3D((IIsmCoordinateSystem3D)((Geometry)CoordinateSystem).Map(point, vector), BaseShape, Depth, Placement);
        }

        internal override XElement ToXml()
        {
            return new XElement("VolumeExtrusion3D", new XAttribute("depth", Format(Depth)), new XAttribute("placement", Placement),
                ((Geometry)CoordinateSystem).ToXml(), new XElement("BaseShape", ((Geometry)BaseShape).ToXml()));
        }
    }
}
