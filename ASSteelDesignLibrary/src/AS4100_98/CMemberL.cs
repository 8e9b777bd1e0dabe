/*
 * Supplies angle-section geometry (leg lengths d and b, one thickness t) to the shared CMember
 * checks and IDesignCode formulas. Both the web and the flange roles use t, and each leg is given
 * to the classifier as one plate whose edge support and skipping depend on the signs of Mt and Mr.
 * Several stiffened-web results are fixed at 0 instead of calling the design code.
 */
using SteelSectionsLibrary;
using ASSteelDesignLibrary;
using MathExtensions;

namespace AS4100_98
{
    internal class CMemberL : CMember
    {
        private readonly IDesignCode mDesignCode;
        private readonly ISectionL mSection;

        /// <summary>
        /// Both stress ratios are the constant 1.2 for any angle size.
        /// </summary>
        protected override double GetStressRatiox() { return 1.2; }

        protected override double GetStressRatioy() { return 1.2; }

        /// <summary>
        /// Passes t with the leg length d - t, and no fourth value.
        /// </summary>
        protected override double GetBfo(double WebFy)
        {
            return mDesignCode.Bfo(mSection.t, WebFy, mSection.d - mSection.t, null);
        }

        /// <summary>
        /// Same top and bottom choice as the other members, with t passed for both plate
        /// thicknesses.
        /// </summary>
        protected override double GetCalculatedktBending(ELocation Location)
        {
            switch (Location)
            {
                case ELocation.Top:
                    return mDesignCode.kt(RestraintArrangementTop, GetUnbracedLengthBendingTop(),
                        GetClearDepth(), mSection.t, mSection.t, 1);
                case ELocation.Bottom:
                    return mDesignCode.kt(RestraintArrangementBottom, GetUnbracedLengthBendingBot(),
                        GetClearDepth(), mSection.t, mSection.t, 1);
                default:
                    return mDesignCode.kt(RestraintArrangementTop, GetUnbracedLengthBendingTop(),
                        GetClearDepth(), mSection.t, mSection.t, 1);
            }
        }

        protected override void AssignSectionInformation(CSectionClassifier Classifier, IForce Force)
        {
            Classifier.SectionShape = mSection.Shape;
            // The leg is d - t, so d = 100 and t = 8 give 92. Mt below -MathEx.ZERO makes both
            // legs one-edge supported, and otherwise both edges are supported. This leg always
            // takes a stress gradient and is skipped when Mr is above MathEx.ZERO.
            Classifier.AddSegment(mSection.d - mSection.t, mSection.t, 
                GetMaxThicknessMaterialFy(), 
                Force.Mt < -MathEx.ZERO ? EEdgesSupported.One : EEdgesSupported.Both,
                EStressDistribution.Gradient,
                Force.Mr > MathEx.ZERO);
            // This leg takes a gradient only when the legs differ in length and Mt is zero, and
            // otherwise a uniform stress. It is skipped when Mr is below -MathEx.ZERO, so a
            // clearly nonzero Mr skips exactly one leg and an Mr near zero skips neither.
            Classifier.AddSegment(mSection.b - mSection.t, mSection.t, 
                GetMaxThicknessMaterialFy(), 
                Force.Mt < -MathEx.ZERO ? EEdgesSupported.One : EEdgesSupported.Both,
                !mSection.d.IsEqual (mSection.b) && Force.Mt.IsZero() ? 
                EStressDistribution.Gradient : EStressDistribution.Uniform ,
                Force.Mr < -MathEx.ZERO);
        }

        public CMemberL(IDesignCode DesignCode, ISectionL Section, IMaterial Material, double Length)
            : base(DesignCode, Section, Material, Length)
        {
            mDesignCode = DesignCode;
            mSection = Section;
        }

        public override double? GetWebFy()
        {
            return GetMaterialFy(mSection.t);
        }

        public override double? GetFlangeFy()
        {
            return GetMaterialFy(mSection.t);
        }

        /// <summary>
        /// Shear areas use the whole leg times t, while the panel slenderness methods use the clear
        /// length d - t or b - t.
        /// </summary>
        public override double? Vwy(double FyWeb)
        {
            return mDesignCode.Vw(FyWeb, mSection.d * mSection.t);
        }

        public override double? Vwx(double FlangeFy)
        {
            return mDesignCode.Vw(FlangeFy, mSection.b * mSection.t);
        }

        /// <summary>
        /// Fixed at 0, as are AlphaD, AlphaF and ShearBucklingStiffenedWebCheck below.
        /// </summary>
        public override double? AlphaVStiffenedWeb(double WebFy)
        {
            return 0;
        }

        public override double? AlphaVUnstiffenedWeby(double WebFy)
        {
            return mDesignCode.AlphaVUnstiffenedWeb(WebFy, mSection.d - mSection.t, mSection.t);
        }

        public override double? AlphaVUnstiffenedWebx(double FlangeFy)
        {
            return mDesignCode.AlphaVUnstiffenedWeb(FlangeFy, mSection.b - mSection.t, mSection.t);
        }

        public override double? AlphaD(double WebFy)
        {
            return 0;
        }

        public override double? AlphaF(double WebFy)
        {
            return 0;
        }

        public override double ShearBucklingStiffenedWebCheck(double WebFy)
        {
            return 0;
        }

        public override double? LambdaWpy(double WebFy)
        {
            return mDesignCode.PanelSlenderness(WebFy, mSection.d - mSection.t, mSection.t);
        }

        public override double? LambdaWpx(double FlangeFy)
        {
            return mDesignCode.PanelSlenderness(FlangeFy, mSection.b - mSection.t, mSection.t);
        }

        public override double Mo(ELocation Location, double LeBending)
        {
            return mDesignCode.MoAngleSection(GetMaterialE(), GetMaterialG(), mSection.J, mSection.IttP, LeBending);
        }

        public override double FullLateralRestraintLengthLimit(ELocation Location, double Fy, double Zex, double BetamForRestraintLength)
        {
            return mDesignCode.FullLateralRestraintLengthAngleSection(Fy, mSection.t, BetamForRestraintLength, mSection.b, mSection.d);
        }

        /// <summary>
        /// Passes 0 in the thickness position.
        /// </summary>
        public override double Alphab(double kf)
        {
            return mDesignCode.Alphab(kf,mSection.Shape, 0, ResidualStressCategory);
        }
    }
}
