namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// End condition of a bar.
    /// </summary>
    public enum HookType
    {
        /// <summary>
        /// Numbering starts at 1, so a default of zero is not a valid hook type.
        /// </summary>
        Straight = 1,
        Hook90 = 2,
        Hook135 = 3,
        Hook180 = 4,
        Anchor = 5,
        Continuous = 6,
    }
}
