using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.Geometry;
using Bentley.Structural.GeometryApi1;
using Xunit;

namespace Tests.Geometry
{
  /// <summary>The 2-D geometry jobs through the 029 API, with 011 installed as the service, as a host does.</summary>
  public class GeometryTests
  {
    public GeometryTests()
    {
      GeometryService.InstallForApi1();
    }

    private static ISurface2D Rectangle(double x0, double y0, double x1, double y1)
    {
      return Create.Polygon2D(new[] { x0, x1, x1, x0 }, new[] { y0, y0, y1, y1 });
    }

    private static void Near(double expected, double actual, double relative)
    {
      Assert.True(Math.Abs(expected - actual) <= relative * Math.Max(1.0, Math.Abs(expected)),
        "expected " + expected + ", got " + actual);
    }

    [Fact]
    public void PolygonWithHoleAndCircleProperties()
    {
      // 400 x 600 rectangle at (200, 300) with a 100 x 200 rectangular hole centred on (100, 150).
      ISurface2D outer = Rectangle(0, 0, 400, 600);
      ICurve2D hole = Create.ClosedPolyline2D(new[] { 50.0, 150, 150, 50 }, new[] { 50.0, 50, 250, 250 });
      ISurface2D section = Create.Surface2D(outer.Perimeter, new[] { hole });
      IShapeProperties2D p = section.Properties();
      double area = 240000 - 20000;
      Near(area, p.Area, 1e-12);
      Near((240000 * 200 - 20000 * 100) / area, p.Centroid.X, 1e-12);
      Near((240000 * 300 - 20000 * 150) / area, p.Centroid.Y, 1e-12);
      // About the origin: rectangle b h^3/12 + A y0^2, minus the hole's.
      Near(400 * Math.Pow(600, 3) / 12 + 240000 * 300.0 * 300 - (100 * Math.Pow(200, 3) / 12 + 20000 * 150.0 * 150), p.Ixx, 1e-12);
      Near(600 * Math.Pow(400, 3) / 12 + 240000 * 200.0 * 200 - (200 * Math.Pow(100, 3) / 12 + 20000 * 100.0 * 100), p.Iyy, 1e-12);
      Near(240000 * 200.0 * 300 - 20000 * 100.0 * 150, p.Ixy, 1e-12);

      IShapeProperties2D c = Create.Circle2D(0, 0, 2).Properties();
      Near(Math.PI * 4, c.Area, 1e-12);
      Near(Math.PI * 16 / 4, c.Ixx, 1e-12);
      Near(Math.PI * 16 / 4, c.Iyy, 1e-12);
      Assert.Equal(0, c.Ixy, 12);
      // An ellipse with semi-axes 3 and 2: area pi a b, Ixx = pi a b^3 / 4.
      IEllipticalArc2D ellipse = Create.EllipticalArc2D(Create.Point2D(0, 0), Create.Vector2D(3, 0), Create.Vector2D(0, 2), 0, 2 * Math.PI);
      IShapeProperties2D e = Create.Surface2D(ellipse).Properties();
      Near(6 * Math.PI, e.Area, 1e-12);
      Near(Math.PI * 3 * 8 / 4, e.Ixx, 1e-12);
    }

    [Fact]
    public void OffsetGrowsAndShrinks()
    {
      ISurface2D square = Rectangle(0, 0, 10, 10);
      // Growing by d adds the sides' strips and round corners: 100 + 4*10*d + pi d^2.
      Near(100 + 40 + Math.PI, square.Offset(1).Area(), 1e-4);
      Near(64, square.Offset(-1).Area(), 1e-9);
      Assert.Null(square.Offset(-6));
      Near(100, square.Offset(0).Area(), 1e-12);
      // A circle stays a circle.
      Near(Math.PI * 9, Create.Circle2D(1, 1, 2).Offset(1).Area(), 1e-12);
      // A hole shrinks when the shape grows.
      ISurface2D ring = Create.Surface2D(square.Perimeter, new ICurve2D[] { Create.Circle2D(5, 5, 2).Perimeter });
      Near(Math.PI * 1, Create.Circle2D(5, 5, 1).Area(), 1e-12);
      Near(100 - Math.PI * 1 + 40 + Math.PI, ring.Offset(1).Area(), 1e-4);
    }

