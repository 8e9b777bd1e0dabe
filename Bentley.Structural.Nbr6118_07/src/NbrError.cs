using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// The error type for an error that occurred during design.
    /// </summary>
    public enum NbrError
    {
        /// <summary>
        /// The moment along concrete axis in an envelope crosses zero twice
        /// which may require changes to rebar.
        /// </summary>
        NoEquilibrium,

        /// <summary>
        /// The total area of soncrete strips along the face of the exposed sides of concrete.
        /// </summary>
        ConcreteStripAreaAlongExposedSideFacesError,

        /// <summary>
        /// The length of skin reinforcement is considered too large given current cross-section dimensions.
        /// </summary>
        NoSkinReinforcementDesignSpecError,

        /// <summary>
        /// The diagonal concrete strut resulting from shear stress is crushing.
        /// </summary>
        ShearAboveCompressionStrutsCrushing,

        /// <summary>
        /// The cross section at a span point gave a shear torsion envelope, but no torsion core was defined.
        /// </summary>
        NoShearTorsionCore,
    }    
}
