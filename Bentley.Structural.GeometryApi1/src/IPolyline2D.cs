/*
 * A curve through an indexed list of points, also readable as line segments through SegmentCount
 * and Segment(index); its transforms and Reversed return IPolyline2D.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface IPolyline2D : ICurve2D
    {
        int       PointCount      { get; }

        IPoint2D  Point(int index);

        int       SegmentCount    { get; }

        ILineSegment2D Segment(int index);

        new IPolyline2D Translated(IVector2D distance);
        new IPolyline2D RotatedAbout(IPoint2D center, double angle);
        new IPolyline2D Rotated(double angle);
        new IPolyline2D MirroredAboutYAxis();
        new IPolyline2D Scaled(double scaleFactor);

        new IPolyline2D Reversed();
    }
}
