using Bentley.Structural.ConcreteDesignCore;
namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// A Singleton catalog of all Csa Cross Section Designers.
    /// </summary>
    internal partial class CsaCrossSectionDesignerCatalog : CrossSectionDesignerCatalog<CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis, CsaCrossSectionDesignRuleAnalysis,
                                                                                         CsaAnalysisResult, CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties,
                                                                                         CsaConcreteMaterial, CsaRebarSection, CsaRebarSectionComponent, CsaIndividualRebarSection,
                                                                                         CsaRebarMaterial, CsaCrossSectionForce, CsaCrossSectionForceSet, CsaCrossSectionDesignSpec,
                                                                                         CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData,
                                                                                         CsaBendingInfo, BarPosition,
                                                                                         CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaError, CsaWarning, CsaCriterion, CsaCriteria,
                                                                                         CsaResultName, StressStrainCurveType, DesignRule, CsaShapeType>
    {}
}
