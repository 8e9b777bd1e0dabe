/*
 * Works out the bending capacities of a steel member about two axes. The x quantities come from Mr
 * and the y quantities from Mt. Design runs moment amplification first, then three steps in a
 * fixed order: section classification, nominal section moments, then member moments with the
 * lateral-restraint factors. Each step stores its results in fields that later steps read through
 * .Value, for example mFyx and mZex feed mMsx, and mMsx feeds mAlphas and mMbx. Most values come
 * from passing a private getter to the result calculator. AssignResults then copies them into the
 * result arrays at one index, so it needs Design to have run first.
 */
using ASSteelDesignLibrary;
using MathExtensions;
using SteelDesignLibrary;

namespace AS4100_98
{
    /// <summary>
    /// Generic over the member type so the getters can call CMember operations such as Zex, Ms,
    /// leBending and Mo on whatever GetMember returns.
    /// </summary>
    internal class CDesignerBending<M>: CDesigner<M> where M : CMember
    {
        private readonly IDesignCode mDesignCode;
        private readonly IResultCalculator mResultCalculator;
        /// <summary>
        /// Design and AssignResults call into this first, and its Mampx and Mampy values are paired
        /// with the x and y capacities. That is why it must be designed before
        /// CalculateNominalSectionMoments runs.
        /// </summary>
        private readonly CDesignerMomentAmplification<M> mMomentAmplification;

        /// <summary>
        /// Built from a force that carries only Mr, so it drives every x-axis slenderness value and
        /// Zex.
        /// </summary>
        private ISegmentClassification mSectionClassificationx;
        /// <summary>
        /// Built from a force that carries only Mt, so it drives every y-axis slenderness value and
        /// Zey.
        /// </summary>
        private ISegmentClassification mSectionClassificationy;
        private ISegmentClassification mWebClassification;
        private IIntermediateResult mLambasx;
        private IIntermediateResult mLambaspx;
        private IIntermediateResult mLambasyx;
        private IIntermediateResult mFyx;
        private IIntermediateResult mZex;
        private IIntermediateResult mMsx;
        private IIntermediateResult mkt;
        private IIntermediateResult mkl;
        private IIntermediateResult mkr;
        private IIntermediateResult mMo;
        private IIntermediateResult mLeBending;
        /// <summary>
        /// Must be set before mAlphas and mAlpham, because HasMemberFullLateralRestraint reads its
        /// Value while those two are being calculated.
        /// </summary>
        private IIntermediateResult mFullLateralRestraintLengthLimit;
        private IIntermediateResult mAlpham;
        private IIntermediateResult mAlphas;
        private IIntermediateResult mMbx;
        /// <summary>
        /// Same as mMbx except that alpham is fixed at 1.
        /// </summary>
        private IIntermediateResult mMbxo;
        private IIntermediateResult mPhiMbxo;
        private ICapacity mPhiMbx;
        private ICapacity mPhiMsx;
        private IIntermediateResult mLambasy;
        private IIntermediateResult mLambaspy;
        private IIntermediateResult mLambasyy;
        private IIntermediateResult mFyy;
        private IIntermediateResult mZey;
        private IIntermediateResult mMsy;
        private ICapacity mPhiMsy;

        /// <summary>
        /// These slenderness getters only read the stored classification, so they give valid
        /// results only after CalculateSectionClasification has assigned it.
        /// </summary>
        private double? GetLambdasx()
        {
            return mSectionClassificationx.Lambdas;
        }

        private double? GetLambdaspx()
        {
            return mSectionClassificationx.Lambdasp;
        }

        private double? GetLambdasyx()
        {
            return mSectionClassificationx.Lambdasy;
        }

        private double? GetLambdasy()
        {
            return mSectionClassificationy.Lambdas;
        }

        private double? GetLambdaspy()
        {
            return mSectionClassificationy.Lambdasp;
        }

        private double? GetLambdasyy()
        {
            return mSectionClassificationy.Lambdasy;
        }

