/*
 * Runs the seismic-design checks for a member. Design first records the probable yield stresses.
 * It then records moment-frame results when FrameTyper or FrameTypet is Unbraced, and brace
 * results when either is Braced and the seismic member type is Brace. Last, it adds warnings.
 * Values are recorded through the IResultCalculator from getters passed as delegates, and some
 * getters read fields filled by earlier steps. AssignResults copies every field, computed or not,
 * into the results object.
 */
using System;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using SteelDesignLibrary;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;

namespace CSASteelDesignLibrary.CSA_S16_09.Designer
{
    class CDesignerSeismicDesign09: CDesigner<CMember09, IMemberDesignResults09>
    {
        private IDesignCode09 mDesignCode;
        private IResultCalculator mResultCalculator;

        /// <summary>
        /// Supplies M1r and M2r for k, and PsCompression for Cr.
        /// </summary>
        private IForce mForce;
        /// <summary>
        /// Only its flexural compression class limits are read, for the brace width-to-thickness
        /// limit.
        /// </summary>
        private IBendingCapacitiesForCombinedForces09 mBendingCapacities;

        private IIntermediateResult mProbableYieldStress;
        private IIntermediateResult mMinProbableYieldStress;
        /// <summary>
        /// Keeps the enum's default value unless the member is in an unbraced frame.
        /// </summary>
        private ESectionClass mMaximumSectionClassForMomentFrame;
        /// <summary>
        /// Fields whose step does not apply stay null, and AssignResults still copies them out.
        /// </summary>
        private IIntermediateResult mk;
        private IIntermediateResult mLcr;
        private IIntermediateResult mMaximumFactoredAxialLoad;
        private IIntermediateResult mMaximumSlendernessRatio;
        private IIntermediateResult mSlendernessRationOfIndividualPart;
        private IIntermediateResult mMaximumSlendernessRationOfIndividualPart;
        private IIntermediateResult mProbableTensileResistance;
        private IIntermediateResult mProbableCompresiveResistance;
        private IIntermediateResult mProbablePostbucklingCompressiveResistance;
        private IIntermediateResult mCr;
        private IIntermediateResult mMaximumWidthToThicknessRatio;

        private double? GetProbableYieldStress()
        {
            return GetMember().ProbableYieldStress();
        }

        private double? GetMinProbableYieldStress()
        {
            return GetMember().MinimumProbableYieldStress();
        }

        /// <summary>
        /// GetLcr reads the recorded k, so k must be computed first.
        /// </summary>
        private double? Getk()
        {
            return GetMember().SeismicDesignKappa(mForce.M1r, mForce.M2r);
        }

        private double? GetLcr()
        {
            return GetMember().Lcr(mk.Value);
        }

        private double? GetMaximumSlendernessRatio()
        {
            return GetMember().MaximumSlendernessRatio();
        }

        private double? GetSlendernessRatioOfIndividualPart()
        {
            return GetMember().SlendernessRatioOfIndividualPart();
        }

        private double? GetMaximumSlendernessRatioOfIndividualPart()
        {
            return GetMember().MaximumSlendernessRatioOfIndividualPart();
        }

        private double? GetMaximumFactoredAxialLoad()
        {
            return GetMember().MaximumFactoredAxialLoad();
        }

        /// <summary>
        /// Passes two limits from the member: the first derived from the class's Limit1, the second
        /// from Limit1 and Limit2.
        /// </summary>
        private double? GetMaximumWidthToThicknessRatio()
        {
            return GetMember().MaximumWidthToThicknessRatio(GetMember().MaximumWidthToThicknessRatioLimit1(mBendingCapacities.FlexuralCompressionClass.Limit1), GetMember().MaximumWidthToThicknessRatioLimit2(mBendingCapacities.FlexuralCompressionClass.Limit1, mBendingCapacities.FlexuralCompressionClass.Limit2));
        }

        private double? GetProbableTensileResistance()
        {
            return GetMember().ProbableTensileResistance();
        }

