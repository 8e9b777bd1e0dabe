namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// How the rebar design may be increased.
    /// </summary>
    public enum DesignOption
    {
        /// <summary>
        /// Unset is zero, so a newly created option defaults to it.
        /// </summary>
        Unset,
        IncreaseNumBars,
        IncreaseBarSize,
        IncreaseBarLayers,
    }
}
