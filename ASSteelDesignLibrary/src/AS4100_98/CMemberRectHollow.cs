/*
 * Supplies rectangular hollow section geometry (outer height H, width B, wall thicknesses tw and
 * tf) to the CMember checks and IDesignCode formulas. Plate widths are clear lengths between
 * walls: H - 2tf for the webs and B - 2tw for the flanges. Shear areas and the classifier count
 * both walls of each pair. Compact sections use the equal-flange or rectangular-hollow formulas
 * and other classes use the general ones. PhiMoxCompression is left to the base class.
 */
using ASSteelDesignLibrary;
using MathExtensions;
using SteelSectionsLibrary;

namespace AS4100_98
{
    internal class CMemberRectHollow : CMember
    {
        private readonly IDesignCode mDesignCode;
        private readonly ISectionBox mSection;

        /// <summary>
        /// For H = 200 and B = 100 this gives 1.5 × 500 / 700 ≈ 1.07. A square tube gives 1.5 × 3/4
        /// = 1.125 whatever its size. GetStressRatioy is the same formula with H and B swapped.
        /// </summary>
        protected override double GetStressRatiox()
        {
            return 1.5 * ((2 * mSection.H + mSection.B) / (3 * mSection.H + mSection.B));
        }

        protected override double GetStressRatioy()
        {
            return 1.5 * ((2 * mSection.B + mSection.H) / (3 * mSection.B + mSection.H));
        }

        /// <summary>
        /// Adds two flange plates and two web plates, all supported on both edges and none skipped.
        /// For B = 100 and tw = 5 each flange plate is 90 wide. All four use the yield stress of
        /// the thickest plate.
        /// </summary>
        protected override void AssignSectionInformation(CSectionClassifier Classifier, IForce Force)
        {
            Classifier.SectionShape = mSection.Shape;
            Classifier.AddSegment(mSection.B - 2 * mSection.tw, mSection.tf,
                GetMaxThicknessMaterialFy(), EEdgesSupported.Both, Force.HorizontalStressDistribution, false);
            Classifier.AddSegment(mSection.B - 2 * mSection.tw, mSection.tf,
                GetMaxThicknessMaterialFy(), EEdgesSupported.Both, Force.HorizontalStressDistribution, false);
            Classifier.AddSegment(mSection.H - 2 * mSection.tf, mSection.tw,
                GetMaxThicknessMaterialFy(), EEdgesSupported.Both, Force.VerticalStressDistribution, false);
            Classifier.AddSegment(mSection.H - 2 * mSection.tf, mSection.tw,
                GetMaxThicknessMaterialFy(), EEdgesSupported.Both, Force.VerticalStressDistribution, false);
        }

        protected override double GetBfo(double WebFy)
        {
            return mDesignCode.Bfo(mSection.tf, WebFy, (mSection.H - 2 * mSection.tf) / 2, mSection.B - 2 * mSection.tw);
        }

        public CMemberRectHollow(IDesignCode DesignCode, ISectionBox Section, IMaterial Material, double Length)
            : base(DesignCode, Section, Material, Length)
        {
            mDesignCode = DesignCode;
            mSection = Section;
        }

        public override double? GetWebFy()
        {
            return GetMaterialFy(mSection.tw);
        }

        public override double? GetFlangeFy()
        {
            return GetMaterialFy(mSection.tf);
        }

        /// <summary>
        /// Both webs count, so H = 200, tf = 6 and tw = 6 give 2 × 188 × 6 = 2256.
        /// </summary>
        public override double? Vwy(double FyWeb)
        {
            return mDesignCode.Vw(FyWeb, 2 * (mSection.H - 2 * mSection.tf) * mSection.tw);
        }

        /// <summary>
        /// Yield stress comes from GetMaterialFy(tf), and the FlangeFy argument is not read. The
        /// area is both flanges' clear width times tf.
        /// </summary>
        public override double? Vwx(double FlangeFy)
        {
            return mDesignCode.Vw(GetMaterialFy(mSection.tf), 2 * (mSection.B - 2 * mSection.tw) * mSection.tf);
        }

        /// <summary>
        /// Fixed at 0 like AlphaD and AlphaF, yet ShearBucklingStiffenedWebCheck below still calls
        /// the design code with the clear web depth.
        /// </summary>
        public override double? AlphaVStiffenedWeb(double WebFy)
        {
            return 0;
        }

