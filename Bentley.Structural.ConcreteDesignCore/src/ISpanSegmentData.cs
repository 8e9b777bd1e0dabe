namespace Bentley.Structural.ConcreteDesignCore
{
    // This is interface, and not a struct because the data within the structures may be used as key data
    // elsewhere, as opposed to a struct which would cause a copy of the data that may not be completely
    // invertible (i.e., dynamic models making decisions and have runtime data)
    public interface ISpanSegmentData<ExpType>
    {
        /// <summary>
        /// Exposure class of the segment.
        /// </summary>
        ExpType Exposure { get; }
        /// <summary>
        /// Whether the segment is a beam or a column.
        /// </summary>
        MemberType SegMemberType { get; }
    }
}
