/*
 * Holds the 2D origin and the unit X and Y vectors, built through the registered geometry service
 * when the class is first used, so SetService must run before that.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    internal static class Constants
    {
        /// <summary>
        /// If GetService throws here, the type initializer fails and the class stays unusable for
        /// the rest of the app domain.
        /// </summary>
        public static readonly IPoint2D Origin2D = GeometryServiceSingleton.GetService().NewPoint2D(0.0, 0.0);
        public static readonly IVector2D UnitX2D = GeometryServiceSingleton.GetService().NewVector2D(1.0, 0.0);
        public static readonly IVector2D UnitY2D = GeometryServiceSingleton.GetService().NewVector2D(0.0, 1.0);
    }
}
