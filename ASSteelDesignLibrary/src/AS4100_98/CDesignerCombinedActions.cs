/*
 * Works out combined axial-and-bending capacities for one member under one force set, reusing
 * results already produced by separate bending, axial compression, axial tension and moment
 * amplification designers. Design runs five stages in a fixed order: section uniaxial capacities,
 * the section interaction check, in-plane member capacities, out-of-plane member capacities, then
 * the member interaction checks. Each stage stores its results in fields that the delegates of
 * later stages read. Every stored value comes from handing a private delegate to the result
 * calculator. AssignResults copies the stored values into one index of the shared results object,
 * with x mapped to r and y to t.
 */
using System;
using ASSteelDesignLibrary;
using SteelDesignLibrary;

namespace AS4100_98
{
    /// <summary>
    /// Combined actions designer.
    /// </summary>
    /// <typeparam name="M">Member type.</typeparam>
    internal class CDesignerCombinedActions<M> : CDesigner<M>
        where M : CMember
    {
        #region Members
        private readonly IDesignCode mDesignCode;
        private readonly IResultCalculator mResultCalculator;

        /// <summary>
        /// The four designers are only read here, never run. Their Design must already have been
        /// called, because the delegates read Value from their results (Mampx, PhiNs, Msx and
        /// others) without null checks.
        /// </summary>
        private readonly CDesignerBending<M> mBendingDesigner;
        private readonly CDesignerAxialCompression<M> mAxialCompressionDesigner;
        private readonly CDesignerAxialTension<M> mAxialTensionDesigner;
        private readonly CDesignerMomentAmplification<M> mMomentAmplification;

        /// <summary>
        /// Capacity results for the x and y directions, replaced on every Design call. Where a
        /// delegate depends on one of these, a null field makes that delegate return null instead
        /// of reading the field.
        /// </summary>
        private ICapacity mPhiMrx;
        private ICapacity mPhiMry;
        private ICapacity mBiaxialBendingSection;
        private ICapacity mPhiMix;
        private ICapacity mPhiMiy;
        private ICapacity mPhiMoxTension;
        private ICapacity mPhiMoxCompression;
        private ICapacity mBiaxialBendingMemberTension;
        private ICapacity mBiaxialBendingMemberCompression;

        /// <summary>
        /// Intermediate values that build the capacities. mPhiMcx and mPhiMtx are the governing x
        /// member capacities used by the compression and tension interaction checks.
        /// </summary>
        private IIntermediateResult mPhiMcx;
        private IIntermediateResult mPhiMtx;
        private IIntermediateResult mAlphabc;
        private IIntermediateResult mPhiNoz;
        private IIntermediateResult mGamma;
        #endregion

        #region Calculation Delegates
        private double? GetGamma()
        {
            // Uses the compression force rather than the signed force, against the section axial
            // capacity PhiNs.
            return mDesignCode.Gamma(GetForcePsCompression(), mAxialCompressionDesigner.PhiNs.Value);
        }

        private double? GetSectionBiaxialBending()
        {
            // Needs both section uniaxial capacities and gamma from the earlier stages; if any of
            // them is null, the interaction value is null.
            if (mPhiMrx == null || mPhiMry == null || mGamma == null)
            {
                return null;
            }

            M member = GetMember();
            return member.BiaxialBendingSection(
                mMomentAmplification.Mampx.Value, 
                mPhiMrx.Value,
                mMomentAmplification.Mampy.Value,
                mPhiMry.Value,
                GetForcePs(),
                GetAxialCapacity(),
                mGamma.Value,
                mBendingDesigner.PhiMsx.Value, 
                mBendingDesigner.PhiMsy.Value,
                mBendingDesigner.SectionClassificationx.SlendernessClassification);
        }

        private double? GetMemberBiaxialBendingTension()
        {
            // The tension check pairs the x capacity mPhiMtx with the section y capacity mPhiMry,
            // whereas the compression check uses the member y capacity mPhiMiy.
            if (mPhiMtx == null || mPhiMry == null)
            {
                return null;
            }
            return mDesignCode.BiaxialBendigMemberTension(mMomentAmplification.Mampx.Value, 
                mPhiMtx.Value, 
                mMomentAmplification.Mampy.Value,
                mPhiMry.Value);
        }

        private double? GetMemberBiaxialBendingCompression()
        {
            if (mPhiMcx == null || mPhiMiy == null)
            {
                return null;
            }
            return mDesignCode.BiaxialBendigMemberCompression(mMomentAmplification.Mampx.Value,
                mPhiMcx.Value,
                mMomentAmplification.Mampy.Value,
                mPhiMiy.Value);
        }

        private double GetBetamx()
        {
            // The x betam takes the t transverse load with the r end moments; GetBetamy swaps the
            // suffixes.
            return mDesignCode.BetamForRestraintLength(GetForceTransverseLoadt(), GetForceM1r(), GetForceM5r());
        }

        private double GetBetamy()
        {
            return mDesignCode.BetamForRestraintLength(GetForceTransverseLoadr(), GetForceM1t(), GetForceM5t());
        }

        private double? GetAlphabc()
        {
            // Combines the x betam with the y-axis compression capacity PhiNcy.
            return mDesignCode.Alphabc(GetBetamx(), GetForcePsCompression(), mAxialCompressionDesigner.PhiNcy.Value);
        }

        private double? GetPhiNoz()
        {
            M member = GetMember();
            return member.PhiNoz();
        }

        private double? GetPhiMrx()
        {
            M member = GetMember();
            return member.PhiMrx(mBendingDesigner.Msx.Value, GetForcePs(), GetAxialCapacity(),
                                 mBendingDesigner.SectionClassificationx.SlendernessClassification,
                                 mAxialCompressionDesigner.KfNs.Value,
                                 mBendingDesigner.WebClassification.Lambdas,
                                 mBendingDesigner.WebClassification.Lambdasy);
        }

        private double? GetPhiMry()
        {
            M member = GetMember();
            return member.PhiMry(mBendingDesigner.Msy.Value, GetForcePs(), GetAxialCapacity(),
                                 mBendingDesigner.SectionClassificationy.SlendernessClassification);
        }

        private double? GetPhiMix()
        {
            M member = GetMember();
            double? retvalue = member.PhiMiCompression(mBendingDesigner.Msx.Value, GetForcePsCompression(),
                mAxialCompressionDesigner.PhiNcx.Value, GetBetamx(),
                mBendingDesigner.SectionClassificationx.SlendernessClassification);

            // The member in-plane capacity is capped by the section capacity from the first stage:
            // a member value of 250 with mPhiMrx at 300 gives 250. If mPhiMrx is null, the member
            // value passes through uncapped. A null member value returns null.
            if (mPhiMrx == null || retvalue == null)
            {
                return retvalue;
            }

            return Math.Min(mPhiMrx.Value, retvalue.Value);
        }

        private double? GetPhiMiy()
        {
            M member = GetMember();
            double? retvalue = member.PhiMiCompression(mBendingDesigner.Msy.Value, GetForcePsCompression(),
                mAxialCompressionDesigner.PhiNcy.Value, GetBetamy(),
                mBendingDesigner.SectionClassificationy.SlendernessClassification);

            if (mPhiMry == null || retvalue == null)
            {
                return retvalue;
            }

            return Math.Min(mPhiMry.Value, retvalue.Value);
        }

        private double? GetPhiMoxTension()
        {
            double? retvalue = mDesignCode.PhiMoxTension(mBendingDesigner.Mbx.Value, 
                GetForcePsTension(), mAxialTensionDesigner.PhiNt.Value);

            // Applies the same capping rule as GetPhiMix to the tension out-of-plane capacity.
            if (mPhiMrx == null || retvalue == null)
            {
                return retvalue;
            }
            return Math.Min(mPhiMrx.Value, retvalue.Value);
        }

        private double? GetPhiMoxCompression()
        {
            // Needs alphabc and PhiNoz from earlier in the same stage, and mPhiMrx from the first
            // stage, which is also passed into the member's calculation.
            if (mAlphabc == null || mPhiNoz == null || mPhiMrx == null)
            {
                return null;
            }

            M member = GetMember();
            return member.PhiMoxCompression(mBendingDesigner.Mbx.Value, GetForcePsCompression(),
                mAxialCompressionDesigner.PhiNcy.Value, mAlphabc.Value, mPhiNoz.Value, mBendingDesigner.Mbxo.Value,
                mBendingDesigner.SectionClassificationx.SlendernessClassification, mPhiMrx.Value, GetForceTransverseLoadt());
        }

        private double? GetPhiMcx()
        {
            // The governing x capacity for compression is the lower of the in-plane and
            // out-of-plane values, so 240 and 210 give 210. The result is null if either value is
            // missing.
            if (mPhiMix == null || mPhiMoxCompression == null)
            {
                return null;
            }

            return Math.Min(mPhiMix.Value, mPhiMoxCompression.Value);
        }

        private double? GetPhiMtx()
        {
            // Tension uses the section capacity in place of an in-plane member capacity, again
            // taking the lower of the two.
            if (mPhiMrx == null || mPhiMoxTension == null)
            {
                return null;
            }

            return Math.Min(mPhiMrx.Value, mPhiMoxTension.Value);
        }
        #endregion

        #region Design Header
        private double GetAxialCapacity()
        {
            // A negative Ps means compression here. Ps = -200 returns PhiNs. Ps = 0 or a positive
            // Ps returns the tension capacity PhiNt, and so does NaN, because the test is written
            // as "not less than zero".
            if (!(GetForcePs() < 0))
            {
                return mAxialTensionDesigner.PhiNt.Value;
            }
            return mAxialCompressionDesigner.PhiNs.Value;
        }

        private void CalculateSectionUniaxialBending()
        {
            // Each capacity is paired with the amplified moment as its demand, so the moment
            // amplification designer must already have set Mampx and Mampy.
            mPhiMrx = mResultCalculator.CalculateCapacity(GetPhiMrx, mMomentAmplification.Mampx.Value);
            mPhiMry = mResultCalculator.CalculateCapacity(GetPhiMry, mMomentAmplification.Mampy.Value);
        }

        private void CalculateSectionBiaxialBending()
        {
            mGamma = mResultCalculator.CalculateIntermediateResult(GetGamma);
            // Gamma is computed first because GetSectionBiaxialBending reads it. The interaction
            // result passes 1 where the uniaxial capacities pass a moment.
            mBiaxialBendingSection = mResultCalculator.CalculateInteractionCapacity(GetSectionBiaxialBending, 1);
        }
        
        private void CalculateMemberInPlaneCapacity()
        {
            mPhiMix = mResultCalculator.CalculateCapacity(GetPhiMix, mMomentAmplification.Mampx.Value);
            mPhiMiy = mResultCalculator.CalculateCapacity(GetPhiMiy, mMomentAmplification.Mampy.Value);
        }

        private void CalculateMemberOutofPlaneCapacity()
        {
            // Alphabc and PhiNoz come first because GetPhiMoxCompression reads them. The tension
            // and compression capacities do not read each other.
            mAlphabc = mResultCalculator.CalculateIntermediateResult(GetAlphabc);
            mPhiNoz = mResultCalculator.CalculateIntermediateResult(GetPhiNoz);
            mPhiMoxTension = mResultCalculator.CalculateCapacity(GetPhiMoxTension, mMomentAmplification.Mampx.Value);
            mPhiMoxCompression = mResultCalculator.CalculateCapacity(GetPhiMoxCompression, mMomentAmplification.Mampx.Value);
        }

        private void CalculateMemberBiaxialBendingCapacity()
        {
            // The governing x capacities must exist before the interaction checks that read them.
            mPhiMcx = mResultCalculator.CalculateIntermediateResult(GetPhiMcx);
            mPhiMtx = mResultCalculator.CalculateIntermediateResult(GetPhiMtx);
            mBiaxialBendingMemberCompression = mResultCalculator.CalculateInteractionCapacity(GetMemberBiaxialBendingCompression, 1);
            mBiaxialBendingMemberTension = mResultCalculator.CalculateInteractionCapacity(GetMemberBiaxialBendingTension, 1);
        }
        #endregion

        public CDesignerCombinedActions(IDesignCode DesignCode, IResultCalculator ResultCalculator, M Member, IForce Force,
            CDesignerBending<M> Bending, CDesignerAxialCompression<M> AxialCompression, CDesignerAxialTension<M> AxialTension,
            CDesignerMomentAmplification<M> MomentAmplification)
            : base(DesignCode, Member, Force)
        {
            mDesignCode = DesignCode;
            mResultCalculator = ResultCalculator;
            mBendingDesigner = Bending;
            mAxialTensionDesigner = AxialTension;
            mAxialCompressionDesigner = AxialCompression;
            mMomentAmplification = MomentAmplification;
        }

        public override void Design()
        {
            // This order is required because each stage reads fields set by the stages before it.
            // Reordering would give those delegates nulls, or values left over from an earlier
            // call.
            CalculateSectionUniaxialBending();
            CalculateSectionBiaxialBending();
            CalculateMemberInPlaneCapacity();
            CalculateMemberOutofPlaneCapacity();
            CalculateMemberBiaxialBendingCapacity();
        }

        public override void AssignResults(IMemberDesignResults Results, int Index)
        {
            // x results go into r slots and y results into t slots, so mPhiMrx goes into PhiMrr.
            // Fields that stayed null during Design are written as null.
            Results.CombinedActionCapacities.PhiMrr[Index] = mPhiMrx;
            Results.CombinedActionCapacities.PhiMrt[Index] = mPhiMry;
            Results.CombinedActionCapacities.BiaxialBendingSection[Index] = mBiaxialBendingSection;
            Results.CombinedActionCapacities.PhiMir[Index] = mPhiMix;
            Results.CombinedActionCapacities.PhiMit[Index] = mPhiMiy;
            Results.CombinedActionCapacities.PhiMorCompression[Index] = mPhiMoxCompression;
            Results.CombinedActionCapacities.PhiMorTension[Index] = mPhiMoxTension;
            Results.CombinedActionCapacities.BiaxialBendingMemberTension[Index] = mBiaxialBendingMemberTension;
            Results.CombinedActionCapacities.BiaxialBendingMemberCompression[Index] = mBiaxialBendingMemberCompression;

            Results.CombinedActionIntermediateResults.Alphabc[Index] = mAlphabc;
            Results.CombinedActionIntermediateResults.Gamma[Index] = mGamma;
            Results.CombinedActionIntermediateResults.PhiMcr[Index] = mPhiMcx;
            Results.CombinedActionIntermediateResults.PhiMtr[Index] = mPhiMtx;
            Results.CombinedActionIntermediateResults.PhiNos[Index] = mPhiNoz;
        }
    }

    /// <summary>
    /// Combined action designer for members.
    /// </summary>
    internal class CMemberDesignerCombinedActions : CDesignerCombinedActions<CMember>
    {
        /// <summary>
        /// Fixes the member type to CMember, requires the CMember-specific sub-designers, and adds
        /// nothing else.
        /// </summary>
        public CMemberDesignerCombinedActions(IDesignCode DesignCode, IResultCalculator ResultCalculator, CMember Member, IForce Force, 
            CMemberDesignerBending DesignerBending, CMemberDesignerAxialCompression DesignerAxialCompression, 
            CMemberDesignerAxialTension DesignerAxialTension, CMemberDesignerMomentAmplification DesignerMomentAmplification) 
            : base(DesignCode, ResultCalculator, Member, Force, DesignerBending, DesignerAxialCompression, DesignerAxialTension, DesignerMomentAmplification)
        {
 
        }

    }
}
