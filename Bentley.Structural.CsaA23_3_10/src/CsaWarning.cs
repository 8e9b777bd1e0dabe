namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Warnings reported by the design.
    /// </summary>
    public enum CsaWarning
    {
        /// <summary>
        /// NoEquilibrium also exists in CsaError; the two enums are separate types and are not
        /// interchangeable.
        /// </summary>
        NoEquilibrium,
        ColumnAscAbove4percent,
        ShearMinimumDensityOrMaxSpacingRequirementsNotSatisifed,
        DuplicateBarsEncounteredAtRebarSection,
    }
}
