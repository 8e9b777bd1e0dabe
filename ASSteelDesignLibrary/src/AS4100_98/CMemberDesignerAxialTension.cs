/*
 * Computes the axial tension capacity of one member. Design fetches the net area, yield value and
 * ultimate value through the result calculator, derives Nt from them, and wraps the design code's
 * PhiNt with the tensile design force. AssignResults then copies the stored values into one
 * indexed slot of the results object.
 */
using System;
using ASSteelDesignLibrary;
using SteelDesignLibrary;

namespace AS4100_98
{
    internal class CDesignerAxialTension<M> : ASSteelDesignLibrary.CDesigner<M>
      where M : CMember
    {
        private readonly IDesignCode mDesignCode;
        private readonly IResultCalculator mResultCalculator;
        private ICapacity mPhiNt;
        private IIntermediateResult mNt;
        private IIntermediateResult mFyTension;
        private IIntermediateResult mFuTension;
        private IIntermediateResult mNetAreaForTension;

        private double? GetFy()
        {
            M Member = GetMember();
            return Member.GetFyBending();
        }

        private double? GetFu()
        {
            M Member = GetMember();
            return Member.GetFuCompression();
        }

        /// <summary>
        /// Reads all three fields that Design sets before it, so it must run after them.
        /// </summary>
        private double? GetNt()
        {
            M Member = GetMember();
            return Member.Nt(mFyTension.Value, mFuTension.Value, mNetAreaForTension.Value);
        }

        private double? GetPhiNt()
        {
            return mDesignCode.PhiNt(mNt.Value);
        }

        public CDesignerAxialTension(IDesignCode DesignCode, IResultCalculator ResultCalculator,
            M Member, ASSteelDesignLibrary.IForce Force) : base(DesignCode, Member, Force)
        {
            mDesignCode = DesignCode;
            mResultCalculator = ResultCalculator;
        }

        /// <summary>
        /// The order matters: GetNt reads the three fields above it and GetPhiNt reads mNt. The net
        /// area is passed as the member's own method group rather than through a local getter.
        /// </summary>
        public override void Design()
        {
            mNetAreaForTension = mResultCalculator.CalculateIntermediateResult(GetMember().NetAreaForTension);
            mFyTension = mResultCalculator.CalculateIntermediateResult(GetFy);
            mFuTension = mResultCalculator.CalculateIntermediateResult(GetFu);
            mNt = mResultCalculator.CalculateIntermediateResult(GetNt);
            mPhiNt = mResultCalculator.CalculateCapacity(GetPhiNt, GetForcePsTension());
        }

        /// <summary>
        /// Only the five values produced by Design are written, at position Index; before Design
        /// runs they are null.
        /// </summary>
        public override void AssignResults(IMemberDesignResults Results, int Index)
        {
            Results.AxialTensionCapacities.PhiNt[Index] = mPhiNt;
            Results.AxialTensionIntermediateResults.FyTension[Index] = mFyTension;
            Results.AxialTensionIntermediateResults.NetAreaForTension[Index] = mNetAreaForTension;
            Results.AxialTensionIntermediateResults.Nt[Index] = mNt;
            Results.AxialTensionIntermediateResults.FuTension[Index] = mFuTension;
        }

        public ICapacity PhiNt
        {
            get
            {
                return mPhiNt;
            }
        }
    }

    /// <summary>
    /// Closes M to CMember and forwards all arguments to the generic constructor.
    /// </summary>
    internal class CMemberDesignerAxialTension : CDesignerAxialTension<CMember>
    {
        public CMemberDesignerAxialTension(IDesignCode DesignCode, IResultCalculator ResultCalculator,
            CMember Member, ASSteelDesignLibrary.IForce Force) : base(DesignCode, ResultCalculator, Member, Force)
        {
        }
    }
}
