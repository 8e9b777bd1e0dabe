/*
 * Builds a vector and a line segment through the service held by GeometryServiceSingleton, then
 * calls Translated on the segment, showing how a caller gets the service before creating geometry.
 */
#pragma warning disable 1591

namespace Bentley.Structural.GeometryApi1
{
    internal static class SampleCode
    {
        private static void TransformTest(ILineSegment2D lineSegment, IVector2D distance)
        {
            lineSegment.Translated(distance);
        }

        private static void Sample()
        {
            // GetService throws InvalidOperationException unless SetService has already run.
            IGeometryService svc = GeometryServiceSingleton.GetService();
            IVector2D        dist = svc.NewVector2D(1.0, 3.0);
            ILineSegment2D   line = svc.NewLineSegment2D(0.0, 10.0, 20.0, 5.0);

            // Offset the line...
            line.Translated(dist);
        }
    }
}
