/*
 * Holds one span's cross-section designs keyed by span ratio. The frame designer fills it through
 * AddSectionDesign, closes it with FinishedBuilding, and then reads it by ratio through
 * ICsaSpanDesign.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    using Bentley.Structural.ConcreteDesignCore;
    using System.Collections.Generic;

    //! Concrete span design implementation class.
    internal class CsaSpanDesign :
        SpanDesign
            <
                CsaSpanDesign, CsaCrossSectionDesign, CsaRebarSection, CsaRebarSectionComponent, CsaIndividualRebarSection,
                CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData,
                IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData,
                CsaError, CsaWarning, CsaCriteria, BarPosition, StressStrainCurveType
            >,
        ICsaSpanDesign
    {
        #region Constructors

        /// <summary>
        /// Starts empty; sections are added one by one before FinishedBuilding is called.
        /// </summary>
        public CsaSpanDesign()
        {
        }

        #endregion

        #region public ICsaSpanDesign overrides

        //! Return section design at given span ratio.
        public ICsaCrossSectionDesign SectionDesignAtSpanRatio(double spanRatio)
        {
            // Returns the base lookup typed as the interface. The frame designer casts the result
            // back to CsaCrossSectionDesign.
            return
                base.SectionDesignAtSpanRatio(spanRatio);
        }

        //! Return section design objects along the span.
        public IReadOnlyList<ICsaCrossSectionDesign> SectionDesigns { get {return  base.SectionDesigns;} }

        #endregion
    }
}
