namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Kind of design check.
    /// </summary>
    public enum DesignRule
    {
        /// <summary>
        /// Numbering starts at 1, so a zero or default value matches no rule.
        /// </summary>
        MinimumDesign = 1,
        ServiceDesign = 2,
        StrengthDesign = 3,
        DuctilityDesign = 4,
    }
}
