/*
 * Computes a member's design shear capacities for the x and y directions and stores them, with
 * most intermediate values, in a results object. Design runs four stages in order: yield stresses
 * and yield capacities; the nominal capacity of each direction, from yielding or web buckling as
 * chosen by web panel slenderness; that capacity scaled by the non-uniform stress factor; and the
 * capacity reduced for shear-bending interaction. Each stage reads fields set by the one before,
 * and the last also reads moments and section capacities from the bending and moment amplification
 * designers. AssignResults copies fields into slot Index, x under r names and y under t names.
 */
using System;
using ASSteelDesignLibrary;
using SteelDesignLibrary;
using MathExtensions;

namespace AS4100_98
{
    /// <summary>
    /// M is the member type; subclasses fix it and may override force getters such as GetForceVt,
    /// which the y capacity checks and the buckling warning call.
    /// </summary>
    internal class CDesignerShear<M> : CDesigner<M> where M : CMember
    {
        private readonly IDesignCode mDesignCode;
        private readonly IResultCalculator mResultCalculator;
        /// <summary>
        /// Read only in CalculateVvm for PhiMsx and PhiMsy, so the bending designer must have
        /// produced them before Design runs.
        /// </summary>
        private readonly CDesignerBending<M> mBendingDesigner;
        private readonly CDesignerMomentAmplification<M> mMomentAmplification;

        /// <summary>
        /// Design capacities pairing a strength with the force it is checked against: the x values
        /// against Vr, the y values against Vt.
        /// </summary>
        private ICapacity mPhiVvx;
        private ICapacity mPhiVvy;
        private ICapacity mPhiVvmx;
        private ICapacity mPhiVvmy;

        private IIntermediateResult mWebFy;
        private IIntermediateResult mFlangeFy;

        /// <summary>
        /// Shared by the y and x buckling paths: CalculateVbx overwrites what CalculateVby stored,
        /// so AssignResults reports the last one set. AlphaD and AlphaF are only set for a
        /// stiffened web.
        /// </summary>
        private IIntermediateResult mAlphaV;
        private IIntermediateResult mAlphaD;
        private IIntermediateResult mAlphaF;
        private IIntermediateResult mLambdaWpy;

        /// <summary>
        /// mVby and mVbx are set only when the buckling branch of CalculateVuy or CalculateVux
        /// runs.
        /// </summary>
        private IIntermediateResult mVby;
        private IIntermediateResult mVwy;
        private IIntermediateResult mVuy;
        private IIntermediateResult mStressRatioy;

        private IIntermediateResult mLambdaWpx;
        private IIntermediateResult mVbx;
        private IIntermediateResult mVwx;
        private IIntermediateResult mVux;

        private IIntermediateResult mVvx;
        private IIntermediateResult mVvy;
        private IIntermediateResult mStressRatiox;

        private IIntermediateResult mReductionFactorx;
        private IIntermediateResult mReductionFactory;
        private IIntermediateResult mVvmx;
        private IIntermediateResult mVvmy;

        // Parameters yield stress.
        private double? GetWebFy()
        {
            return GetMember().GetWebFy();
        }
        private double? GetFlangeFy()
        {
            return GetMember().GetFlangeFy();
        }

        // web shear capacities due to yielding
        private double? GetVwy()
        {
            // The x direction works from the flange yield stress in each of its getters and the y
            // direction from the web yield stress; both need CalculateVw to have set them.
            return GetMember().Vwy(mWebFy.Value);
        }
        private double? GetVwx()
        {
            return GetMember().Vwx(mFlangeFy.Value);
        }

