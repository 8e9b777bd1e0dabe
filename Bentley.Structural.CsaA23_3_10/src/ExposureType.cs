namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Exposure of the member.
    /// </summary>
    public enum ExposureType
    {
        /// <summary>
        /// Interior is zero and is the default.
        /// </summary>
        Interior,
        Exterior,
    }
}
