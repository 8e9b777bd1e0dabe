/*
 * Design checks for a channel member. It describes the section to CSectionClassifier as two flange
 * outstands and a web, and answers CMember's yield-stress, shear, slenderness, torsion and
 * buckling queries by passing channel dimensions to IDesignCode. Web values mostly use the clear
 * web d - 2 tf, and flange values use the outstand bf - tw. Both flanges share one size tf, so Mo
 * and the restraint length go to the equal-flange formulas.
 */
using SteelDesignLibrary;
using SteelSectionsLibrary;

namespace AS4100_98
{
    // CHANNELS
    internal class CMemberC : CMember
    {
        /// <summary>
        /// Typed as the channel interface so that bf, tf, tw, J, Cw and RttP are readable.
        /// </summary>
        private readonly IDesignCode mDesignCode;
        private readonly ISectionC mSection;

        //------------------------------------
        protected override void AssignSectionInformation(CSectionClassifier Classifier, ASSteelDesignLibrary.IForce Force)
        {
            // Each flange outstand runs bf - tw from the web and is supported on one edge; the web
            // is d - 2 tf, supported on both edges. The last flag is set for flanges when Mt is
            // below MathEx.ZERO and for the web when it is above.
            Classifier.SectionShape = mSection.Shape;
            // top flange
            Classifier.AddSegment(mSection.bf - mSection.tw, mSection.tf, GetMaxThicknessMaterialFy(), EEdgesSupported.One,
                            Force.HorizontalStressDistribution, (Force.Mt < MathExtensions.MathEx.ZERO));
            // bottom flange
            Classifier.AddSegment(mSection.bf - mSection.tw, mSection.tf, 
                            GetMaxThicknessMaterialFy(), EEdgesSupported.One, Force.HorizontalStressDistribution, (Force.Mt < MathExtensions.MathEx.ZERO));
            // web
            Classifier.AddSegment(mSection.d - 2 * mSection.tf, mSection.tw, 
                            GetMaxThicknessMaterialFy(), EEdgesSupported.Both, Force.VerticalStressDistribution, (Force.Mt > MathExtensions.MathEx.ZERO));
        }
        //------------------------------------
        protected override double GetBfo(double WebFy)
        {
            // Passes bf - tw / 2, e.g. bf 75 and tw 6 give 72.
            return mDesignCode.Bfo(mSection.tf, WebFy, mSection.bf - mSection.tw / 2);
        }
        //------------------------------------
        protected override double GetCalculatedktBending(ELocation Location)
        {
            // Top and bottom differ only in restraint arrangement and unbraced length; any other
            // location uses the top values. The final argument is 1 here and 2 for circular hollow
            // sections.
            switch (Location)
            {
                case ELocation.Top:
                        return mDesignCode.kt(RestraintArrangementTop, GetUnbracedLengthBendingTop(), GetClearDepth(), mSection.tf, mSection.tw, 1);
                case ELocation.Bottom:
                        return mDesignCode.kt(RestraintArrangementBottom, GetUnbracedLengthBendingBot(), GetClearDepth(), mSection.tf, mSection.tw, 1);
                default:
                        return mDesignCode.kt(RestraintArrangementTop, GetUnbracedLengthBendingTop(), GetClearDepth(), mSection.tf, mSection.tw, 1);
            }
        }
        //------------------------------------
        public CMemberC(IDesignCode DesignCode, ISectionC Section, ASSteelDesignLibrary.IMaterial Material, double Length) : 
            base (DesignCode, Section, Material, Length)
        {
            mDesignCode = DesignCode;
            mSection = Section;
        }
        //------------------------------------
        public override double? GetWebFy()
        {
            return GetMaterialFy(mSection.tw);
        }
        //------------------------------------
        public override double? GetFlangeFy()
        {
            return (GetMaterialFy(mSection.tf));
        }
        //------------------------------------
        public override double? Vwy(double WebFy)
        {
            // Uses the full depth times tw, e.g. 200 × 6 = 1200.
            return mDesignCode.Vw(WebFy, mSection.d * mSection.tw);
        }
        //------------------------------------
        public override double? VwyBuckling(double WebFy)
        {
            // Uses the clear web, e.g. (200 - 2 × 12) × 6 = 1056, with the yield stress taken from
            // GetMaterialFy(tw) rather than the WebFy argument.
            return mDesignCode.Vw( GetMaterialFy(mSection.tw), (mSection.d - 2 * mSection.tf ) * mSection.tw );
        }
        //------------------------------------
        public override double? Vwx(double FlangeFy)
        {
            // Both flanges count, e.g. 2 × 75 × 12 = 1800.
            return mDesignCode.Vw(FlangeFy, 2 * mSection.bf * mSection.tf);
        }
        //------------------------------------
        public override double? AlphaVStiffenedWeb(double WebFy)
        {
            // Requires SpacingBetweenStiffeners to hold a value.
            return mDesignCode.AlphaVStiffenedWeb(WebFy,mSection.d - 2 * mSection.tf, mSection.tw, SpacingBetweenStiffeners.Value);
        }
        //------------------------------------
        public override double? AlphaVUnstiffenedWeby(double WebFy)
        {
            return mDesignCode.AlphaVUnstiffenedWeb(WebFy, mSection.d - 2 * mSection.tf, mSection.tw);
        }
        //------------------------------------
        public override double? AlphaVUnstiffenedWebx(double FlangeFy)
        {
            // Flange form of the unstiffened factor, with the outstand bf - tw as the panel width.
            return mDesignCode.AlphaVUnstiffenedWeb(FlangeFy, mSection.bf - mSection.tw, mSection.tf);
        }
        //-------------------------------------
        public override double? AlphaD(double WebFy)
        {
            // Requires both the stiffener spacing and a value from AlphaVStiffenedWeb.
            return mDesignCode.AlphaD(mSection.d - 2 * mSection.tf, SpacingBetweenStiffeners.Value,AlphaVStiffenedWeb(WebFy).Value);
        }
        //------------------------------------
        public override double? AlphaF(double WebFy)
        {
            return mDesignCode.AlphaFb(mSection.d - 2 * mSection.tf, mSection.tw, mSection.tf, GetBfo(WebFy));
        }
        //------------------------------------
        public override double ShearBucklingStiffenedWebCheck(double WebFy)
        {
            return mDesignCode.ShearBucklingStiffenedWebCheck(WebFy, mSection.d - 2 * mSection.tf, mSection.tw);
        }
        //-------------------------------------
        public override double? LambdaWpy(double WebFy)
        {
            return mDesignCode.PanelSlenderness(WebFy, mSection.d - 2 * mSection.tf, mSection.tw);
        }
        //-------------------------------------
        public override double? LambdaWpx(double FlangeFy)
        {
            return mDesignCode.PanelSlenderness(FlangeFy, mSection.bf - mSection.tw, mSection.tf);
        }
        //------------------------------------
        public override double Mo(ELocation Location,double LeBending)
        {
            // Location is not used; the equal-flange formula takes E, G, J, IttP, Cw and the
            // effective length.
            return mDesignCode.MoEqualFlangesSection(GetMaterialE(), GetMaterialG(), mSection.J, mSection.IttP, mSection.Cw, LeBending);
        }
        //------------------------------------
        public override double FullLateralRestraintLengthLimit(ELocation Location,double Fy, double Zex, double BetamForRestraintLength)
        {
            // Location and Zex are not used; only Fy, RttP and the moment factor are passed.
            return mDesignCode.FullLateralRestraintLengthEqualFlangesChannel(Fy, mSection.RttP, BetamForRestraintLength);
        }
        //-------------------------------------
        public override double Alphab(double kf)
        {
            // Passes tf with the shape and the residual stress category.
            return mDesignCode.Alphab(kf, mSection.Shape,mSection.tf, ResidualStressCategory);
        }
    }
}
