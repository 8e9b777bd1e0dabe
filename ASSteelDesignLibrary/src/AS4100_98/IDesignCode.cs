/*
 * Declares the formula layer of the design code as one interface, passed together with the result
 * calculator to each member check. Most methods take numbers and return one number, and the
 * parameter names show how outputs chain. For example, ke feeds leCompression, which with r, kf
 * and Fy feeds Lambdan, then Lambda, EpsilonFactor, Alphac, Nc and PhiNc. Nullable returns let a
 * formula report no value, and SlendernessLimits and its hollow-section twin return three limits
 * through out parameters.
 */
using ASSteelDesignLibrary;
using SteelSectionsLibrary;

namespace AS4100_98
{
    /// <summary>
    /// Shared by reference across the checks built in CMemberDesign, so one implementation decides
    /// every formula used in a design.
    /// </summary>
    public interface IDesignCode
    {
        /// <summary>
        /// Takes the EpsilonFactor result together with the same Lambda that produced it; its
        /// result is the Alphac passed to Nc.
        /// </summary>
        double Alphac(double EpsilonFactor, double Lambda);
        /// <summary>
        /// kf here is the value from kf(Ae, Ag), the same factor that Lambdan and Ns take.
        /// </summary>
        double Alphab(double kf, EShape Shape, double FlangeThickness, EResidualStressCategory ResidualStressCategory);
        /// <summary>
        /// Its result is the Alphabc argument of PhiMoxCompressionCompactEqualFlanges, alongside
        /// PhiNoz.
        /// </summary>
        double Alphabc(double Betam, double N, double PhiNcy);
        /// <summary>
        /// Takes the unstiffened-web factor as input; AlphaD then feeds VbStiffenedWeb along with
        /// AlphaVStiffenedWeb.
        /// </summary>
        double AlphaD(double dp, double s, double AlphaVUnstiffenedWeb);
        /// <summary>
        /// Takes no input, while AlphaFb depends on web and flange sizes; the caller picks which
        /// one becomes the AlphaF argument of VbStiffenedWeb.
        /// </summary>
        double AlphaFa();
        double AlphaFb(double d1, double tw, double tf, double bfo);
        /// <summary>
        /// Two variants: the both-ends form also takes Mm, the other only M2 to M4; either result
        /// serves as the Alpham of Mb.
        /// </summary>
        double AlphamBothEndsRestrained(double Mm, double M2, double M3, double M4);
        double AlphamOneEndUnRestrained(double M2, double M3, double M4);
        /// <summary>
        /// Ms and Mo here are results of Ms(Fy, Ze) and of one of the Mo methods; the result is the
        /// Alphas of Mb.
        /// </summary>
        double Alphas(double Ms, double Mo);
        /// <summary>
        /// The result feeds MoTapered together with an Mo from another Mo method.
        /// </summary>
        double Alphast(double Afm, double Afc, double dm, double dc);
        /// <summary>
        /// The stiffened form adds stiffener spacing s; the unstiffened result is also an input to
        /// AlphaD and VbUnstiffenedWeb.
        /// </summary>
        double AlphaVStiffenedWeb(double Fy, double dp, double tw, double s);
        double AlphaVUnstiffenedWeb(double Fy, double dp, double tw);

        //7.4.3(1)
        double AmplifiedMomentBracedMember(double Deltab, double Moment);

        //7.4.3(2)
        double AmplifiedMomentSwayMember(double Deltab, double Deltas, double Moment);
        
        // 5.2.2
        double An(double Ag, double HolesArea, double Fy, double Fu);
        
        //5.6.4
        double be(double b, double Lambdae, double Lambdaey);