        // shear buckling capacities of the unstiffened web
        private double? GetAlphaVUnstiffenedWeby()
        {
            return GetMember().AlphaVUnstiffenedWeby(mWebFy.Value);
        }
        private double? GetVbUnstiffenedWeby()
        {
            // Reads mAlphaV, so the matching AlphaV getter must be stored into mAlphaV just
            // before; CalculateVby and CalculateVbx keep that order.
            return mDesignCode.VbUnstiffenedWeb(mAlphaV.Value, GetMember().VwyBuckling(mWebFy.Value).Value);
        }
        private double? GetAlphaVUnstiffenedWebx()
        {
            return GetMember().AlphaVUnstiffenedWebx(mFlangeFy.Value);
        }
        private double? GetVbUnstiffenedWebx()
        {
            return mDesignCode.VbUnstiffenedWeb(mAlphaV.Value, GetMember().VwxBuckling(mFlangeFy.Value).Value);
        }
        // shear buckling capacities of the Stiffened web
        private double? GetAlphaVStiffenedWeb()
        {
            return GetMember().AlphaVStiffenedWeb(mWebFy.Value);
        }
        private double? GetAlphaD()
        {
            return GetMember().AlphaD(mWebFy.Value);
        }
        private double? GetAlphaF()
        {
            return GetMember().AlphaF(mWebFy.Value);
        }
        private double? GetVbStiffenedWeb()
        {
            // Needs mAlphaV, mAlphaD and mAlphaF, which CalculateVby sets before calling this.
            return mDesignCode.VbStiffenedWeb(mAlphaV.Value, mAlphaD.Value, mAlphaF.Value, GetMember().VwyBuckling(mWebFy.Value).Value);
        }
        private void CalculateVby()
        {
            // Adds warning 100 when ShearBucklingStiffenedWebCheck gives less than the design
            // shear Vt and the member has no stiffener; design carries on with the unstiffened
            // case.
            if (MathEx.IsLessThan(GetMember().ShearBucklingStiffenedWebCheck(mWebFy.Value), GetForceVt()))
            {
                if (!GetMember().HasStiffener)
                {
                    Warnings.Add(100);
                }
            }

            // Design for the stiffened web case even if the unstiffened web Vb is higher
            // than thi stiffened web Vb.
            if (GetMember().HasStiffener)
            {
                mAlphaV = mResultCalculator.CalculateIntermediateResult(GetAlphaVStiffenedWeb);
                mAlphaD = mResultCalculator.CalculateIntermediateResult(GetAlphaD);
                mAlphaF = mResultCalculator.CalculateIntermediateResult(GetAlphaF);
                mVby = mResultCalculator.CalculateIntermediateResult(GetVbStiffenedWeb);
            }
            // Unstiffened web case.
            else
            {
                // This branch leaves mAlphaD and mAlphaF untouched, so they keep any earlier
                // value, null on a fresh designer.
                mAlphaV = mResultCalculator.CalculateIntermediateResult(GetAlphaVUnstiffenedWeby);
                mVby = mResultCalculator.CalculateIntermediateResult(GetVbUnstiffenedWeby);
            }
        }
        private double? GetVby()
        {
            return mVby.Value;
        }
        private void CalculateVbx()
        {
            // Unstiffened only.
            mAlphaV = mResultCalculator.CalculateIntermediateResult(GetAlphaVUnstiffenedWebx);
            mVbx = mResultCalculator.CalculateIntermediateResult(GetVbUnstiffenedWebx);
        }
        private double? GetVbx()
        {
            return mVbx.Value;
        }

        private double? GetLambdaWpy()
        {
            return GetMember().LambdaWpy(mWebFy.Value);
        }
        // Shear yielding strength
        private void CalculateVuy()
        {
            // If the slenderness does not apply, mLambdaWpy keeps its earlier value; on a fresh
            // designer that is null, and Vuy falls back to the yield capacity.
            if (GetMember().IsLambdaWpyApplicable())
            {
                mLambdaWpy = mResultCalculator.CalculateIntermediateResult(GetLambdaWpy);
            }
            
            if (mLambdaWpy == null)
            {
                mVuy = mResultCalculator.CalculateIntermediateResult(GetVwy);
            }
            else
            {
                // Example: with slenderness 60 and limit 80, Vuy is the yield capacity; with 90
                // the buckling capacity Vby is computed and used. A value equal to the limit
                // counts as yielding.
                if (MathEx.IsLessOrEqualThan(mLambdaWpy.Value, mDesignCode.WebPanelSlendernessLimit()))
                {
                    mVuy = mResultCalculator.CalculateIntermediateResult(GetVwy);
                }
                else
                {
                    CalculateVby();
                    mVuy = mResultCalculator.CalculateIntermediateResult(GetVby);
                }
            }
        }
        private double? GetVuy()
        {
            return mVuy.Value;
        }

