// Stand-in for the outside geometry library (namespace Bentley.Geometry.Common): the polygon and line segment
// classes the link plug-in's polygon helpers use.
using System.Collections.Generic;

namespace Bentley.Geometry.Common
{
    public interface IPolygon
    {
        IEnumerable<DPoint3d> Points();
    }

    public class Polygon : IPolygon
    {
        readonly List<DPoint3d> m_points = new List<DPoint3d>();

        public Polygon() { }

        public void AddPoint(DPoint3d point) { m_points.Add(point); }

        public int GetPointCount() { return m_points.Count; }

        public IEnumerable<DPoint3d> Points() { return m_points.AsReadOnly(); }
    }

    public class LineSegment
    {
        DSegment3d m_segment;

        public LineSegment(DPoint3d start, DPoint3d end) { m_segment = new DSegment3d(ref start, ref end); }

        // Closest point on the segment (fraction in [0, 1]).
        public void ClosestPoint(DPoint3d spacePoint, out double fraction, out DPoint3d closestPoint)
        {
            m_segment.ClosestFractionAndPoint(ref spacePoint, false, out fraction, out closestPoint);
        }
    }
}
