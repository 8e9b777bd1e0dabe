namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Envelope of a result.
    /// </summary>
    public enum Envelope
    {
        /// <summary>
        /// Min is zero and is the default.
        /// </summary>
        Min,
        Max,
        Critical,
    }
}
