/*
 * Describes a frame's individual rebar as longitudinal bar groups plus transverse rebar zones,
 * with a lookup of the zone at a given frame ratio.
 */
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    public interface IIndividualRebarDesign<IndRebDes,      // IndividualRebarDesign
                                            IndRebGrp,      // IndividualRebarGroup
                                            TransRebZone>   // TransverseRebarZone
    {
        IReadOnlyList<IndRebGrp> RebarGroups { get; }

        /// <summary>
        /// Zones carry StartRatio and EndRatio; this picks one for frameRatio.
        /// </summary>
        TransRebZone TransverseZoneAtFrameRatio(double frameRatio);
        IReadOnlyList<TransRebZone> TransverseRebarZones { get; }
    }
}