        /// <summary>
        /// The effective section modulus depends on the axis classification, so it has to follow
        /// CalculateSectionClasification.
        /// </summary>
        private double? GetZex()
        {
            var Member = GetMember();
            return Member.Zex(mSectionClassificationx);
        }
        
        private double? GetZey()
        {
            var Member = GetMember();
            return Member.Zey(mSectionClassificationy);
        }

        private double? GetFyx()
        {
            var Member = GetMember();
            return Member.GetFyBending();
        }
        
        /// <summary>
        /// Both axes take their yield stress from the same GetFyBending call, so mFyx and mFyy
        /// always hold the same number.
        /// </summary>
        private double? GetFyy()
        {
            var Member = GetMember();
            return Member.GetFyBending();
        }

        /// <summary>
        /// Reads mFyx.Value and mZex.Value, which is why CalculateNominalSectionMoments computes Fy
        /// and Ze before Ms.
        /// </summary>
        private double? GetMsx()
        {
            var Member = GetMember();
            return Member.Ms(mFyx.Value, mZex.Value);
        }

        private double? GetMsy()
        {
            var Member = GetMember();
            return Member.Ms(mFyy.Value, mZey.Value);
        }

        /// <summary>
        /// Turns the nominal section moment into the design capacity through the design code.
        /// </summary>
        private double? GetPhiMsx()
        {
            return mDesignCode.PhiMs(mMsx.Value);
        }

        private double? GetPhiMsy()
        {
            return mDesignCode.PhiMs(mMsy.Value);
        }

        /// <summary>
        /// Chooses the restraint arrangement for the flange side being checked. Any location other
        /// than Top or Bottom falls back to the top arrangement.
        /// </summary>
        private bool HasBothEndsRestrained(ELocation Location)
        {
            switch (Location)
            {
                case ELocation.Top:
                    var TopMember = GetMember();
                    return HasBothEndsRestrained(TopMember.RestraintArrangementTop);
                case ELocation.Bottom:
                    var BottomMember = GetMember();
                    return HasBothEndsRestrained(BottomMember.RestraintArrangementBottom);
                default:
                    var DefaultMember = GetMember();
                    return HasBothEndsRestrained(DefaultMember.RestraintArrangementTop);
            }
        }
        
