/*
 * A curve made from an indexed sequence of member curves, read through CurveCount and
 * Curve(index); its transforms and Reversed return ICurveChain2D.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface ICurveChain2D : ICurve2D
    {
        int       CurveCount    { get; }

        ICurve2D  Curve(int index);

        new ICurveChain2D Translated(IVector2D distance);
        new ICurveChain2D RotatedAbout(IPoint2D center, double angle);
        new ICurveChain2D Rotated(double angle);
        new ICurveChain2D MirroredAboutYAxis();
        new ICurveChain2D Scaled(double scaleFactor);

        new ICurveChain2D Reversed();
    }
}