        /// <summary>
        /// Reads mCr, so GetCr must have run first; the post-buckling resistance depends on it too.
        /// </summary>
        private double? GetProbableCompressiveResistance()
        {
            return GetMember().ProbableCompressiveResistance(mCr.Value);
        }

        private double? GetProbablePostbucklingResistance()
        {
            return GetMember().ProbablePostBucklingCompressiveResistance(mCr.Value);
        }

        /// <summary>
        /// Builds a fresh axial calculator using the member's Kr, Kt and Ks, with
        /// ConsiderProbableYieldStress set to true. CCriticalCapacity then picks among the three
        /// capacities. A buckling block that was skipped passes null to Add, since the calculator
        /// is new.
        /// </summary>
        private IIntermediateResult GetCr()
        {
            CAxialCompressionCapacitiesCalculator AxialCompressionCapacitiesCalculator = new CAxialCompressionCapacitiesCalculator(GetMember(), mDesignCode, mResultCalculator);

            AxialCompressionCapacitiesCalculator.Calculate(mForce.PsCompression, GetMember().Kr, GetMember().Kt, GetMember().Ks, true);

            CCriticalCapacity RetCriticalCapacity = new CCriticalCapacity();

            RetCriticalCapacity.Add(AxialCompressionCapacitiesCalculator.FactoredFlexuralBucklingResistancex);
            RetCriticalCapacity.Add(AxialCompressionCapacitiesCalculator.FactoredFlexuralBucklingResistancey);
            RetCriticalCapacity.Add(AxialCompressionCapacitiesCalculator.FactoredFlexuralTorsionalBucklingResistance);

            return RetCriticalCapacity.CriticalCapacity;
        }

        /// <summary>
        /// Either direction being Unbraced is enough; a member can also pass IsMemberInBracedFrame,
        /// and then both result blocks run.
        /// </summary>
        private bool IsMemberInUnbracedFrame()
        {
            return GetMember().FrameTyper == EFrameType.Unbraced || GetMember().FrameTypet == EFrameType.Unbraced;
        }

        private bool IsMemberInBracedFrame()
        {
            return GetMember().FrameTyper == EFrameType.Braced || GetMember().FrameTypet == EFrameType.Braced;
        }

        private void CalculateGeneralParameters()
        {
            mProbableYieldStress = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetProbableYieldStress));

