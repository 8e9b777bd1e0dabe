using System.Collections.Generic;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Rebar design data for an individual cross-section.
    /// </summary>
    public interface INbrCrossSectionDesign
    {
        /// <summary>
        /// The rebar produced by the design.
        /// </summary>
        INbrRebarSection Rebar { get; }

        /// <summary>
        /// Design problems are reported here and are not thrown as exceptions.
        /// </summary>
        IReadOnlyList<NbrError> Errors { get; }

        IReadOnlyList<NbrWarning> Warnings { get; }
    }
}
