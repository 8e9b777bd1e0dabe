/*
 * Equality within tolerance for all geometry, taking a proportional and an absolute tolerance.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    public interface IGeometric
    {
        bool Equals(IGeometric other, double proportionalTolerance, double absoluteTolerance);
    }
}
