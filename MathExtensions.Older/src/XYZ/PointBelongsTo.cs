namespace MathExtensions.XYZ
{
    /// <summary>
    /// Defines to which edge point belongs
    /// </summary>
    public enum PointBelongsTo
    {
        /// <summary>
        /// Zero is the default, so an unset value means any line.
        /// </summary>
        AnyLine = 0,
        InitialLine,
        FinalLine,
        BothLines,
    }
}
