using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Interface for a specific bar type of rebar.
    /// </summary>
    public interface INbrIndividualRebarSection
    {
        /// <summary>
        /// Gets the diameter.
        /// </summary>
        double Diameter { get; }

        /// <summary>
        /// Gets the area per 1 bar of this particular bar type.
        /// </summary>
        double UnitAs { get; }

        /// <summary>
        /// Gets the material of the rebar of this bar type.
        /// </summary>
        INbrRebarMaterial Material { get; }

        /// <summary>
        ///  Gets the surface type of this bar type
        /// </summary>
        RebarSurfaceType barType { get; }
    }
}
