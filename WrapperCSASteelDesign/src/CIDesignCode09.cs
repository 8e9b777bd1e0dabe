/*
 * Wraps objects from the CSA S16-09 steel design library behind the wrapper assembly's own
 * interfaces, one class per library type. Each wrapper stores the library object it is given at
 * construction and forwards its members to it. Doubles and bools pass through unchanged. Enum
 * values are converted between the wrapper and library enum types by numeric cast. GetInterface
 * and GetOriginalObject return that same stored object, so other wrapper code can unwrap it again.
 * The array wrapper shares its backing array with whoever supplied it and builds a fresh element
 * wrapper on every read, while the force wrapper builds its nullable-double adapters once and
 * reuses them.
 */
using System;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using WrapperSystem;


namespace WrapperCSASteelDesign
{

/// <summary>
/// Holds one library design-code object and passes each calculation straight to it, so all numeric
/// behaviour, validation and exceptions come from that object. ComVisible(false) keeps the class
/// itself out of the COM type library.
/// </summary>
[ComVisible(false)]
public class CIDesignCode09:ITypeCast,IDesignCode09
{
    /// <summary>
    /// The only state of the class, assigned once by the constructor and never replaced. Nothing
    /// checks it for null, so a null argument surfaces as a NullReferenceException on the first
    /// forwarded call, not at construction.
    /// </summary>
    private CSASteelDesignLibrary.CSA_S16_09.DesignCode.IDesignCode09 mIDesignCode09;
    public CIDesignCode09(CSASteelDesignLibrary.CSA_S16_09.DesignCode.IDesignCode09 IDesignCode09)
    {this.mIDesignCode09=IDesignCode09;}
    /// <summary>
    /// Returns the same reference as GetOriginalObject, but typed as the library interface so
    /// callers can invoke library members without a cast.
    /// </summary>
    [ComVisible(false)]
    public CSASteelDesignLibrary.CSA_S16_09.DesignCode.IDesignCode09 GetInterface(){return this.mIDesignCode09;}
    /// <summary>
    /// Every calculation member is an explicit interface implementation, so it can only be called
    /// through an IDesignCode09 reference. A variable typed as CIDesignCode09 does not expose it.
    /// </summary>
    double IDesignCode09.WebPlateBucklingCoefficientForL()
    {return this.mIDesignCode09.WebPlateBucklingCoefficientForL(
            );}
    /// <summary>
    /// Arguments go to the library in the same order and with the same values. No range or sign
    /// checks happen here.
    /// </summary>
    double IDesignCode09.AmplifiedDesignMoment(double Mfg, double U2, 
        double Mft)
    {return this.mIDesignCode09.AmplifiedDesignMoment(Mfg, U2, Mft
            );}
    double IDesignCode09.U2(double SumCf, double SumVf, double Deltaf, 
        double h)
    {return this.mIDesignCode09.U2(SumCf, SumVf, Deltaf, h);}
    double IDesignCode09.FactoredTensileYieldingResistance(double Ag, 
        double Fy)
    {return this.mIDesignCode09.FactoredTensileYieldingResistance(
            Ag, Fy);}
    double IDesignCode09.FactoredTensileRuptureResistance(double An, 
        double Fu)
    {return this.mIDesignCode09.FactoredTensileRuptureResistance(
            An, Fu);}
    /// <summary>
    /// Casting an enum maps by underlying integer value, not by member name. Each wrapper enum
    /// member must therefore keep the same numeric value as its library counterpart, or the library
    /// receives a different structure type.
    /// </summary>
    double IDesignCode09.AxialTensionMaximumSlendernessRatio(
        EStructureType StructureType)
    {return this.mIDesignCode09.AxialTensionMaximumSlendernessRatio(
            (CSASteelDesignLibrary.CSA_S16_09.Member.EStructureType)StructureType);}
    double IDesignCode09.MaximumSpacingForInContactHotRolledShapesInTension(
        double ri)
    {return this.mIDesignCode09.MaximumSpacingForInContactHotRolledShapesInTension(
            ri);}
    double IDesignCode09.MaximumSpacingForNotInContactHotRolledShapesInTension(
        double ri)
    {return this.mIDesignCode09.MaximumSpacingForNotInContactHotRolledShapesInTension(
            ri);}
    double IDesignCode09.MaximumSpacingForIWithCoverPlatesMemberInTension(
        double t)
    {return this.mIDesignCode09.MaximumSpacingForIWithCoverPlatesMemberInTension(
            t);}
    /// <summary>
    /// The library writes into a local first, and Limit is assigned only after that call returns.
    /// If the library throws, the caller's out variable is never written.
    /// </summary>
    void IDesignCode09.MaximumWidthToThicknessRatioLimitForAxialCompression(
            EElementType ElementType, double Fy, out double Limit)
    {double VarLimit;this.mIDesignCode09.MaximumWidthToThicknessRatioLimitForAxialCompression(
            (CSASteelDesignLibrary.CSA_S16_09.DesignCode.EElementType)ElementType, Fy, out VarLimit);Limit=VarLimit;}
    /// <summary>
    /// Cf and PhiCy are unwrapped with .Value before the call, so the library sees plain doubles. A
    /// null Cf or PhiCy reference throws NullReferenceException here, before any limit is computed.
    /// The three out limits are copied back in order only after the library returns.
    /// </summary>
    void IDesignCode09.MaximumWidthToThicknessRatioLimitsForFlexuralCompression(
            EElementType ElementType, double Fy, INullableDouble Cf, 
            INullableDouble PhiCy, out double Limit1, out double Limit2, 
            out double Limit3)
    {double VarLimit1;double VarLimit2;double VarLimit3;this.mIDesignCode09.MaximumWidthToThicknessRatioLimitsForFlexuralCompression(
            (CSASteelDesignLibrary.CSA_S16_09.DesignCode.EElementType)ElementType, Fy, Cf.Value, PhiCy.Value, out VarLimit1, 
            out VarLimit2, out VarLimit3);Limit1=VarLimit1;Limit2=VarLimit2;
            Limit3=VarLimit3;}
    /// <summary>
    /// The element type is cast to the library's DesignCode enum, the same target type used by the
    /// width-to-thickness limit methods above.
    /// </summary>
    double IDesignCode09.EffectiveWidth(EElementType ElementType, 
        double Fy, double ElementThickness)
    {return this.mIDesignCode09.EffectiveWidth((CSASteelDesignLibrary.CSA_S16_09.DesignCode.EElementType)ElementType, Fy, ElementThickness
            );}
    /// <summary>
    /// All seven inputs pass through as given. Any combination of moments and section moduli into a
    /// stress happens inside the library.
    /// </summary>
    double IDesignCode09.BendingAndTorsionNormalStresses(double Mx, 
        double Sx, double My, double Sy, double Mfl, double Syflange, 
        double Beta)
    {return this.mIDesignCode09.BendingAndTorsionNormalStresses(
            Mx, Sx, My, Sy, Mfl, Syflange, Beta);}
    double IDesignCode09.PureTorsionToWarpingStiffnessRatio(double E, 
        double G, double J, double Cw)
    {return this.mIDesignCode09.PureTorsionToWarpingStiffnessRatio(
            E, G, J, Cw);}
    double IDesignCode09.StiffnessRatioPerLength(double u, double L)
    {return this.mIDesignCode09.StiffnessRatioPerLength(u, L);}
    double IDesignCode09.BetaUniformTorque(double uL)
    {return this.mIDesignCode09.BetaUniformTorque(uL);}
    double IDesignCode09.BetaConcentratedTorque(double a, double uL)
    {return this.mIDesignCode09.BetaConcentratedTorque(a, uL);}
    double IDesignCode09.FlangeSectionModulusForIShapedSections(double ElasticModulus
            )
    {return this.mIDesignCode09.FlangeSectionModulusForIShapedSections(
            ElasticModulus);}
    double IDesignCode09.TorsionDueToLateralShear(double DistanceFromTopFlangeToShearCenter, 
        double DistanceBetweenFlangeCentroids, double LateralShear, 
        double Torsion, double Length)
    {return this.mIDesignCode09.TorsionDueToLateralShear(DistanceFromTopFlangeToShearCenter, 
            DistanceBetweenFlangeCentroids, LateralShear, Torsion, 
            Length);}
    double IDesignCode09.PlasticMomentResistance(double Z, double Fy
            )
    {return this.mIDesignCode09.PlasticMomentResistance(Z, Fy);}
    double IDesignCode09.FactoredPlasticMomentResistance(double Mp)
    {return this.mIDesignCode09.FactoredPlasticMomentResistance(
            Mp);}
    double IDesignCode09.YieldMomentResistance(double S, double Fy)
    {return this.mIDesignCode09.YieldMomentResistance(S, Fy);}
    double IDesignCode09.FactoredYieldMomentResistance(double My)
    {return this.mIDesignCode09.FactoredYieldMomentResistance(My
            );}
    double IDesignCode09.FactoredEffectiveYieldMomentResistance(double Mye
            )
    {return this.mIDesignCode09.FactoredEffectiveYieldMomentResistance(
            Mye);}
    double IDesignCode09.EffectiveYieldMomentResistance(double Se, 
        double Fy)
    {return this.mIDesignCode09.EffectiveYieldMomentResistance(Se, 
            Fy);}
    double IDesignCode09.PhiCy(double A, double Fy)
    {return this.mIDesignCode09.PhiCy(A, Fy);}
    double IDesignCode09.Mr(double Mn)
    {return this.mIDesignCode09.Mr(Mn);}
    /// <summary>
    /// Both lateral-torsional results in this group come straight from the library. This wrapper
    /// adds no clamping of omega2 or of the length before forwarding.
    /// </summary>
    double IDesignCode09.MuForDoubleSymmetricSections(double omega2, 
        double L, double E, double G, double Iy, double J, double Cw)
    {return this.mIDesignCode09.MuForDoubleSymmetricSections(omega2, 
            L, E, G, Iy, J, Cw);}
    double IDesignCode09.Omega2(double Mmax, double Ma, double Mb, 
        double Mc, double M1, double M2)
    {return this.mIDesignCode09.Omega2(Mmax, Ma, Mb, Mc, M1, M2);
        }
    double IDesignCode09.MrForDoubleSymmetricClass1and2Sections(double Mu, 
        double Mp)
    {return this.mIDesignCode09.MrForDoubleSymmetricClass1and2Sections(
            Mu, Mp);}
    double IDesignCode09.MrForDoubleSymmetricClass3and4Sections(double Mu, 
        double My)
    {return this.mIDesignCode09.MrForDoubleSymmetricClass3and4Sections(
            Mu, My);}
    /// <summary>
    /// The extra Betax argument is the only signature difference from the doubly symmetric version.
    /// It is forwarded untouched.
    /// </summary>
    double IDesignCode09.MuForMonosymmetricSections(double omega3, 
        double L, double E, double G, double Iy, double J, double Cw, 
        double Betax)
    {return this.mIDesignCode09.MuForMonosymmetricSections(omega3, 
            L, E, G, Iy, J, Cw, Betax);}
    /// <summary>
    /// Mu, Mp, Myr and the three lengths are forwarded exactly as supplied. The wrapper does not
    /// compute or check any of them.
    /// </summary>
    double IDesignCode09.MrForMonosymmetricSections(double Mu, double Mp, 
        double Myr, double L, double Lu, double Lyr)
    {return this.mIDesignCode09.MrForMonosymmetricSections(Mu, 
            Mp, Myr, L, Lu, Lyr);}
    double IDesignCode09.Myr(double Sx, double Fy)
    {return this.mIDesignCode09.Myr(Sx, Fy);}
    double IDesignCode09.Lyr(double Myr, double omega3, double E, 
        double G, double Iy, double J, double Cw, double Betax)
    {return this.mIDesignCode09.Lyr(Myr, omega3, E, G, Iy, J, Cw, 
            Betax);}
    double IDesignCode09.Lu(double rt, double E, double Fy)
    {return this.mIDesignCode09.Lu(rt, E, Fy);}
    double IDesignCode09.rt(double InertiaCompressionElement, double AreaCompressionElement, 
        double AreaCompressionWeb)
    {return this.mIDesignCode09.rt(InertiaCompressionElement, AreaCompressionElement, 
            AreaCompressionWeb);}
    double IDesignCode09.BetaxForMonosymmetricSections(double ho, 
        double Iyc, double Iy, double Ix)
    {return this.mIDesignCode09.BetaxForMonosymmetricSections(ho, 
            Iyc, Iy, Ix);}
    double IDesignCode09.omega3(double omega2, double Iyc, double Iy
            )
    {return this.mIDesignCode09.omega3(omega2, Iyc, Iy);}
    double IDesignCode09.omega3ForTSection()
    {return this.mIDesignCode09.omega3ForTSection();}
    double IDesignCode09.omega3ForTwoFlangesSection(double omega2)
    {return this.mIDesignCode09.omega3ForTwoFlangesSection(omega2
            );}
    double IDesignCode09.hoIShapedSections(double d, double Tgc, double tf
            )
    {return this.mIDesignCode09.hoIShapedSections(d, Tgc, tf);}
    double IDesignCode09.EffectiveWidthForFlangeSupportedAlongTwoEdges(double t, 
        double Fy)
    {return this.mIDesignCode09.EffectiveWidthForFlangeSupportedAlongTwoEdges(
            t, Fy);}
    double IDesignCode09.EffectiveWidthForFlangeSupportedAlongOneEdge(double t, 
        double Fy)
    {return this.mIDesignCode09.EffectiveWidthForFlangeSupportedAlongOneEdge(
            t, Fy);}
    double IDesignCode09.EffectiveWidthForTube(double t, double Fy
            )
    {return this.mIDesignCode09.EffectiveWidthForTube(t, Fy);}
    /// <summary>
    /// Forwards nine values in declaration order. Because every parameter is a double, swapped
    /// arguments still compile, so callers must match the order exactly.
    /// </summary>
    double IDesignCode09.ThinWebMomentResistance(double Mr, double Mf, 
        double Aw, double Af, double S, double h, double w, double Cf, 
        double PhiCy)
    {return this.mIDesignCode09.ThinWebMomentResistance(Mr, Mf, 
            Aw, Af, S, h, w, Cf, PhiCy);}
    double IDesignCode09.InertiaOfSegment(double b, double t)
    {return this.mIDesignCode09.InertiaOfSegment(b, t);}
    double IDesignCode09.SteinerInertiaOfSegment(double b, double t, 
        double DistanceToAxis)
    {return this.mIDesignCode09.SteinerInertiaOfSegment(b, t, DistanceToAxis
            );}
    double IDesignCode09.TubeMomentOfInertia(double D, double t
            )
    {return this.mIDesignCode09.TubeMomentOfInertia(D, t);}
    double IDesignCode09.MuForSingleAngles(double omega2, double L, 
        double E, double Iy, double rz, double t, double Betaw)
    {return this.mIDesignCode09.MuForSingleAngles(omega2, L, E, 
            Iy, rz, t, Betaw);}
    double IDesignCode09.MrForSingleAngles(double Mu, double Mp, 
        double My)
    {return this.mIDesignCode09.MrForSingleAngles(Mu, Mp, My);}
    double IDesignCode09.Betaw(double LateralTorsionalParameter)
    {return this.mIDesignCode09.Betaw(LateralTorsionalParameter);
        }
    /// <summary>
    /// Unlike the next interaction method, this one also forwards a Beta argument, placed between
    /// Mrx and U1y.
    /// </summary>
    double IDesignCode09.AxialCompressionAndBendingForClass1AndClass2ISection(
        double Cf, double Cr, double U1x, double Mfx, double Mrx, 
        double Beta, double U1y, double Mfy, double Mry)
    {return this.mIDesignCode09.AxialCompressionAndBendingForClass1AndClass2ISection(
            Cf, Cr, U1x, Mfx, Mrx, Beta, U1y, Mfy, Mry);}
    double IDesignCode09.Beta(double Lambday)
    {return this.mIDesignCode09.Beta(Lambday);}
    double IDesignCode09.BetaForBracedFramesInCrossSectionalStrength()
    {return this.mIDesignCode09.BetaForBracedFramesInCrossSectionalStrength(
            );}
    double IDesignCode09.BiaxialBending(double Mfx, double Mrx, double Mfy, 
        double Mry)
    {return this.mIDesignCode09.BiaxialBending(Mfx, Mrx, Mfy, Mry
            );}
    double IDesignCode09.AxialCompressionAndBendingForClass1AndClass2(
        double Cf, double Cr, double U1x, double Mfx, double Mrx, 
        double U1y, double Mfy, double Mry)
    {return this.mIDesignCode09.AxialCompressionAndBendingForClass1AndClass2(
            Cf, Cr, U1x, Mfx, Mrx, U1y, Mfy, Mry);}
    double IDesignCode09.U1CrossSection(double Omega1, double Cf, 
        double Ce)
    {return this.mIDesignCode09.U1CrossSection(Omega1, Cf, Ce);
        }
    double IDesignCode09.MomentRatiok(double M1, double M2)
    {return this.mIDesignCode09.MomentRatiok(M1, M2);}
    /// <summary>
    /// The transverse-load value is cast to the ETransverseLoad defined at the root of the library
    /// namespace, not to a type in the CSA_S16_09 sub-namespaces that the other enum casts target.
    /// </summary>
    double IDesignCode09.Omega1(ETransverseLoad TransverseLoad, 
        double k)
    {return this.mIDesignCode09.Omega1((CSASteelDesignLibrary.ETransverseLoad)TransverseLoad, k);}
    double IDesignCode09.Ce(double E, double I, double L)
    {return this.mIDesignCode09.Ce(E, I, L);}
    /// <summary>
    /// The frame type is cast to the library's Member enum, the same target used by U1LTBx and
    /// EffectiveLengthFactors.
    /// </summary>
    double IDesignCode09.U1Member(EFrameType FrameType, double Omega1, 
        double Cf, double Ce)
    {return this.mIDesignCode09.U1Member((CSASteelDesignLibrary.CSA_S16_09.Member.EFrameType)FrameType, Omega1, Cf, 
            Ce);}
    double IDesignCode09.U1LTBx(EFrameType FrameType, double Omega1, 
        double Cf, double Ce)
    {return this.mIDesignCode09.U1LTBx((CSASteelDesignLibrary.CSA_S16_09.Member.EFrameType)FrameType, Omega1, Cf, Ce
            );}
    double IDesignCode09.AxialTensionAndBending(double Tf, double Tr, 
        double Mfx, double Mrx, double Mfy, double Mry)
    {return this.mIDesignCode09.AxialTensionAndBending(Tf, Tr, 
            Mfx, Mrx, Mfy, Mry);}
    double IDesignCode09.AxialTensionAndBendingClass1and2UnsupportedMembers(
        double Tf, double Tr, double Mf, double Mr, double Z, double 
            A)
    {return this.mIDesignCode09.AxialTensionAndBendingClass1and2UnsupportedMembers(
            Tf, Tr, Mf, Mr, Z, A);}
    double IDesignCode09.AxialTensionAndBendingClass3and4UnsupportedMembers(
        double Tf, double Tr, double Mf, double Mr, double S, double 
            A)
    {return this.mIDesignCode09.AxialTensionAndBendingClass3and4UnsupportedMembers(
            Tf, Tr, Mf, Mr, S, A);}
    double IDesignCode09.ShearAndBending(double Mf, double Mr, double 
        Vf, double Vr)
    {return this.mIDesignCode09.ShearAndBending(Mf, Mr, Vf, Vr);
        }
    /// <summary>
    /// The section class is cast to the library's DesignCode enum. The wrapper's ESectionClass must
    /// share numeric values with it, as with the other enum casts.
    /// </summary>
    double IDesignCode09.FactoredAxialCompressionResistance(ESectionClass 
        SectionClass, double A, double Fy, double Gamma, double n)
    {return this.mIDesignCode09.FactoredAxialCompressionResistance(
            (CSASteelDesignLibrary.CSA_S16_09.DesignCode.ESectionClass) SectionClass
            , A, Fy, Gamma, n);}
    double IDesignCode09.lambda(double Fy, double Fe)
    {return this.mIDesignCode09.lambda(Fy, Fe);}
    double IDesignCode09.ParameterForCompressiveResistanceForHotRolled()
    {return this.mIDesignCode09.ParameterForCompressiveResistanceForHotRolled(
            );}
    double IDesignCode09.ParameterForCompressiveResistanceForWelded()
    {return this.mIDesignCode09.ParameterForCompressiveResistanceForWelded(
            );}
    double IDesignCode09.SlendernessRatio(double K, double L, double r
            )
    {return this.mIDesignCode09.SlendernessRatio(K, L, r);}
    double IDesignCode09.Fe(double E, double SlendernessRatiox)
    {return this.mIDesignCode09.Fe(E, SlendernessRatiox);}
    double IDesignCode09.Fez(double E, double G, double A, double J, 
        double Cw, double Kz, double Lz, double ro)
    {return this.mIDesignCode09.Fez(E, G, A, J, Cw, Kz, Lz, ro);
        }
    double IDesignCode09.Feyz(double Fey, double Fez, double xo, double yo, 
        double ro)
    {return this.mIDesignCode09.Feyz(Fey, Fez, xo, yo, ro);}
    double IDesignCode09.AsymmetricFe(double Fex, double Fey, double 
        Fez, double xo, double yo, double ro)
    {return this.mIDesignCode09.AsymmetricFe(Fex, Fey, Fez, xo, yo, 
            ro);}
    double IDesignCode09.AxialCompressionMaximumSlendernessRatio()
    {return this.mIDesignCode09.AxialCompressionMaximumSlendernessRatio(
            );}
    /// <summary>
    /// Three enum arguments are each cast independently to their Member-namespace library types. A
    /// value with no matching library member is still passed through, as a bare integer.
    /// </summary>
    double IDesignCode09.EffectiveLengthFactors(EFrameType FrameType, 
        ECompressionEndConditions EndConditions, EEffectiveLengthFactorValueType 
            EffectiveLengthValueType)
    {return this.mIDesignCode09.EffectiveLengthFactors((CSASteelDesignLibrary.CSA_S16_09.Member.EFrameType)FrameType, 
            (CSASteelDesignLibrary.CSA_S16_09.Member.ECompressionEndConditions)EndConditions, (CSASteelDesignLibrary.CSA_S16_09.Member.EEffectiveLengthFactorValueType)EffectiveLengthValueType);}
    double IDesignCode09.MinimumEffectiveSlendernessRatioForPlanarTrusses(
        double L, double rPy)
    {return this.mIDesignCode09.MinimumEffectiveSlendernessRatioForPlanarTrusses(
            L, rPy);}
    double IDesignCode09.MinimumEffectiveSlendernessRatioForSpaceTrusses(
        double L, double rPy)
    {return this.mIDesignCode09.MinimumEffectiveSlendernessRatioForSpaceTrusses(
            L, rPy);}
    double IDesignCode09.ShortLegFactorForPlanarTrusses(double bl, 
        double bs)
    {return this.mIDesignCode09.ShortLegFactorForPlanarTrusses(
            bl, bs);}
    double IDesignCode09.ShortLegFactorForSpaceTrusses(double bl, 
        double bs)
    {return this.mIDesignCode09.ShortLegFactorForSpaceTrusses(
            bl, bs);}
    double IDesignCode09.EffectiveSlendernessRatioForAnglesMembersOfPlanarTrusses(
        double K, double rx, double L, double ShortLegFactor, double 
            MinimumEffectiveSlendernessRatioLimit)
    {return this.mIDesignCode09.EffectiveSlendernessRatioForAnglesMembersOfPlanarTrusses(
            K, rx, L, ShortLegFactor, MinimumEffectiveSlendernessRatioLimit
            );}
    double IDesignCode09.EffectiveSlendernessRatioForAnglesMembersOfSpaceTrusses(
        double K, double rx, double L, double ShortLegFactor, double 
            MinimumEffectiveSlendernessRatio)
    {return this.mIDesignCode09.EffectiveSlendernessRatioForAnglesMembersOfSpaceTrusses(
            K, rx, L, ShortLegFactor, MinimumEffectiveSlendernessRatio
            );}
    double IDesignCode09.MaximumSpacingForStaggeredConnectorsForIWithCoverPlatesMember(
        double t, double Fy)
    {return this.mIDesignCode09.MaximumSpacingForStaggeredConnectorsForIWithCoverPlatesMember(
            t, Fy);}
    double IDesignCode09.MaximumSpacingForNonStaggeredConnectorsForIWithCoverPlatesMember(
        double t, double Fy)
    {return this.mIDesignCode09.MaximumSpacingForNonStaggeredConnectorsForIWithCoverPlatesMember(
            t, Fy);}
    double IDesignCode09.MaximumSpacingForHotRolledBuiltUpMembers(
        double MemberSlendernessAsAWhole, double ri)
    {return this.mIDesignCode09.MaximumSpacingForHotRolledBuiltUpMembers(
            MemberSlendernessAsAWhole, ri);}
    double IDesignCode09.EquivalentSlendernessRatioForBuiltUpmembers(
        double ro, double ri)
    {return this.mIDesignCode09.EquivalentSlendernessRatioForBuiltUpmembers(
            ro, ri);}
    /// <summary>
    /// The bool is passed through unchanged. Any factor chosen from it is decided inside the
    /// library.
    /// </summary>
    double IDesignCode09.ComponentPartEffectiveSlendernessFactor(
        bool SnugTigthBolt)
    {return this.mIDesignCode09.ComponentPartEffectiveSlendernessFactor(
            SnugTigthBolt);}
    double IDesignCode09.FactoredShearResistance(double Aw, double 
        Fs)
    {return this.mIDesignCode09.FactoredShearResistance(Aw, Fs);
        }
    /// <summary>
    /// UnstiffenedWebFs and StiffenedWebFs take h_w and Fy directly. The stiffened variant also
    /// needs kv, ka, Fcri and Fcre, which the methods below return when given the matching
    /// arguments.
    /// </summary>
    double IDesignCode09.UnstiffenedWebFs(double h_w, double Fy)
    {return this.mIDesignCode09.UnstiffenedWebFs(h_w, Fy);}
    double IDesignCode09.StiffenedWebFs(double h_w, double Fy, double 
        kv, double ka, double Fcri, double Fcre)
    {return this.mIDesignCode09.StiffenedWebFs(h_w, Fy, kv, ka, 
            Fcri, Fcre);}
    double IDesignCode09.kv(double a_h)
    {return this.mIDesignCode09.kv(a_h);}
    double IDesignCode09.ka(double a_h)
    {return this.mIDesignCode09.ka(a_h);}
    double IDesignCode09.Fcri(double h_w, double Fy, double kv
            )
    {return this.mIDesignCode09.Fcri(h_w, Fy, kv);}
    double IDesignCode09.Fcre(double h_w, double kv)
    {return this.mIDesignCode09.Fcre(h_w, kv);}
    double IDesignCode09.FcrTubularMembers(double E, double Lv, double 
        D, double t)
    {return this.mIDesignCode09.FcrTubularMembers(E, Lv, D, t);
        }
    double IDesignCode09.FactoredShearResistanceForTubularMembers(
        double A, double Fcr, double Fy)
    {return this.mIDesignCode09.FactoredShearResistanceForTubularMembers(
            A, Fcr, Fy);}
    double IDesignCode09.FactoredShearResistanceForCrossSectionsNotHavingTwoFlanges(
        double A, double Fy)
    {return this.mIDesignCode09.FactoredShearResistanceForCrossSectionsNotHavingTwoFlanges(
            A, Fy);}
    double IDesignCode09.WebPlateBucklingCoefficient()
    {return this.mIDesignCode09.WebPlateBucklingCoefficient();
        }
    double IDesignCode09.WebPlateBucklingCoefficientForWeakAxis()
    {return this.mIDesignCode09.WebPlateBucklingCoefficientForWeakAxis(
            );}
    double IDesignCode09.WebPlateBucklingCoefficientForT()
    {return this.mIDesignCode09.WebPlateBucklingCoefficientForT(
            );}
    /// <summary>
    /// Passes the web shear coefficient inputs through.
    /// FactoredShearBucklingResistanceForCrossSections takes a cv argument that the caller
    /// supplies.
    /// </summary>
    double IDesignCode09.WebShearCoefficient(double E, double Fy, 
        double kv, double h_tw)
    {return this.mIDesignCode09.WebShearCoefficient(E, Fy, kv, 
            h_tw);}
    double IDesignCode09.FactoredShearBucklingResistanceForCrossSections(
        double Aw, double Fy, double cv)
    {return this.mIDesignCode09.FactoredShearBucklingResistanceForCrossSections(
            Aw, Fy, cv);}
    /// <summary>
    /// Satisfies ITypeCast by returning the stored library object as a plain Object.
    /// </summary>
    [ComVisible(false)]
    public Object GetOriginalObject(){return this.mIDesignCode09;}
}
	
	
    /// <summary>
    /// Read-only view over a library flexural compression classification. No member has a setter,
    /// so a classification cannot be changed through this wrapper.
    /// </summary>
    [ComVisible(false)]
    public class CIFlexuralCompressionClass:ITypeCast,IFlexuralCompressionClass
,ICompressionClass
    {
        /// <summary>
        /// Set once by the constructor. Every property reads through it at access time, so values
        /// reflect the library object's current state and are never cached.
        /// </summary>
        private CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IFlexuralCompressionClass mIFlexuralCompressionClass;
        public CIFlexuralCompressionClass(CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IFlexuralCompressionClass IFlexuralCompressionClass)
        {this.mIFlexuralCompressionClass=IFlexuralCompressionClass;}
    /// <summary>
    /// Limit1, Limit2 and Limit3 are read live from the library object on each access.
    /// </summary>
    public double Limit1{get{return this.mIFlexuralCompressionClass.Limit1;} }
    public double Limit2{get{return this.mIFlexuralCompressionClass.Limit2;} }
    public double Limit3{get{return this.mIFlexuralCompressionClass.Limit3;} }
    /// <summary>
    /// Ratio is read through an explicit cast to the library's ICompressionClass. If the stored
    /// object did not implement that interface, the cast would throw InvalidCastException at read
    /// time.
    /// </summary>
    public double Ratio{get{return ((CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.ICompressionClass)(this.mIFlexuralCompressionClass)).Ratio;} }
    /// <summary>
    /// Explicit implementation that casts the library's section class enum back to the wrapper's
    /// ESectionClass by numeric value. This is the reverse of the cast used by
    /// FactoredAxialCompressionResistance.
    /// </summary>
    ESectionClass ICompressionClass.SectionClass{get{return (ESectionClass)
        ((CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.ICompressionClass)(this.mIFlexuralCompressionClass)).SectionClass;}
        }
    /// <summary>
    /// Returns the stored object typed as the flexural interface. The explicit
    /// ICompressionClass.GetInterface below returns the same object typed as the base interface,
    /// and the explicit form avoids a clash between the two same-named methods.
    /// </summary>
    [ComVisible(false)]
    public CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IFlexuralCompressionClass GetInterface(){return this.mIFlexuralCompressionClass;}
    [ComVisible(false)]
    CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.ICompressionClass ICompressionClass.GetInterface()
    {return this.mIFlexuralCompressionClass;}
    [ComVisible(false)]
    public Object GetOriginalObject(){return this.mIFlexuralCompressionClass;}
    }
	
	
    /// <summary>
    /// Adapts an array of library classification objects to the wrapper's array interface. It
    /// converts elements lazily, one index at a time.
    /// </summary>
    [ComVisible(false)]
    public class CIFlexuralCompressionClass_Array:IFlexuralCompressionClass_Array
    {
        /// <summary>
        /// The backing array holds library objects, not wrappers. Reads wrap them and writes unwrap
        /// them.
        /// </summary>
        private CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IFlexuralCompressionClass[] mArray;
        /// <summary>
        /// Creates a new array of the given length with every slot null. A negative Length throws
        /// OverflowException.
        /// </summary>
        public CIFlexuralCompressionClass_Array(int Length)
        {mArray=new CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IFlexuralCompressionClass[Length];}
        /// <summary>
        /// Stores the caller's array reference without copying. Writes through the indexer are
        /// visible in the caller's array, and changes the caller makes appear here. A null array
        /// makes Length and the indexer throw NullReferenceException.
        /// </summary>
        public CIFlexuralCompressionClass_Array(CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IFlexuralCompressionClass[] Array)
        {mArray=Array;}
/// <summary>
/// Each read builds a new CIFlexuralCompressionClass, so two reads of the same index return
/// different wrapper objects over the same library object. Compare them through GetInterface, not
/// by reference. Null slots come back as null, and an index outside 0..Length-1 throws
/// IndexOutOfRangeException.
/// </summary>
public IFlexuralCompressionClass this[int Index]
{get{if(mArray[Index]==null){return null;}else{return new CIFlexuralCompressionClass(mArray[Index]);}}
// The setter unwraps with value.GetInterface(), so assigning null throws NullReferenceException. A
// slot cleared to null can only be set through the shared array.
set{mArray[Index]=value.GetInterface();}}
public int Length{get{return mArray.Length;}}
	/// <summary>
	/// Returns the backing array itself, the same instance any array-taking constructor received.
	/// </summary>
	public CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IFlexuralCompressionClass[] GetInterface()
		{return mArray;}
    }
	
	
    /// <summary>
    /// Wraps a library force record and implements both the CSA-specific IForce and the shared
    /// IForceBase from the general steel design wrapper.
    /// </summary>
    [ComVisible(false)]
    public class CIForce:ITypeCast,IForce,WrapperSteelDesign.IForceBase
    {
    /// <summary>
    /// Every scalar property reads and writes this object directly. The wrapper keeps no copies of
    /// force values.
    /// </summary>
    private CSASteelDesignLibrary.IForce mIForce;
    /// <summary>
    /// These six adapters are built once from the same library force. Each property below returns
    /// its stored instance on every read.
    /// </summary>
    private CIForce_omega2 momega2;
    private CIForce_omega3 momega3;
    private CIForce_omega1r momega1r;
    private CIForce_omega1t momega1t;
    private CIForce_Mserr mMserr;
    private CIForce_Msert mMsert;
    /// <summary>
    /// The constructor passes the same IForce to all six adapters. The wrapper and its adapters
    /// therefore always refer to one library object, which GetInterface returns.
    /// </summary>
    public CIForce(CSASteelDesignLibrary.IForce IForce)
    {this.mIForce=IForce;momega2=new CIForce_omega2(IForce);momega3=new CIForce_omega3(
        IForce);momega1r=new CIForce_omega1r(IForce);momega1t=new CIForce_omega1t(IForce);
        mMserr=new CIForce_Mserr(IForce);mMsert=new CIForce_Msert(IForce);
        }
    /// <summary>
    /// Converts by numeric cast in both directions, so the wrapper and library EForceType members
    /// must keep the same integer values. A value with no matching member still passes through
    /// unchanged.
    /// </summary>
    EForceType IForce.LoadType{get{return (WrapperCSASteelDesign.EForceType)this.mIForce.LoadType;} 
        set{this.mIForce.LoadType=(CSASteelDesignLibrary.EForceType)value;} }
    /// <summary>
    /// Setting a moment writes straight into the library object, so a later read returns whatever
    /// the library stored, including any adjustment it makes.
    /// </summary>
    public double Ma{get{return this.mIForce.Ma;} set{this.mIForce.Ma
        =value;} }
    public double Mb{get{return this.mIForce.Mb;} set{this.mIForce.Mb
        =value;} }
    public double Mc{get{return this.mIForce.Mc;} set{this.mIForce.Mc
        =value;} }
    public double Mmax{get{return this.mIForce.Mmax;} set{this.mIForce.Mmax
        =value;} }
    public double M1r{get{return this.mIForce.M1r;} set{this.mIForce.M1r
        =value;} }
    public double M2r{get{return this.mIForce.M2r;} set{this.mIForce.M2r
        =value;} }
    public double M1t{get{return this.mIForce.M1t;} set{this.mIForce.M1t
        =value;} }
    public double M2t{get{return this.mIForce.M2t;} set{this.mIForce.M2t
        =value;} }
    /// <summary>
    /// TransverseLoadr and TransverseLoadt are explicit implementations. Each casts its value both
    /// ways against the root-namespace library ETransverseLoad.
    /// </summary>
    ETransverseLoad IForce.TransverseLoadr{get{return (WrapperCSASteelDesign.ETransverseLoad)this.mIForce.TransverseLoadr
        ;} set{this.mIForce.TransverseLoadr=(CSASteelDesignLibrary.ETransverseLoad)value;} }
    ETransverseLoad IForce.TransverseLoadt{get{return (WrapperCSASteelDesign.ETransverseLoad)this.mIForce.TransverseLoadt
        ;} set{this.mIForce.TransverseLoadt=(CSASteelDesignLibrary.ETransverseLoad)value;} }
    public double Mfgr{get{return this.mIForce.Mfgr;} set{this.mIForce.Mfgr
        =value;} }
    public double Mftr{get{return this.mIForce.Mftr;} set{this.mIForce.Mftr
        =value;} }
    public double Mfgt{get{return this.mIForce.Mfgt;} set{this.mIForce.Mfgt
        =value;} }
    public double Mftt{get{return this.mIForce.Mftt;} set{this.mIForce.Mftt
        =value;} }
    public double SumCf{get{return this.mIForce.SumCf;} set{this.mIForce.SumCf
        =value;} }
    public double SumVfr{get{return this.mIForce.SumVfr;} set{this.mIForce.SumVfr
        =value;} }
    public double SumVft{get{return this.mIForce.SumVft;} set{this.mIForce.SumVft
        =value;} }
    public double Deltafr{get{return this.mIForce.Deltafr;} set{this.mIForce.Deltafr
        =value;} }
    public double Deltaft{get{return this.mIForce.Deltaft;} set{this.mIForce.Deltaft
        =value;} }
    /// <summary>
    /// The getter has no setter and returns the adapter cached by the constructor, so every read
    /// yields the same object.
    /// </summary>
    public INullableDouble omega2{get{return this.momega2;} }
    public INullableDouble omega3{get{return this.momega3;} }
    public INullableDouble omega1r{get{return this.momega1r;} }
    public INullableDouble omega1t{get{return this.momega1t;} }
    /// <summary>
    /// Read-only here, because the wrapper exposes no setter. Its value is taken from the library
    /// on each read.
    /// </summary>
    public bool IsSingleCurvature{get{return this.mIForce.IsSingleCurvature;}
        }
    public INullableDouble Mserr{get{return this.mMserr;} }
    public INullableDouble Msert{get{return this.mMsert;} }
    /// <summary>
    /// UID has no setter, so an identifier can only come from the library object.
    /// </summary>
    public int UID{get{return this.mIForce.UID;} }
    public double Mr{get{return this.mIForce.Mr;} set{this.mIForce.Mr
        =value;} }
    public double Mt{get{return this.mIForce.Mt;} set{this.mIForce.Mt
        =value;} }
    public double Vr{get{return this.mIForce.Vr;} set{this.mIForce.Vr
        =value;} }
    public double Vt{get{return this.mIForce.Vt;} set{this.mIForce.Vt
        =value;} }
    public double Ms{get{return this.mIForce.Ms;} set{this.mIForce.Ms
        =value;} }
    /// <summary>
    /// Ps is writable, but PsCompression and PsTension below are read-only. They come straight from
    /// the library on each read.
    /// </summary>
    public double Ps{get{return this.mIForce.Ps;} set{this.mIForce.Ps
        =value;} }
    public double PsCompression{get{return this.mIForce.PsCompression;}
        }
    public double PsTension{get{return this.mIForce.PsTension;} }
    [ComVisible(false)]
    public CSASteelDesignLibrary.IForce GetInterface(){return this.mIForce;}
    /// <summary>
    /// Explicit implementation for the shared base interface. It returns the same library force,
    /// converted implicitly to the base IForceBase type.
    /// </summary>
    [ComVisible(false)]
    SteelDesignLibrary.IForceBase WrapperSteelDesign.IForceBase.GetInterface()
        {return this.mIForce;}
    /// <summary>
    /// Returns the same stored library force as GetInterface, typed as Object for ITypeCast
    /// callers.
    /// </summary>
    [ComVisible(false)]
    public Object GetOriginalObject(){return this.mIForce;}
    }
	
	
}
