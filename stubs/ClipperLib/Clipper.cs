// Stand-in for the single-file polygon clipping library (namespace ClipperLib, its older API with
// IntPoint, ExPolygon, AddPolygon and IsClockwise) that the link plug-in calls: a small facade that
// hands every boolean operation on to the served package Clipper2.
using System.Collections.Generic;
using Clipper2Lib;

namespace ClipperLib
{
  public struct IntPoint
  {
    public long X;
    public long Y;

    public IntPoint(long x, long y)
    {
      X = x;
      Y = y;
    }
  }

  public class ExPolygon
  {
    public List<IntPoint> outer;
    public List<List<IntPoint>> holes;
  }

  public enum ClipType { ctIntersection, ctUnion, ctDifference, ctXor }

  public enum PolyType { ptSubject, ptClip }

  public enum PolyFillType { pftEvenOdd, pftNonZero }

  public class Clipper
  {
    private readonly Paths64 m_Subjects = new Paths64();
    private readonly Paths64 m_Clips = new Paths64();

    public bool AddPolygon(List<IntPoint> polygon, PolyType polyType)
    {
      if (polygon == null || polygon.Count < 3)
        return false;
      (polyType == PolyType.ptSubject ? m_Subjects : m_Clips).Add(ToPath(polygon));
      return true;
    }

    public void Clear()
    {
      m_Subjects.Clear();
      m_Clips.Clear();
    }

    public bool Execute(ClipType clipType, List<List<IntPoint>> solution)
    {
      return Execute(clipType, solution, PolyFillType.pftEvenOdd, PolyFillType.pftEvenOdd);
    }

    /// <summary>
    /// Only subjFillType reaches the engine, so clipFillType is ignored and the clip polygons are
    /// filled by the subject's rule, unlike ClipperLib, which fills subject and clip polygons each
    /// by its own fill type.
    /// </summary>
    public bool Execute(ClipType clipType, List<List<IntPoint>> solution, PolyFillType subjFillType, PolyFillType clipFillType)
    {
      var result = new Paths64();
      var clipper = NewEngine();
      bool ok = clipper.Execute(ToClipType(clipType), ToFillRule(subjFillType), result);
      solution.Clear();
      foreach (var path in result)
        solution.Add(ToPolygon(path));
      return ok;
    }

    public bool Execute(ClipType clipType, List<ExPolygon> solution)
    {
      return Execute(clipType, solution, PolyFillType.pftEvenOdd, PolyFillType.pftEvenOdd);
    }

    /// <summary>
    /// Here too only subjFillType is used and clipFillType is ignored, unlike ClipperLib.
    /// </summary>
    public bool Execute(ClipType clipType, List<ExPolygon> solution, PolyFillType subjFillType, PolyFillType clipFillType)
    {
      var tree = new PolyTree64();
      var clipper = NewEngine();
      bool ok = clipper.Execute(ToClipType(clipType), ToFillRule(subjFillType), tree);
      solution.Clear();
      AddOuters(tree, solution);
      return ok;
    }

    /// <summary>True for a polygon of positive signed area (the orientation of outer polygons in a solution; holes give false).</summary>
    public static bool IsClockwise(List<IntPoint> polygon)
    {
      return Clipper2Lib.Clipper.Area(ToPath(polygon)) > 0;
    }

    private Clipper64 NewEngine()
    {
      var clipper = new Clipper64();
      clipper.AddSubject(m_Subjects);
      clipper.AddClip(m_Clips);
      return clipper;
    }

    private static void AddOuters(PolyPathBase parent, List<ExPolygon> solution)
    {
      foreach (PolyPath64 outer in parent)
      {
        var exPolygon = new ExPolygon { outer = ToPolygon(outer.Polygon), holes = new List<List<IntPoint>>() };
        solution.Add(exPolygon);
        foreach (PolyPath64 hole in outer)
        {
          exPolygon.holes.Add(ToPolygon(hole.Polygon));
          AddOuters(hole, solution);
        }
      }
    }

    private static Path64 ToPath(List<IntPoint> polygon)
    {
      var path = new Path64(polygon.Count);
      foreach (var p in polygon)
        path.Add(new Point64(p.X, p.Y));
      return path;
    }

    private static List<IntPoint> ToPolygon(Path64 path)
    {
      var polygon = new List<IntPoint>(path.Count);
      foreach (var p in path)
        polygon.Add(new IntPoint(p.X, p.Y));
      return polygon;
    }

    private static Clipper2Lib.ClipType ToClipType(ClipType clipType)
    {
      switch (clipType)
      {
        case ClipType.ctIntersection: return Clipper2Lib.ClipType.Intersection;
        case ClipType.ctUnion: return Clipper2Lib.ClipType.Union;
        case ClipType.ctDifference: return Clipper2Lib.ClipType.Difference;
        default: return Clipper2Lib.ClipType.Xor;
      }
    }

    private static FillRule ToFillRule(PolyFillType fillType)
    {
      return fillType == PolyFillType.pftNonZero ? FillRule.NonZero : FillRule.EvenOdd;
    }
  }
}
