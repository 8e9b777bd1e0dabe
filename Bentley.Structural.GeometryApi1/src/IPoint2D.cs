/*
 * A 2D position given by X and Y. It offers distances, offsets by one or two scaled vectors,
 * scaling, interpolation toward another point and conversion to a vector; its transforms return
 * IPoint2D.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface IPoint2D : IGeometric2D
    {
        double             X                              { get; }
        double             Y                              { get; }

        /// <summary>
        /// Compares against raw coordinates; unlike IGeometric.Equals, no tolerance is passed in.
        /// </summary>
        bool               Equals(double x, double y);

        double             Distance(IPoint2D other);
        double             DistanceSquared(IPoint2D other);
        IPoint2D           Plus(IVector2D vector);
        IPoint2D           Plus(IVector2D vector, double scale);
        IPoint2D           Plus(IVector2D vectorA, double scaleA, IVector2D vectorB, double scaleB);
        IPoint2D           Minus(IVector2D vector);
        IPoint2D           Times(double scaleFactor);

        IPoint2D           Interpolate(double fraction, IPoint2D other);

        /// <summary>
        /// Pairs with IVector2D.ToPoint for moving between point and vector forms of the same
        /// coordinates.
        /// </summary>
        IVector2D          ToVector();

        new IPoint2D       Translated(IVector2D distance);
        new IPoint2D       RotatedAbout(IPoint2D center, double angle);
        new IPoint2D       Rotated(double angle);
        new IPoint2D       MirroredAboutYAxis();
        new IPoint2D       Scaled(double scaleFactor);
    }
}