        /// <summary>
        /// Needs mStressRatioy and mVuy, so CalculateVv has to follow CalculateVu.
        /// </summary>
        private double? GetVvy()
        {
            // note here the target section must be the crictical section.
            return GetMember().Vv(mStressRatioy.Value, mVuy.Value);
        }

        // Shear yielding strength
        private double? GetLambdaWpx()
        {
            return GetMember().LambdaWpx(mFlangeFy.Value);
        }
        // shear buckling capacities of the web
        private void CalculateVux()
        {
            if (GetMember().IsLambdaWpxApplicable())
            {
                // Unlike the y path, passes true as a second argument to the calculator.
                mLambdaWpx = mResultCalculator.CalculateIntermediateResult(GetLambdaWpx, true);
            }

            if (mLambdaWpx == null)
            {
                mVux = mResultCalculator.CalculateIntermediateResult(GetVwx);
            }
            else
            {
                // Same slenderness test as the y path, with buckling handled by CalculateVbx,
                // which covers the unstiffened case only.
                if (MathEx.IsLessOrEqualThan(mLambdaWpx.Value, mDesignCode.WebPanelSlendernessLimit()))
                {
                    mVux = mResultCalculator.CalculateIntermediateResult(GetVwx);
                }
                else
                {
                    CalculateVbx();
                    mVux = mResultCalculator.CalculateIntermediateResult(GetVbx);
                }
            }
        }
        private double? GetVux()
        {
            return mVux.Value;
        }

        private double? GetVvx()
        {
            return GetMember().Vv(mStressRatiox.Value, mVux.Value);
        }

        // shear bending interaction
        private double? GetReductionFactorx()
        {
            // The x reduction factor uses the amplified moment Mampy and section capacity PhiMsy,
            // and the y factor uses Mampx and PhiMsx; both pass whether the member has a
            // stiffener.
            return
                mDesignCode.ShearBendingInteractionReductionFactor(
                    mMomentAmplification.Mampy.Value, mBendingDesigner.PhiMsy.Value, GetMember().HasStiffener);
        }
        private double? GetReductionFactory()
        {
            return
                mDesignCode.ShearBendingInteractionReductionFactor(
                    mMomentAmplification.Mampx.Value, mBendingDesigner.PhiMsx.Value, GetMember().HasStiffener);
        }
        private double? GetVvmx()
        {
            // Reads mReductionFactorx and mVvx, set in CalculateVvm and CalculateVv respectively.
            return mDesignCode.Vvm(mReductionFactorx.Value, mVvx.Value);
        }
        private double? GetVvmy()
        {
            return mDesignCode.Vvm(mReductionFactory.Value, mVvy.Value);
        }

        // returns the yielding design shear strength
        private double? GetPhiVvy()
        {
            return mDesignCode.PhiVv(mVvy.Value);
        }
        private double? GetPhiVvx()
        {
            return mDesignCode.PhiVv(mVvx.Value);
        }

        // returns the design shear strength with shear buckling effects
        private double? GetPhiVvmx()
        {
            return mDesignCode.PhiVvm(mVvmx.Value);
        }
        private double? GetPhiVvmy()
        {
            return mDesignCode.PhiVvm(mVvmy.Value);
        }

        /// <summary>
        /// First stage: later getters read mWebFy or mFlangeFy, so these must be set before the
        /// rest.
        /// </summary>
        private void CalculateVw()
        {
            mWebFy = mResultCalculator.CalculateIntermediateResult(GetWebFy);
            mFlangeFy = mResultCalculator.CalculateIntermediateResult(GetFlangeFy);

            mVwy = mResultCalculator.CalculateIntermediateResult(GetVwy);
            mVwx = mResultCalculator.CalculateIntermediateResult(GetVwx);
        }

