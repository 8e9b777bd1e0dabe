using System;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using MathExtensions;
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Designer
{
    #region class definition

    /// <summary>
    /// Designs a member with respect to member stability.
    /// </summary>
    internal class CDesignerStability09 : CDesigner<CMember09, IMemberDesignResults09>, IStabilityForCombinedForces09
    {
        #region Fields

        private readonly IDesignCode09 mDesignCode;  // S16-09 design code
        private readonly IResultCalculator mResultCalculator;  // Result calculator
        private readonly IForce mForce;  // Load combination for this member

        private IIntermediateResult mU2r;  // Amplified moment factor about r-axis.
        private IIntermediateResult mU2t;  // Amplified moment factor about t-axis.
        private IIntermediateResult mMfr;  // Amplified design moment about r-axis. In kNm.
        private IIntermediateResult mMft; // Amplified design moment about t-axis. In kNm.
        private IIntermediateResult mStoryHeigth;  // Story height. In meters.

        #endregion

        #region Methods

        #region Calculation Methods

        /// <summary>
        /// Retrieves <see cref="CMember09.StoryHeight"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="CMember09.StoryHeight"/>.</returns>
        private double? GetStoryHeigth()
        {
            return GetMember().StoryHeight;
        }

        /// <summary>
        /// Retrieves <see cref="CMember09.U2"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="CMember09.U2"/>.</returns>
        private double? GetU2r()
        {
            // Same U2 formula for both axes; only the storey shear and drift for the r-axis differ
            // from the t-axis call.
            return GetMember().U2(mForce.SumCf, mForce.SumVfr, mForce.Deltafr);
        }

        /// <summary>
        /// Retrieves <see cref="CMember09.U2"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="CMember09.U2"/>.</returns>
        private double? GetU2t()
        {
            return GetMember().U2(mForce.SumCf, mForce.SumVft, mForce.Deltaft);
        }

        /// <summary>
        /// Retrieves <see cref="IDesignCode09.AmplifiedDesignMoment"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="IDesignCode09.AmplifiedDesignMoment"/>.</returns>
        private double? GetMfr()
        {
            if (GetMember().AmplificationApply())
            {
                // Relies on mU2r, which CalculateAmplifiedDesignMoments sets only when
                // amplification applies, the same condition tested here.
                return mDesignCode.AmplifiedDesignMoment(mForce.Mfgr, mForce.Mftr, mU2r.Value);
            }
            // Without amplification, the unamplified force moment is passed through unchanged.
            return mForce.Mr;
        }

        /// <summary>
        /// Retrieves <see cref="IDesignCode09.AmplifiedDesignMoment"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="IDesignCode09.AmplifiedDesignMoment"/>.</returns>
        private double? GetMft()
        {
            if (GetMember().AmplificationApply())
            {
                return mDesignCode.AmplifiedDesignMoment(mForce.Mfgt, mForce.Mftt, mU2t.Value);
            }
            return mForce.Mt;
        }

        /// <summary>
        /// Calculates the intermediate results while doing stability checks in both
        /// t and r direction,
        /// </summary>
        private void CalculateAmplifiedDesignMoments()
        {
            // Story height and U2 are only computed when amplification applies; otherwise those
            // fields stay unset and are stored as such.
            if (GetMember().AmplificationApply())
            {
                mStoryHeigth = mResultCalculator.CalculateIntermediateResult(GetStoryHeigth);
                mU2r = mResultCalculator.CalculateIntermediateResult(GetU2r);
                mU2t = mResultCalculator.CalculateIntermediateResult(GetU2t);
            }
            // Mfr and Mft always run after U2 so the amplified branch can read it.
            mMfr = mResultCalculator.CalculateIntermediateResult(GetMfr);
            mMft = mResultCalculator.CalculateIntermediateResult(GetMft);
        }

        #endregion

        #region Public methods

        public CDesignerStability09(IDesignCode09 DesignCode, IResultCalculator ResultCalculator, CMember09 Member, IForce Force)
            : base(Member, Force)
        {
            this.mDesignCode = DesignCode;
            this.mResultCalculator = ResultCalculator;
            this.mForce = Force;
        }

        /// <summary>
        /// Assigns results to <see cref="IMemberDesignResults09"/>.
        /// </summary>
        /// <param name="Results">Instance of <see cref="IMemberDesignResults09"/>.</param>
        /// <param name="Index">Index of list where to store results.</param>
        public override void AssignResults(IMemberDesignResults09 Results, int Index)
        {
            Results.StabilityIntermediateResults.Mfr[Index] = mMfr;
            Results.StabilityIntermediateResults.Mft[Index] = mMft;
            Results.StabilityIntermediateResults.U2r[Index] = mU2r;
            Results.StabilityIntermediateResults.U2t[Index] = mU2t;
            Results.StabilityIntermediateResults.StoryHeigth[Index] = mStoryHeigth;
        }

        public override void Design()
        {
            // Warnings depend on U2, so moments must be computed first.
            CalculateAmplifiedDesignMoments();
            CalculateStabilityWarnings();
        }

        private void CalculateStabilityWarnings()
        {
            // Either axis exceeding the U2 limit raises the single warning.
            if (GetMember().U2WarningApply(IntermediateResultToNullable(mU2r)) || 
                GetMember().U2WarningApply(IntermediateResultToNullable(mU2t)))
            {
                Warnings.Add(WarningsConstants09.WNG_U2_EXCEED_MAXIMUM_VALUE);
            }
        }

        #endregion

        #endregion

        #region Property definition

        public IIntermediateResult Mfr
        {
            get
            {
                return mMfr;
            }
        }

        public IIntermediateResult Mft
        {
            get
            {
                return mMft;
            }
        }

        #endregion
    }
    #endregion
}
