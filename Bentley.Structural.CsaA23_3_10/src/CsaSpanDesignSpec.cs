/*
 * Design spec for one span, built from the span and a default cross-section spec. The frame
 * designer asks it for each section's spec by section index.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    using Bentley.Structural.ConcreteDesignCore;

    /// <summary>
    /// Span design spec
    /// </summary>
    internal class CsaSpanDesignSpec
        : SpanDesignSpec
            <
                CsaSpanData, CsaSpan, CsaSpanSegment, CsaConcreteSection,
                CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData,
                IInternalCsaRebarDesignSpec, CsaRebarSection, CsaIndividualRebarSection,
                CsaCriteria, BarPosition, StressStrainCurveType
            >,
        ICsaSpanDesignSpec
    {
        #region Constructors

        private CsaSpanDesignSpec() { }

        /// <summary>
        /// Both the span and the default section spec go straight to the base.
        /// </summary>
        public CsaSpanDesignSpec(CsaSpan span, CsaCrossSectionDesignSpec defaultSpec)
            : base(span, defaultSpec)
        {
        }

        #endregion
    }
}
