/*
 * A 2D direction with X and Y. It offers dot and cross products, vector arithmetic, magnitude, a
 * unit vector, a CCW normal and conversion to a point; its transforms return IVector2D.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface IVector2D : IGeometric2D
    {
        double              X                       { get; }
        double              Y                       { get; }

        double              Angle();

        bool Equals(double x, double y);

        double              DotProduct(IVector2D other);
        // Z component of vector product method
        double              CrossProduct(IVector2D other);

        IVector2D           Plus(IVector2D other);
        IVector2D           Minus(IVector2D other);
        IVector2D           Times(double scaleFactor);
        
        double              Magnitude();
        IVector2D           UnitVector();
        IVector2D           NormalVectorCCW();
        /// <summary>
        /// Pairs with IPoint2D.ToVector for moving between vector and point forms.
        /// </summary>
        IPoint2D            ToPoint();

        new IVector2D       Translated(IVector2D distance);
        new IVector2D       RotatedAbout(IPoint2D center, double angle);
        new IVector2D       Rotated(double angle);
        new IVector2D       MirroredAboutYAxis();
        new IVector2D       Scaled(double scaleFactor);
    }
}
