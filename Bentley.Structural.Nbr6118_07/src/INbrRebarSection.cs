/*
 * Rebar at one cross-section: the longitudinal bar components, which can be filtered by
 * BarPosition, and the transverse densities, spacings and types for X and Y. The two With methods
 * return an INbrRebarSection that combines this section with another, and AddRebarSections takes
 * the same pair of inputs.
 */
using System.Collections.Generic;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Rebar installed at a concrete cross-section.
    /// </summary>
    public interface INbrRebarSection
    {
        INbrRebarSection WithOtherRebarAdded(INbrRebarSection otherRebarSection);

        INbrRebarSection WithOtherRebarIncorporated(INbrRebarSection otherRebarSection);

        IReadOnlyList<double> AsvDensityX { get; }

        IReadOnlyList<double> AsvDensityY { get; }

        IReadOnlyList<INbrRebarSectionComponent> RebarAtPosition(BarPosition barPosition);

        bool HasRebar { get; }

        IReadOnlyList<INbrRebarSectionComponent> LongitudinalBars { get; }

        double ShearMaxSpacingX { get; }

        double ShearMaxSpacingY { get; }

        IReadOnlyList<TransverseRebarType> TransverseBarTypeX { get; }

        IReadOnlyList<TransverseRebarType> TransverseBarTypeY { get; }
    }
}
