/*
 * Ties the shared bending-analysis machinery to the CSA A23.3-10 types by closing the generic
 * BendingInfo base over CSA concrete, rebar, design-spec, force, span and criteria classes. It
 * adds no logic of its own. The base receives a concrete section, a rebar section, a cross-section
 * strain state and the stress-strain curve type, and works out the bending response from them.
 */
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// CSA A23.3-10 BendingInfo
    /// </summary>
    internal class CsaBendingInfo : BendingInfo< CsaConcreteSection,
                                                 CsaConcreteSectionComponent,
                                                 CsaConcreteSectionProperties,
                                                 CsaRebarSection,
                                                 CsaRebarSectionComponent,
                                                 CsaCrossSectionDesignSpec,
                                                 CsaTempCrossSectionDesignSpecData,
                                                 IInternalCsaRebarDesignSpec,
                                                 CsaTempRebarDesignSpecData,
                                                 CsaIndividualRebarSection,
                                                 CsaRebarMaterial,
                                                 CsaCrossSectionForce,
                                                 CsaSpanSegmentData,
                                                 CsaSpanData,
                                                 CsaFrameData,
                                                 CsaCriteria,
                                                 BarPosition,
                                                 StressStrainCurveType,
                                                 CsaShapeType >
     {
        #region Public Constructors
        /// <summary>
        /// Hands all four arguments unchanged to the base constructor. A new CSA-specific bending
        /// calculation therefore goes into an override on this class, not into this constructor,
        /// and the generic argument list above has to stay in step with the base's type parameters.
        /// </summary>
        public CsaBendingInfo(CsaConcreteSection concreteSection,
                                               CsaRebarSection rebarSection,
                                               CrossSectionStrain sectionStrain,
                                               StressStrainCurveType stressStrainCurveType)
            : base(concreteSection,
                    rebarSection,
                    sectionStrain,
                    stressStrainCurveType )
        {
        }
        #endregion Public Constructors
    }
}