        private void CalculateVu()
        {
            CalculateVuy();
            mVuy = mResultCalculator.CalculateIntermediateResult(GetVuy);

            CalculateVux();
            mVux = mResultCalculator.CalculateIntermediateResult(GetVux);
        }
        private void CalculateVv()
        {
            // The member's own distribution factor methods are passed directly as the getters.
            mStressRatioy = mResultCalculator.CalculateIntermediateResult(GetMember().NonUniformShearStressDistributionFactory);
            mStressRatiox = mResultCalculator.CalculateIntermediateResult(GetMember().NonUniformShearStressDistributionFactorx);

            mVvy = mResultCalculator.CalculateIntermediateResult(GetVvy);
            mVvx = mResultCalculator.CalculateIntermediateResult(GetVvx);

            // y is checked against Vt and x against Vr, so a subclass overriding GetForceVt
            // changes the y checks.
            mPhiVvy = mResultCalculator.CalculateCapacity(GetPhiVvy, GetForceVt());
            mPhiVvx = mResultCalculator.CalculateCapacity(GetPhiVvx, GetForceVr());
        }
        private void CalculateVvm()
        {
            mReductionFactorx = mResultCalculator.CalculateIntermediateResult(GetReductionFactorx);
            mReductionFactory = mResultCalculator.CalculateIntermediateResult(GetReductionFactory);

            mVvmx = mResultCalculator.CalculateIntermediateResult(GetVvmx);
            mVvmy = mResultCalculator.CalculateIntermediateResult(GetVvmy);

            // Same pairing as CalculateVv: Vvmx against Vr, Vvmy against Vt.
            mPhiVvmx = mResultCalculator.CalculateCapacity(GetPhiVvmx, GetForceVr());
            mPhiVvmy = mResultCalculator.CalculateCapacity(GetPhiVvmy, GetForceVt());
        }

        public CDesignerShear(IDesignCode DesignCode, IResultCalculator ResultCalculator, M Member, IForce Force,
            CDesignerBending<M> Bending, CDesignerMomentAmplification<M> MomentAmplification)
            : base(DesignCode, Member, Force)
        {
            mDesignCode = DesignCode;
            mResultCalculator = ResultCalculator;
            mBendingDesigner = Bending;
            mMomentAmplification = MomentAmplification;
        }

        /// <summary>
        /// The stages must stay in this order because each reads fields set by the previous one.
        /// </summary>
        public override void Design()
        {
            CalculateVw();
            CalculateVu();
            CalculateVv();
            CalculateVvm();
        }

        /// <summary>
        /// Fields Design did not set, such as AlphaD for an unstiffened web, are written as they
        /// are; the stress ratios are not reported.
        /// </summary>
        public override void AssignResults(IMemberDesignResults Results, int Index)
        {
            Results.ShearCapacities.PhiVvr[Index] = mPhiVvx;
            Results.ShearCapacities.PhiVvt[Index] = mPhiVvy;

            Results.ShearCapacities.PhiVvmr[Index] = mPhiVvmx;
            Results.ShearCapacities.PhiVvmt[Index] = mPhiVvmy;

            Results.ShearIntermediateResults.WebFyShear[Index] = mWebFy;
            Results.ShearIntermediateResults.FlangeFyShear[Index] = mFlangeFy;
            Results.ShearIntermediateResults.AlphaV[Index] = mAlphaV;
            Results.ShearIntermediateResults.AlphaD[Index] = mAlphaD;
            Results.ShearIntermediateResults.AlphaF[Index] = mAlphaF;
            Results.ShearIntermediateResults.LambdaWpr[Index] = mLambdaWpx;
            Results.ShearIntermediateResults.LambdaWpt[Index] = mLambdaWpy;
            Results.ShearIntermediateResults.Vwr[Index] = mVwx;
            Results.ShearIntermediateResults.Vwt[Index] = mVwy;
            Results.ShearIntermediateResults.Vbr[Index] = mVbx;
            Results.ShearIntermediateResults.Vbt[Index] = mVby;
            Results.ShearIntermediateResults.Vur[Index] = mVux;
            Results.ShearIntermediateResults.Vut[Index] = mVuy;
            Results.ShearIntermediateResults.Vvr[Index] = mVvx;
            Results.ShearIntermediateResults.Vvt[Index] = mVvy;

            Results.ShearIntermediateResults.ReductionFactorr[Index] = mReductionFactorx;
            Results.ShearIntermediateResults.ReductionFactort[Index] = mReductionFactory;
            Results.ShearIntermediateResults.Vvmr[Index] = mVvmx;
            Results.ShearIntermediateResults.Vvmt[Index] = mVvmy;
        }

        /// <summary>
        /// Valid only after Design, which sets mPhiVvx and mPhiVvy in CalculateVv.
        /// </summary>
        public double PhiVvx
        {
            get { return mPhiVvx.Value; }
        }
        public double PhiVvy
        {
            get { return mPhiVvy.Value; }
        }
    }
}
