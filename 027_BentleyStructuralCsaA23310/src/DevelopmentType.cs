namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Kind of bar development.
    /// </summary>
    public enum DevelopmentType
    {
        /// <summary>
        /// The values are explicit and skip 1; the core enum must use the same numbers.
        /// </summary>
        Raw = 0,
        Tension = 2,
    }
}
