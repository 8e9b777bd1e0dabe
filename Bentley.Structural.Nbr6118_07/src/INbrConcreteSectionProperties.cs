/*
 * Read-only geometry and material figures for a section: area and inertias in plain and E-suffixed
 * forms, the centroid, the bounding extents from MinX to MaxY, the minimum, average and maximum of
 * Fc and Wc, and the largest aggregate size.
 */
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Properties of a concrete cross-section.
    /// </summary>
    public interface INbrConcreteSectionProperties
    {
        double Ac { get; }

        double AcE { get; }

        IPoint2D Centroid { get; }

        double FcAve { get; }

        double FcMax { get; }

        double FcMin { get; }

        double Ixx { get; }

        double Ixy { get; }

        double Iyy { get; }

        double IxxE { get; }

        double IxyE { get; }

        double IyyE { get; }

        double MaxAggregateSize { get; }

        double MaxX { get; }

        double MaxY { get; }

        double MinX { get; }

        double MinY { get; }

        double WcAve { get; }

        double WcMax { get; }

        double WcMin { get; }
    }
}