        //5.6.3(3)
        double Betam(ETransverseLoad TransverseLoad, double M1, double M5, double? DeltaCt, double? DeltaCw);
        /// <summary>
        /// Same inputs as Betam without the DeltaCt and DeltaCw values, which Betam accepts as
        /// nullable.
        /// </summary>
        double BetamForRestraintLength(ETransverseLoad TransverseLoad, double M1, double M5);
        /// <summary>
        /// The last two parameters default to null, so callers may pass only tf and Fy.
        /// </summary>
        double Bfo(double tf, double Fy, double? DistanceMidPlaneWebToNearerEdgeFlange = null, double? ClearDistanceBetwenWebs = null);

        // Cl. 5.11.5.2
        double BiaxialBendigMemberCompression(double Mx, double PhiMcx, double My, double PhiMiy);
        /// <summary>
        /// Tension counterpart of the compression member check: takes PhiMtx and PhiMry where that
        /// one takes PhiMcx and PhiMiy.
        /// </summary>
        double BiaxialBendigMemberTension(double Mx, double PhiMtx, double My, double PhiMry);

        // Cl. 5.11.3
        double BiaxialBendingCompactEqualFlangesAndRectHollowSection(double Mx, double PhiMrx, double My, double PhiMry, double gamma);
        /// <summary>
        /// The general form takes N and PhiNs directly; the compact form above takes them folded
        /// into gamma from Gamma(N, PhiNs).
        /// </summary>
        double BiaxialBendingSection(double N, double PhiNs, double Mx, double PhiMsx, double My, double PhiMsy);

        //5.6.3(5)
        double cm(double Betam);
        
        //5.6.4
        double de(double d, double Lambdae, double Lambdaey);
        
        // 5.11.5.2(1)
        double Deltab(double cm, double NCompression, double Nomb);
        /// <summary>
        /// Two ways to get Deltas, one per EFrameShape value; the rectangular form takes a Deltas
        /// value, hs and sums of design forces.
        /// </summary>
        double DeltasNonRectangularFrames(double Lambdac, double NCompression);
        double DeltasRectangularFrames(double Deltas, double hs, double sumNdesign, double sumVdesign, double NCompression);


        // Table 5.3.2
        double EpsilonFactor(double Lambda);


        //5.6.3(7)
        double FullLateralRestraintLengthAngleSection(double Fy, double t, double Betam, double b2, double b1);

        //5.6.3(8)
        double FullLateralRestraintLengthEqualFlangesChannel(double Fy, double ry, double Betam);


        // 5.6.3(1) to 5.6.3(9)
        double FullLateralRestraintLengthEqualFlangesSection(double Fy, double ry, double Betam);
       
        //5.6.3(6)
        double FullLateralRestraintLengthRectHollowSection(double Fy, double ry, double Betam, double bf, double bw);

        //5.6.3(11)
        double FullLateralRestraintLengthUnEqualFlangesSection(double Fy, double ry, double Betam, double Iy, double Icy, double A, double df, double Zex);

        // 5.11.3(2)
        double Gamma(double N, double PhiNs);

        //5.6.3(13)(c)
        double GetBetax(double df, double Icy, double Iy);

        //5.11.6
        double GetElasticBucklingTerm(double E, double Iy, double leBending);

        /*Zone C Table 8.2.6.1(2) */
        double GetNonUniformShearStressDistributionFactor(double StressFactor);

        /// <summary>
        /// Companion to GetElasticBucklingTerm with Iw in place of Iy; both take the same E and
        /// leBending.
        /// </summary>
        double GetWarpingBucklingTerm(double E, double Iw, double leBending);
        

        //5.11.6 (l) (d)
        double HaunchedMemberDesignShearForce(double V, double M, double y1, double y2, double Af1, double Af2, double Inertia, double TanTheta, double TanPhi);

        // 7.2.2(2) and Table 7.2.2(2)
        double ke(ECompressionRestraintArrangement CompressionRestraintsArrangement, EFrameType FrameType);

        // 5.2.2(2)
        double kf(double Ae, double Ag);

