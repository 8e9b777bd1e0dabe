using Bentley.Structural.GeometryApi1;
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// There is one IndividualRebarDesign per frame, and one transverse zone per
    /// area where transverse reinforcement is supplied.
    /// </summary>
    /// <typeparam name="TransRebZone">Transverse Rebar Zone</typeparam>
    /// <typeparam name="IndRebSect">Individual Rebar Section</typeparam>
    public interface ITransverseRebarZone<TransRebZone, IndRebSect>
    {
        // value contracts:
        // x,y [0, infinity]
        // typ [0,void]
        // Wrt to area of all of these changes:
        // All force criteria must compare the As value of input with the up and down depth
        // to permit their ordering.
        // This collection initialized by users represents data sampled along the ratios.

        IReadOnlyList<double> AsvDensityX { get; }
        /// <summary>
        /// Transverse area per length along Y, paired with TransverseType by index.
        /// </summary>
        IReadOnlyList<double> AsvDensityY { get; }
        /// <summary>
        /// Frame ratio where the zone ends.
        /// </summary>
        double EndRatio { get; }
        /// <summary>
        /// Largest allowed spacing in the zone.
        /// </summary>
        double MaxSpacing { get; }
        /// <summary>
        /// Transverse bar used in the zone.
        /// </summary>
        IndRebSect Rebar { get; }
        /// <summary>
        /// Frame ratio where the zone starts.
        /// </summary>
        double StartRatio { get; }
        /// <summary>
        /// Transverse type codes, one per density entry.
        /// </summary>
        IReadOnlyList<int> TransverseType { get; }

        // keys
        // int next to y indicates void specification. Set to null to accept beam rearward web for that orientation

        // Unit Attributes Set
        int Compare(TransRebZone zone1, TransRebZone zone2);
    }

}
