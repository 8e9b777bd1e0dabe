/*
 * Lists the error conditions a design can report.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Errors reported by the design.
    /// </summary>
    public enum CsaError
    {
        /// <summary>
        /// Values count up from zero in declared order, so reordering changes each member's number.
        /// </summary>
        NoEquilibrium,
        NoSkinReinforcementDesignSpecError,
        NoShearTorsionCore,
        AboveMaximumShearCapacity,
        EffectiveShearDepthOrWidthEqualToZero,
        BiaxialInteractionCalculationError,
        NoEquilibriumCrackedSection,
    }
}
