using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Used to compute bending information like moment capacities
    /// </summary>
    internal class NbrBendingInfo
        : Bentley.Structural.ConcreteDesignCore.BendingInfo<NbrConcreteSection
        , NbrConcreteSectionComponent
        , NbrConcreteSectionProperties
        , NbrRebarSection
        , NbrRebarSectionComponent
        , NbrCrossSectionDesignSpec
        , NbrTempCrossSectionDesignSpecData
        , IInternalNbrRebarDesignSpec
        , NbrTempRebarDesignSpecData
        , NbrIndividualRebarSection
        , NbrRebarMaterial
        , NbrCrossSectionForce
        , NbrSpanSegmentData
        , NbrSpanData
        , NbrFrameData
        , NbrCriteria
        , BarPosition
        , StressStrainCurveType
        , NbrShapeType
        >
    {
        /// <summary>
        /// Create a new NbrBendingInfo instance.
        /// </summary>
        public NbrBendingInfo(NbrConcreteSection concreteSection, NbrRebarSection rebarSection, CrossSectionStrain sectionStrain, StressStrainCurveType curveType)
            : base(concreteSection, rebarSection, sectionStrain, curveType)
        { }
    }
}