    [Fact]
    public void UnionIntersectionAndDifference()
    {
      ISurface2D a = Rectangle(0, 0, 10, 10);
      ISurface2D b = Rectangle(5, 5, 15, 15);
      Near(175, a.Union(b).Area(), 1e-9);
      Near(25, a.Intersection(b).Area(), 1e-9);
      IShape2D lShape = a.Subtract(b);
      Near(75, lShape.Area(), 1e-9);
      Near((50 * 2.5 + 25 * 7.5) / 75, lShape.Properties().Centroid.Y, 1e-9);

      // Disjoint pieces stay separate surfaces; no overlap gives no intersection.
      IShape2D both = a.Union(Create.Circle2D(30, 0, 1));
      Assert.Equal(2, both.SurfaceCount);
      Near(100 + Math.PI, both.Area(), 1e-12);
      Assert.Null(a.Intersection(Rectangle(20, 20, 30, 30)));
      // A hole cut from the inside keeps the circle exact.
      Near(100 - Math.PI, a.Subtract(Create.Circle2D(5, 5, 1)).Area(), 1e-12);
      Assert.Null(a.Subtract(Rectangle(-1, -1, 11, 11)));
      // A shape wholly inside another: the intersection is that shape, arcs kept exact.
      Near(Math.PI, a.Intersection(Create.Circle2D(5, 5, 1)).Area(), 1e-12);

      // Four overlapping bars make a frame: one surface with one hole.
      IMultiSurface2D bars = Create.MultiSurface2D(new[]
        { Rectangle(0, 0, 10, 2), Rectangle(0, 8, 10, 10), Rectangle(0, 0, 2, 10), Rectangle(8, 0, 10, 10) });
      IShape2D frame = bars.Union(Rectangle(0, 0, 1, 1));
      Assert.Equal(1, frame.SurfaceCount);
      Assert.Equal(1, frame.Surface(0).HoleCount);
      Near(64, frame.Area(), 1e-9);
      Assert.False(frame.Contains(Create.Point2D(5, 5)));
    }

    [Fact]
    public void CurveIntersections()
    {
      ILineSegment2D horizontal = Create.LineSegment2D(0, 0, 10, 0);
      IPoint2D crossing = horizontal.IntersectionPoints(Create.LineSegment2D(4, -1, 4, 1)).Single();
      Near(4, crossing.X, 1e-12);
      Assert.Null(horizontal.IntersectionPoints(Create.LineSegment2D(0, 1, 10, 1)));
      // Unbounded projections run on along the infinite line; bounded ones stop at the end.
      Near(15, horizontal.ClosestPointUnbounded(Create.Point2D(15, 3)).X, 1e-12);
      Near(10, horizontal.ClosestPointBounded(Create.Point2D(15, 3)).X, 1e-12);
      Near(1.5, horizontal.FractionUnbounded(Create.Point2D(15, 3)), 1e-12);

      IEllipticalArc2D circle = Create.CircularArc2D(5, 0, 2, 0, 2 * Math.PI);
      List<double> xs = circle.IntersectionPoints(horizontal).Select(p => p.X).OrderBy(x => x).ToList();
      Assert.Equal(2, xs.Count);
      Near(3, xs[0], 1e-12);
      Near(7, xs[1], 1e-12);

      // Collinear segments overlap along a piece, with fractions on both.
      ICurveIntersectionDetails2D overlap = horizontal.IntersectionDetails(Create.LineSegment2D(12, 0, 6, 0)).Single();
      Assert.True(overlap.IsCurve);
      Near(4, overlap.IntersectionCurve.Length(), 1e-12);
      Near(0.6, overlap.StartFractionA, 1e-12);
      Near(1.0, overlap.EndFractionA, 1e-12);

      // Two circles of radius 5 with centres 6 apart meet at x = 3, y = +-4.
      IEllipticalArc2D other = Create.CircularArc2D(6, 0, 5, 0, 2 * Math.PI);
      IList<IPoint2D> points = Create.CircularArc2D(0, 0, 5, 0, 2 * Math.PI).IntersectionPoints(other);
      Assert.Equal(2, points.Count);
      Assert.All(points, p => { Near(3, p.X, 1e-12); Near(4, Math.Abs(p.Y), 1e-12); });

      // A polyline crossing a line reports the fraction along the whole polyline by length.
      IPolyline2D bend = Create.Polyline2D(new[] { 0.0, 2, 2 }, new[] { 1.0, 1, -1 });
      ICurveIntersectionDetails2D hit = bend.IntersectionDetails(horizontal).Single();
      Near(0.75, hit.StartFractionA, 1e-12);
    }