        /// <summary>
        /// Returns true only for FF, FL, LL, FP, PL and PP. It returns false for FU, PU and any
        /// other value.
        /// </summary>
        private bool HasBothEndsRestrained(ERestraintArrangement Restrains)
        {
            switch (Restrains)
            {
                case ERestraintArrangement.FF:
                case ERestraintArrangement.FL:
                case ERestraintArrangement.LL:
                case ERestraintArrangement.FP:
                case ERestraintArrangement.PL:
                case ERestraintArrangement.PP:
                    return true;
                case ERestraintArrangement.FU:
                case ERestraintArrangement.PU:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A member flagged with FullLateralRestraint counts as restrained straight away. Otherwise
        /// it counts only if both ends of that side are restrained and its unbraced length is no
        /// more than the stored limit, with equality passing. For example, an unbraced length of
        /// 2000 against a limit of 2500 gives true, and 3000 gives false.
        /// </summary>
        private bool HasMemberFullLateralRestraint(ELocation Location, double BetamForRestraintLength)
        {
            var Member = GetMember();
            if (Member.FullLateralRestraint)
                return true;

            if (HasBothEndsRestrained(Location))
            {
                switch (Location)
                {
                    case ELocation.Top:
                        var TopMember = GetMember();
                        return MathEx.IsLessOrEqualThan(TopMember.GetUnbracedLengthBendingTop(), mFullLateralRestraintLengthLimit.Value);
                    case ELocation.Bottom:
                        var BottomMember = GetMember();
                        return MathEx.IsLessOrEqualThan(BottomMember.GetUnbracedLengthBendingBot(), mFullLateralRestraintLengthLimit.Value);
                    default:
                        var DefaultMember = GetMember();
                        return MathEx.IsLessOrEqualThan(DefaultMember.GetUnbracedLengthBendingTop(), mFullLateralRestraintLengthLimit.Value);
                }
            }
            return false;
        }

        /// <summary>
        /// Recomputed on every call from the transverse load type and the M1r and M5r forces. It is
        /// not cached.
        /// </summary>
        private double GetBetamForRestraintLength()
        {
            return mDesignCode.BetamForRestraintLength(GetForceTransverseLoadt(), GetForceM1r(), GetForceM5r());
        }

        /// <summary>
        /// Uses the x-axis Fy and Ze for both the top and bottom limit, and only the location
        /// passed to the member changes.
        /// </summary>
        private double? GetFullLateralRestraintLengthLimitAtTop()
        {
            var Member = GetMember();
            return Member.FullLateralRestraintLengthLimit(ELocation.Top, mFyx.Value, mZex.Value, GetBetamForRestraintLength());
        }

        private double? GetFullLateralRestraintLengthLimitAtBot()
        {
            var Member = GetMember();
            return Member.FullLateralRestraintLengthLimit(ELocation.Bottom, mFyx.Value, mZex.Value, GetBetamForRestraintLength());
        }

        private double? GetktTop()
        {
            var Member = GetMember();
            return Member.GetktBending(ELocation.Top);
        }

        private double? GetktBot()
        {
            var Member = GetMember();
            return Member.GetktBending(ELocation.Bottom);
        }

        private double? GetklTop()
        {
            var Member = GetMember();
            return Member.klBending(ELocation.Top);
        }

        private double? GetklBot()
        {
            var Member = GetMember();
            return Member.klBending(ELocation.Bottom);
        }

        private double? GetkrTop()
        {
            var Member = GetMember();
            return Member.krBending(ELocation.Top);
        }

        private double? GetkrBot()
        {
            var Member = GetMember();
            return Member.krBending(ELocation.Bottom);
        }

        /// <summary>
        /// Needs mkt, mkl and mkr to be set already, because it reads their Values.
        /// </summary>
        private double? GetLeBendingTop()
        {
            var Member = GetMember();
            return Member.leBending(ELocation.Top, mkt.Value, mkl.Value, mkr.Value);
        }

        private double? GetLeBendingBot()
        {
            var Member = GetMember();
            return Member.leBending(ELocation.Bottom, mkt.Value, mkl.Value, mkr.Value);
        }

        /// <summary>
        /// Reads mLeBending.Value, so the effective length must already be calculated for the same
        /// side.
        /// </summary>
        private double? GetMoTop()
        {
            var Member = GetMember();
            return Member.Mo(ELocation.Top, mLeBending.Value);
        }

        private double? GetMoBot()
        {
            var Member = GetMember();
            return Member.Mo(ELocation.Bottom, mLeBending.Value);
        }


        /// <summary>
        /// An explicitly supplied alpham always wins. Otherwise, when both ends are restrained, the
        /// formula uses Mmax together with M2r to M4r. When one end is unrestrained, it uses only
        /// M2r to M4r.
        /// </summary>
        private double GetAlpham(ELocation Location)
        {
            if (GetForceAlpham().HasValue)
                return GetForceAlpham().Value;
            else
                if (HasBothEndsRestrained(Location))
                    return mDesignCode.AlphamBothEndsRestrained(GetForceMmax(), GetForceM2r(), GetForceM3r(), GetForceM4r());
                else
                    return mDesignCode.AlphamOneEndUnRestrained(GetForceM2r(), GetForceM3r(), GetForceM4r());
        }

        /// <summary>
        /// Full lateral restraint sets alpham to 1, so it no longer raises Mbx above the
        /// section-based value.
        /// </summary>
        private double? GetAlphamAtTop()
        {
            if (HasMemberFullLateralRestraint(ELocation.Top, GetBetamForRestraintLength()))
                return 1;
            else
                return GetAlpham(ELocation.Top);
        }

        private double? GetAlphamAtBot()
        {
            if (HasMemberFullLateralRestraint(ELocation.Bottom, GetBetamForRestraintLength()))
                return 1;
            else
                return GetAlpham(ELocation.Bottom);
        }

        /// <summary>
        /// Under full lateral restraint alphas is 1. Otherwise it comes from Msx and the elastic
        /// buckling moment Mo for the side chosen earlier.
        /// </summary>
        private double? GetAlphasAtTop()
        {
            if (HasMemberFullLateralRestraint(ELocation.Top, GetBetamForRestraintLength()))
                return 1;
            else
                return mDesignCode.Alphas(mMsx.Value, mMo.Value);
        }

        private double? GetAlphasAtBot()
        {
            if (HasMemberFullLateralRestraint(ELocation.Bottom, GetBetamForRestraintLength()))
                return 1;
            else
                return mDesignCode.Alphas(mMsx.Value, mMo.Value);
        }

        /// <summary>
        /// Combines the section moment with both slenderness-related factors. It must run after
        /// mAlpham and mAlphas are set.
        /// </summary>
        private double? GetMbx()
        {
            return mDesignCode.Mb(mMsx.Value, mAlpham.Value, mAlphas.Value);
        }

        private double? GetPhiMbx()
        {
            return mDesignCode.PhiMb(mMbx.Value);
        }

        /// <summary>
        /// Passing 1 for alpham removes the moment-distribution factor. Mbxo therefore differs from
        /// Mbx only when alpham is not 1.
        /// </summary>
        private double? GetMbxo()
        {
            return mDesignCode.Mb(mMsx.Value, 1, mAlphas.Value);
        }

        private double? GetPhiMbxo()
        {
            return mDesignCode.PhiMb(mMbxo.Value);
        }

        /// <summary>
        /// These accessors return the fields as they stood after the last Design call, and null
        /// before the first one.
        /// </summary>
        public IIntermediateResult Msx
        {
            get { return mMsx; }
        }

        public IIntermediateResult Mbx
        {
            get { return mMbx; }
        }

        public IIntermediateResult Msy
        {
            get { return mMsy; }
        }

        public IIntermediateResult PhiMbxo
        {
            get { return mPhiMbxo; }
        }

        public IIntermediateResult Mbxo
        {
            get { return mMbxo; }
        }

        public ICapacity PhiMbx
        {
            get { return mPhiMbx; }
        }

        public ICapacity PhiMsx
        {
            get { return mPhiMsx; }
        }

        public ICapacity PhiMsy
        {
            get { return mPhiMsy; }
        }

        public ISegmentClassification SectionClassificationx
        {
            get { return mSectionClassificationx; }
        }

        public ISegmentClassification SectionClassificationy
        {
            get { return mSectionClassificationy; }
        }

        public ISegmentClassification WebClassification
        {
            get { return mWebClassification; }
        }

        /// <summary>
        /// A zero Mr or Mt is replaced by 1 so the classification still receives a moment. For
        /// example, Mr = 0 gives ForceR.Mr = 1, while Mr = -50 stays -50. Only one component is set
        /// on each force, so each classification sees bending about one axis.
        /// </summary>
        private void CalculateSectionClasification()
        {
            IForce ForceR = new CForce();
            ForceR.Mr = MathEx.IsZero(GetForceMr()) ? 1 : GetForceMr();
            var Member = GetMember();
            mSectionClassificationx = Member.SectionClassification(ForceR);
            // These slenderness results read the classification assigned just above, so their
            // order within the method matters.
            mLambasx = mResultCalculator.CalculateIntermediateResult(GetLambdasx);
            mLambaspx = mResultCalculator.CalculateIntermediateResult(GetLambdaspx);
            mLambasyx = mResultCalculator.CalculateIntermediateResult(GetLambdasyx);

            IForce ForceT = new CForce();
            ForceT.Mt = MathEx.IsZero(GetForceMt()) ? 1 : GetForceMt();
            mSectionClassificationy = Member.SectionClassification(ForceT);
            mLambasy = mResultCalculator.CalculateIntermediateResult(GetLambdasy);
            mLambaspy = mResultCalculator.CalculateIntermediateResult(GetLambdaspy);
            mLambasyy = mResultCalculator.CalculateIntermediateResult(GetLambdasyy);

            // The web classification reuses ForceR, which means it also receives the substituted
            // Mr.
            mWebClassification = Member.WebClassification(GetForceVerticalStressDistribution(), ForceR);
        }

        /// <summary>
        /// Fy and Ze must come before Ms, and Ms before the capacities. Each capacity is recorded
        /// against the matching amplified moment, Mampx for x and Mampy for y.
        /// </summary>
        private void CalculateNominalSectionMoments()
        {
            mFyx = mResultCalculator.CalculateIntermediateResult(GetFyx);
            mFyy = mResultCalculator.CalculateIntermediateResult(GetFyy);
            mZex = mResultCalculator.CalculateIntermediateResult(GetZex);
            mZey = mResultCalculator.CalculateIntermediateResult(GetZey);
            mMsx = mResultCalculator.CalculateIntermediateResult(GetMsx);
            mMsy = mResultCalculator.CalculateIntermediateResult(GetMsy);

            mPhiMsx = mResultCalculator.CalculateCapacity(GetPhiMsx, mMomentAmplification.Mampx.Value);
            mPhiMsy = mResultCalculator.CalculateCapacity(GetPhiMsy, mMomentAmplification.Mampy.Value);
        }

        /// <summary>
        /// A negative Mr selects the bottom-side factors, and zero or positive selects the top
        /// side. On each side kl, kr and kt come before le, and le before Mo. The length limit
        /// comes before the alphas and alpham that test full restraint.
        /// </summary>
        private void CalculateNominalMemberMoments()
        {
            if (MathEx.IsLessThan(GetForceMr(), 0))
            {
                mkl = mResultCalculator.CalculateIntermediateResult(GetklBot);
                mkr = mResultCalculator.CalculateIntermediateResult(GetkrBot);
                mkt = mResultCalculator.CalculateIntermediateResult(GetktBot);
                mLeBending = mResultCalculator.CalculateIntermediateResult(GetLeBendingBot);
                mMo = mResultCalculator.CalculateIntermediateResult(GetMoBot);
                mFullLateralRestraintLengthLimit = mResultCalculator.CalculateIntermediateResult(GetFullLateralRestraintLengthLimitAtBot);
                mAlphas = mResultCalculator.CalculateIntermediateResult(GetAlphasAtBot);
                mAlpham = mResultCalculator.CalculateIntermediateResult(GetAlphamAtBot);
            }
            else
            {
                mkl = mResultCalculator.CalculateIntermediateResult(GetklTop);
                mkr = mResultCalculator.CalculateIntermediateResult(GetkrTop);
                mkt = mResultCalculator.CalculateIntermediateResult(GetktTop);
                mLeBending = mResultCalculator.CalculateIntermediateResult(GetLeBendingTop);
                mMo = mResultCalculator.CalculateIntermediateResult(GetMoTop);
                mFullLateralRestraintLengthLimit = mResultCalculator.CalculateIntermediateResult(GetFullLateralRestraintLengthLimitAtTop);
                mAlphas = mResultCalculator.CalculateIntermediateResult(GetAlphasAtTop);
                mAlpham = mResultCalculator.CalculateIntermediateResult(GetAlphamAtTop);
            }
            mMbx = mResultCalculator.CalculateIntermediateResult(GetMbx);
            mMbxo = mResultCalculator.CalculateIntermediateResult(GetMbxo);
            // Only PhiMbx is stored as a capacity checked against Mampx. PhiMbxo is kept as an
            // intermediate result.
            mPhiMbx = mResultCalculator.CalculateCapacity(GetPhiMbx, mMomentAmplification.Mampx.Value);
            mPhiMbxo = mResultCalculator.CalculateIntermediateResult(GetPhiMbxo);
        }

        /// <summary>
        /// Only stores its dependencies. No calculation happens until Design is called.
        /// </summary>
        public CDesignerBending(IDesignCode DesignCode, IResultCalculator ResultCalculator, M Member, IForce Force, CDesignerMomentAmplification<M> MomentAmplification)
            : base(DesignCode, Member, Force)
        {
            mDesignCode = DesignCode;
            mResultCalculator = ResultCalculator;
            mMomentAmplification = MomentAmplification;
        }

        /// <summary>
        /// The order here is required. Each step reads fields that the step before it filled, and
        /// the section step reads the amplified moments.
        /// </summary>
        public override void Design()
        {
            mMomentAmplification.Design();

            CalculateSectionClasification();
            CalculateNominalSectionMoments();
            CalculateNominalMemberMoments();
        }

        /// <summary>
        /// Writes into slot Index of each result array, with x results going to the r arrays and y
        /// results to the t arrays. Mbxo, PhiMbxo and the web classification are not written here
        /// and are reachable only through the properties.
        /// </summary>
        public override void AssignResults(IMemberDesignResults Results, int Index)
        {
            mMomentAmplification.AssignResults(Results, Index);

            Results.BendingCapacities.PhiMbr[Index] = mPhiMbx;
            Results.BendingCapacities.PhiMsr[Index] = mPhiMsx;
            Results.BendingCapacities.PhiMst[Index] = mPhiMsy;

            Results.BendingIntermediateResults.SlendernessClassificationr[Index] = mSectionClassificationx.SlendernessClassification;
            Results.BendingIntermediateResults.SlendernessClassificationt[Index] = mSectionClassificationy.SlendernessClassification;
            Results.BendingIntermediateResults.Lambdasr[Index] = mLambasx;
            Results.BendingIntermediateResults.Lambdaspr[Index] = mLambaspx;
            Results.BendingIntermediateResults.Lambdasyr[Index] = mLambasyx;
            Results.BendingIntermediateResults.FyrBending[Index] = mFyx;
            Results.BendingIntermediateResults.Zer[Index] = mZex;
            Results.BendingIntermediateResults.Msr[Index] = mMsx;
            Results.BendingIntermediateResults.kt[Index] = mkt;
            Results.BendingIntermediateResults.kl[Index] = mkl;
            Results.BendingIntermediateResults.kr[Index] = mkr;
            Results.BendingIntermediateResults.Mo[Index] = mMo;
            Results.BendingIntermediateResults.LeBending[Index] = mLeBending;
            Results.BendingIntermediateResults.FullLateralRestraintLengthLimit[Index] = mFullLateralRestraintLengthLimit;
            // Alpham goes into the force results, not into the bending intermediate results like
            // the other factors.
            Results.ForcesResults.Alpham[Index] = mAlpham;
            Results.BendingIntermediateResults.Alphas[Index] = mAlphas;
            Results.BendingIntermediateResults.Mbr[Index] = mMbx;
            Results.BendingIntermediateResults.Lambdast[Index] = mLambasy;
            Results.BendingIntermediateResults.Lambdaspt[Index] = mLambaspy;
            Results.BendingIntermediateResults.Lambdasyt[Index] = mLambasyy;
            Results.BendingIntermediateResults.FytBending[Index] = mFyy;
            Results.BendingIntermediateResults.Zet[Index] = mZey;
            Results.BendingIntermediateResults.Mst[Index] = mMsy;
        }
    }

    /// <summary>
    /// Fixes the member type to CMember so callers can build a bending designer with the concrete
    /// moment amplification designer.
    /// </summary>
    internal class CMemberDesignerBending : CDesignerBending<CMember>
    {
        public CMemberDesignerBending(IDesignCode DesignCode, IResultCalculator ResultCalculator, CMember Member, IForce Force, CMemberDesignerMomentAmplification DesignerMomentAmplification)
            : base(DesignCode, ResultCalculator, Member, Force, DesignerMomentAmplification) { }
    }
}
