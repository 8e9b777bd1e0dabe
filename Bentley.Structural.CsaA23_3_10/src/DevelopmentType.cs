namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Kind of bar development.
    /// </summary>
    public enum DevelopmentType
    {
        /// <summary>
        /// The values are explicit; the core enum must use the same numbers.
        /// </summary>
        Raw = 0,
        Tension = 2,
        Compression = 1,
    }
}
