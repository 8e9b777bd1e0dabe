/*
 * A straight curve between two points. It adds its direction vector, its unit and CCW unit
 * vectors, snapping to another line, and direct segment-to-segment intersection; the transforms,
 * Reversed and Portion return ILineSegment2D.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface ILineSegment2D : ICurve2D
    {
        IVector2D      Vector();
        IVector2D      UnitVector();

        new ILineSegment2D Translated(IVector2D distance);
        new ILineSegment2D RotatedAbout(IPoint2D center, double angle);
        new ILineSegment2D Rotated(double angle);
        new ILineSegment2D MirroredAboutYAxis();
        new ILineSegment2D Scaled(double scaleFactor);

        ILineSegment2D SnappedToLine(ILineSegment2D line);
        
        IVector2D      UnitVectorCCW();
        
        IPoint2D       Intersection(ILineSegment2D otherSegment);
        /// <summary>
        /// This overload also reports where the intersection lies on each segment, as fractions
        /// returned through out parameters.
        /// </summary>
        IPoint2D       Intersection(ILineSegment2D otherSegment, out double thisFraction, out double otherFraction);

        new ILineSegment2D Reversed();
        new ILineSegment2D Portion(double startFraction, double endFraction);
    }
}
