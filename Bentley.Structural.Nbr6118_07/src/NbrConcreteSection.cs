/*
 * Specialises the generic concrete section for NBR types. Both constructors pass the base the
 * strain distribution from the shared NbrBiaxialInteractionCalculations instance, plus two lists
 * of curve types. The three ULS types go to interaction surfaces and the Service type goes to the
 * elastic solver. The INbrConcreteSection members return the base's values typed as NBR
 * interfaces. NewConcreteSection and CalculatedSectionProperties let the base create further
 * sections of this type and the properties object.
 */
using System.Collections.Generic;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
   {
    #region NbrConcreteSection

   internal class NbrConcreteSection : ConcreteSection<NbrConcreteSection, NbrConcreteSectionComponent, NbrConcreteMaterial, NbrConcreteSectionProperties,
                                                   NbrCrossSectionForce, NbrRebarSection, NbrRebarSectionComponent, NbrCrossSectionDesignSpec, NbrTempCrossSectionDesignSpecData,
                                                   IInternalNbrRebarDesignSpec, NbrTempRebarDesignSpecData, NbrIndividualRebarSection, NbrRebarMaterial,
                                                   NbrSpanSegmentData, NbrSpanData, NbrFrameData, NbrCriteria, BarPosition, StressStrainCurveType, NbrShapeType>, INbrConcreteSection
      {
      /// <summary>
      /// Wraps a single component; otherwise it matches the list constructor.
      /// </summary>
      public NbrConcreteSection (NbrConcreteSectionComponent singleComponent, double leftTransverseBarCover, double rightTransverseBarCover, double topTransverseBarCover, double bottomTransverseBarCover, NbrSpanSegmentData spanSegmentData, NbrSpanData spanData, NbrFrameData frameData, NbrShapeType shapeType)
         :
         base (singleComponent, leftTransverseBarCover, rightTransverseBarCover, topTransverseBarCover, bottomTransverseBarCover, spanSegmentData, spanData, frameData, shapeType,
               NbrBiaxialInteractionCalculations.Instance ().StrainDistribution (), InteractionSurfaceCacheTypes (), ElasticSolverCacheTypes ())
         {
         }

      public NbrConcreteSection (List<NbrConcreteSectionComponent> sectionComponents, double leftTransverseBarCover, double rightTransverseBarCover, double topTransverseBarCover, double bottomTransverseBarCover, NbrSpanSegmentData spanSegmentData, NbrSpanData spanData, NbrFrameData frameData, NbrShapeType shapeType)
         :
         base (sectionComponents, leftTransverseBarCover, rightTransverseBarCover, topTransverseBarCover, bottomTransverseBarCover, spanSegmentData, spanData, frameData, shapeType,
               NbrBiaxialInteractionCalculations.Instance ().StrainDistribution (), InteractionSurfaceCacheTypes (), ElasticSolverCacheTypes ())
         {
         }

      /// <summary>
      /// Each call returns a new list of the three ULS curve types, which the constructors pass to
      /// the base for the interaction surface cache.
      /// </summary>
      static IEnumerable<StressStrainCurveType> InteractionSurfaceCacheTypes ()
         {
         return new List<StressStrainCurveType> { StressStrainCurveType.ULSWithAccidentalActions, StressStrainCurveType.ULSWithPersistentActions, StressStrainCurveType.ULSWithTransientActions };
         }

      /// <summary>
      /// Only the Service curve goes to the elastic solver cache, matching the service curve that
      /// NbrConcreteMaterial builds.
      /// </summary>
      static IEnumerable<StressStrainCurveType> ElasticSolverCacheTypes ()
         {
         return new List<StressStrainCurveType> { StressStrainCurveType.Service };
         }

      /// <summary>
      /// Routes the base's new sections through the list constructor, so each gets the same strain
      /// distribution and curve type lists.
      /// </summary>
      protected override NbrConcreteSection NewConcreteSection (List<NbrConcreteSectionComponent> sectionComponents, double leftTransverseBarCover, double rightTransverseBarCover, double topTransverseBarCover, double bottomTransverseBarCover, NbrSpanSegmentData spanSegmentData, NbrSpanData spanData, NbrFrameData frameData, NbrShapeType shapeType)
         {
         return new NbrConcreteSection (sectionComponents, leftTransverseBarCover, rightTransverseBarCover, topTransverseBarCover, bottomTransverseBarCover, spanSegmentData, spanData, frameData, shapeType);
         }

      #region INbrConcreteSection

      public INbrConcreteSectionProperties SectionProperties
         {
         get
            {
            return base.SectionProperties;
            }
         }

      public INbrConcreteSectionComponent Component (int componentIndex)
         {
         return base.Component (componentIndex);
         }

      public INbrSpanSegmentData SpanSegmentData
         {
         get
            {
            return base.SpanSegmentData;
            }
         }

      public INbrSpanData SpanData
         {
         get
            {
            return base.SpanData;
            }
         }

      public INbrFrameData FrameData
         {
         get
            {
            return base.FrameData;
            }
         }
      #endregion

      /// <summary>
      /// Supplies a properties object computed from this section. The SectionProperties getter
      /// returns whatever the base holds, typed as INbrConcreteSectionProperties.
      /// </summary>
      protected override NbrConcreteSectionProperties CalculatedSectionProperties ()
         {
         return new NbrConcreteSectionProperties (this);
         }
      }

    #endregion
   }
