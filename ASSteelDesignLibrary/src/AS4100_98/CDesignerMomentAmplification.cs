/*
 * Produces the amplified design moments for both directions of one member; the combined actions
 * designer reads them through Mampx and Mampy. Design first stores the unamplified moments and
 * stops there for second-order elastic analysis. Otherwise it computes betam, cm, Nomb and deltab,
 * then deltas for each direction that is not braced, and finally overwrites the moments with
 * braced or sway amplified values. Each step hands a delegate to the result calculator, and later
 * delegates read the values of earlier fields, so the step order is fixed. Warnings are added when
 * a factor exceeds 1.4 under a nonzero moment, or when a sway frame is not rectangular.
 */
using ASSteelDesignLibrary;
using SteelDesignLibrary;
using UnitConversions;
using MathExtensions;

namespace AS4100_98
{
    /// <summary>
    /// Moment amplification designer.
    /// </summary>
    /// <typeparam name="M">Member Type.</typeparam>
    internal class CDesignerMomentAmplification<M> : CDesigner<M>
        where M : CMember
    {
        #region Members
        private readonly IDesignCode mDesignCode;
        private readonly IResultCalculator mResultCalculator;
        
        /// <summary>
        /// Deltab feeds both the braced and sway amplification, while deltas feeds only the sway
        /// amplification. Deltas is left unassigned for a direction whose frame type is braced.
        /// </summary>
        private IIntermediateResult mDeltabx;
        private IIntermediateResult mDeltaby;
        private IIntermediateResult mDeltasx;
        private IIntermediateResult mDeltasy;

        private IIntermediateResult mcmx;
        private IIntermediateResult mcmy;
        private IIntermediateResult mBetamx;
        private IIntermediateResult mBetamy;

        private IIntermediateResult mNombx;
        private IIntermediateResult mNomby;
        /// <summary>
        /// These hold the unamplified moments until CalculateAmplifiedMoments replaces them.
        /// </summary>
        private IIntermediateResult mMampx;
        private IIntermediateResult mMampy;
        #endregion

        #region Calculation Delegate
        private double? GetMx()
        {
            return GetForceMr();
        }

        private double? GetMy()
        {
            return GetForceMt();
        }

        private double? Getcmx()
        {
            // Reads mBetamx, so CalculateDeltab must have set it before this delegate runs.
            return mDesignCode.cm(mBetamx.Value);
        }

        private double? Getcmy()
        {
            return mDesignCode.cm(mBetamy.Value);
        }

        private double? GetNombx()
        {
            M member = GetMember();
            return member.Nombx();
        }

        private double? GetNomby()
        {
            M member = GetMember();
            return member.Nomby();
        }

        private double? GetDeltabx()
        {
            // Combines the compression force with the cm and Nomb of the same direction; both
            // fields must be set first.
            return mDesignCode.Deltab(mcmx.Value, GetForcePsCompression(), mNombx.Value);
        }

        private double? GetDeltaby()
        {
            return mDesignCode.Deltab(mcmy.Value, GetForcePsCompression(), mNomby.Value);
        }

        private double? GetAmplifiedMomentBracedMemberr()
        {
            // Warns when deltab exceeds 1.4 and the moment is nonzero: deltab 1.5 with Mr 100
            // warns, while Mr 0 does not. The amplified moment is returned either way.
            if (mDeltabx.Value.IsGreaterThan(1.4) && !GetForceMr().IsZero())
            {
                Warnings.Add(EWarning.FrameStabilityNotCapturedDirectly);
            }
            return mDesignCode.AmplifiedMomentBracedMember(mDeltabx.Value, GetForceMr());
        }

        private double? GetAmplifiedMomentBracedMembert()
        {
            if (mDeltaby.Value.IsGreaterThan(1.4) && !GetForceMt().IsZero())
            {
                Warnings.Add(EWarning.FrameStabilityNotCapturedDirectly);
            }
            return mDesignCode.AmplifiedMomentBracedMember(mDeltaby.Value, GetForceMt());
        }

        private double? GetDeltasx()
        {
            M member = GetMember();
            // The x sway factor uses the t-suffixed frame data (shape, DeltaS, SumV), matching
            // CalculateDeltas, which gates it on FrameTypet. A non-rectangular frame only raises a
            // warning; the rectangular-frame formula is used regardless.
            if (member.FrameShapet == EFrameShape.NonRectangular && !GetForceMr().IsZero())
            {
                Warnings.Add(EWarning.NotRectangularFrameSwayMember);
            }
            return mDesignCode.DeltasRectangularFrames(GetForceDeltaSt(), member.hs, GetForceSumN(), GetForceSumVt(), GetForcePsCompression());
        }

        private double? GetDeltasy()
        {
            M member = GetMember();
            if (member.FrameShaper == EFrameShape.NonRectangular && !GetForceMt().IsZero())
            {
                Warnings.Add(EWarning.NotRectangularFrameSwayMember);
            }
            return mDesignCode.DeltasRectangularFrames(GetForceDeltaSr(), member.hs, GetForceSumN(), GetForceSumVr(), GetForcePsCompression());
        }

        private double? GetAmplifiedMomentSwayMemberr()
        {
            // Warns if either factor is above 1.4, but only for a nonzero moment. For example,
            // deltab 1.1 and deltas 1.6 with Mr 50 warns.
            if (!GetForceMr().IsZero())
            {
                if (mDeltabx.Value.IsGreaterThan(1.4) || mDeltasx.Value.IsGreaterThan(1.4))
                {
                    Warnings.Add(EWarning.FrameStabilityNotCapturedDirectly);
                }
            }
            return mDesignCode.AmplifiedMomentSwayMember(mDeltabx.Value, mDeltasx.Value, GetForceMr());
        }

        private double? GetAmplifiedMomentSwayMembert()
        {
            if (!GetForceMt().IsZero())
            {
                if (mDeltaby.Value.IsGreaterThan(1.4) || mDeltasy.Value.IsGreaterThan(1.4))
                {
                    Warnings.Add(EWarning.FrameStabilityNotCapturedDirectly);
                }
            }
            return mDesignCode.AmplifiedMomentSwayMember(mDeltaby.Value, mDeltasy.Value, GetForceMt());
        }
        #endregion

        #region Design Header
        private void CalculateDeltab()
        {
            // The order matters: betam feeds cm, then cm and Nomb feed deltab, each read through a
            // field set just before.
            mBetamx = mResultCalculator.CalculateIntermediateResult(GetForceBetamForMomentAmplificationr);
            mBetamy = mResultCalculator.CalculateIntermediateResult(GetForceBetamForMomentAmplificationt);
            mcmx = mResultCalculator.CalculateIntermediateResult(Getcmx);
            mcmy = mResultCalculator.CalculateIntermediateResult(Getcmy);
            mNombx = mResultCalculator.CalculateIntermediateResult(GetNombx);
            mNomby = mResultCalculator.CalculateIntermediateResult(GetNomby);
            mDeltabx = mResultCalculator.CalculateIntermediateResult(GetDeltabx);
            mDeltaby = mResultCalculator.CalculateIntermediateResult(GetDeltaby);
        }

        /// <summary>
        /// The sway factor is calculated for every member that is not braced, since other frame
        /// types are treated as sway. For braced members it stays null.
        /// </summary>
        private void CalculateDeltas()
        {
            M member = GetMember();
            if (member.FrameTypet != EFrameType.BracedMember)
            {
                mDeltasx = mResultCalculator.CalculateIntermediateResult(GetDeltasx);   
            }

            if (member.FrameTyper != EFrameType.BracedMember)
            {
                mDeltasy = mResultCalculator.CalculateIntermediateResult(GetDeltasy);  
            }
        }
        
        private void CalculateAmplifiedMoments()
        {
            M member = GetMember();
            // Any frame type other than braced, including types not listed, takes the sway path,
            // which reads mDeltasx. CalculateDeltas sets mDeltasx for exactly these cases.
            switch (member.FrameTypet)
            {
                case EFrameType.SwayMember:
                    mMampx = mResultCalculator.CalculateIntermediateResult(GetAmplifiedMomentSwayMemberr);
                    break;
                case EFrameType.BracedMember:
                    mMampx = mResultCalculator.CalculateIntermediateResult(GetAmplifiedMomentBracedMemberr);
                    break;
                default:
                    mMampx = mResultCalculator.CalculateIntermediateResult(GetAmplifiedMomentSwayMemberr);
                    break;
            }
            switch (member.FrameTyper)
            {
                case EFrameType.SwayMember:
                    mMampy = mResultCalculator.CalculateIntermediateResult(GetAmplifiedMomentSwayMembert);
                    break;
                case EFrameType.BracedMember:
                    mMampy = mResultCalculator.CalculateIntermediateResult(GetAmplifiedMomentBracedMembert);
                    break;
                default:
                    mMampy = mResultCalculator.CalculateIntermediateResult(GetAmplifiedMomentSwayMembert);
                    break;
            }
        }
        #endregion

        public CDesignerMomentAmplification(IDesignCode DesignCode, IResultCalculator ResultCalculator, M Member, IForce Force)
            : base(DesignCode, Member, Force)
        {
            mDesignCode = DesignCode;
            mResultCalculator = ResultCalculator;
        }

        /// <summary>
        /// Design the member.
        /// </summary>
        public override void Design()
        {
            // Start with the unamplified moments so that Mampx and Mampy are set even when
            // amplification is skipped below.
            mMampx = mResultCalculator.CalculateIntermediateResult(GetMx);
            mMampy = mResultCalculator.CalculateIntermediateResult(GetMy);

            M member = GetMember();
            // Second-order elastic analysis keeps the unamplified moments, and the betam, cm,
            // Nomb, deltab and deltas fields are not assigned on this path.
            if (member.AnalysisType == EAnalysisType.SecondOrderElastic)
            {
                return;
            }

            CalculateDeltab();
            CalculateDeltas();
            CalculateAmplifiedMoments();
        }

        /// <summary>
        /// Assigns the appropriate values to the results at the given index
        /// </summary>
        /// <param name="Results">IMemberDesignResults containing the results to assign calculated values to</param>
        /// <param name="Index">Index at which results need to be assigned</param>
        public override void AssignResults(IMemberDesignResults Results, int Index)
        {
            // Fields not computed in this run, such as every factor under second-order analysis,
            // are written as they stand, which is null on a first run.
            Results.MomentAmplificationIntermediateResults.Deltabr[Index] = mDeltabx;
            Results.MomentAmplificationIntermediateResults.Deltabt[Index] = mDeltaby;
            Results.MomentAmplificationIntermediateResults.Deltasr[Index] = mDeltasx;
            Results.MomentAmplificationIntermediateResults.Deltast[Index] = mDeltasy;

            Results.MomentAmplificationIntermediateResults.cmr[Index] = mcmx;
            Results.MomentAmplificationIntermediateResults.cmt[Index] = mcmy;
            Results.MomentAmplificationIntermediateResults.Nombr[Index] = mNombx;
            Results.MomentAmplificationIntermediateResults.Nombt[Index] = mNomby;

            Results.MomentAmplificationIntermediateResults.Mampr[Index] = mMampx;
            Results.MomentAmplificationIntermediateResults.Mampt[Index] = mMampy;

            // The betam results go to the forces results rather than to the moment amplification
            // results.
            Results.ForcesResults.BetamForMomentAmplificationr[Index] = mBetamx;
            Results.ForcesResults.BetamForMomentAmplificationt[Index] = mBetamy;
        }

        /// <summary>
        /// X direction amplified moment.
        /// </summary>
        public IIntermediateResult Mampx { get { return mMampx; } }
        /// <summary>
        /// Y direction amplified moment.
        /// </summary>
        public IIntermediateResult Mampy { get { return mMampy; } }
    }

    /// <summary>
    /// Moment amplification designer for members.
    /// </summary>
    internal class CMemberDesignerMomentAmplification : CDesignerMomentAmplification<CMember>
    {
        public CMemberDesignerMomentAmplification(IDesignCode DesignCode, IResultCalculator ResultCalculator, CMember Member, IForce Force)
            : base(DesignCode, ResultCalculator, Member, Force)
        {

        }
    }
}