        // 5.6.3 -Table 5.6.3(2)
        double kl(ERestraintArrangement RestraintArrangement, ELoadLongitudinalPosition LoadLongitudinalPosition, ELoadHeightPosition LoadHeightPosition);

        //5.6.3 - Table 5.6.3(3)
        double kr(ERestraintArrangement RestraintArrangement, EEndsWithLateralRotationRestraints EndsWithLateralRotationRestraints);

        //5.6.3 - Table 5.6.3(1)
        double kt(ERestraintArrangement RestraintArrangement, double SegmentLength, double d1, double tf, double tw, int nw);

        //5.6.4
        double Lambda(double Lambdan, double AlphaB);

        /// <summary>
        /// Has no section input, unlike SlendernessLimitsCircularHollowSection, which also yields a
        /// Lambdaey.
        /// </summary>
        double lambdaeyCircularHollowSection();

        /// <summary>
        /// leCompression is the result of leCompression(ke, SegmentLength); the result goes on to
        /// Lambda together with AlphaB.
        /// </summary>
        double Lambdan(double leCompression, double r, double kf, double Fy);


        //5.11.6 (l) (d)
        double LambdaVaryingCrossSection(double Ns, double Nom);

        // 5.6.3(1)
        double leBending(double SegmentLength, double kt, double kl, double kr);

        // 5.6.4 (a)
        double leCompression(double ke, double SegmentLength);

        //5.6.1
        double Mb(double Ms, double Alpham, double Alphas);

        /// <summary>
        /// The angle form omits Iw, which the equal and unequal flange forms take.
        /// </summary>
        double MoAngleSection(double E, double G, double J, double Iy, double leBending);
        // 5.6.3(4)(a)
        double MoEqualFlangesSection(double E, double G, double J, double Iy, double Iw, double leBending);
        // 5.6.3(4)(b)
        double MoHollowSection(double E, double G, double J, double Iy, double leBending);

        //5.11.6 (l) (f)
        double MoTapered(double Mo, double Alphast);

        //5.6.3(10)
        double MoUnEqualFlangesSection(double E, double G, double J, double Iy, double Iw, double df, double Icy, double leBending);
        
        // 5.6.3(14)
        double Ms(double Fy, double Ze);

        //5.6.4
        double Nc(double Ns, double Alphac);

        // 7.3
        double Nom(double E, double I, double ke, double Length);

        //5.2.2(2)
        double Ns(double kf, double An, double Fy);

        //5.2.3
        double Nt(double Fy, double Fu, double Ag, double An, double kt);

        //Table 6.2.4 - Slenderness
        double PanelSlenderness(double Fy, double Length, double Width);

        //5.1
        double PhiAxialCompression();
        /// <summary>
        /// The bare factor getters take no input, unlike PhiNt, PhiMs and the other capacity
        /// methods that take a nominal value.
        /// </summary>
        double PhiAxialTension();

        // 5.1
        double PhiBending();
        /// <summary>
        /// Combined-action factor, kept separate from the bending and axial ones.
        /// </summary>
        double PhiCombined();

        //5.6.1
        double PhiMb(double Mb);

        //Cl. 5.11.5.2(1)
        double? PhiMiCompression(double Ms, double N, double PhiNc);
        /// <summary>
        /// The compact equal-flange and rectangular hollow form adds Betam; both forms are
        /// nullable.
        /// </summary>
        double? PhiMiCompressionCompactEqualFlangesAndRectHollowSection(double Ms, double N, double PhiNc, double Betam);

        //Cl. 5.11.5.2(1)
        //CL. 5.11.6(1)(c)
        double? PhiMoxCompression(double Mbx, double N, double PhiNcy);
        /// <summary>
        /// The compact form takes Mbxo, Alphabc and PhiNoz in place of Mbx.
        /// </summary>
        double? PhiMoxCompressionCompactEqualFlanges(double Mbxo, double N, double PhiNcy, double Alphabc, double PhiNoz);
        /// <summary>
        /// The tension form returns a plain double, while the compression forms are nullable.
        /// </summary>
        double PhiMoxTension(double Mbx, double N, double PhiNt);

