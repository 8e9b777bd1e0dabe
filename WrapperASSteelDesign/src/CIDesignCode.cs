/*
 * Adapts the AS4100_98 design-code object to the wrapper IDesignCode interface. Each member
 * forwards its arguments to the method of the same name on the object stored by the constructor
 * and returns that method's result. Conversion happens only at the type boundary: wrapper enums
 * are cast by number to library enums, wrapper nullable doubles are unwrapped with .Value on the
 * way in, and library double? results are wrapped in CINullableDouble on the way out. The class
 * keeps no state beyond that one reference, so it imposes no call order of its own.
 */
using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    /// <summary>
    /// ComVisible(false) hides this class itself from COM type information.
    /// </summary>
    [ComVisible(false)]
    public class CIDesignCode : ITypeCast<AS4100_98.IDesignCode>, IDesignCode
    {
        /// <summary>
        /// This is the single library object every member calls. Only the constructor assigns it,
        /// and the wrapper caches no results from it.
        /// </summary>
        private AS4100_98.IDesignCode mIDesignCode;

        /// <summary>
        /// There is no null check: a null argument is stored, and the first forwarded call then
        /// throws NullReferenceException.
        /// </summary>
        public CIDesignCode(AS4100_98.IDesignCode IDesignCode)
        {
            mIDesignCode = IDesignCode;
        }

        #region ITypeCast Members

        /// <summary>
        /// Returns the stored library object with its typed interface. It is the same reference
        /// GetOriginalObject returns.
        /// </summary>
        [ComVisible(false)]
        public AS4100_98.IDesignCode GetInterface()
        {
            return mIDesignCode;
        }

        #endregion
        #region IDesignCode Members

        /// <summary>
        /// Shape and ResidualStressCategory are converted by casting, which maps by underlying
        /// integer value, not by name. A wrapper value numbered 2 becomes whichever library member
        /// is numbered 2, so each wrapper enum must keep the same numbering as its library
        /// counterpart. kf and FlangeThickness pass through untouched.
        /// </summary>
        double IDesignCode.Alphab(double kf, WrapperSteelSections.EShape Shape, double FlangeThickness, EResidualStressCategory ResidualStressCategory)
        {
            return mIDesignCode.Alphab(kf, (SteelSectionsLibrary.EShape)Shape, FlangeThickness, (AS4100_98.EResidualStressCategory)ResidualStressCategory);
        }

        /// <summary>
        /// Like most members here, this is a plain pass-through. The inputs reach the library
        /// unchanged and its double comes back unchanged, so any range check, zero handling or NaN
        /// handling happens in the library, not here.
        /// </summary>
        double IDesignCode.Alphabc(double Betam, double N, double PhiNcy)
        {
            return (mIDesignCode.Alphabc(Betam, N, PhiNcy));
        }

        double IDesignCode.Alphac(double EpsilonFactor, double Lambda)
        {
            return (mIDesignCode.Alphac(EpsilonFactor, Lambda));
        }

        double IDesignCode.AlphaD(double dp, double s, double AlphaVUnstiffenedWeb)
        {
            return (mIDesignCode.AlphaD(dp, s, AlphaVUnstiffenedWeb));
        }

        /// <summary>
        /// Parameterless members such as this one return whatever the library computes. Nothing is
        /// cached, so each call asks the library again.
        /// </summary>
        double IDesignCode.AlphaFa()
        {
            return (mIDesignCode.AlphaFa());
        }

        double IDesignCode.AlphaFb(double d1, double tw, double tf, double bfo)
        {
            return(mIDesignCode.AlphaFb(d1, tw, tf, bfo));
        }

        /// <summary>
        /// This takes four moment arguments, while AlphamOneEndUnRestrained below takes only three.
        /// Callers must pick the method that matches the member's restraint case, because the
        /// wrapper does no selection.
        /// </summary>
        double IDesignCode.AlphamBothEndsRestrained(double Mm, double M2, double M3, double M4)
        {
            return(mIDesignCode.AlphamBothEndsRestrained(Mm, M2, M3, M4));
        }

        double IDesignCode.AlphamOneEndUnRestrained(double M2, double M3, double M4)
        {
            return(mIDesignCode.AlphamOneEndUnRestrained(M2, M3, M4));
        }

        double IDesignCode.Alphas(double Ms, double Mo)
        {
            return(mIDesignCode.Alphas(Ms, Mo));
        }

        double IDesignCode.Alphast(double Afm, double Afc, double dm, double dc)
        {
            return(mIDesignCode.Alphast(Afm, Afc, dm, dc));
        }

        double IDesignCode.AlphaVStiffenedWeb(double Fy, double dp, double tw, double s)
        {
            return(mIDesignCode.AlphaVStiffenedWeb(Fy, dp, tw, s));
        }

        double IDesignCode.AlphaVUnstiffenedWeb(double Fy, double dp, double tw)
        {
            return(mIDesignCode.AlphaVUnstiffenedWeb(Fy, dp, tw));
        }

        double IDesignCode.AmplifiedMomentBracedMember(double Deltab, double Moment)
        {
            return(mIDesignCode.AmplifiedMomentBracedMember(Deltab, Moment));
        }

        double IDesignCode.AmplifiedMomentSwayMember(double Deltab, double Deltas, double Moment)
        {
            return(mIDesignCode.AmplifiedMomentSwayMember(Deltab, Deltas, Moment));
        }

        /// <summary>
        /// Fy and Fu are forwarded alongside the areas exactly as given. The wrapper does not check
        /// their order or sign.
        /// </summary>
        double IDesignCode.An(double Ag, double HolesArea, double Fy, double Fu)
        {
            return(mIDesignCode.An(Ag, HolesArea, Fy, Fu));
        }

        double IDesignCode.be(double b, double Lambdae, double Lambdaey)
        {
            return(mIDesignCode.be(b, Lambdae, Lambdaey));
        }

        /// <summary>
        /// Unlike BetamForRestraintLength below, this takes DeltaCt and DeltaCw as wrapper nullable
        /// doubles. It reads .Value from each before calling the library, with the same unwrapping
        /// as Bfo. A null reference for either argument throws NullReferenceException here, before
        /// the library is reached.
        /// </summary>
        double IDesignCode.Betam(ETransverseLoad TransverseLoad, double M1, double M5, WrapperSystem.INullableDouble DeltaCt, WrapperSystem.INullableDouble DeltaCw)
        {
            // TransverseLoad is cast to the ASSteelDesignLibrary enum rather than an AS4100_98
            // one, so it must follow that enum's numbering.
            return (mIDesignCode.Betam((ASSteelDesignLibrary.ETransverseLoad)TransverseLoad, M1, M5, DeltaCt.Value, DeltaCw.Value));
        }

        /// <summary>
        /// This overload has no nullable arguments, so only the enum cast stands between the caller
        /// and the library.
        /// </summary>
        double IDesignCode.BetamForRestraintLength(ETransverseLoad TransverseLoad, double M1, double M5)
        {
            return(mIDesignCode.BetamForRestraintLength((ASSteelDesignLibrary.ETransverseLoad)TransverseLoad, M1, M5));
        }

        /// <summary>
        /// The .Value of both nullable arguments is passed on. An argument without a value
        /// throws InvalidOperationException before the library is called, so callers must set both
        /// values first.
        /// </summary>
        double IDesignCode.Bfo(double tf, double Fy, WrapperSystem.INullableDouble DistanceMidPlaneWebToNearerEdgeFlange, WrapperSystem.INullableDouble ClearDistanceBetwenWebs)
        {
            return(mIDesignCode.Bfo(tf, Fy, DistanceMidPlaneWebToNearerEdgeFlange.Value, ClearDistanceBetwenWebs.Value));
        }

        double IDesignCode.BiaxialBendigMemberCompression(double Mx, double PhiMcx, double My, double PhiMiy)
        {
            return(mIDesignCode.BiaxialBendigMemberCompression(Mx, PhiMcx, My, PhiMiy));
        }

        double IDesignCode.BiaxialBendigMemberTension(double Mx, double PhiMtx, double My, double PhiMry)
        {
            return(mIDesignCode.BiaxialBendigMemberTension(Mx, PhiMtx, My, PhiMry));
        }

        /// <summary>
        /// The lowercase gamma parameter is a value supplied by the caller. The wrapper does not
        /// call the Gamma method below to obtain it.
        /// </summary>
        double IDesignCode.BiaxialBendingCompactEqualFlangesAndRectHollowSection(double Mx, double PhiMrx, double My, double PhiMry, double gamma)
        {
            return(mIDesignCode.BiaxialBendingCompactEqualFlangesAndRectHollowSection(Mx, PhiMrx, My, PhiMry, gamma));
        }

        double IDesignCode.BiaxialBendingSection(double N, double PhiNs, double Mx, double PhiMsx, double My, double PhiMsy)
        {
            return(mIDesignCode.BiaxialBendingSection(N, PhiNs, Mx, PhiMsx, My, PhiMsy));
        }

        double IDesignCode.cm(double Betam)
        {
            return(mIDesignCode.cm(Betam));
        }

        double IDesignCode.de(double d, double Lambdae, double Lambdaey)
        {
            return(mIDesignCode.de(d, Lambdae, Lambdaey));
        }

        double IDesignCode.Deltab(double cm, double NCompression, double Nomb)
        {
            return(mIDesignCode.Deltab(cm, NCompression, Nomb));
        }

        double IDesignCode.DeltasNonRectangularFrames(double Lambdac, double NCompression)
        {
            return(mIDesignCode.DeltasNonRectangularFrames(Lambdac, NCompression));
        }

        /// <summary>
        /// Deltas is both an input name here and the name of the quantity computed. The wrapper
        /// passes it through as given and does no iteration.
        /// </summary>
        double IDesignCode.DeltasRectangularFrames(double Deltas, double hs, double sumNdesign, double sumVdesign, double NCompression)
        {
            return(mIDesignCode.DeltasRectangularFrames(Deltas, hs, sumNdesign, sumVdesign, NCompression));
        }

        double IDesignCode.EpsilonFactor(double Lambda)
        {
            return (mIDesignCode.EpsilonFactor(Lambda));
        }

        double IDesignCode.FullLateralRestraintLengthAngleSection(double Fy, double t, double Betam, double b2, double b1)
        {
            return(mIDesignCode.FullLateralRestraintLengthAngleSection(Fy, t, Betam, b2, b1));
        }

        double IDesignCode.FullLateralRestraintLengthEqualFlangesChannel(double Fy, double ry, double Betam)
        {
            return(mIDesignCode.FullLateralRestraintLengthEqualFlangesChannel(Fy, ry, Betam));
        }

        double IDesignCode.FullLateralRestraintLengthEqualFlangesSection(double Fy, double ry, double Betam)
        {
            return(mIDesignCode.FullLateralRestraintLengthEqualFlangesSection(Fy, ry, Betam));
        }

        double IDesignCode.FullLateralRestraintLengthRectHollowSection(double Fy, double ry, double Betam, double bf, double bw)
        {
            return(mIDesignCode.FullLateralRestraintLengthRectHollowSection(Fy, ry, Betam, bf, bw));
        }

        double IDesignCode.FullLateralRestraintLengthUnEqualFlangesSection(double Fy, double ry, double Betam, double Iy, double Icy, double A, double df, double Zex)
        {
            return(mIDesignCode.FullLateralRestraintLengthUnEqualFlangesSection(Fy, ry, Betam, Iy, Icy, A, df, Zex));
        }

        /// <summary>
        /// This forwards N and PhiNs unchanged. A PhiNs of zero is passed to the library as is, so
        /// whatever the library does with it is what the caller gets.
        /// </summary>
        double IDesignCode.Gamma(double N, double PhiNs)
        {
            return(mIDesignCode.Gamma(N, PhiNs));
        }

        double IDesignCode.GetBetax(double df, double Icy, double Iy)
        {
            return(mIDesignCode.GetBetax(df, Icy, Iy));
        }

        double IDesignCode.GetElasticBucklingTerm(double E, double Iy, double leBending)
        {
            return (mIDesignCode.GetElasticBucklingTerm(E, Iy, leBending));
        }

        double IDesignCode.GetNonUniformShearStressDistributionFactor(double StressFactor)
        {
            return(mIDesignCode.GetNonUniformShearStressDistributionFactor(StressFactor));
        }

        double IDesignCode.GetWarpingBucklingTerm(double E, double Iw, double leBending)
        {
            return(mIDesignCode.GetWarpingBucklingTerm(E, Iw, leBending));
        }

        double IDesignCode.HaunchedMemberDesignShearForce(double V, double M, double y1, double y2, double Af1, double Af2, double Inertia, double TanTheta, double TanPhi)
        {
            return(mIDesignCode.HaunchedMemberDesignShearForce(V, M, y1, y2, Af1, Af2, Inertia, TanTheta, TanPhi));
        }

        /// <summary>
        /// Both enum arguments are cast by underlying number to their AS4100_98 types. An
        /// out-of-range wrapper value still converts, because C# enum casts do not validate, and it
        /// reaches the library unchanged.
        /// </summary>
        double IDesignCode.ke(ECompressionRestraintArrangement CompressionRestraintsArrangement, EFrameType FrameType)
        {
            return(mIDesignCode.ke((AS4100_98.ECompressionRestraintArrangement)CompressionRestraintsArrangement, (AS4100_98.EFrameType)FrameType));
        }

        double IDesignCode.kf(double Ae, double Ag)
        {
            return(mIDesignCode.kf(Ae, Ag));
        }

        /// <summary>
        /// All three enum arguments are cast by number to AS4100_98 enums. Adding or reordering
        /// members on only one side would shift the meaning of the values the library receives.
        /// </summary>
        double IDesignCode.kl(ERestraintArrangement RestraintArrangement, ELoadLongitudinalPosition LoadLongitudinalPosition, ELoadHeightPosition LoadHeightPosition)
        {
            return(mIDesignCode.kl((AS4100_98.ERestraintArrangement)RestraintArrangement, (AS4100_98.ELoadLongitudinalPosition)LoadLongitudinalPosition, (AS4100_98.ELoadHeightPosition)LoadHeightPosition));
        }

        /// <summary>
        /// As in kl, RestraintArrangement is cast by number to AS4100_98.ERestraintArrangement, and
        /// so is EndsWithLateralRotationRestraints.
        /// </summary>
        double IDesignCode.kr(ERestraintArrangement RestraintArrangement, EEndsWithLateralRotationRestraints EndsWithLateralRotationRestraints)
        {
            return(mIDesignCode.kr((AS4100_98.ERestraintArrangement)RestraintArrangement, (AS4100_98.EEndsWithLateralRotationRestraints)EndsWithLateralRotationRestraints));
        }

        /// <summary>
        /// Only RestraintArrangement is converted. nw is an int and passes through with the doubles
        /// unchanged.
        /// </summary>
        double IDesignCode.kt(ERestraintArrangement RestraintArrangement, double SegmentLength, double d1, double tf, double tw, int nw)
        {
            return(mIDesignCode.kt((AS4100_98.ERestraintArrangement)RestraintArrangement, SegmentLength, d1, tf, tw, nw));
        }

        double IDesignCode.Lambda(double Lambdan, double AlphaB)
        {
            return(mIDesignCode.Lambda(Lambdan, AlphaB));
        }

        /// <summary>
        /// Takes no section data, so its result depends only on the library object.
        /// </summary>
        double IDesignCode.lambdaeyCircularHollowSection()
        {
            return(mIDesignCode.lambdaeyCircularHollowSection());
        }

        double IDesignCode.Lambdan(double leCompression, double r, double kf, double Fy)
        {
            return(mIDesignCode.Lambdan(leCompression, r, kf, Fy));
        }

        double IDesignCode.LambdaVaryingCrossSection(double Ns, double Nom)
        {
            return(mIDesignCode.LambdaVaryingCrossSection(Ns, Nom));
        }

        /// <summary>
        /// The kt, kl and kr arguments are plain doubles here. The wrapper does not call the kt, kl
        /// or kr methods itself; the caller supplies those values.
        /// </summary>
        double IDesignCode.leBending(double SegmentLength, double kt, double kl, double kr)
        {
            return(mIDesignCode.leBending(SegmentLength, kt, kl, kr));
        }

        double IDesignCode.leCompression(double ke, double SegmentLength)
        {
            return(mIDesignCode.leCompression(ke, SegmentLength));
        }

        double IDesignCode.Mb(double Ms, double Alpham, double Alphas)
        {
            return(mIDesignCode.Mb(Ms, Alpham, Alphas));
        }

        double IDesignCode.MoAngleSection(double E, double G, double J, double Iy, double leBending)
        {
            return(mIDesignCode.MoAngleSection(E, G, J, Iy, leBending));
        }

        double IDesignCode.MoEqualFlangesSection(double E, double G, double J, double Iy, double Iw, double leBending)
        {
            return(mIDesignCode.MoEqualFlangesSection(E, G, J, Iy, Iw, leBending));
        }

        double IDesignCode.MoHollowSection(double E, double G, double J, double Iy, double leBending)
        {
            return(mIDesignCode.MoHollowSection(E, G, J, Iy, leBending));
        }

        double IDesignCode.MoTapered(double Mo, double Alphast)
        {
            return(mIDesignCode.MoTapered(Mo, Alphast));
        }

        double IDesignCode.MoUnEqualFlangesSection(double E, double G, double J, double Iy, double Iw, double df, double Icy, double leBending)
        {
            return(mIDesignCode.MoUnEqualFlangesSection(E, G, J, Iy, Iw, df, Icy, leBending));
        }

        double IDesignCode.Ms(double Fy, double Ze)
        {
            return(mIDesignCode.Ms(Fy, Ze));
        }

        double IDesignCode.Nc(double Ns, double Alphac)
        {
            return(mIDesignCode.Nc(Ns, Alphac));
        }

        double IDesignCode.Nom(double E, double I, double ke, double Length)
        {
            return(mIDesignCode.Nom(E, I, ke, Length));
        }

        double IDesignCode.Ns(double kf, double An, double Fy)
        {
            return(mIDesignCode.Ns(kf, An, Fy));
        }

        double IDesignCode.Nt(double Fy, double Fu, double Ag, double An, double kt)
        {
            return(mIDesignCode.Nt(Fy, Fu, Ag, An, kt));
        }

        double IDesignCode.PanelSlenderness(double Fy, double Length, double Width)
        {
            return(mIDesignCode.PanelSlenderness(Fy, Length, Width));
        }

        /// <summary>
        /// PhiAxialCompression, PhiAxialTension, PhiBending, PhiCombined and PhiShear take no
        /// arguments, so their results come from the library object alone.
        /// </summary>
        double IDesignCode.PhiAxialCompression()
        {
            return(mIDesignCode.PhiAxialCompression());
        }

        double IDesignCode.PhiAxialTension()
        {
            return(mIDesignCode.PhiAxialTension());
        }

        double IDesignCode.PhiBending()
        {
            return(mIDesignCode.PhiBending());
        }

        double IDesignCode.PhiCombined()
        {
            return(mIDesignCode.PhiCombined());
        }

        double IDesignCode.PhiMb(double Mb)
        {
            return(mIDesignCode.PhiMb(Mb));
        }

        /// <summary>
        /// The library returns double?. The wrapper turns a missing value into a null reference,
        /// not an empty CINullableDouble, so callers must null-check the returned interface before
        /// reading it. For example, a library result of null returns null, while a result of 0.9
        /// returns a new CINullableDouble built from 0.9.
        /// </summary>
        WrapperSystem.INullableDouble IDesignCode.PhiMiCompression(double Ms, double N, double PhiNc)
        {
            double? res;
            res = mIDesignCode.PhiMiCompression(Ms, N, PhiNc);
            // Comparing a double? with null tests whether it has no value.
            if (res == null)
                return (null);
            // The double? itself is handed to CINullableDouble, and each call creates a new
            // instance.
            return (new WrapperSystem.CINullableDouble(res));
        }

        /// <summary>
        /// Uses the same null-or-wrap conversion as PhiMiCompression. Betam is a plain double here,
        /// not a nullable.
        /// </summary>
        WrapperSystem.INullableDouble IDesignCode.PhiMiCompressionCompactEqualFlangesAndRectHollowSection(double Ms, double N, double PhiNc, double Betam)
        {
            double? res;
            res = mIDesignCode.PhiMiCompressionCompactEqualFlangesAndRectHollowSection(Ms, N, PhiNc, Betam);
            if (res == null)
                return (null);
            return (new WrapperSystem.CINullableDouble(res));
        }

        /// <summary>
        /// Uses the same null-or-wrap conversion as PhiMiCompression, over the library's
        /// PhiMoxCompression result.
        /// </summary>
        WrapperSystem.INullableDouble IDesignCode.PhiMoxCompression(double Mbx, double N, double PhiNcy)
        {
            double? res;
            res = mIDesignCode.PhiMoxCompression(Mbx, N, PhiNcy);
            if (res == null)
                return (null);
            return (new WrapperSystem.CINullableDouble(res));
        }

        /// <summary>
        /// Alphabc and PhiNoz are plain doubles supplied by the caller. The wrapper does not
        /// compute them from the Alphabc and PhiNoz methods.
        /// </summary>
        WrapperSystem.INullableDouble IDesignCode.PhiMoxCompressionCompactEqualFlanges(double Mbxo, double N, double PhiNcy, double Alphabc, double PhiNoz)
        {
            double? res;
            res = mIDesignCode.PhiMoxCompressionCompactEqualFlanges(Mbxo, N, PhiNcy, Alphabc, PhiNoz);
            if (res == null)
                return (null);
            return (new WrapperSystem.CINullableDouble(res));
        }

        /// <summary>
        /// Unlike the compression variants around it, this returns a plain double, so there is no
        /// null case to convert.
        /// </summary>
        double IDesignCode.PhiMoxTension(double Mbx, double N, double PhiNt)
        {
            return(mIDesignCode.PhiMoxTension(Mbx, N, PhiNt));
        }

        /// <summary>
        /// Each of the four PhiMr methods below returns null when the library result has no value,
        /// and otherwise returns a new CINullableDouble.
        /// </summary>
        WrapperSystem.INullableDouble IDesignCode.PhiMrx(double Msx, double N, double PhiNs)
        {
            double? res;
            res = mIDesignCode.PhiMrx(Msx, N, PhiNs);
            if (res == null)
                return (null);
            return (new WrapperSystem.CINullableDouble(res));
        }

        WrapperSystem.INullableDouble IDesignCode.PhiMrxCompactEqualFlangesAndRectHollowSection(double Msx, double N, double PhiNs, double kf, double Lambda, double Lambdaey)
        {
            double? res;
            res = mIDesignCode.PhiMrxCompactEqualFlangesAndRectHollowSection(Msx, N, PhiNs, kf, Lambda, Lambdaey);
            if (res == null)
                return (null);
            return (new WrapperSystem.CINullableDouble(res));
        }

        WrapperSystem.INullableDouble IDesignCode.PhiMry(double Msy, double N, double PhiNs)
        {
            double? res;
            res = mIDesignCode.PhiMry(Msy, N, PhiNs);
            if (res == null)
                return (null);
            return (new WrapperSystem.CINullableDouble(res));
        }

        WrapperSystem.INullableDouble IDesignCode.PhiMryCompactEqualFlangesSection(double Msy, double N, double PhiNs)
        {
            double? res;
            res = mIDesignCode.PhiMryCompactEqualFlangesSection(Msy, N, PhiNs);
            if (res == null)
                return (null);
            return (new WrapperSystem.CINullableDouble(res));
        }

        WrapperSystem.INullableDouble IDesignCode.PhiMryCompactRectangularHollowSection(double Msy, double N, double PhiNs)
        {
            double? res;
            res = mIDesignCode.PhiMryCompactRectangularHollowSection(Msy, N, PhiNs);
            if (res == null)
                return (null);
            return (new WrapperSystem.CINullableDouble(res));
        }

        /// <summary>
        /// Returns a plain double, so there is no null handling, unlike the PhiMrx family above.
        /// </summary>
        double IDesignCode.PhiMs(double Ms)
        {
            return(mIDesignCode.PhiMs(Ms));
        }

        /// <summary>
        /// PhiNc, PhiNs, PhiNt, PhiVv and PhiVvm each forward one capacity value and return the
        /// library's double. Nothing is clamped or rounded here.
        /// </summary>
        double IDesignCode.PhiNc(double Nc)
        {
            return(mIDesignCode.PhiNc(Nc));
        }

        double IDesignCode.PhiNoz(double G, double J, double E, double Ix, double Iy, double Iw, double A, double lz)
        {
            return(mIDesignCode.PhiNoz(G, J, E, Ix, Iy, Iw, A, lz));
        }

        double IDesignCode.PhiNs(double Ns)
        {
            return(mIDesignCode.PhiNs(Ns));
        }

        double IDesignCode.PhiNt(double Nt)
        {
            return(mIDesignCode.PhiNt(Nt));
        }

        double IDesignCode.PhiShear()
        {
            return(mIDesignCode.PhiShear());
        }

        double IDesignCode.PhiVv(double Vv)
        {
            return(mIDesignCode.PhiVv(Vv));
        }

        double IDesignCode.PhiVvm(double Vvm)
        {
            return(mIDesignCode.PhiVvm(Vvm));
        }

        double IDesignCode.SegmentLambdas(double Width, double Thickness, double Fy)
        {
            return(mIDesignCode.SegmentLambdas(Width, Thickness, Fy));
        }

        double IDesignCode.SegmentLambdasCircularHollowSection(double OutSideDiameter, double Thickness, double Fy)
        {
            return(mIDesignCode.SegmentLambdasCircularHollowSection(OutSideDiameter, Thickness, Fy));
        }

        /// <summary>
        /// The bool IsStiffenedWeb is passed straight through. The wrapper does not derive it from
        /// any other member.
        /// </summary>
        double IDesignCode.ShearBendingInteractionReductionFactor(double M, double PhiMs, bool IsStiffenedWeb)
        {
            return(mIDesignCode.ShearBendingInteractionReductionFactor(M, PhiMs, IsStiffenedWeb));
        }

        double IDesignCode.ShearBucklingStiffenedWebCheck(double Fy, double dp, double tw)
        {
            return(mIDesignCode.ShearBucklingStiffenedWebCheck(Fy, dp, tw));
        }

        /// <summary>
        /// EdgesSupported and ResidualStressCategory are cast by number to AS4100_98 enums, while
        /// StressDistribution goes to ASSteelDesignLibrary.EStressDistribution. The three out
        /// parameters are passed directly to the library call, so their values are exactly what the
        /// library writes; the wrapper sets them nowhere else.
        /// </summary>
        void IDesignCode.SlendernessLimits(EEdgesSupported EdgesSupported, EStressDistribution StressDistribution, EResidualStressCategory ResidualStressCategory, out double Lambdaep, out double Lambdaey, out double Lambdaed)
        {
            mIDesignCode.SlendernessLimits((AS4100_98.EEdgesSupported)EdgesSupported, (ASSteelDesignLibrary.EStressDistribution)StressDistribution, (AS4100_98.EResidualStressCategory)ResidualStressCategory, out Lambdaep, out Lambdaey, out Lambdaed);
        }

        /// <summary>
        /// This is the circular hollow section variant. Only ResidualStressCategory is converted,
        /// by number, and the same three out values come back from the library unchanged.
        /// </summary>
        void IDesignCode.SlendernessLimitsCircularHollowSection(EResidualStressCategory ResidualStressCategory, out double Lambdaep, out double Lambdaey, out double Lambdaed)
        {
            mIDesignCode.SlendernessLimitsCircularHollowSection((AS4100_98.EResidualStressCategory)ResidualStressCategory, out Lambdaep, out Lambdaey, out Lambdaed);
        }

        /// <summary>
        /// AlphaF here is a plain double supplied by the caller. It is not obtained from AlphaFa or
        /// AlphaFb inside the wrapper.
        /// </summary>
        double IDesignCode.VbStiffenedWeb(double AlphaVStiffenedWeb, double AlphaD, double AlphaF, double Vw)
        {
            return(mIDesignCode.VbStiffenedWeb(AlphaVStiffenedWeb, AlphaD, AlphaF, Vw));
        }

        double IDesignCode.VbUnstiffenedWeb(double AlphaVUnstiffenedWeb, double Vw)
        {
            return(mIDesignCode.VbUnstiffenedWeb(AlphaVUnstiffenedWeb, Vw));
        }

        double IDesignCode.Vvm(double ReductionFactor, double Vv)
        {
            return(mIDesignCode.Vvm(ReductionFactor, Vv));
        }

        double IDesignCode.Vw(double Fy, double ShearArea)
        {
            return(mIDesignCode.Vw(Fy, ShearArea));
        }

        /// <summary>
        /// The method name is forwarded as it stands, so it must match the library member of the
        /// same spelling.
        /// </summary>
        double IDesignCode.VwCirculaHollowSection(double Fy, double r, double t)
        {
            return(mIDesignCode.VwCirculaHollowSection(Fy, r, t));
        }

        double IDesignCode.WebPanelSlendernessLimit()
        {
            return(mIDesignCode.WebPanelSlendernessLimit());
        }

        double IDesignCode.ZeCompactSection(double S, double Z)
        {
            return(mIDesignCode.ZeCompactSection(S, Z));
        }

        /// <summary>
        /// Forwards Z, Zc and the three slenderness values in this order. Swapping Lambdasy and
        /// Lambdasp at a call site would not be caught, because all are doubles.
        /// </summary>
        double IDesignCode.ZeNonCompactSection(double Z, double Zc, double Lambdas, double Lambdasy, double Lambdasp)
        {
            return(mIDesignCode.ZeNonCompactSection(Z, Zc, Lambdas, Lambdasy, Lambdasp));
        }

        double IDesignCode.ZeSlenderCircularHollowSection(double Z, double Lambdas, double Lambdasy)
        {
            return(mIDesignCode.ZeSlenderCircularHollowSection(Z, Lambdas, Lambdasy));
        }

        double IDesignCode.ZeSlenderSectionGradientCompression(double Z, double Lambdas, double Lambdasy)
        {
            return(mIDesignCode.ZeSlenderSectionGradientCompression(Z, Lambdas, Lambdasy));
        }

        double IDesignCode.ZeSlenderSectionUniformCompression(double Z, double Lambdas, double Lambdasy)
        {
            return(mIDesignCode.ZeSlenderSectionUniformCompression(Z, Lambdas, Lambdasy));
        }

        #endregion

        #region ITypeCast Members

        /// <summary>
        /// Returns the same reference as GetInterface, typed as object.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return this.mIDesignCode;
        }

        #endregion
    }
}
