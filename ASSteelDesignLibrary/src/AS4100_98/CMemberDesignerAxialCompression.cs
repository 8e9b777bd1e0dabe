/*
 * Computes axial compression capacities for one member and publishes them together with their
 * intermediate values. Design runs two passes in a fixed order. The section pass derives Fy, Fu,
 * areas, kf and Ns, then wraps PhiNs. The member pass derives effective lengths, the Lambda,
 * Epsilon and Alphac chain, and Nc for the x and y axes, then wraps PhiNcx and PhiNcy. Every step
 * hands a getter to the result calculator, and each getter reads the Value of fields set by
 * earlier steps, so these fields are shared state whose assignment order matters. AssignResults
 * then copies the fields into one indexed slot of the results object.
 */
using System;
using ASSteelDesignLibrary;
using SteelDesignLibrary;

namespace AS4100_98
{
    /// <summary>
    /// Per-member quantities (areas, kf, Ns, effective lengths, Alphab, Lambdan) come from calls on
    /// GetMember(), while PhiNs, Lambda, EpsilonFactor, Alphac, Nc and PhiNc come from the
    /// IDesignCode instance kept in mDesignCode.
    /// </summary>
    internal class CDesignerAxialCompression<M> : ASSteelDesignLibrary.CDesigner<M>
      where M : CMember
    {
        private readonly IDesignCode mDesignCode;
        private readonly IResultCalculator mResultCalculator;
        /// <summary>
        /// Set by CalculateCapacity during Design; until Design runs these are null, so the
        /// properties and AssignResults return null.
        /// </summary>
        private ICapacity mPhiNs;
        private ICapacity mPhiNcx;
        private ICapacity mPhiNcy;
        /// <summary>
        /// Fields come in pairs: the plain field comes from the section-level member call, and the
        /// Nc-suffixed twin comes from the matching Minimum* call and feeds the member pass.
        /// </summary>
        private IIntermediateResult mAn;
        private IIntermediateResult mAnNc;
        private IIntermediateResult mAe;
        private IIntermediateResult mAeNc;
        private IIntermediateResult mAg;
        private IIntermediateResult mAgNc;
        /// <summary>
        /// kf is computed twice: mkfNs from Ae and Ag for Ns, and mkfNc from AeNc and AgNc for
        /// Alphab, Lambdanx, Lambdany and NsNc.
        /// </summary>
        private IIntermediateResult mkfNs;
        private IIntermediateResult mkfNc;
        private IIntermediateResult mFyCompression;
        private IIntermediateResult mFuCompression;
        private IIntermediateResult mNs;
        private IIntermediateResult mNsNc;
        /// <summary>
        /// The x and y chains run side by side and end up in the r and t slots of the results.
        /// </summary>
        private IIntermediateResult mkex;
        private IIntermediateResult mkey;
        private IIntermediateResult mLeCompressionx;
        private IIntermediateResult mLeCompressiony;
        private IIntermediateResult mAlphab;
        private IIntermediateResult mLambdanx;
        private IIntermediateResult mLambdany;
        private IIntermediateResult mLambdax;
        private IIntermediateResult mLambday;
        private IIntermediateResult mEpsilonx;
        private IIntermediateResult mEpsilony;
        private IIntermediateResult mAlphacx;
        private IIntermediateResult mAlphacy;
        private IIntermediateResult mNcx;
        private IIntermediateResult mNcy;

        /// <summary>
        /// Reads mFyCompression and mFuCompression, so it must run after GetFy and GetFu have been
        /// stored.
        /// </summary>
        private double? GetAn()
        {
            M Member = GetMember();
            return Member.NetAreaForCompression(mFyCompression.Value, mFuCompression.Value);
        }

        /// <summary>
        /// Reads the Fy and Fu fields set in the section pass, which is one reason the member pass
        /// cannot run first.
        /// </summary>
        private double? GetAnNc()
        {
            M Member = GetMember();
            return Member.MinimumNetAreaForCompression(mFyCompression.Value, mFuCompression.Value);
        }

        private double? GetAg()
        {
            M Member = GetMember();
            return Member.SectionGrossArea();
        }

        private double? GetAgNc()
        {
            M Member = GetMember();
            return Member.MinimumGrossSectionArea();
        }

        private double? GetAe()
        {
            M Member = GetMember();
            return Member.EffectiveArea();
        }

        private double? GetAeNc()
        {
            M Member = GetMember();
            return Member.MinimumEffectiveArea();
        }

        /// <summary>
        /// mAgNc is set in the section pass and mAeNc at the start of the member pass; both must be
        /// non-null before this runs.
        /// </summary>
        private double? GetkfNc()
        {
            M Member = GetMember();
            return Member.kf(mAeNc.Value, mAgNc.Value);
        }

        /// <summary>
        /// Uses the full-section areas, so mAe and mAg must already be set.
        /// </summary>
        private double? GetkfNs()
        {
            M Member = GetMember();
            return Member.kf(mAe.Value, mAg.Value);
        }

        private double? GetFy()
        {
            M Member = GetMember();
            return Member.GetFyCompression();
        }

        private double? GetFu()
        {
            M Member = GetMember();
            return Member.GetFuCompression();
        }

        /// <summary>
        /// GetNsNc reuses the same member method with the kfNc and AnNc twins but the same yield
        /// value.
        /// </summary>
        private double? GetNs()
        {
            M Member = GetMember();
            return Member.Ns(mkfNs.Value, mAn.Value, mFyCompression.Value);
        }

        private double? GetNsNc()
        {
            M Member = GetMember();
            return Member.Ns(mkfNc.Value, mAnNc.Value, mFyCompression.Value);
        }

        /// <summary>
        /// Delegates the reduction to the design code, applied to the nominal Ns.
        /// </summary>
        private double? GetPhiNs()
        {
            return mDesignCode.PhiNs(mNs.Value);
        }

        private double? Getkex()
        {
            M Member = GetMember();
            return Member.Getkex();
        }

        private double? Getkey()
        {
            M Member = GetMember();
            return Member.Getkey();
        }

        private double? GetleCompressionx()
        {
            M Member = GetMember();
            return Member.leCompressionx(mkex.Value);
        }

        private double? GetleCompressiony()
        {
            M Member = GetMember();
            return Member.leCompressiony(mkey.Value);
        }

        private double? GetAlphab()
        {
            M Member = GetMember();
            return Member.Alphab(mkfNc.Value);
        }

        /// <summary>
        /// The x and y versions differ only in their effective length; both also need mkfNc.
        /// </summary>
        private double? GetLambdanx()
        {
            M Member = GetMember();
            return Member.Lambdanx(mLeCompressionx.Value, mkfNc.Value);
        }

        private double? GetLambdany()
        {
            M Member = GetMember();
            return Member.Lambdany(mLeCompressiony.Value, mkfNc.Value);
        }

        /// <summary>
        /// Both axes combine their own Lambdan with the shared mAlphab.
        /// </summary>
        private double? GetLambdax()
        {
            return mDesignCode.Lambda(mLambdanx.Value, mAlphab.Value);
        }

        private double? GetLambday()
        {
            return mDesignCode.Lambda(mLambdany.Value, mAlphab.Value);
        }

        /// <summary>
        /// Epsilon depends only on Lambda, and Alphac then needs both Epsilon and Lambda for the
        /// same axis.
        /// </summary>
        private double? GetEpsilonx()
        {
            return mDesignCode.EpsilonFactor(mLambdax.Value);
        }

        private double? GetEpsilony()
        {
            return mDesignCode.EpsilonFactor(mLambday.Value);
        }

        private double? GetAlphacx()
        {
            return mDesignCode.Alphac(mEpsilonx.Value, mLambdax.Value);
        }

        private double? GetAlphacy()
        {
            return mDesignCode.Alphac(mEpsilony.Value, mLambday.Value);
        }

        /// <summary>
        /// Both axes share mNsNc and differ only in their Alphac.
        /// </summary>
        private double? GetNcx()
        {
            return mDesignCode.Nc(mNsNc.Value, mAlphacx.Value);
        }

        private double? GetNcy()
        {
            return mDesignCode.Nc(mNsNc.Value, mAlphacy.Value);
        }

        private double? GetPhiNcx()
        {
            return mDesignCode.PhiNc(mNcx.Value);
        }

        private double? GetPhiNcy()
        {
            return mDesignCode.PhiNc(mNcy.Value);
        }

        /// <summary>
        /// The order follows the data. Fy and Fu come first because GetAn needs them, Ag and Ae
        /// come before kf, kf and An come before Ns, and Ns comes before PhiNs. mAgNc is set here
        /// although only the member pass reads it. GetAe is passed with the extra true argument.
        /// </summary>
        private void CalculateNominalSectionCapacity()
        {
            mFyCompression = mResultCalculator.CalculateIntermediateResult(GetFy);
            mFuCompression = mResultCalculator.CalculateIntermediateResult(GetFu);
            mAg = mResultCalculator.CalculateIntermediateResult(GetAg);
            mAgNc = mResultCalculator.CalculateIntermediateResult(GetAgNc);
            mAn = mResultCalculator.CalculateIntermediateResult(GetAn);
            mAe = mResultCalculator.CalculateIntermediateResult(GetAe, true);
            mkfNs = mResultCalculator.CalculateIntermediateResult(GetkfNs);
            mNs = mResultCalculator.CalculateIntermediateResult(GetNs);
            // PhiNs is paired with the compressive design force read from the base class.
            mPhiNs = mResultCalculator.CalculateCapacity(GetPhiNs, GetForcePsCompression());
        }

        /// <summary>
        /// Each line reads fields set earlier: kex and key before the effective lengths, mAeNc
        /// before mkfNc, mkfNc before Alphab and Lambdan, Lambda before Epsilon, both before
        /// Alphac, mAnNc and mkfNc before mNsNc, and mNsNc with Alphac before Nc. Moving a line
        /// above its inputs makes its getter dereference a null field and throw a
        /// NullReferenceException.
        /// </summary>
        private void CalculateNominalMemberCapacity()
        {
            mkex = mResultCalculator.CalculateIntermediateResult(Getkex);
            mkey = mResultCalculator.CalculateIntermediateResult(Getkey);
            mLeCompressionx = mResultCalculator.CalculateIntermediateResult(GetleCompressionx);
            mLeCompressiony = mResultCalculator.CalculateIntermediateResult(GetleCompressiony);
            mAeNc = mResultCalculator.CalculateIntermediateResult(GetAeNc, true);
            mkfNc = mResultCalculator.CalculateIntermediateResult(GetkfNc);
            mAlphab = mResultCalculator.CalculateIntermediateResult(GetAlphab);
            mLambdanx = mResultCalculator.CalculateIntermediateResult(GetLambdanx);
            mLambdany = mResultCalculator.CalculateIntermediateResult(GetLambdany);
            mLambdax = mResultCalculator.CalculateIntermediateResult(GetLambdax);
            mLambday = mResultCalculator.CalculateIntermediateResult(GetLambday);
            mEpsilonx = mResultCalculator.CalculateIntermediateResult(GetEpsilonx);
            mEpsilony = mResultCalculator.CalculateIntermediateResult(GetEpsilony);
            mAlphacx = mResultCalculator.CalculateIntermediateResult(GetAlphacx);
            mAlphacy = mResultCalculator.CalculateIntermediateResult(GetAlphacy);
            mAnNc = mResultCalculator.CalculateIntermediateResult(GetAnNc);
            mNsNc = mResultCalculator.CalculateIntermediateResult(GetNsNc);
            mNcx = mResultCalculator.CalculateIntermediateResult(GetNcx);
            mNcy = mResultCalculator.CalculateIntermediateResult(GetNcy);
            // Both axis capacities receive the same PsCompression value.
            mPhiNcx = mResultCalculator.CalculateCapacity(GetPhiNcx, GetForcePsCompression());
            mPhiNcy = mResultCalculator.CalculateCapacity(GetPhiNcy, GetForcePsCompression());
        }

        public CDesignerAxialCompression(IDesignCode DesignCode, IResultCalculator ResultCalculator,
            M Member, ASSteelDesignLibrary.IForce Force) : base(DesignCode, Member, Force)
        {
            mDesignCode = DesignCode;
            mResultCalculator = ResultCalculator;
        }

        /// <summary>
        /// The section pass must come first because the member pass reads mFyCompression,
        /// mFuCompression and mAgNc from it. Calling Design again replaces every stored field.
        /// </summary>
        public override void Design()
        {
            CalculateNominalSectionCapacity();
            CalculateNominalMemberCapacity();
        }

        /// <summary>
        /// Writes into position Index of each result array. x-axis values go to the r-named slots
        /// and y-axis values go to the t-named slots. The kf slot receives mkfNs, while mkfNc is
        /// exposed only through the KfNc property.
        /// </summary>
        public override void AssignResults(IMemberDesignResults Results, int Index)
        {
            Results.AxialCompressionCapacities.PhiNs[Index] = mPhiNs;
            Results.AxialCompressionCapacities.PhiNcr[Index] = mPhiNcx;
            Results.AxialCompressionCapacities.PhiNct[Index] = mPhiNcy;
            Results.AxialCompressionIntermediateResults.An[Index] = mAn;
            Results.AxialCompressionIntermediateResults.Ae[Index] = mAe;
            Results.AxialCompressionIntermediateResults.kf[Index] = mkfNs;
            Results.AxialCompressionIntermediateResults.FyCompression[Index] = mFyCompression;
            Results.AxialCompressionIntermediateResults.FuCompression[Index] = mFuCompression;
            Results.AxialCompressionIntermediateResults.Ns[Index] = mNs;
            Results.AxialCompressionIntermediateResults.ker[Index] = mkex;
            Results.AxialCompressionIntermediateResults.ket[Index] = mkey;
            Results.AxialCompressionIntermediateResults.LeCompressionr[Index] = mLeCompressionx;
            Results.AxialCompressionIntermediateResults.LeCompressiont[Index] = mLeCompressiony;
            Results.AxialCompressionIntermediateResults.Alphab[Index] = mAlphab;
            Results.AxialCompressionIntermediateResults.Lambdanr[Index] = mLambdanx;
            Results.AxialCompressionIntermediateResults.Lambdant[Index] = mLambdany;
            Results.AxialCompressionIntermediateResults.Lambdar[Index] = mLambdax;
            Results.AxialCompressionIntermediateResults.Lambdat[Index] = mLambday;
            Results.AxialCompressionIntermediateResults.Epsilonr[Index] = mEpsilonx;
            Results.AxialCompressionIntermediateResults.Epsilont[Index] = mEpsilony;
            Results.AxialCompressionIntermediateResults.Alphacr[Index] = mAlphacx;
            Results.AxialCompressionIntermediateResults.Alphact[Index] = mAlphacy;
            Results.AxialCompressionIntermediateResults.Ncr[Index] = mNcx;
            Results.AxialCompressionIntermediateResults.Nct[Index] = mNcy;
        }

        /// <summary>
        /// Returns the value stored by Design, or null if Design has not run.
        /// </summary>
        public ICapacity PhiNs
        {
            get
            {
                return mPhiNs;
            }
        }

        public ICapacity PhiNcx
        {
            get
            {
                return mPhiNcx;
            }
        }

        public ICapacity PhiNcy
        {
            get
            {
                return mPhiNcy;
            }
        }

        public IIntermediateResult KfNs
        {
            get
            {
                return mkfNs;
            }
        }

        public IIntermediateResult KfNc
        {
            get
            {
                return mkfNc;
            }
        }
    }

    /// <summary>
    /// Closes M to CMember and passes every argument unchanged to the generic constructor.
    /// </summary>
    internal class CMemberDesignerAxialCompression : CDesignerAxialCompression<CMember>
    {
        public CMemberDesignerAxialCompression(IDesignCode DesignCode, IResultCalculator ResultCalculator,
            CMember Member, ASSteelDesignLibrary.IForce Force) : base(DesignCode, ResultCalculator, Member, Force)
        {
        }
    }
}
