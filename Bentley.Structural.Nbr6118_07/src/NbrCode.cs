/*
 * Supplies reinforced-concrete design rules through one shared NbrCode object that implements
 * ICode. The rules cover bar spacing limits, partial safety factors, concrete strengths and
 * stiffness, anchorage and lap lengths, and a limit on neutral-axis depth. The static helpers
 * build on each other. GammaC and GammaS feed Fcd and Fctd, and Fctd sets the bond stress in
 * BasicAncorageLength. BasicAncorageLength, with Lbmin and Alpha0t, feeds
 * requiredDevelopmentLength, which the instance TensionDevelopmentLength calls after reading the
 * section's concrete strength and the bar covers. The one piece of shared state is the gamma-c
 * multiplication factor held by the shared object and read by the static GammaC. All lengths and
 * stresses are in the current unit system through NbrUnits.
 */
namespace Bentley.Structural.Nbr6118_07
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Bentley.Structural.ConcreteDesignCore;
    using Bentley.Structural.GeometryApi1;
    
    /// <summary>
    /// The private constructor and the static m_instance make Instance() the only source of an
    /// object. The static methods still read that object's gamma-c factor.
    /// </summary>
    internal class NbrCode
        : ICode
        <
            NbrSpanSegmentData,
            NbrFrame,
            NbrConcreteSection,
            NbrRebarSection,
            NbrRebarSectionComponent,
            NbrIndividualRebarDesign,
            NbrIndividualRebarGroup,
            NbrTransverseRebarZone,
            NbrIndividualRebarSection,
            HookType
        >
    {
        /// <summary>
        /// Multiplies every value GammaC returns, including the service value, so it also scales
        /// Fcd, Fctd and every anchorage length. GammaS does not use it. The starting value of 1
        /// leaves the base factors unchanged.
        /// </summary>
        private double m_gammaCMultiplicationFactor = 1;

        private NbrCode() { }
        public static NbrCode Instance()
        {
            return m_instance;
        }
        /// <returns>d0</returns>
        public double BarDetailingEndCover()
        {
            // 75 mm expressed in the current length unit.
            return 75 * NbrUnits.Millimeter;
        }

        /// <summary>
        /// Stores any value as given. GammaC reads the factor only from the object returned by
        /// Instance(). A factor of 1.1 turns the persistent strength GammaC of 1.4 into 1.54.
        /// </summary>
        public void SetGammaCMultimplicationFactor(double factor)
        {
            m_gammaCMultiplicationFactor = factor;
        }

        /// <summary>
        /// Center-to-center spacing. The clear gap is the largest of the bar diameter, 1.2 times
        /// the maximum aggregate size and 20 mm, and one diameter is added to that gap. For a 16 mm
        /// bar with 19 mm aggregate: max(16, 22.8, 20) + 16 = 38.8 mm.
        /// </summary>
        public double MinCenterSpacing(NbrConcreteSection concreteSection, NbrIndividualRebarSection rebarType)
        {
            return Math.Max(Math.Max(rebarType.Diameter, 1.2 * concreteSection.SectionProperties.MaxAggregateSize), 20 * NbrUnits.Millimeter) + rebarType.Diameter;
        }

        /// <summary>
        /// Beams use half the aggregate size for the vertical gap. The same 16 mm bar and 19 mm
        /// aggregate give max(16, 9.5, 20) + 16 = 36 mm. Every other member type uses the
        /// horizontal rule.
        /// </summary>
        public double MinVerticalCenterSpacing(NbrConcreteSection concreteSection, NbrIndividualRebarSection rebarType)
        {
            if (concreteSection.SpanSegmentData.SegMemberType == MemberType.Beam)
            {
                return Math.Max(Math.Max(rebarType.Diameter, 0.5 * concreteSection.SectionProperties.MaxAggregateSize), 20 * NbrUnits.Millimeter) + rebarType.Diameter;
            }
            else
            {
                return MinCenterSpacing(concreteSection, rebarType);
            }
        }

        /// <summary>
        /// Only columns are handled: the limit is twice the smaller section extent, capped at 400
        /// mm. A 300 by 500 column gives min(600, 400) = 400 mm. Any other member type throws
        /// NotSupportedException.
        /// </summary>
        public double MaxCenterSpacing(NbrConcreteSection concreteSection, NbrIndividualRebarSection rebarType)
        {
            // Math.Abs makes each extent positive whichever bound is larger.
            var minDimension = Math.Min(Math.Abs(concreteSection.SectionProperties.MaxX - concreteSection.SectionProperties.MinX), Math.Abs(concreteSection.SectionProperties.MaxY - concreteSection.SectionProperties.MinY));

            if (concreteSection.SpanSegmentData.SegMemberType == MemberType.Column)
            {
                return Math.Min(2 * minDimension, 400 * NbrUnits.Millimeter);
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Computes the time factor exp(β(1 − √(28/t))), with β chosen by cement type. It equals 1
        /// at t = 28 for every cement. At t = 7 with CPI/II cement: exp(0.25 × (1 − 2)) ≈ 0.78.
        /// </summary>
        public static double Beta1(double time, TypeOfCement cementType)
        {
            // Negative times return 0. t = 0 also ends at 0, because 28/0 is positive infinity in
            // double arithmetic and Exp of negative infinity is 0.
            if (time < 0)
            {
                return 0;
            }
            double beta1 = 0;

            switch (cementType)
            {
                case TypeOfCement.CementCPIIIandIV:
                    beta1 = 0.38;
                    break;
                case TypeOfCement.CementCPIandII:
                    beta1 = .25;
                    break;
                case TypeOfCement.CementCPV_ARI:
                    beta1 = .2;
                    break;
                // Any cement type not listed uses the same 0.38 as CPIII/IV.
                default:
                    beta1 = .38;
                    break;
            }

            return Math.Exp(beta1 * (1 - Math.Sqrt(28 / time)));
        }

        /// <summary>
        /// Service design gives 1.0. Strength design gives 1.2 for accidental or transient loading
        /// and 1.4 for persistent or any other loading type. Every branch is scaled by the shared
        /// object's factor.
        /// </summary>
        public static double GammaC(DesignRule ruleType, LoadingType loadingType)
        {
            if (ruleType == DesignRule.ServiceDesign)
            {
                return 1.0 * m_instance.m_gammaCMultiplicationFactor;
            }
            else if (loadingType == LoadingType.Persistent)
            {
                return 1.4 * m_instance.m_gammaCMultiplicationFactor;
            }
            else if (loadingType == LoadingType.Accidental || loadingType == LoadingType.Transient)
            {
                return 1.2 * m_instance.m_gammaCMultiplicationFactor;
            }
            else
            {
                return 1.4 * m_instance.m_gammaCMultiplicationFactor;
            }
        }

        /// <summary>
        /// Service design gives 1. Strength design gives 1.00 for accidental loading and 1.15
        /// otherwise. Unlike GammaC, this value is never scaled.
        /// </summary>
        public static double GammaS(DesignRule ruleType, LoadingType loadingType)
        {
            if (ruleType == DesignRule.ServiceDesign)
            {
                return 1;
            }
            else if ((loadingType == LoadingType.Persistent || loadingType == LoadingType.Transient))
            {
                return 1.15;
            }
            else if (loadingType == LoadingType.Accidental)
            {
                return 1.00;
            }
            else
            {
                return 1.15;
            }
        }

        /// <summary>
        /// design value of concrete strength 
        /// </summary>
        /// <param name="fck">char strength of concrete</param>
        /// <returns>Concrete design compressive strength</returns>
        public static double Fcd(double fck, DesignRule ruleType, LoadingType loadingType)
        {
            // Example: fck = 30 MPa under persistent strength design with a factor of 1 gives 30 /
            // 1.4 ≈ 21.4 MPa.
            return fck / GammaC(ruleType, loadingType);
        }

        public static double InitialServiceModulusOfElasticity(double fck)
        {
            // The formula takes fck as a plain number of MPa and converts the result back to
            // current units. fck = 25 MPa gives 5600 × 5 = 28000 MPa.
            return 5600 * Math.Sqrt(fck * NbrUnits.ToMPa) * NbrUnits.MPa;
        }

        public static double SecantModulusOfElasticity(double fck)
        {
            // fck = 25 MPa gives 0.85 × 28000 = 23800 MPa.
            return 0.85 * InitialServiceModulusOfElasticity(fck);
        }

        public static double MeanFlexuralTensionStrength(double fck)
        {
            // Computes 0.3 × fck^(2/3) with fck in MPa; fck = 27 MPa gives 0.3 × 9 = 2.7 MPa.
            // Fctk05, Fctk95 and, through them, Fctd and the bond stress all derive from this
            // value.
            return .3 * Math.Pow(fck * NbrUnits.ToMPa, 2.0 / 3.0) * NbrUnits.MPa;
        }

        public static double Fctk05(double fck)
        {
            // 70 percent of the mean: 1.89 MPa for fck = 27 MPa.
            return .7 * MeanFlexuralTensionStrength(fck);
        }

        public static double Fctk95(double fck)
        {
            // 130 percent of the mean: 3.51 MPa for fck = 27 MPa.
            return 1.3 * MeanFlexuralTensionStrength(fck);
        }

        public static double Fctd(double fck, DesignRule ruleType, LoadingType loadingType)
        {
            // Uses the lower characteristic value, so fck = 27 MPa under persistent strength
            // design gives 1.89 / 1.4 = 1.35 MPa.
            return Fctk05(fck) / GammaC(ruleType, loadingType);
        }

        public static bool isNormalWeightConcrete(double concreteDensity)
        {
            // Both limits are inclusive and expressed in the current density unit.
            return concreteDensity >= 2000 * NbrUnits.KilogramPerCubicMeter && concreteDensity <= 2800 * NbrUnits.KilogramPerCubicMeter;
        }

        /// <summary>
        /// Returns the bond coefficient used in BasicAncorageLength. Smooth and unset bars get 1,
        /// deformed bars 2.25 and fabricated deformed bars 1.4; any other enum value also gets 1.
        /// </summary>
        public static double BarTypeCoefficient(RebarSurfaceType barType)
        {
            switch (barType)
            {
                case RebarSurfaceType.Unset:
                case RebarSurfaceType.Smooth:
                    return 1;
                case RebarSurfaceType.Deformed:
                    return 2.25;
                case RebarSurfaceType.Fabricated_Deformed:
                    return 1.4;
            }
            return 1;
        }

        /// <summary>
        /// Computes φ/4 × (fy/γs) / fbd, where fbd = bar-type coefficient × position factor ×
        /// diameter factor × Fctd. Example: a 20 mm deformed bar with fy = 500 MPa and fck = 25
        /// MPa, in a good position, under persistent strength design. Then fbd = 2.25 × 1.282 ≈
        /// 2.886 MPa and fy/γs ≈ 434.8 MPa, so the length is 5 × 434.8 / 2.886 ≈ 753 mm.
        /// </summary>
        public static double BasicAncorageLength(double fck, INbrIndividualRebarSection individualRebarSection, DesignRule designRule, LoadingType loadingType, double depthToTopOfConcrete, double depthToBottomOfConcrete, bool barsWithInclinationGreaterThan45Degrees = false)
        {
            double barDiameter = individualRebarSection.Diameter;
            double steelGrade = individualRebarSection.Material.Fy;
            RebarSurfaceType barType = individualRebarSection.barType;
            // Recovers the section height at the bar from the two covers measured to the bar
            // center.
            double h = depthToTopOfConcrete + depthToBottomOfConcrete;

            double beta1 = 1; // coefficient on barPosition
            // When the inclination flag is false, the factor drops to 0.7 if the bar's upper edge
            // is more than 300 mm above the bottom face in sections up to 600 mm deep. It also
            // drops if that edge is less than 300 mm below the top face in deeper sections. &&
            // binds tighter than ||, so each depth test pairs with its height test.
            if (!barsWithInclinationGreaterThan45Degrees)
            {
                if (depthToBottomOfConcrete + barDiameter / 2.0 > 300 * NbrUnits.Millimeter && h <= 600 * NbrUnits.Millimeter ||
                    depthToTopOfConcrete - barDiameter / 2.0 < 300 * NbrUnits.Millimeter && h > 600 * NbrUnits.Millimeter)
                {
                    beta1 = 0.7;
                }
            }

            // Diameter factor (132 mm − φ) / 100 mm, clamped to the range 0 to 1. Bars up to 32 mm
            // get 1; a 40 mm bar gets 0.92.
            double beta2 = Math.Max((132 * NbrUnits.Millimeter - barDiameter) / (100 * NbrUnits.Millimeter), 0);
            beta2 = Math.Min(beta2, 1);

            // Caps fck at 50 MPa before computing Fctd, so stronger concrete adds no bond
            // strength.
            double fck2 = Math.Min(fck, 50 * NbrUnits.MPa);
            double fbd = BarTypeCoefficient(barType) * beta1 * beta2 * Fctd(fck2, designRule, loadingType);
            ///@pre fbd, barDiameter>0
            return barDiameter / 4.0 * steelGrade / GammaS(designRule, loadingType) / fbd;
        }

        /// <summary>
        /// Returns the lap factor from the percentage of bars lapped together. Up to 20 gives 1.2,
        /// up to 25 gives 1.4, up to 33 gives 1.6, up to 50 gives 1.8 and above 50 gives 2; for
        /// example, 30 percent gives 1.6.
        /// </summary>
        private static double Alpha0t(double percentageLappedBarsInTension)
        {
            var alpha = 1.0;
            if (percentageLappedBarsInTension <= 20)
                return 1.2;
            else if (percentageLappedBarsInTension <= 25)
                alpha = 1.4;
            else if (percentageLappedBarsInTension <= 33)
                alpha = 1.6;
            else if (percentageLappedBarsInTension <= 50)
                alpha = 1.8;
            else
                alpha = 2;
            return alpha;
        }

        /// <summary>
        /// Columns return true and every other member type false. TensionDevelopmentLength passes
        /// this as the inclination flag of BasicAncorageLength, so columns keep a position factor
        /// of 1.
        /// </summary>
        private static bool barHorizontalPositionDuringConcreting(MemberType typeOfMember)
        {
            switch (typeOfMember)
            {
                case MemberType.Column:
                    // supposition for columns
                    return true;
                case MemberType.Beam:
                default:
                    return false;
            }
        }

        /// <summary>
        /// For anchorage the minimum is max(0.3 lb, 10φ, 100 mm). Compression laps use max(0.6 lb,
        /// 15φ, 200 mm) and tension laps max(0.3 α0t lb, 10φ, 100 mm). The compression flag counts
        /// only when lapLength is true. With lb = 753 mm and φ = 20 mm, anchorage gives about 226
        /// mm.
        /// </summary>
        private static double Lbmin(double barDia, double basicLength, bool compression = false, bool lapLength = false, double percentageLappedBarsInTension = 0)
        {
            var lbmin = 0.0;
            if (!lapLength)
            {
                lbmin = Math.Max(0.3 * basicLength, 10 * barDia);
                return Math.Max(lbmin, 100 * NbrUnits.Millimeter);
            }

            // lap length
            if (compression)
            {
                lbmin = Math.Max(0.6 * basicLength, 15 * barDia);
                return Math.Max(lbmin, 200 * NbrUnits.Millimeter);
            }
            lbmin = Math.Max(0.3 * Alpha0t(percentageLappedBarsInTension) * basicLength, 10 * barDia);
            return Math.Max(lbmin, 100 * NbrUnits.Millimeter);
        }

        /// <summary>
        /// Returns max(α × lb × Asreq/Asprov, lbmin), where α depends on the load and end case, so
        /// the result never falls below lbmin. Continuing the 753 mm example with a 90-degree hook
        /// and a ratio of 0.8: 0.7 × 753 × 0.8 ≈ 422 mm, above the 226 mm minimum.
        /// </summary>
        public static double requiredDevelopmentLength(double fck, INbrIndividualRebarSection individualRebarSection, DesignRule designRule, LoadingType loadingType, double depthToTopOfConcrete, double depthToBottomOfConcrete, HookType endCondition, bool compression = false, bool barsWithInclinationGreaterThan45Degrees = false, double Asreq_AsProv_Factor = 1, bool lapLength = false, double percentageLappedBarsInTension = 0)
        {
            var barDia = individualRebarSection.Diameter;

            var basicLength = BasicAncorageLength(fck, individualRebarSection, designRule, loadingType, depthToTopOfConcrete, depthToBottomOfConcrete, barsWithInclinationGreaterThan45Degrees);
            var lbmin = Lbmin(barDia, basicLength, compression, lapLength, percentageLappedBarsInTension);

            var alpha = 0.0;
            // Compression is checked first, so a compression lap takes α = 1, while Lbmin still
            // applies the compression-lap minimum.
            if (compression)
            {
                alpha = 1.0;
            }
            else if (lapLength)
            {
                alpha = Alpha0t(percentageLappedBarsInTension);
            }
            else
            {
                // Tension anchorage: straight bars and unlisted end types use 1 and hooks use 0.7.
                // Anchor uses 0, which makes the result equal lbmin.
                switch (endCondition)
                {
                    case HookType.Straight:
                    default:
                        alpha = 1;
                        break;
                    case HookType.Hook90:
                    case HookType.Hook135:
                    case HookType.Hook180:
                        alpha = .7;
                        break;
                    case HookType.Anchor:
                        alpha = 0;
                        break;
                }
            }

            return Math.Max(alpha * basicLength * Asreq_AsProv_Factor, lbmin);
        }

        /// <summary>
        /// Sets the neutral-axis depth ratio limit to 0.5 for fck up to 35 MPa and 0.4 above. When
        /// the moment ratio δ exceeds 0.7, the limit becomes the smaller of that value and (δ −
        /// 0.44) / 1.25, or (δ − 0.56) / 1.25 for stronger concrete. δ = 0.9 with fck = 30 MPa
        /// gives 0.368; the default of 0 leaves the base value.
        /// </summary>
        public static double LimitDepthRatio(double fck, double ratioOfDistributedMoment = 0)
        {
            var x23 = 0.0;
            if (fck <= 35 * NbrUnits.MPa)
            {
                x23 = 0.5;
            }
            else
            {
                x23 = .4;
            }

            if (ratioOfDistributedMoment > .7)
            {
                if (fck <= 35 * NbrUnits.MPa)
                {
                    x23 = Math.Min((ratioOfDistributedMoment - .44) / 1.25, x23);
                }
                else
                {
                    x23 = Math.Min((ratioOfDistributedMoment - .56) / 1.25, x23);
                }
            }
            return x23;
        }

        public double RequestedExtensionLength(NbrConcreteSection concreteSection, NbrIndividualRebarDesign rebarDesign, double frameRatio)
        {
            // Returns 0 for every input.
            return 0;
        }

        public double RequestedExtensionLength(NbrConcreteSection concreteSection, NbrRebarSection rebarSection)
        {
            // Throws NotSupportedException for every input, as do the TensionDevelopmentLength
            // list overload and TensionDevelopmentFactors.
            throw new NotSupportedException();
        }

        public bool RequestedExtensionAdditive()
        {
            return true;
        }

        public List<double> TensionDevelopmentLength(NbrConcreteSection concreteSection, NbrIndividualRebarGroup rebar, NbrTransverseRebarZone transverseZone, double frameRatio)
        {
            throw new NotSupportedException();
        }

        public double TensionDevelopmentLength(int hookType, NbrConcreteSection concreteSection, NbrRebarSection rebarSection, NbrRebarSectionComponent rebarSectionComponent, int barIndex)
        {
            // Passes an area ratio of 1, so the length is not reduced below the full basic-length
            // product.
            return TensionDevelopmentLength(hookType, concreteSection, rebarSection, rebarSectionComponent, barIndex, 1);
        }

        /// <summary>
        /// As above, with the length scaled by the ratio of required to provided area (As,calc /
        /// As,ef), never below the minimum anchorage length.
        /// </summary>
        public double TensionDevelopmentLength(int hookType, NbrConcreteSection concreteSection, NbrRebarSection rebarSection, NbrRebarSectionComponent rebarSectionComponent, int barIndex, double asRequiredToProvidedRatio)
        {
            // Suppositions
            var compressionForce = false;
            // Columns count as inclined and skip the bond position test; beams and other member
            // types go through it.
            var typeMember = concreteSection.SpanSegmentData.SegMemberType;
            var isBarInHorizontalPBeforeConcrete = barHorizontalPositionDuringConcreting(typeMember);

            // Uses the section's minimum concrete strength, so the weakest concrete sets the bond
            // strength.
            var fck = concreteSection.SectionProperties.FcMin;
            // barIndex picks one location from the component's bars. The two calls below measure
            // its covers to the bar center from the top and from the bottom, as
            // BasicAncorageLength expects.
            IPoint2D barLocation = rebarSectionComponent.BarLocations()[barIndex];
            var distanceToConcreteTop = DesignerHelper<NbrIndividualRebarDesign, NbrIndividualRebarGroup, NbrIndividualRebarGeometry, NbrTransverseRebarZone, IInternalNbrFrameDesigner, NbrFrameDesign, NbrSpanDesign, NbrSpanDesignSpec, NbrTempSpanDesignSpecData, NbrFrameAnalysis, NbrSpanAnalysis, NbrFrameForceSet, NbrFrameForce, NbrFrame, NbrSpan, NbrSpanSegment, NbrFrameDesignSpec, NbrTempFrameDesignSpecData, NbrCrossSectionDesigner, NbrCrossSectionDesign, NbrCrossSectionAnalysis, NbrCrossSectionDesignRuleAnalysis, NbrCrossSectionForceSet, NbrCrossSectionForce, NbrConcreteSection, NbrConcreteSectionComponent, NbrConcreteSectionProperties, NbrConcreteMaterial, NbrRebarSection, NbrRebarSectionComponent, NbrIndividualRebarSection, NbrRebarMaterial, NbrCrossSectionDesignSpec, NbrTempCrossSectionDesignSpecData, IInternalNbrRebarDesignSpec, NbrTempRebarDesignSpecData, INbrDesignFunction, NbrCode, NbrBendingInfo, NbrError, NbrWarning, NbrCriterion, NbrCriteria, BarPosition, NbrSpanSegmentData, NbrSpanData, NbrFrameData, NbrAnalysisResult, NbrResultName, StressStrainCurveType, DesignRule, NbrShapeType, HookType>.ConcreteCoverToBarCenter(concreteSection, barLocation, SC.Cast(BarPosition.Top), true);
            var distanceToConcreteBottom = DesignerHelper<NbrIndividualRebarDesign, NbrIndividualRebarGroup, NbrIndividualRebarGeometry, NbrTransverseRebarZone, IInternalNbrFrameDesigner, NbrFrameDesign, NbrSpanDesign, NbrSpanDesignSpec, NbrTempSpanDesignSpecData, NbrFrameAnalysis, NbrSpanAnalysis, NbrFrameForceSet, NbrFrameForce, NbrFrame, NbrSpan, NbrSpanSegment, NbrFrameDesignSpec, NbrTempFrameDesignSpecData, NbrCrossSectionDesigner, NbrCrossSectionDesign, NbrCrossSectionAnalysis, NbrCrossSectionDesignRuleAnalysis, NbrCrossSectionForceSet, NbrCrossSectionForce, NbrConcreteSection, NbrConcreteSectionComponent, NbrConcreteSectionProperties, NbrConcreteMaterial, NbrRebarSection, NbrRebarSectionComponent, NbrIndividualRebarSection, NbrRebarMaterial, NbrCrossSectionDesignSpec, NbrTempCrossSectionDesignSpecData, IInternalNbrRebarDesignSpec, NbrTempRebarDesignSpecData, INbrDesignFunction, NbrCode, NbrBendingInfo, NbrError, NbrWarning, NbrCriterion, NbrCriteria, BarPosition, NbrSpanSegmentData, NbrSpanData, NbrFrameData, NbrAnalysisResult, NbrResultName, StressStrainCurveType, DesignRule, NbrShapeType, HookType>.ConcreteCoverToBarCenter(concreteSection, barLocation, SC.Cast(BarPosition.Bottom), true);
            // Always uses strength design with transient loading.
            return requiredDevelopmentLength(fck, rebarSectionComponent.RebarType, DesignRule.StrengthDesign, LoadingType.Transient, distanceToConcreteTop, distanceToConcreteBottom, (HookType)hookType, compressionForce, isBarInHorizontalPBeforeConcrete, asRequiredToProvidedRatio);
        }

        public List<double> TensionDevelopmentFactors(NbrFrame frame, NbrIndividualRebarGroup rebar, NbrTransverseRebarZone transverseZone, double requestedExtensionLength, double frameRatio, List<int> layerIndexes)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Created once when the class is first used; with the private constructor it is the only
        /// instance.
        /// </summary>
        private static NbrCode m_instance = new NbrCode();
    }
}
