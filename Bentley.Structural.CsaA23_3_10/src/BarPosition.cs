namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Position of a bar within the section.
    /// </summary>
    public enum BarPosition
    {
        /// <summary>
        /// None is zero, so it is the default of an unset field.
        /// </summary>
        None,
        Top,
        Bottom,
        Left,
        Right,
    }
}
