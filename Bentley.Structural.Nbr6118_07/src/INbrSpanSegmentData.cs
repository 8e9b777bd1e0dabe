namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// The span segment data being used to design.
    /// </summary>
    public interface INbrSpanSegmentData
    {
        /// <summary>
        /// The exposure class, used with the member type for this segment.
        /// </summary>
        ExposureType Exposure { get; }

        MemberType SegMemberType { get; }
    }
}