            mMinProbableYieldStress = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetMinProbableYieldStress));
        }

        private void CalculateSeismicResultsForMomentFrames()
        {
            if (IsMemberInUnbracedFrame())
            {
                // Only this branch sets the section class; otherwise the enum keeps its default.
                mMaximumSectionClassForMomentFrame = GetMember().MemberMaximumClass();
                
                mk = mResultCalculator.CalculateIntermediateResult(new DResultFunction(Getk));

                mLcr = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetLcr));

                mMaximumFactoredAxialLoad = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetMaximumFactoredAxialLoad));
            }
        }

        private void CalculateSeismicResultsForBracedFrames()
        { 
            // Inside this block, order matters for mCr, which must be set before the two probable
            // compressive results.
            if (IsMemberInBracedFrame() && GetMember().SeismicDesignCriteria.MemberType == EMemberType.Brace)
            {
                mMaximumWidthToThicknessRatio = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetMaximumWidthToThicknessRatio), true);

                mMaximumSlendernessRatio = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetMaximumSlendernessRatio));

                mMaximumSlendernessRationOfIndividualPart = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetMaximumSlendernessRatioOfIndividualPart), true);

                mSlendernessRationOfIndividualPart = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetSlendernessRatioOfIndividualPart), true);

                mProbableTensileResistance = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetProbableTensileResistance));

                // Not wrapped by the result calculator here; GetCr already returns the chosen
                // capacity as a result.
                mCr = GetCr();

                mProbableCompresiveResistance = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetProbableCompressiveResistance));

                mProbablePostbucklingCompressiveResistance = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetProbablePostbucklingResistance));
            }
        }

        /// <summary>
        /// Adds to the base class's Warnings. The ductility warning needs both an inadequate member
        /// and an unbraced frame. For braced frames the member decides the slenderness warnings,
        /// without the Brace type check.
        /// </summary>
        private void CalculateWarnings()
        {
            if (!GetMember().IsMemberAdequateForSeismicDesign() && IsMemberInUnbracedFrame())
                Warnings.Add(WarningsConstants09.WNG_COLUMNS_LIMITED_DUCTILITY_MUST_BE_I_SHAPED);

            if (IsMemberInBracedFrame())
            {
                if (GetMember().SeismicSlendernessWarningApply())
                    Warnings.Add(WarningsConstants09.WNG_BRACE_SLENDERNESS_EXCEED_MAXIMUM_VALUE);

                if (GetMember().SeismicIndividualPartSlendernessWarningApply())
                    Warnings.Add(WarningsConstants09.WNG_BRACE_INDIVIDUAL_PART_SLENDERNESS_EXCEED_MAXIMUM_VALUE);
            }
        }

        /// <summary>
        /// The base class receives the member and force; the force is also kept here for the
        /// getters.
        /// </summary>
        public CDesignerSeismicDesign09(IDesignCode09 DesignCode, IResultCalculator ResultCalculator, CMember09 Member, IForce Force, IBendingCapacitiesForCombinedForces09 BendingCapacities)
            : base(Member, Force)
        {
            mDesignCode = DesignCode;
            mResultCalculator = ResultCalculator;
            
            mForce = Force;
            mBendingCapacities = BendingCapacities;
        }

        /// <summary>
        /// Writes into slot Index of each result array, so call it after Design.
        /// </summary>
        public override void AssignResults(IMemberDesignResults09 Results, int Index)
        {
            Results.SeismicDesignIntermediateResults.MaximumSectionClassForMomentFrame[Index] = mMaximumSectionClassForMomentFrame;
            Results.SeismicDesignIntermediateResults.ProbableYieldStress[Index] = mProbableYieldStress;
            Results.SeismicDesignIntermediateResults.MinimumProbableYieldStress[Index] = mMinProbableYieldStress;
            Results.SeismicDesignIntermediateResults.k[Index] = mk;
            Results.SeismicDesignIntermediateResults.Lcr[Index] = mLcr;
            Results.SeismicDesignIntermediateResults.MaximumFactoredAxialLoad[Index] = mMaximumFactoredAxialLoad;
            Results.SeismicDesignIntermediateResults.MaximumSlendernessRatio[Index] = mMaximumSlendernessRatio;
            Results.SeismicDesignIntermediateResults.MaximumSlendernessRatioOfIndividualPart[Index] = mMaximumSlendernessRationOfIndividualPart;
            Results.SeismicDesignIntermediateResults.SlendernessRatioOfIndividualPart[Index] = mSlendernessRationOfIndividualPart;
            Results.SeismicDesignIntermediateResults.MaximumWidthToThicknessRatio[Index] = mMaximumWidthToThicknessRatio;
            Results.SeismicDesignIntermediateResults.ProbableTensileResistance[Index] = mProbableTensileResistance;
            Results.SeismicDesignIntermediateResults.Cr[Index] = mCr;
            Results.SeismicDesignIntermediateResults.ProbableCompressiveResistance[Index] = mProbableCompresiveResistance;
            Results.SeismicDesignIntermediateResults.ProbablePostBucklingCompressiveResistance[Index] = mProbablePostbucklingCompressiveResistance;
        }

        /// <summary>
        /// Each frame step checks its own condition, so either may do nothing; warnings run last.
        /// </summary>
        public override void Design()
        {
            CalculateGeneralParameters();

            CalculateSeismicResultsForMomentFrames();

            CalculateSeismicResultsForBracedFrames();

            CalculateWarnings();
        }
    }
}
