/*
 * Specialises the generic concrete section for the CSA code by giving it the strain distribution
 * from the CsaBiaxialInteractionCalculations singleton. It also tells the base which stress-strain
 * curve types to cache for interaction surfaces and which for the elastic solver. The base builds
 * new sections of this same type through NewConcreteSection and builds properties through
 * CalculatedSectionProperties. The public members re-expose base data through CSA interfaces.
 */
using System.Collections.Generic;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.CsaA23_3_10
  {
  internal class CsaConcreteSection : ConcreteSection<CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteMaterial, CsaConcreteSectionProperties,
                                      CsaCrossSectionForce, CsaRebarSection, CsaRebarSectionComponent, CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData,
                                      IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, CsaIndividualRebarSection, CsaRebarMaterial, CsaSpanSegmentData,
                                      CsaSpanData, CsaFrameData, CsaCriteria, BarPosition, StressStrainCurveType, CsaShapeType>,
                                      ICsaConcreteSection
    {
    private CsaConcreteSection()
      {
      }

    /// <summary>
    /// Single-component form; it passes the same CSA strain distribution and cache lists as the
    /// multi-component constructor below.
    /// </summary>
    public CsaConcreteSection(CsaConcreteSectionComponent singleComponent,
                                  double leftTransverseBarCover, double rightTransverseBarCover, double topTransverseBarCover, double bottomTransverseBarCover,
                                  CsaSpanSegmentData spanSegmentData, CsaSpanData spanData, CsaFrameData frameData, CsaShapeType shapeType)
      : base(singleComponent, leftTransverseBarCover, rightTransverseBarCover, topTransverseBarCover, bottomTransverseBarCover,
              spanSegmentData, spanData, frameData, shapeType, CsaBiaxialInteractionCalculations.Instance().StrainDistribution(),
              InteractionSurfaceCacheTypes(), ElasticSolverCacheTypes())
      {
      }

    public CsaConcreteSection(List<CsaConcreteSectionComponent> sectionComponents,
                    double leftTransverseBarCover, double rightTransverseBarCover, double topTransverseBarCover, double bottomTransverseBarCover,
                    CsaSpanSegmentData spanSegmentData, CsaSpanData spanData, CsaFrameData frameData, CsaShapeType shapeType)
      : base(sectionComponents, leftTransverseBarCover, rightTransverseBarCover, topTransverseBarCover, bottomTransverseBarCover,
              spanSegmentData, spanData, frameData, shapeType, CsaBiaxialInteractionCalculations.Instance().StrainDistribution(),
              InteractionSurfaceCacheTypes(), ElasticSolverCacheTypes())
      {
      }

    /// <summary>
    /// Interaction surfaces are cached for the Strength curve only, and each call returns a new
    /// list.
    /// </summary>
    static private IEnumerable<StressStrainCurveType> InteractionSurfaceCacheTypes()
      {
      return new List<StressStrainCurveType>() { StressStrainCurveType.Strength };
      }

    /// <summary>
    /// The elastic solver caches both Service and Strength curves, matching the two curves that
    /// CsaConcreteMaterial registers.
    /// </summary>
    static private IEnumerable<StressStrainCurveType> ElasticSolverCacheTypes()
      {
      return new List<StressStrainCurveType>() { StressStrainCurveType.Service, StressStrainCurveType.Strength };
      }

    /// <summary>
    /// Lets the base create derived sections, such as modified copies, as CsaConcreteSection with
    /// the same covers and span and frame data.
    /// </summary>
    override protected CsaConcreteSection NewConcreteSection(List<CsaConcreteSectionComponent> sectionComponents,
                        double leftTransverseBarCover, double rightTransverseBarCover, double topTransverseBarCover, double bottomTransverseBarCover,
                        CsaSpanSegmentData spanSegmentData, CsaSpanData spanData, CsaFrameData frameData, CsaShapeType shapeType)
      {
      return new CsaConcreteSection(sectionComponents, leftTransverseBarCover, rightTransverseBarCover, topTransverseBarCover, bottomTransverseBarCover,
                      spanSegmentData, spanData, frameData, shapeType);
      }

    /// <summary>
    /// The `new` members hide base members of the same name so that callers holding the concrete
    /// type see CSA interface types; each one returns the base value unchanged.
    /// </summary>
    public new ICsaConcreteSectionProperties SectionProperties
      {
      get { return base.SectionProperties; }
      }

    public new IReadOnlyList<ICsaConcreteSectionComponent> Components
      {
      get { return base.Components; }
      }

    public new ICsaConcreteSectionComponent Component(int componentIndex)
      {
      return base.Component(componentIndex);
      }

    public new ICsaSpanSegmentData SpanSegmentData
      {
      get { return base.SpanSegmentData; }
      }

    public new ICsaSpanData SpanData
      {
      get { return base.SpanData; }
      }

    public new ICsaFrameData FrameData
      {
      get { return base.FrameData; }
      }

    /// <summary>
    /// Builds torsion-aware CSA properties for this section; their constructor reads the components
    /// and torsion covers from the section.
    /// </summary>
    override protected CsaConcreteSectionProperties CalculatedSectionProperties()
      {
      return new CsaConcreteSectionProperties(this);
      }
    }
  }
