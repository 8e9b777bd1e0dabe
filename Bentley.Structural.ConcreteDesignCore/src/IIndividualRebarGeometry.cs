using Bentley.Structural.GeometryApi1;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Placed geometry of one bar with its hook at each end.
    /// </summary>
    public interface IIndividualRebarGeometry<IndRebGeom,   // IndividualRebarGeometry
                                              HkType>       // HookType, may be null if hook does not apply
    {
        /// <summary>
        /// Hook and frame ratio at the end of the bar.
        /// </summary>
        HkType EndHookType { get; }
        double EndRatio { get; }

        // trial from 2D location (0..1.0, -1.0..+1.0) to model location, relative to the R-L geometric line of the RebarSectionComponent
        IPoint2D Location { get; }
        /// <summary>
        /// Hook and frame ratio at the start of the bar.
        /// </summary>
        HkType StartHookType { get; }
        double StartRatio { get; }
    }
}
