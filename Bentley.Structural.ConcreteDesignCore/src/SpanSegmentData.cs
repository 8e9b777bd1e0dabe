/*
 * Holds the member type and exposure type that describe a span segment, fixed at construction.
 * SpanSegment compares these objects with Equals, and this class does not override Equals.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
    public class SpanSegmentData<ExpType> : ISpanSegmentData<ExpType>
    {
        private readonly MemberType m_memberType;
        private readonly ExpType m_exposureType;

        protected SpanSegmentData()
        {
        }

        public SpanSegmentData(MemberType memberType, ExpType exposureType)
        {
            m_memberType = memberType;
            m_exposureType = exposureType;
        }

        public MemberType SegMemberType
        {
            get { return m_memberType; }
        }

        public ExpType Exposure
        {
            get { return m_exposureType; }
        }
    }
}
