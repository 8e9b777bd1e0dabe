/*
 * Builds one design-results object for a set of forces and fills its design-criteria section from
 * the member. CreateResults makes a fresh CMemberDesignResults and then fills it. Factor values
 * are passed as parameterless getters to the result calculator, while lengths are copied straight
 * from the member.
 */
using ASSteelDesignLibrary;
using SteelDesignLibrary;

namespace AS4100_98 {
  internal class CMemberDesignCriteriaResultsFiller {
    private readonly IDesignCode mDesignCode;
    private readonly IResultCalculator mResultCalculator;
    private readonly CMember mMember;
    #region Private Methods
    /// <summary>
    /// GetktBending needs a location, so these wrappers give it the parameterless form of the other
    /// getters handed to CalculateIntermediateResult.
    /// </summary>
    private double? GetktBendingTop() {
      return mMember.GetktBending(ELocation.Top);
    }
    private double? GetktBendingBot() {
      return mMember.GetktBending(ELocation.Bottom);
    }
    private void AssignDesignCriteria(IMemberDesignResults Results) {
      // The factors are passed as method groups, so the result calculator decides how each one is
      // evaluated; the lengths further down skip the calculator.
      Results.MemberDesignCriteriaResults.ker = mResultCalculator.CalculateIntermediateResult(mMember.Getkex);
      Results.MemberDesignCriteriaResults.ket = mResultCalculator.CalculateIntermediateResult(mMember.Getkey);
      Results.MemberDesignCriteriaResults.KtAxialTension = mResultCalculator.CalculateIntermediateResult(mMember.GetKtAxialTension);
      Results.MemberDesignCriteriaResults.Lz = mMember.GetLz();
      Results.MemberDesignCriteriaResults.UnbracedLengthBendingBot = mMember.GetUnbracedLengthBendingBot();
      Results.MemberDesignCriteriaResults.UnbracedLengthBendingTop = mMember.GetUnbracedLengthBendingTop();
      Results.MemberDesignCriteriaResults.UnbracedLengthCompressionr = mMember.GetUnbracedLengthCompressionr();
      Results.MemberDesignCriteriaResults.UnbracedLengthCompressiont = mMember.GetUnbracedLengthCompressiont();
      Results.MemberDesignCriteriaResults.ktBendingTop = mResultCalculator.CalculateIntermediateResult(GetktBendingTop);
      Results.MemberDesignCriteriaResults.ktBendingBot = mResultCalculator.CalculateIntermediateResult(GetktBendingBot);
    }
    #endregion
    public CMemberDesignCriteriaResultsFiller( IDesignCode DesignCode, IResultCalculator ResultCalculator, CMember Member ) {
      mDesignCode = DesignCode;
      mResultCalculator = ResultCalculator;
      mMember = Member;
    }
    public IMemberDesignResults CreateResults( IForces Forces ) {
      // A new results object is made on each call, so every force set gets its own copy of the
      // same member-derived criteria.
      CMemberDesignResults Results = new CMemberDesignResults( Forces );
      AssignDesignCriteria( Results );
      return Results;
    }
  }
}
