/*
 * Builds the CSA A23.3-10 biaxial interaction surface for a section through one shared calculator
 * instance. InteractionSurface classifies the transverse reinforcement, builds the biaxial
 * sections and sweeps neutral-axis angles from 0 to 360 degrees with the strain steps from
 * StrainDistribution. It then caps the surface with the code's compression limit. For columns with
 * less than 1% longitudinal steel it also scales the surface by a reduction factor.
 * StrainDistributionStepsFixedRebarDepth supplies the ordered strain profiles that the calculator
 * evaluates, and BalancedStrainIndex points at one step within that order.
 */
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;


using ConcreteDesignCore =  Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    internal class CsaBiaxialInteractionCalculations : BiaxialInteractionCalculations< CsaConcreteSection,
                                                                                       CsaConcreteSectionComponent,
                                                                                       CsaConcreteSectionProperties,
                                                                                       CsaConcreteMaterial,
                                                                                       CsaCrossSectionForce,
                                                                                       CsaRebarSection,
                                                                                       CsaRebarSectionComponent,
                                                                                       CsaCrossSectionDesignSpec,
                                                                                       CsaTempCrossSectionDesignSpecData,
                                                                                       IInternalCsaRebarDesignSpec,
                                                                                       CsaTempRebarDesignSpecData,
                                                                                       CsaIndividualRebarSection,
                                                                                       CsaRebarMaterial,
                                                                                       CsaSpanSegmentData,
                                                                                       CsaSpanData,
                                                                                       CsaFrameData,
                                                                                       CsaCriteria,
                                                                                       BarPosition,
                                                                                       StressStrainCurveType,
                                                                                       CsaShapeType >
    {
        #region Private Constructors
        // Runs once, while the static instance is created, so the biaxial units follow whatever
        // CurrentUnits.CurrentUnitSystem holds at that moment.
        private CsaBiaxialInteractionCalculations()
        {
            BiaxialInteraction.BiaxialUnits.SetUnits( CurrentUnits.CurrentUnitSystem );
        }
        #endregion Private Constructors

        #region Public Methods

        // Always returns the same object, built when the type is initialised.
        public static CsaBiaxialInteractionCalculations Instance()
        {
            return m_instance;
        }

        // Returns a new step generator on each call, which the surface calculation passes to the
        // calculator.
        public override BiaxialInteraction.Calculator.IStrainDistributionSteps StrainDistribution()
        {
            return new StrainDistributionStepsFixedRebarDepth();
        }

        public override BiaxialInteraction.Surface.InteractionSurface InteractionSurface( CsaConcreteSection concreteSection, CsaRebarSection rebarSection, StressStrainCurveType sscType )
        {            
            int numX = rebarSection.TransverseBarTypeX.Count;
            int numY = rebarSection.TransverseBarTypeY.Count;
            // Each flag is true only when its direction has exactly one transverse type. The count
            // check comes first, so an empty list is never indexed and simply counts as false.
            bool spiralAndLx = numX == 1 && rebarSection.TransverseBarTypeX[0] == TransverseRebarType.Spiral;
            bool spiralAndLy = numY == 1 && rebarSection.TransverseBarTypeY[0] == TransverseRebarType.Spiral;
            bool hoopAndLx = numX == 1 && rebarSection.TransverseBarTypeX[0] == TransverseRebarType.Hoop;
            bool hoopAndLy = numY == 1 && rebarSection.TransverseBarTypeY[0] == TransverseRebarType.Hoop;
            BiaxialInteraction.Materials.TransverseReinforcement designCodeTranRebarType;
            // Spiral needs both directions to be a single spiral. A spiral with a hoop, or hoops
            // in both directions, gives Hoop. Any other mix, or more than one type in either
            // direction, falls back to Ties.
            if( spiralAndLx  &&  spiralAndLy != false )
            {
                designCodeTranRebarType = BiaxialInteraction.Materials.TransverseReinforcement.Spiral;
            }
            else if( (spiralAndLx || hoopAndLx)
                     &&
                     (spiralAndLy || hoopAndLy) )
            {
                designCodeTranRebarType = BiaxialInteraction.Materials.TransverseReinforcement.Hoop;
            }
            else
            {
                designCodeTranRebarType = BiaxialInteraction.Materials.TransverseReinforcement.Ties;
            }

            BiaxialInteraction.DesignCode.CSA_A23_3.DesignCodeCSA_A23_3_10 designCode = new BiaxialInteraction.DesignCode.CSA_A23_3.DesignCodeCSA_A23_3_10( designCodeTranRebarType );

            IList<BiaxialInteraction.Sections.Section> biaxialSections = BiaxialSection( concreteSection, rebarSection, sscType );
            BiaxialInteraction.Calculator.SectionsCalculator calculator = new BiaxialInteraction.Calculator.SectionsCalculator();

            // Builds the surface twice over the strain steps, once with a compression-only
            // concrete model and once with a compression-and-tension model, for angles 0 to 360
            // degrees.
            BiaxialInteraction.Surface.InteractionSurface uncheckedSurface = calculator.CalculateInteractionSurface( biaxialSections.ToArray<BiaxialInteraction.Sections.Section>(),
                                    StrainDistribution(),
                                    concreteSection.ConcreteSurfaceCompressionOnly( sscType ),
                                    concreteSection.ConcreteSurfaceCompressionAndTension( sscType ),
                                    0.0,         /* thetastart */
                                    360.0,       /* thetaend   */
                                    ConcreteDesignCore.BiaxialInteractionConstants.cNumThetaAngles );

            // The compression cap goes on before any reduction factor, so the factor below scales
            // a surface that is already capped.
            BiaxialInteraction.Surface.InteractionSurface checkedSureface = designCode.EnforceCompressionLimit( uncheckedSurface );

            MemberType memberType = concreteSection.SpanSegmentData.SegMemberType;
            if( memberType == MemberType.Column )
            {
                double areaSumOfLongitudinalBars = 0.0;
                foreach( CsaRebarSectionComponent longitudinalBar in rebarSection.LongitudinalBars )
                {
                    areaSumOfLongitudinalBars += longitudinalBar.AsDevTension;
                }

                // The steel ratio is the summed AsDevTension of all longitudinal bars divided by
                // the gross concrete area Ac.
                double longitudinalReinforcement = areaSumOfLongitudinalBars / concreteSection.SectionProperties.Ac;

                if( longitudinalReinforcement < 0.010)
                {
                    // The factor rises linearly from 0.5 at no steel to 1.0 at 1%, so it matches
                    // the unreduced surface at the threshold. For example, a ratio of 0.006 gives
                    // 0.5 × (1 + 0.6) = 0.8.
                    double reductionFactor = 0.5 * (1.0 + (longitudinalReinforcement / 0.01 ) );
                    checkedSureface = designCode.EnforceReductionFactor( checkedSureface, reductionFactor );
                }
            }

            return checkedSureface;
        }

        #endregion Public Methods

        #region Private Fields
        private static readonly CsaBiaxialInteractionCalculations m_instance = new CsaBiaxialInteractionCalculations();
        #endregion Private Fields
    }

    /// <summary>
    /// Produces the strain profiles the biaxial calculator steps through. The compression limit is
    /// 0.0035 and the tension limit is -0.1, and the four counts set how many steps each phase
    /// gets.
    /// </summary>
    internal class StrainDistributionStepsFixedRebarDepth : BiaxialInteraction.Calculator.IStrainDistributionSteps
    {
        #region Private Fields
        private readonly int maxTension = 1;
        private readonly int maxTensionFixed_ZeroTensionToMaxCompression = 4;
        private readonly int maxCompressionFixed_MaxTensionToZeroTension = 20;
        private readonly int maxCompressionFixed_ZeroCompressionToMaxCompression = 8;

        private readonly double m_compressionStrainLimit = 0.0035;
        private readonly double m_tensionStrainLimit = -0.1;

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Gives 25 compression profiles whose third argument runs from 0 to depth in 24 equal
        /// steps (for example 0, 25, …, 600 for depth 600). It then adds 8 profiles whose first
        /// strain climbs in steps of 0.0035/8 up to 0.0035, for 33 entries, which matches the list
        /// capacity.
        /// </summary>
        public BiaxialInteraction.Calculator.IStrainDistribution[] CalculateStepsCompressionOnly( double depth )
        {
            List<BiaxialInteraction.Calculator.IStrainDistribution> steps = new List<BiaxialInteraction.Calculator.IStrainDistribution>( maxTensionFixed_ZeroTensionToMaxCompression + maxCompressionFixed_MaxTensionToZeroTension + maxCompressionFixed_ZeroCompressionToMaxCompression + 1);
            for( int i = 0; i <= maxTensionFixed_ZeroTensionToMaxCompression + maxCompressionFixed_MaxTensionToZeroTension; i++ )
            {
                steps.Add( new BiaxialInteraction.Calculator.StrainDistributionCompression( m_compressionStrainLimit, depth, depth * i / (maxTensionFixed_ZeroTensionToMaxCompression + maxCompressionFixed_MaxTensionToZeroTension) ) );
            }

            for( int i = 1; i <= maxCompressionFixed_ZeroCompressionToMaxCompression; i++ )
            {
                steps.Add( new BiaxialInteraction.Calculator.StrainDistribution( m_compressionStrainLimit * i / maxCompressionFixed_ZeroCompressionToMaxCompression, m_compressionStrainLimit, depth ) );
            }
            return steps.ToArray();
        }

        public BiaxialInteraction.Calculator.IStrainDistribution[] CalculateStepsCompressionAndTension( double depth, double depthToRebar )
        {
            depthToRebar = 0.9 * depth;

            List<BiaxialInteraction.Calculator.IStrainDistribution> steps = new List<BiaxialInteraction.Calculator.IStrainDistribution>( maxTension + maxTensionFixed_ZeroTensionToMaxCompression + maxCompressionFixed_MaxTensionToZeroTension + maxCompressionFixed_ZeroCompressionToMaxCompression + 1);

            // Step 0 puts both strains at the tension limit.
            steps.Add( new BiaxialInteraction.Calculator.StrainDistribution( m_tensionStrainLimit, m_tensionStrainLimit, depthToRebar ) );

            int i;
            // Adds five steps that keep the tension strain at -0.1 and raise the second strain 0,
            // 0.000875, …, 0.0035. The last of these, at index 5, is the one BalancedStrainIndex
            // returns.
            for( i = 0; i <= maxTensionFixed_ZeroTensionToMaxCompression; i++ )
            {
                steps.Add( new BiaxialInteraction.Calculator.StrainDistribution( m_tensionStrainLimit, m_compressionStrainLimit * i / maxTensionFixed_ZeroTensionToMaxCompression, depthToRebar ) );
            }

            // The neutral-axis depth of the balanced step is the start of the next sweep, so this
            // has to be read before anything else is added.
            BiaxialInteraction.Calculator.IStrainDistribution lastStep = steps.Last();
            double rebarDepthToN = lastStep.NeutralAxisDepth;

            // Moves the third argument in 20 equal steps from that neutral-axis depth up to the
            // full depth.
            for( i = 1; i <= maxCompressionFixed_MaxTensionToZeroTension; i++ )
            {
                steps.Add( new BiaxialInteraction.Calculator.StrainDistributionCompression( m_compressionStrainLimit, depthToRebar, rebarDepthToN + ( ( depth - rebarDepthToN ) * i / maxCompressionFixed_MaxTensionToZeroTension ) ) );
            }

            // The same 8 compression steps as the compression-only set. That makes 1 + 5 + 20 + 8
            // = 34 entries, which matches the capacity.
            for( i = 1; i <= maxCompressionFixed_ZeroCompressionToMaxCompression; i++ )
            {
                steps.Add( new BiaxialInteraction.Calculator.StrainDistribution( m_compressionStrainLimit * i / maxCompressionFixed_ZeroCompressionToMaxCompression, m_compressionStrainLimit, depth ) );
            }

            return steps.ToArray();
        }

        #endregion Public Methods
        #region Public Properties

        /// <summary>
        /// Equals 1 + 4 = 5, the index of the step where tension is at -0.1 and compression reaches
        /// 0.0035. It stays correct only while the counts and the order of steps above stay the
        /// same.
        /// </summary>
        public int BalancedStrainIndex
        {
            get
            {
                return maxTension + maxTensionFixed_ZeroTensionToMaxCompression;
            }
        }
        #endregion Public Properties
    }
}