        public override double? AlphaVUnstiffenedWeby(double WebFy)
        {
            return mDesignCode.AlphaVUnstiffenedWeb(WebFy, mSection.H - 2 * mSection.tf, mSection.tw);
        }

        public override double? AlphaVUnstiffenedWebx(double FlangeFy)
        {
            return mDesignCode.AlphaVUnstiffenedWeb(FlangeFy, mSection.B - 2 * mSection.tw, mSection.tf);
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
            return mDesignCode.ShearBucklingStiffenedWebCheck(WebFy, (mSection.H - 2 * mSection.tf), mSection.tw);
        }

        public override double? LambdaWpy(double WebFy)
        {
            return mDesignCode.PanelSlenderness(WebFy, (mSection.H - 2 * mSection.tf), mSection.tw);
        }

        public override double? LambdaWpx(double FlangeFy)
        {
            // The clear flange width is divided by the flange thickness tf.
            return mDesignCode.PanelSlenderness(FlangeFy, mSection.B - 2 * mSection.tw, mSection.tf);
        }

        protected override double GetCalculatedktBending(ELocation Location)
        {
            switch (Location)
            {
                case ELocation.Top:
                    return mDesignCode.kt(RestraintArrangementTop, GetUnbracedLengthBendingTop(), 
                        GetClearDepth(), mSection.tf, mSection.tw, 2);
                case ELocation.Bottom:
                    return mDesignCode.kt(RestraintArrangementBottom, GetUnbracedLengthBendingBot(),
                        GetClearDepth(), mSection.tf, mSection.tw, 2);
                default:
                    return mDesignCode.kt(RestraintArrangementTop, GetUnbracedLengthBendingTop(),
                        GetClearDepth(), mSection.tf, mSection.tw, 2);
            }
        }

        public override double Mo(ELocation Location, double LeBending)
        {
            return mDesignCode.MoHollowSection(GetMaterialE(), GetMaterialG(), mSection.J, mSection.IttP, LeBending);
        }

        /// <summary>
        /// Uses RttP together with B and H; Location and Zex are not read.
        /// </summary>
        public override double FullLateralRestraintLengthLimit(ELocation Location, double Fy, double Zex, double BetamForRestraintLength)
        {
            return mDesignCode.FullLateralRestraintLengthRectHollowSection(Fy, mSection.RttP, BetamForRestraintLength, mSection.B, mSection.H);
        }

        public override double Alphab(double kf)
        {
            return mDesignCode.Alphab(kf, mSection.Shape, mSection.tf, ResidualStressCategory);
        }

        public override double? PhiMrx(double Msx, double N, double PhiNs, ESlendernessClassification Classification, double kf,
                                       double Lambda, double Lambdaey)
        {
            switch (Classification)
            {
                case ESlendernessClassification.Compact:
                    return mDesignCode.PhiMrxCompactEqualFlangesAndRectHollowSection(Msx, N, PhiNs, kf, Lambda, Lambdaey);
                default:
                    return mDesignCode.PhiMrx(Msx, N, PhiNs);
            }
        }

        public override double? PhiMry(double Msy, double N, double PhiNs, ESlendernessClassification Classification)
        {
            switch (Classification)
            {
                case ESlendernessClassification.Compact:
                    return mDesignCode.PhiMryCompactRectangularHollowSection(Msy, N, PhiNs);
                default:
                    return mDesignCode.PhiMry(Msy, N, PhiNs);
            }
        }

        public override double BiaxialBendingSection(double Mx, double PhiMrx, double My, double PhiMry,
                                                     double N, double PhiNs, double Gamma, double PhiMsx, double PhiMsy,
                                                     ESlendernessClassification Classification)
        {
            switch (Classification)
            {
                case ESlendernessClassification.Compact:
                    return mDesignCode.BiaxialBendingCompactEqualFlangesAndRectHollowSection(Mx, PhiMrx, My, PhiMry, Gamma);
                default:
                    return mDesignCode.BiaxialBendingSection(N, PhiNs, Mx, PhiMsx, My, PhiMsy);
            }
        }

        public override double? PhiMiCompression(double Ms, double N, double PhiNc, double Betam, ESlendernessClassification Classification)
        {
            switch (Classification)
            {
                case ESlendernessClassification.Compact:
                    return mDesignCode.PhiMiCompressionCompactEqualFlangesAndRectHollowSection(Ms, N, PhiNc, Betam);
                default:
                    return mDesignCode.PhiMiCompression(Ms, N, PhiNc);
            }
        }
    }
}
