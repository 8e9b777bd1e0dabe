/*
 * Declares the COM-visible single-step calculations of CSA S16-09 used in member design, grouped
 * into regions by clause. Apart from GetInterface and the two width-to-thickness limit methods,
 * which report through out parameters, every method returns one double. The interface holds no
 * properties, so results travel only through arguments. For example, PlasticMomentResistance gives
 * the Mp consumed by FactoredPlasticMomentResistance and by the lateral-torsional Mr methods.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperCSASteelDesign
{
    #region Outsider Visible Interface
    /// <summary>
    /// Interface with functions all used in all the calculations for all the designs in a specific code a design of a member for a specific code (CSA-S16-09)
    /// </summary>
    [Guid("A1B01626-924C-4DAC-BB42-856BA45537F0")]
    public interface IDesignCode09
    {
        /// <summary>
        /// Internal WrapperSteelDesign object that implements this interface for struct-like implicit behaviours.
        /// DO NOT USE IN CLIENT CODE
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.DesignCode.IDesignCode09 GetInterface();

        #region 1.1.6 Provisions for Seismic Design - Seismic Loads
        #region 1.1.6.2.5 Plate Buckling ofWeb and Axial Force - R = 4.0 and 3.0
        /// <summary>
        /// Takes no input, unlike the web buckling coefficients kv and ka in the shear region,
        /// which depend on the aspect ratio a_h.
        /// </summary>
        double WebPlateBucklingCoefficientForL();
        #endregion
        #endregion

        #region 13.3.1 Factored Axial Tension
        #region 13.3.1.4 Equations
        /// <summary>
        /// Takes the result of U2 below as its factor; the moment inputs correspond to the per-axis
        /// IForce fields Mfgr/Mftr and Mfgt/Mftt.
        /// </summary>
        double AmplifiedDesignMoment(double Mfg, double U2, double Mft);
        /// <summary>
        /// Its inputs line up with the per-force IForce fields SumCf, SumVfr/SumVft and
        /// Deltafr/Deltaft, one set per axis, while h lines up with the criteria's StoryHeight.
        /// </summary>
        double U2(double SumCf, double SumVf, double Deltaf, double h);
        #endregion
        #endregion

        #region 13.3.2 Factored Resistance for Axial Tension
        #region 13.3.2.1 Yielding in Gross Section
        /// <summary>
        /// Yielding works on the gross area Ag with Fy, while rupture below works on a net area An
        /// with Fu; the two results correspond to the TrYielding and TrRupture capacity lists.
        /// </summary>
        double FactoredTensileYieldingResistance(double Ag, double Fy);
        #endregion

        #region 13.3.2.2 Rupture in Net Section
        double FactoredTensileRuptureResistance(double An, double Fu);
        #endregion
        #endregion

        #region 13.3.3 Net Section Criteria
        double AxialTensionMaximumSlendernessRatio(EStructureType StructureType);
        #endregion

        #region 13.3.4 (no CSA-S16-09 name)
        #region 13.3.4.1 Tension Members Composed of Two Shapes
        double MaximumSpacingForInContactHotRolledShapesInTension(double ri);
        double MaximumSpacingForNotInContactHotRolledShapesInTension(double ri);
        #endregion
        #region 13.3.4.2 Tension Member Built from Plates or Shapes
        double MaximumSpacingForIWithCoverPlatesMemberInTension(double t);
        #endregion
        #endregion

        #region 13.4.1 Factored Axial Compression
        #region 13.4.1.1 Classification of Section According to Flange Element
        /// <summary>
        /// Axial compression yields a single limit through an out parameter, matching the single
        /// Limit of IAxialCompressionClass, whereas flexural compression below yields three.
        /// </summary>
        void MaximumWidthToThicknessRatioLimitForAxialCompression(EElementType ElementType, double Fy, out double Limit);
        #endregion

        #region 13.4.1.2 Classification of Section According to Web Element
        /// <summary>
        /// Cf and PhiCy are nullable, so the limits can be requested with or without those values;
        /// PhiCy can come from the PhiCy method in the bending region, and the outputs match Limit1
        /// to Limit3 of IFlexuralCompressionClass.
        /// </summary>
        void MaximumWidthToThicknessRatioLimitsForFlexuralCompression(EElementType ElementType, double Fy, WrapperSystem.INullableDouble Cf, WrapperSystem.INullableDouble PhiCy, out double Limit1, out double Limit2, out double Limit3);
        #endregion
        #endregion

        #region 13.8 Plate Girders
        #region 13.8.5 Web
        #region 13.8.5.1 Compression Flange
        #region 13.8.5.1.1 Axial Compression
        double EffectiveWidth(EElementType ElementType, double Fy, double ElementThickness);
        #endregion
        #endregion
        #endregion
        #endregion

        #region 13.9.1.3 Section Classification and Limits
        #region 13.9.1.3.1 Section Classification According to Flange Element
        /// <summary>
        /// Takes each bending term as a moment and modulus pair, plus the flange pair Mfl and
        /// Syflange and a Beta; per-force values appear as BendingAndTorsionNormalStress, Mfl,
        /// SyFlange and TorsionCorrectionFactorBeta in the combined-forces intermediate results.
        /// </summary>
        double BendingAndTorsionNormalStresses(double Mx, double Sx, double My, double Sy, double Mfl, double Syflange, double Beta);
        /// <summary>
        /// First step of a chain: the ratio u from E, G, J and Cw goes with L into
        /// StiffnessRatioPerLength, and that uL then feeds BetaUniformTorque or
        /// BetaConcentratedTorque.
        /// </summary>
        double PureTorsionToWarpingStiffnessRatio(double E, double G, double J, double Cw);
        double StiffnessRatioPerLength(double u, double L);
        double BetaUniformTorque(double uL);
        /// <summary>
        /// Also needs the torque position a, which lines up with the criteria's
        /// ConcentratedTorquePosition, while the uniform case needs uL alone.
        /// </summary>
        double BetaConcentratedTorque(double a, double uL);
        double FlangeSectionModulusForIShapedSections(double ElasticModulus);
        double TorsionDueToLateralShear(double DistanceFromTopFlangeToShearCenter, double DistanceBetweenFlangeCentroids, double LateralShear, double Torsion, double Length);
        #endregion
        #endregion

        #region 13.9.1.4 Calculation of Moment Resistance
        #region 13.9.1.4.1 Cross-Sectional Strength
        #region 13.9.1.4.1(c) i) Bending Moment at Yielding
        /// <summary>
        /// Mp from here is the input of FactoredPlasticMomentResistance and the Mp argument of the
        /// lateral-torsional resistance methods.
        /// </summary>
        double PlasticMomentResistance(double Z, double Fy);
        double FactoredPlasticMomentResistance(double Mp);
        #endregion

        #region 13.9.1.4.1(c) ii) Bending Moment at Yielding of Most Highly - Stressed Fibres
        double YieldMomentResistance(double S, double Fy);
        double FactoredYieldMomentResistance(double My);
        #endregion

        #region 13.9.1.4.1(c) iii) Bending Moment at Effective Yielding
        double FactoredEffectiveYieldMomentResistance(double Mye);
        /// <summary>
        /// Se takes the place of S here, giving the effective yield moment reported as Myer and
        /// Myet in the bending intermediate results.
        /// </summary>
        double EffectiveYieldMomentResistance(double Se, double Fy);
        #endregion

        #region 13.9.1.4.1(c) iv) Bending Moment in Laterally Unbraced Region
        #region 13.9.1.4.1(c) iv)1) I-Shaped Members Bent about rטr Axis and Channels Bent about normal axis
        double PhiCy(double A, double Fy);
        double Mr(double Mn);
        /// <summary>
        /// omega2 comes from Omega2, whose moment inputs match the IForce fields Mmax, Ma, Mb and
        /// Mc.
        /// </summary>
        double MuForDoubleSymmetricSections(double omega2, double L, double E, double G, double Iy, double J, double Cw);
        double Omega2(double Mmax, double Ma, double Mb, double Mc, double M1, double M2);
        /// <summary>
        /// The section class picks the pair: Class 1 and 2 take Mu with Mp, Class 3 and 4 take Mu
        /// with My.
        /// </summary>
        double MrForDoubleSymmetricClass1and2Sections(double Mu, double Mp);
        double MrForDoubleSymmetricClass3and4Sections(double Mu, double My);
        #endregion
        #region 13.9.1.4.1 (c) iv)2) I-Shaped members bent about rטr axis and Channels bent about normal axis, except for the cases under Clause 13.9.1.4.1(c)iv)4).
        /// <summary>
        /// Monosymmetric chain: hoIShapedSections gives ho for BetaxForMonosymmetricSections, whose
        /// Betax enters both this Mu and Lyr; omega3 comes from one of the omega3 variants.
        /// </summary>
        double MuForMonosymmetricSections(double omega3, double L, double E, double G, double Iy, double J, double Cw, double Betax);
        /// <summary>
        /// Besides Mu and Mp it needs Myr, the length L and both limiting lengths Lu and Lyr, so
        /// Myr, rt, Lu and Lyr have to be computed first.
        /// </summary>
        double MrForMonosymmetricSections(double Mu, double Mp, double Myr, double L, double Lu, double Lyr);
        double Myr(double Sx, double Fy);
        double Lyr(double Myr, double omega3, double E, double G, double Iy, double J, double Cw, double Betax);
        double Lu(double rt, double E, double Fy);
        double rt(double InertiaCompressionElement, double AreaCompressionElement, double AreaCompressionWeb);
        double BetaxForMonosymmetricSections(double ho, double Iyc, double Iy, double Ix);
        double omega3(double omega2, double Iyc, double Iy);
        /// <summary>
        /// The T-section variant takes no input and the two-flange variant needs only omega2,
        /// unlike the general form, which also uses Iyc and Iy.
        /// </summary>
        double omega3ForTSection();
        double omega3ForTwoFlangesSection(double omega2);
        double hoIShapedSections(double d, double Tgc, double tf);
        #endregion
        #region 13.9.1.4.1 (c) iv)4) Truncated I-Shaped members bent about their minor yטy axis
        double EffectiveWidthForFlangeSupportedAlongTwoEdges(double t, double Fy);
        double EffectiveWidthForFlangeSupportedAlongOneEdge(double t, double Fy);
        double EffectiveWidthForTube(double t, double Fy);
        double ThinWebMomentResistance(double Mr, double Mf, double Aw, double Af, double S, double h, double w, double Cf, double PhiCy);
        double InertiaOfSegment(double b, double t);
        double SteinerInertiaOfSegment(double b, double t, double DistanceToAxis);
        double TubeMomentOfInertia(double D, double t);
        #endregion
        #region 13.9.1.4.1 (c) iv)5) Single Angles bent about one or both legs
        /// <summary>
        /// Betaw below supplies the Betaw argument, and MrForSingleAngles then takes this Mu with
        /// Mp and My.
        /// </summary>
        double MuForSingleAngles(double omega2, double L, double E, double Iy, double rz, double t, double Betaw);
        double MrForSingleAngles(double Mu, double Mp, double My);
        double Betaw(double LateralTorsionalParameter);
        #endregion
        #endregion
        #endregion
        #endregion

        #region 13.9.2 Interaction of Axial Compression with Bending
        #region 13.9.2.1 Class 1 and Class 2 Sections
        #region 13.9.2.1.1 Axially Loaded Members
        #region Equation(116) to (118) I-shaped Members
        /// <summary>
        /// Beta can come from Beta(Lambday) or from the braced-frame variant for cross-sectional
        /// strength; the combined-forces results keep both as Beta and BetaCrossSection.
        /// </summary>
        double AxialCompressionAndBendingForClass1AndClass2ISection(double Cf, double Cr, double U1x, double Mfx, double Mrx, double Beta, double U1y, double Mfy, double Mry);
        double Beta(double Lambday);
        double BetaForBracedFramesInCrossSectionalStrength();
        #endregion
        #region Equation(119) to (120) Biaxial Bending
        double BiaxialBending(double Mfx, double Mrx, double Mfy, double Mry);
        #endregion
        #region Equation(121) and (122)
        /// <summary>
        /// Same inputs as the I-section form except Beta.
        /// </summary>
        double AxialCompressionAndBendingForClass1AndClass2(double Cf, double Cr, double U1x, double Mfx, double Mrx, double U1y, double Mfy, double Mry);
        #endregion
        #endregion
        #region 13.9.2.1.2 Bent Members
        #region Eqn.(123) to (124)
        double U1CrossSection(double Omega1, double Cf, double Ce);
        double MomentRatiok(double M1, double M2);
        double Omega1(ETransverseLoad TransverseLoad, double k);
        double Ce(double E, double I, double L);
        double U1Member(EFrameType FrameType, double Omega1, double Cf, double Ce);
        double U1LTBx(EFrameType FrameType, double Omega1, double Cf, double Ce);
        #endregion
        #endregion
        #endregion
        #endregion

        #region 13.9.3 Interaction of Axial Tension with Bending
        #region 13.9.3.1 Class 1 and 2 Sections
        #region Eqn.(125) to (127)
        double AxialTensionAndBending(double Tf, double Tr, double Mfx, double Mrx, double Mfy, double Mry);
        #endregion
        #endregion
        #region 13.9.3.2 Class 3 and 4 Sections
        /// <summary>
        /// The Class 1 and 2 form takes Z, while the Class 3 and 4 form takes S; both also need A.
        /// </summary>
        double AxialTensionAndBendingClass1and2UnsupportedMembers(double Tf, double Tr, double Mf, double Mr, double Z, double A);
        double AxialTensionAndBendingClass3and4UnsupportedMembers(double Tf, double Tr, double Mf, double Mr, double S, double A);
        #endregion
        #endregion

        #region 13.9.4 Combined Shear Force and Bending
        double ShearAndBending(double Mf, double Mr, double Vf, double Vr);
        #endregion

        #region 13.11 Compression Members
        #region 13.11.1 Factored Axial Compression Resistance
        #region 13.11.1.1 Cross-Sectional Strength
        /// <summary>
        /// Takes the section class, so one call covers every class; n and Gamma are supplied by the
        /// caller rather than derived here.
        /// </summary>
        double FactoredAxialCompressionResistance(ESectionClass SectionClass, double A, double Fy, double Gamma, double n);
        #endregion
        #region 13.11.1.2 Member Stability
        double lambda(double Fy, double Fe);
        #region 13.11.1.2max i) Compressive Resistance for Hot Rolled and Welded Box Members
        double ParameterForCompressiveResistanceForHotRolled();
        double ParameterForCompressiveResistanceForWelded();
        #endregion
        #region 13.11.1.3 Slenderness Ratio
        /// <summary>
        /// Flexural buckling chain: SlendernessRatio from K, L and r feeds Fe, and Fe together with
        /// Fy feeds lambda.
        /// </summary>
        double SlendernessRatio(double K, double L, double r);
        #endregion
        #endregion
        #region 13.11.1.4 Elastic Buckling Resistance
        double Fe(double E, double SlendernessRatiox);
        #region Class 4 sections
        /// <summary>
        /// Fez also needs Kz and Lz; Feyz couples it with Fey through xo, yo and ro, and
        /// AsymmetricFe adds Fex for doubly asymmetric sections.
        /// </summary>
        double Fez(double E, double G, double A, double J, double Cw, double Kz, double Lz, double ro);
        #endregion
        #region Asymmetric sections are bent-torsionally coupled
        double Feyz(double Fey, double Fez, double xo, double yo, double ro);
        #endregion
        #region Doubly Asymmetric Sections
        double AsymmetricFe(double Fex, double Fey, double Fez, double xo, double yo, double ro);
        #endregion
        #endregion
        #endregion

        #region 13.11.2 Leg Buckling of Angles, Double Angles, and Tees
        #region 13.11.2.1 Local Buckling
        double AxialCompressionMaximumSlendernessRatio();
        #endregion

        #region 13.11.2.2 Minimum Effective Slenderness Ratio
        #region 13.11.2.2.1 Effective Length
        double EffectiveLengthFactors(EFrameType FrameType, ECompressionEndConditions EndConditions, EEffectiveLengthFactorValueType EffectiveLengthValueType);
        #endregion

        #region 13.11.2.2.2 Planar Trusses
        double MinimumEffectiveSlendernessRatioForPlanarTrusses(double L, double rPy);
        #endregion

        #region 13.11.2.2.3 Space Trusses
        double MinimumEffectiveSlendernessRatioForSpaceTrusses(double L, double rPy);
        #endregion
        #endregion

        #region 13.11.2.3 Short Leg Factors
        #region 13.11.2.3.1 Planar Trusses
        /// <summary>
        /// Short leg factors from the leg widths bl and bs, together with the minimum ratio above,
        /// feed the effective slenderness methods below.
        /// </summary>
        double ShortLegFactorForPlanarTrusses(double bl, double bs);
        #endregion
        #region 13.11.2.3.2 Space Trusses
        double ShortLegFactorForSpaceTrusses(double bl, double bs);
        #endregion
        #endregion

        #region 13.11.2.4 Effective Slenderness Ratio
        #region 13.11.2.4.1 Planar Trusses
        double EffectiveSlendernessRatioForAnglesMembersOfPlanarTrusses(double K, double rx, double L, double ShortLegFactor, double MinimumEffectiveSlendernessRatioLimit);
        #endregion

        #region 13.11.2.4.2 Space Trusses
        double EffectiveSlendernessRatioForAnglesMembersOfSpaceTrusses(double K, double rx, double L, double ShortLegFactor, double MinimumEffectiveSlendernessRatio);
        #endregion
        #endregion
        #endregion

        #region 13.11.3 Combined Members
        #region 13.11.3.1 Cover Plated Members
        /// <summary>
        /// Staggered and non-staggered connector spacing take the same inputs, t and Fy; the
        /// matching criteria setting is BoltsAndWeldsDistribution of the built-up criteria.
        /// </summary>
        double MaximumSpacingForStaggeredConnectorsForIWithCoverPlatesMember(double t, double Fy);
        double MaximumSpacingForNonStaggeredConnectorsForIWithCoverPlatesMember(double t, double Fy);
        #endregion
        #region 13.11.3.2 Hot Rolled Shapes
        double MaximumSpacingForHotRolledBuiltUpMembers(double MemberSlendernessAsAWhole, double ri);
        #endregion
        #region 13.11.3.3 Component Parts Not Fully in Contact with Another Plate
        double EquivalentSlendernessRatioForBuiltUpmembers(double ro, double ri);
        #endregion
        #region 13.11.3.4 Component Parts Fully in Contact with Another Plate
        double ComponentPartEffectiveSlendernessFactor(bool SnugTigthBolt);
        #endregion
        #endregion

        #region 13.11.4 Lateral Bracing of Compression Members
        /// <summary>
        /// Takes a web area Aw and an Fs such as UnstiffenedWebFs or StiffenedWebFs return.
        /// </summary>
        double FactoredShearResistance(double Aw, double Fs);
        #endregion
        #endregion

        #region 13.12 Shear Resistance of Area Resisting Flange Moments
        #region 13.12.1
        double UnstiffenedWebFs(double h_w, double Fy);
        /// <summary>
        /// Stiffened webs need kv and ka from the aspect ratio a_h, and also Fcri and Fcre, which
        /// themselves take kv, so those have to be computed first.
        /// </summary>
        double StiffenedWebFs(double h_w, double Fy, double kv, double ka, double Fcri, double Fcre);
        double kv(double a_h);
        double ka(double a_h);
        double Fcri(double h_w, double Fy, double kv);
        double Fcre(double h_w, double kv);
        double FcrTubularMembers(double E, double Lv, double D, double t);
        double FactoredShearResistanceForTubularMembers(double A, double Fcr, double Fy);
        double FactoredShearResistanceForCrossSectionsNotHavingTwoFlanges(double A, double Fy);
        double WebPlateBucklingCoefficient();
        double WebPlateBucklingCoefficientForWeakAxis();
        double WebPlateBucklingCoefficientForT();
        /// <summary>
        /// Its result is passed as cv to FactoredShearBucklingResistanceForCrossSections.
        /// </summary>
        double WebShearCoefficient(double E, double Fy, double kv, double h_tw);
        double FactoredShearBucklingResistanceForCrossSections(double Aw, double Fy, double cv);
        #endregion
        #endregion
    }

    #endregion
}