    [Fact]
    public void Containment()
    {
      ISurface2D ring = Create.Surface2D(Rectangle(0, 0, 10, 10).Perimeter, new ICurve2D[] { Create.Circle2D(5, 5, 2).Perimeter });
      Assert.True(ring.Contains(Create.Point2D(1, 1)));
      Assert.False(ring.Contains(Create.Point2D(5, 5)));          // in the hole
      Assert.False(ring.Contains(Create.Point2D(11, 5)));
      Assert.True(ring.Contains(Create.Point2D(10, 5)));           // boundary counts as inside ...
      Assert.False(ring.Contains(Create.Point2D(10, 5), false));   // ... unless asked otherwise
      Assert.True(ring.Contains(Create.Point2D(7, 5)));            // on the hole's circle
      Assert.True(ring.Contains(Create.Point2D(5 + 2 * Math.Cos(1), 5 + 2 * Math.Sin(1) + 1e-12)));
    }

    [Fact]
    public void XmlReadAndWrite()
    {
      string xml = "<MultiSurface2D><PerimeterSurface2D><Polyline2D><Point2D x=\"0\" y=\"0\"/><Point2D x=\"4\" y=\"0\"/>"
        + "<Point2D x=\"4\" y=\"3\"/><Point2D x=\"0\" y=\"0\"/></Polyline2D></PerimeterSurface2D>"
        + "<PerimeterSurface2D><EllipticalArc2D start=\"0\" sweep=\"6.283185307179586\"><Point2D x=\"10\" y=\"0\"/>"
        + "<Vector2D x=\"1\" y=\"0\"/><Vector2D x=\"0\" y=\"1\"/></EllipticalArc2D></PerimeterSurface2D></MultiSurface2D>";
      Geometric read = GeometryParser.ParseXml(xml);
      IShape2D shape = Assert.IsAssignableFrom<IShape2D>(read);
      Near(6 + Math.PI, shape.Area(), 1e-12);
      Geometric again = GeometryParser.ParseXml(read.ToXml(16));
      Assert.True(read.Equals(again, 1e-12, 1e-12));
      Assert.Equal(read.ToXml(16), again.ToXml(16));
    }

    [Fact]
    public void OrientationDoesNotChangeTheArea()
    {
      ISurface2D ccw = Create.Polygon2D(new[] { 0.0, 3, 3, 0 }, new[] { 0.0, 0, 2, 2 });
      ISurface2D cw = Create.Polygon2D(new[] { 0.0, 0, 3, 3 }, new[] { 0.0, 2, 2, 0 });
      Assert.True(ccw.Perimeter.IsCcw());
      Assert.False(cw.Perimeter.IsCcw());
      Near(6, cw.Area(), 1e-12);
      Near(cw.Properties().Ixx, ccw.Properties().Ixx, 1e-12);
      // A clockwise hole and a counter-clockwise hole subtract alike.
      ICurve2D hole = Create.ClosedPolyline2D(new[] { 1.0, 2, 2, 1 }, new[] { 0.5, 0.5, 1.5, 1.5 });
      Near(5, Create.Surface2D(ccw.Perimeter, new[] { hole }).Area(), 1e-12);
      Near(5, Create.Surface2D(ccw.Perimeter, new[] { hole.Reversed() }).Area(), 1e-12);
    }

