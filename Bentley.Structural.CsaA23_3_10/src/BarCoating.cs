namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Coating of a reinforcing bar.
    /// </summary>
    public enum BarCoating
    {
        /// <summary>
        /// Coating of the bar; the value is converted numerically to the core enum.
        /// </summary>
        None,
        Epoxy,
    }
}
