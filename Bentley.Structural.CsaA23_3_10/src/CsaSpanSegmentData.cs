/*
 * Segment data holding a member type and an exposure type. The member type reaches the base
 * through SC.Cast and is read back the same way, while the exposure is stored as given.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    using System;
    using System.Linq;
    using ConcreteDesignCore;

    /// <summary>
    /// Span segment data.
    /// </summary>
    internal class CsaSpanSegmentData: 
        SpanSegmentData<ExposureType>, ICsaSpanSegmentData
    {
        #region private Constructors

        private CsaSpanSegmentData() { }

        #endregion

        public CsaSpanSegmentData(MemberType memberType, ExposureType exposureType)
            : base(SC.Cast(memberType),  exposureType)
        {
        }

        #region  ICsaSpanSegmentData interface

        /// <summary>
        /// new hides the base property so that interface callers receive MemberType.
        /// </summary>
        public new MemberType SegMemberType { get { return SC.Cast(base.SegMemberType); } }

        public new ExposureType Exposure { get { return base.Exposure; } }

        #endregion

    }
}
