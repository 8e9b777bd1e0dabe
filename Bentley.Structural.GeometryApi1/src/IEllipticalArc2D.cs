/*
 * An arc defined by a center, two axis vectors (Vector0 and Vector90), a start angle and a sweep
 * angle; circular arcs from Create.CircularArc2D use this same interface. Radius and unit-vector
 * members report on the two axes, and the transforms, Reversed and Portion return IEllipticalArc2D
 * so the arc type is kept.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    /// <summary>
    /// Represents an elliptical arc.
    /// </summary>
    public interface IEllipticalArc2D : ICurve2D
    {
        IPoint2D   Center         { get; }
        IVector2D  Vector0        { get; }
        IVector2D  Vector90       { get; }
        double     StartAngle     { get; }
        double     SweepAngle     { get; }

        double     Radius0();
        double     Radius90();
        IVector2D  UnitVector0();
        IVector2D  UnitVector90();
        
        bool       IsCircular();
        double     AverageRadius();

        new IEllipticalArc2D Translated(IVector2D distance);
        new IEllipticalArc2D RotatedAbout(IPoint2D center, double angle);
        new IEllipticalArc2D Rotated(double angle);
        new IEllipticalArc2D MirroredAboutYAxis();
        new IEllipticalArc2D Scaled(double scaleFactor);

        new IEllipticalArc2D Reversed();
        new IEllipticalArc2D Portion(double startFraction, double endFraction);
    }
}