    [Fact]
    public void ArcsAndTheirFractions()
    {
      IEllipticalArc2D quarter = Create.CircularArc2D(0, 0, 2, 0, Math.PI / 2);
      Near(Math.PI, quarter.Length(), 1e-12);
      IPoint2D middle = quarter.PointAtFraction(0.5);
      Near(Math.Sqrt(2), middle.X, 1e-12);
      Near(Math.Sqrt(2), middle.Y, 1e-12);
      Near(0.5, quarter.FractionBounded(Create.Point2D(5, 5)), 1e-12);
      Near(1, quarter.StartUnitTangent.Y, 1e-12);
      Near(-1, quarter.EndUnitTangent.X, 1e-12);
      // Bounded: a point whose nearest spot on the circle lies off the arc takes the nearer end.
      Assert.Equal(0, quarter.FractionBounded(Create.Point2D(1, -5)), 12);
      Near(Math.PI / 2, quarter.Portion(0, 0.5).Length(), 1e-12);
      // A quarter-circle sector closed by two lines: area pi r^2 / 4.
      ICurveChain2D sector = Create.CurveChain2D(new ICurve2D[]
        { Create.LineSegment2D(0, 0, 2, 0), quarter, Create.LineSegment2D(0, 2, 0, 0) });
      Near(Math.PI, Create.Surface2D(sector).Area(), 1e-12);
      Near(4.0 * 2 / (3 * Math.PI), Create.Surface2D(sector).Properties().Centroid.X, 1e-12);

      // Polyline fractions go by length: segments 2 and 6 long, fraction 0.5 is 2 along the second.
      IPolyline2D polyline = Create.Polyline2D(new[] { 0.0, 2, 2 }, new[] { 0.0, 0, 6 });
      Near(2, polyline.PointAtFraction(0.5).Y, 1e-12);
    }

    [Fact]
    public void CurvesClippedByAShapeKeepTheInsidePieces()
    {
      ISurface2D square = Rectangle(0, 0, 10, 10);
      IList<ICurve2D> inside = square.IntersectionCurves(Create.LineSegment2D(-5, 5, 5, 5));
      ILineSegment2D piece = (ILineSegment2D)inside.Single();
      Near(5, piece.Length(), 1e-12);
      Near(0, piece.StartPoint.X, 1e-12);
      // An edge lying on the boundary counts as inside.
      Near(10, square.IntersectionCurves(Create.LineSegment2D(10, 0, 10, 10)).Sum(c => c.Length()), 1e-12);
      Assert.Null(square.IntersectionCurves(Create.LineSegment2D(20, 0, 20, 10)));

      // The part of the square to the right of an upward line at x = 4.
      IShape2D right = square.ShapeRightOfLine(Create.LineSegment2D(4, 0, 4, 1));
      Near(60, right.Area(), 1e-9);
      Near(7, right.Properties().Centroid.X, 1e-9);
    }

    [Fact]
    public void ToleranceOfTheBoundaryScalesWithTheShape()
    {
      // Millimetres or metres: a point off the boundary by a millionth of the size is outside.
      foreach (double size in new[] { 1.0, 1000.0 })
      {
        ISurface2D square = Rectangle(0, 0, size, size);
        Assert.True(square.Contains(Create.Point2D(size * (1 + 1e-13), size / 2), true));
        Assert.False(square.Contains(Create.Point2D(size * (1 + 1e-6), size / 2), true));
      }
    }
  }
}
