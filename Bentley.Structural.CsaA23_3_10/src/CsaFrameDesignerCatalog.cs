using Bentley.Structural.ConcreteDesignCore;
namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// A Singleton catalog of all Csa Frame Designers.
    /// </summary>
    internal partial class CsaFrameDesignerCatalog : FrameDesignerCatalog<IInternalCsaFrameDesigner, CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec,
                                                                          CsaTempSpanDesignSpecData, CsaFrameAnalysis, CsaSpanAnalysis, CsaFrameForceSet, CsaFrameForce,
                                                                          CsaFrame, CsaSpan, CsaSpanSegment, CsaFrameDesignSpec,
                                                                          CsaTempFrameDesignSpecData, CsaIndividualRebarDesign, CsaIndividualRebarGroup, CsaIndividualRebarGeometry,
                                                                          CsaTransverseRebarZone, CsaCrossSectionDesigner, CsaCrossSectionDesign,
                                                                          CsaCrossSectionAnalysis, CsaCrossSectionDesignRuleAnalysis, CsaCrossSectionForceSet, CsaCrossSectionForce,
                                                                          CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial,
                                                                          CsaRebarSection, CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial,
                                                                          CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec,
                                                                          CsaTempRebarDesignSpecData, IInternalCsaDesignFunction, CsaCode,
                                                                          CsaBendingInfo, CsaError, CsaWarning, CsaCriterion, CsaCriteria, BarPosition,
                                                                          CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult,
                                                                          CsaResultName, StressStrainCurveType, DesignRule, CsaShapeType, HookType>
    {}
}
