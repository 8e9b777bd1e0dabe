/*
 * Design checks for a circular hollow section. The wall goes to the classifier as one segment of
 * width D and thickness t, and shear, torsion and bending queries use IDesignCode's hollow-section
 * formulas. Plate web and flange factors return 0, and both panel-slenderness applicability flags
 * return false, since the section has no separate web or flanges. Web and flange yield stress are
 * the same value, GetMaxThicknessMaterialFy().
 */
using SteelDesignLibrary;
using System;
using SteelSectionsLibrary;

namespace AS4100_98

{
    // CIRCULAR HOLLOW SECTIONS
    internal class CMemberCircHollow : CMember
    {
        /// <summary>
        /// Typed as the circular hollow interface so that D, t, J and RttP are readable.
        /// </summary>
        private readonly IDesignCode mDesignCode;
        private readonly ISectionCH mSection;
        //-------------------------------------
        protected override double GetZeSlenderSection(double Z,double Lambdas, double Lambdasy, ASSteelDesignLibrary.EStressDistribution StressDistribution)
        {
            // Uses the circular slender-section formula; the stress distribution argument is not
            // used.
            return mDesignCode.ZeSlenderCircularHollowSection(Z, Lambdas, Lambdasy);
        }
        //-------------------------------------
        protected override double GetBfo(double WebFy)
        {
            // Only the wall thickness and the yield stress are passed.
            return mDesignCode.Bfo(mSection.t, WebFy);
        }
        //-------------------------------------
        protected override double GetCalculatedktBending(ELocation Location)
        {
            // t is passed for both thickness arguments and the final argument is 2; any location
            // other than Bottom uses the top restraint and length.
            switch (Location)
            {
                case ELocation.Top:
                    return mDesignCode.kt(RestraintArrangementTop, GetUnbracedLengthBendingTop(), GetClearDepth(), mSection.t, mSection.t, 2);
                case ELocation.Bottom:
                    return mDesignCode.kt(RestraintArrangementBottom, GetUnbracedLengthBendingBot(), GetClearDepth(), mSection.t, mSection.t, 2);
                default:
                    return mDesignCode.kt(RestraintArrangementTop, GetUnbracedLengthBendingTop(), GetClearDepth(), mSection.t, mSection.t, 2);
            }
        }
        //-------------------------------------
        protected override void AssignSectionInformation(CSectionClassifier Classifier, ASSteelDesignLibrary.IForce Force)
        {
            Classifier.SectionShape = mSection.Shape;
            // One segment covers the whole wall: width D, thickness t, both edges supported and
            // the flag false.
            Classifier.AddSegment(mSection.D, mSection.t, GetMaxThicknessMaterialFy(), EEdgesSupported.Both, Force.HorizontalStressDistribution, false);
        }
        //-------------------------------------
        public CMemberCircHollow(IDesignCode DesignCode, ISectionCH Section, ASSteelDesignLibrary.IMaterial Material, double Length) : 
                base(DesignCode, Section, Material, Length)
        {
            mDesignCode = DesignCode;
            mSection = Section;
        }
        //------------------------------------
        public override double? GetWebFy()
        {
            return GetMaxThicknessMaterialFy();
        }
        //------------------------------------
        public override double? GetFlangeFy()
        {
            return GetMaxThicknessMaterialFy();
        }
        //------------------------------------
        public override double? Vwy(double WebFy)
        {
            // Radius D / 2 and t go to the circular shear formula; Vwx below is identical, so both
            // directions give the same capacity.
            return mDesignCode.VwCirculaHollowSection(WebFy, mSection.D / 2, mSection.t);
        }
        //------------------------------------
        public override double? Vwx(double FlangeFy)
        {
            return mDesignCode.VwCirculaHollowSection(FlangeFy, mSection.D / 2, mSection.t);
        }
        //------------------------------------
        public override double? AlphaVStiffenedWeb(double WebFy)
        {
            // These plate factors all return 0, and the two applicability methods below return
            // false for the slenderness values.
            return 0;
        }
        //-------------------------------------
        public override double? AlphaVUnstiffenedWeby(double WebFy)
        {
            return 0;
        }
        //-------------------------------------
        public override double? AlphaVUnstiffenedWebx(double FlangeFy)
        {
            return 0;
        }
        //-------------------------------------
        public override double? AlphaD(double WebFy)
        {
            return 0;
        }
        //------------------------------------
        public override double? AlphaF(double WebFy)
        {
            return 0;
        }
        //------------------------------------
        public override double ShearBucklingStiffenedWebCheck(double WebFy)
        {
            return 0;
        }
        //-------------------------------------
        public override double? LambdaWpy(double WebFy)
        {
            return 0;
        }
        //-------------------------------------
        public override double? LambdaWpx(double FlangeFy)
        {
            return 0;
        }
        //------------------------------------
        public override bool IsLambdaWpyApplicable()
        {
            return false;
        }
        //------------------------------------
        public override bool IsLambdaWpxApplicable()
        {
            return false;
        }
        //------------------------------------
        // Section 5.3.1a.
        public override double Mo(ELocation Location,double LeBending)
        {
            // This formula takes no warping constant, and Location is not used.
            return mDesignCode.MoHollowSection(GetMaterialE(), GetMaterialG(), mSection.J, mSection.IttP, LeBending);
        }
        //------------------------------------
        public override double FullLateralRestraintLengthLimit(ELocation Location,double Fy, double Zex, double BetamForRestraintLength)
        {
            // Uses the rectangular hollow formula with D passed for both dimensions.
            return mDesignCode.FullLateralRestraintLengthRectHollowSection(Fy, mSection.RttP, BetamForRestraintLength, mSection.D, mSection.D);
        }
        //-------------------------------------
        public override double Alphab(double kf)
        {
            // Passes 0 as the thickness argument.
            return mDesignCode.Alphab(kf, mSection.Shape, 0 , ResidualStressCategory);
        }
        //-------------------------------------
        // as laid out in clause 6.1.2, there is no need to use Ao here
        public override double EffectiveArea()
        {
            // Returns the smaller of the gross area and ReductionArea(), e.g. 2000 and 1800 give
            // 1800.
            return Math.Min(GetSectionArea(), ReductionArea());
        }
    }
}
