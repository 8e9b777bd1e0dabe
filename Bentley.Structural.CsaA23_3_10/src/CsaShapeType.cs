namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Shape of a concrete section.
    /// </summary>
    public enum CsaShapeType
    {
        /// <summary>
        /// The first member, Flanged, is zero and so is the default value.
        /// </summary>
        Flanged,
        Round,
        General,
        Rectangle,
        Rectangular = Rectangle,
    }
}
