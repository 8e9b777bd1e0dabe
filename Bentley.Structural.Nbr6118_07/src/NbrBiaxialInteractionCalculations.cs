using System.Collections.Generic;
using BiaxialInteraction;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Surface;
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;
using BiaxialInteraction.Sections;
using BiaxialInteraction.DesignCode.NBR_6118;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Used to perform biaxial calculations
    /// </summary>
    internal class NbrBiaxialInteractionCalculations 
        : BiaxialInteractionCalculations
        <NbrConcreteSection
        , NbrConcreteSectionComponent
        , NbrConcreteSectionProperties
        , NbrConcreteMaterial
        , NbrCrossSectionForce
        , NbrRebarSection
        , NbrRebarSectionComponent
        , NbrCrossSectionDesignSpec
        , NbrTempCrossSectionDesignSpecData
        , IInternalNbrRebarDesignSpec
        , NbrTempRebarDesignSpecData
        , NbrIndividualRebarSection
        , NbrRebarMaterial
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
        /// Single shared instance built eagerly when the type is first used, so the constructor's
        /// unit setup runs once before any surface is computed.
        /// </summary>
        private static readonly NbrBiaxialInteractionCalculations m_instance = new NbrBiaxialInteractionCalculations();

        /// <summary>
        /// start angle in degrees for creating the concrete interaction surface
        /// </summary>
        public readonly double startAngle;

        /// <summary>
        /// end angle in degrees for creating the concrete interaction surface.
        /// </summary>
        public readonly double endAngle = 360.0;

        /// <summary>
        /// number of theta steps for creating the concrete interaction surface
        /// </summary>
        public readonly int numThetaSteps = 12;

        /// <summary>
        /// Private so that Instance() is the only way to obtain this class.
        /// </summary>
        private NbrBiaxialInteractionCalculations()
        {
            // Copies the current unit system into the biaxial library at construction time. A unit
            // system changed later is not picked up by this instance.
            BiaxialUnits.SetUnits(CurrentUnits.CurrentUnitSystem);
        }

        /// <summary>
        /// Get an instance of the structural API calculations class.
        /// </summary>
        /// <returns>The instance</returns>
        public static NbrBiaxialInteractionCalculations Instance()
        {
            return m_instance;
        }

        /// <summary>
        /// Creates the strain distribution steps used in the design.
        /// </summary>
        public override BiaxialInteraction.Calculator.IStrainDistributionSteps StrainDistribution()
        {
            // A new NBR code object is made on each call, and only its strain distribution steps
            // are returned.
            DesignCodeNBR6118_04 code = new DesignCodeNBR6118_04();
            return code.StressDistributionSteps;
        }

        /// <summary>
        /// Creates an interaction surface for a section.
        /// </summary>
        public override InteractionSurface InteractionSurface(NbrConcreteSection concreteSection, NbrRebarSection rebarSection, StressStrainCurveType sscType)
        {
            // Sections are built for the requested stress-strain curve type, so the same concrete
            // and rebar can give different surfaces per curve.
            IList<Section> sections = BiaxialSection(concreteSection, rebarSection, sscType);

            SectionsCalculator sectionIntegration = new SectionsCalculator();

            DesignCodeNBR6118_04 code = new DesignCodeNBR6118_04();

            // The same strain steps that StrainDistribution returns, so design and the surface use
            // one methodology.
            IStrainDistributionSteps strainDistributionMethodology = code.StressDistributionSteps;

            // Sweeps from startAngle (0) to endAngle (360) in numThetaSteps (12) steps, which
            // gives 30 degree increments around the section.
            InteractionSurface result = sectionIntegration.CalculateInteractionSurface(sections.ToArray(), strainDistributionMethodology, concreteSection.ConcreteSurfaceCompressionOnly(sscType), concreteSection.ConcreteSurfaceCompressionAndTension(sscType), startAngle, endAngle, numThetaSteps);
            
            return result;
        }
    }
}