        //Cl. 5.11.3(1)
        double? PhiMrx(double Msx, double N, double PhiNs);
        /// <summary>
        /// Adds kf, Lambda and Lambdaey, values of those names produced by the compression and
        /// slenderness methods.
        /// </summary>
        double? PhiMrxCompactEqualFlangesAndRectHollowSection(double Msx, double N, double PhiNs, double kf, double Lambda, double Lambdaey);

        //Cl. 5.11.3(1)
        double? PhiMry(double Msy, double N, double PhiNs);
        /// <summary>
        /// Shape-specific variants of PhiMry with the same inputs; all three are nullable, and the
        /// caller picks one by section.
        /// </summary>
        double? PhiMryCompactEqualFlangesSection(double Msy, double N, double PhiNs);
        double? PhiMryCompactRectangularHollowSection(double Msy, double N, double PhiNs);
     
        //5.6.1
        double PhiMs(double Ms);

        //5.4.2(3)
        double PhiNc(double Nc);

        //5.6.2
        double PhiNoz(double G, double J, double E, double Ix, double Iy, double Iw, double A, double lz);

        //5.2.1
        double PhiNs(double Ns);

        //5.2.3
        double PhiNt(double Nt);

        // 5.1
        double PhiShear();
        
        //5.12(2)
        double PhiVv(double Vv);

        //Cl.5.16.2
        double PhiVvm(double Vvm);


        //5.6.4
        double SegmentLambdas(double Width, double Thickness, double Fy);

        // 5.6.4
        double SegmentLambdasCircularHollowSection(double OutSideDiameter, double Thickness, double Fy);

        //5.12.3
        double ShearBendingInteractionReductionFactor(double M, double PhiMs, bool IsStiffenedWeb);

        //6.3.3
        //Stiffened Web pg:360 
        double ShearBucklingStiffenedWebCheck(double Fy, double dp, double tw);
        
        //6.3.3
        //wp:360 - (1)
        // 5.3.2
        void SlendernessLimits(EEdgesSupported EdgesSupported, EStressDistribution StressDistribution, EResidualStressCategory ResidualStressCategory, out double Lambdaep, out double Lambdaey, out double Lambdaed);
        
        // 5.3.2
        void SlendernessLimitsCircularHollowSection(EResidualStressCategory ResidualStressCategory, out double Lambdaep, out double Lambdaey, out double Lambdaed);

        //5.12(5)
        double VbStiffenedWeb(double AlphaVStiffenedWeb, double AlphaD, double AlphaF, double Vw);

        //5.12(1)
        double VbUnstiffenedWeb(double AlphaVUnstiffenedWeb, double Vw);

        //Cl.5.16.2
        double Vvm(double ReductionFactor, double Vv);

        //5.12(3)
        double Vw(double Fy, double ShearArea);

        // page 14.38 - Eq. 14.8(1)
        double VwCirculaHollowSection(double Fy, double r, double t);

        //6.3.3 Webs with Transverse Stiffeners
        //(e)(i)
        //pg:360
        double WebPanelSlendernessLimit();

        //5.3.2.4(a)
        double ZeCompactSection(double S, double Z);

        //5.3.2.4(b)
        double ZeNonCompactSection(double Z, double Zc, double Lambdas, double Lambdasy, double Lambdasp);

        // 5.3.2.4(e)
        double ZeSlenderCircularHollowSection(double Z, double Lambdas, double Lambdasy);

        //5.3.2.4(d)
        double ZeSlenderSectionGradientCompression(double Z, double Lambdas, double Lambdasy);

        //5.3.2.4(c)
        double ZeSlenderSectionUniformCompression(double Z, double Lambdas, double Lambdasy);
    }
}
