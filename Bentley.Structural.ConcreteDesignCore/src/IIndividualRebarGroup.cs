using Bentley.Structural.GeometryApi1;
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Group of placed bars made from one design spec at one position.
    /// </summary>
    public interface IIndividualRebarGroup<IndRebGrp,   // IndividualRebarGroup
                                           IndRebGeom,  // IndividualRebarGeometry
                                           IndRebSect,  // IndividualRebarSection
                                           RebDesSpec,  // RebarDesignSpec
                                           TransRebZone>// TransverseRebarZone
    {
        /// <summary>
        /// Spacing between bar centres.
        /// </summary>
        IList<double> BarCenterSpacings();

        // feedback -- actual individual rebar geometry (may be different than the requested geometry when bar is reconciled)
        IReadOnlyList<IndRebGeom> BarGeometry { get; }

        /// <summary>
        /// Spec the group was designed from.
        /// </summary>
        RebDesSpec DesignSpec { get; }

        /// <summary>
        /// Side of the section holding the group.
        /// </summary>
        BarPosition Position { get; }

        /// <summary>
        /// Bar size and material of the group.
        /// </summary>
        IndRebSect RebarType { get; }

        /// <summary>
        /// Number of bars present at a frame ratio, which changes as bars stop along the frame.
        /// </summary>
        int BarCountAtFrameRatio(double frameRatio);
    }
}
