/*
 * Supplies I-section geometry (depth d, flange width bf, thicknesses tf and tw) to the shared
 * CMember checks and to IDesignCode formulas. Each override picks the plate dimension its formula
 * needs, such as the clear web depth d - 2tf or the flange outstand (bf - tw)/2, and passes it to
 * the design code object stored at construction. AssignSectionInformation gives a
 * CSectionClassifier one web plate and four flange outstands. Several capacity methods branch on
 * the resulting slenderness classification and use the compact equal-flange formulas only for a
 * Compact section.
 */
using System;
using ASSteelDesignLibrary;
using MathExtensions;
using SteelSectionsLibrary;
namespace AS4100_98
{
    internal class CMemberI : CMember
    {
        private readonly IDesignCode mDesignCode;
        private readonly ISectionI mSection;
        /// <summary>
        /// Uses the full depth d rather than the clear web depth, so d = 300 and tw = 8 give 2400.
        /// </summary>
        protected override double GetSectionAwt()
        {
            return mSection.d * mSection.tw;
        }
        protected override void AssignSectionInformation(CSectionClassifier Classifier,
                                                         IForce Force)
        {
            Classifier.SectionShape = mSection.Shape;
            // The web is the clear depth between the flanges and is supported on both edges. It is
            // left out of the critical classification whenever the Mt force component is nonzero.
            // Every segment uses the yield stress of the thickest plate.
            Classifier.AddSegment(mSection.d - 2.0 * mSection.tf, mSection.tw,
                GetMaxThicknessMaterialFy(), EEdgesSupported.Both, Force.
                VerticalStressDistribution, !Force.Mt.IsZero());
            // Each outstand spans (bf - tw)/2, so bf = 200 and tw = 10 give 95. It is supported on
            // one edge and never left out. Repeating it does not change the largest ratio the
            // classifier picks, but each copy adds to ReductionArea.
            Classifier.AddSegment((mSection.bf - mSection.tw) / 2.0, mSection.tf, GetMaxThicknessMaterialFy(),
                EEdgesSupported.One, Force.HorizontalStressDistribution, false);
            Classifier.AddSegment((mSection.bf - mSection.tw) / 2.0, mSection.tf, GetMaxThicknessMaterialFy(),
                EEdgesSupported.One, Force.HorizontalStressDistribution, false);
            Classifier.AddSegment((mSection.bf - mSection.tw) / 2.0, mSection.tf, GetMaxThicknessMaterialFy(),
                EEdgesSupported.One, Force.HorizontalStressDistribution, false);
            Classifier.AddSegment((mSection.bf - mSection.tw) / 2.0, mSection.tf, GetMaxThicknessMaterialFy(),
                EEdgesSupported.One, Force.HorizontalStressDistribution, false);
        }
        /// <summary>
        /// Passes half the flange width with tf and leaves the fourth argument null, whereas the
        /// box member supplies a clear flange width.
        /// </summary>
        protected override double GetBfo(double WebFy)
        {
            return mDesignCode.Bfo(mSection.tf, WebFy, mSection.bf / 2.0, null);
        }
        /// <summary>
        /// Top and Bottom select the matching restraint arrangement and unbraced length, and any
        /// other location falls back to the top values. The last argument is 1 here and 2 in the
        /// box member.
        /// </summary>
        protected override double GetCalculatedktBending(ELocation Location)
        {
            switch (Location)
            {
                case ELocation.Top:
                    return mDesignCode.kt(RestraintArrangementTop, GetUnbracedLengthBendingTop(),
                        GetClearDepth(), mSection.tf, mSection.tw, 1);
                case ELocation.Bottom:
                    return mDesignCode.kt(RestraintArrangementBottom, GetUnbracedLengthBendingBot(),
                        GetClearDepth(), mSection.tf, mSection.tw, 1);
                default:
                    return mDesignCode.kt(RestraintArrangementTop, GetUnbracedLengthBendingTop(),
                        GetClearDepth(), mSection.tf, mSection.tw, 1);
            }
        }
        public CMemberI(IDesignCode DesignCode, ISectionI Section, IMaterial Material, double Length)
            : base(DesignCode, Section, Material, Length)
        {
            mDesignCode = DesignCode;
            mSection = Section;
        }
        /// <summary>
        /// Yield stress is looked up by plate thickness, so the web and flange values can differ.
        /// </summary>
        public override double? GetWebFy()
        {
            return GetMaterialFy(mSection.tw);
        }
        public override double? GetFlangeFy()
        {
            return GetMaterialFy(mSection.tf);
        }
        /// <summary>
        /// Gross web area d tw. VwyBuckling below uses the clear depth instead, so d = 300 and tf =
        /// 12 give 276 tw.
        /// </summary>
        public override double? Vwy(double WebFy)
        {
            return mDesignCode.Vw(WebFy, mSection.d * mSection.tw);
        }
        public override double? VwyBuckling(double WebFy)
        {
            return mDesignCode.Vw(WebFy, (mSection.d - 2.0 * mSection.tf) * mSection.tw);
        }
        /// <summary>
        /// Counts both flanges, hence 2 bf tf.
        /// </summary>
        public override double? Vwx(double FlangeFy)
        {
            return mDesignCode.Vw(FlangeFy, 2.0 * mSection.bf * mSection.tf);
        }
        /// <summary>
        /// Reads SpacingBetweenStiffeners.Value, so a stiffener spacing must be set before this or
        /// AlphaD is called.
        /// </summary>
        public override double? AlphaVStiffenedWeb(double WebFy)
        {
            return mDesignCode.AlphaVStiffenedWeb(WebFy, mSection.d - 2.0 * mSection.tf, mSection.tw, SpacingBetweenStiffeners.Value);
        }
        public override double? AlphaVUnstiffenedWeby(double WebFy)
        {
            return mDesignCode.AlphaVUnstiffenedWeb(WebFy, mSection.d - 2.0 * mSection.tf, mSection.tw);
        }
        public override double? AlphaVUnstiffenedWebx(double FlangeFy)
        {
            return mDesignCode.AlphaVUnstiffenedWeb(FlangeFy, mSection.bf, mSection.tf);
        }
        /// <summary>
        /// The cast to double throws InvalidOperationException if AlphaVStiffenedWeb returns null.
        /// </summary>
        public override double? AlphaD(double WebFy)
        {
            return mDesignCode.AlphaD(mSection.d - 2.0 * mSection.tf, SpacingBetweenStiffeners.Value, (double)AlphaVStiffenedWeb(WebFy));
        }
        /// <summary>
        /// The bfo term comes from GetBfo(WebFy), so it is driven by the web yield stress passed
        /// in.
        /// </summary>
        public override double? AlphaF(double WebFy)
        {
            return mDesignCode.AlphaFb(mSection.d - 2.0 * mSection.tf, mSection.tw, mSection.tf, GetBfo(WebFy));
        }
        public override double ShearBucklingStiffenedWebCheck(double WebFy)
        {
            return mDesignCode.ShearBucklingStiffenedWebCheck(WebFy, mSection.d - 2.0 * mSection.tf, mSection.tw);
        }
        public override double? LambdaWpy(double WebFy)
        {
            return mDesignCode.PanelSlenderness(WebFy, mSection.d - 2.0 * mSection.tf, mSection.tw);
        }
        /// <summary>
        /// Uses the same outstand width (bf - tw)/2 over tf that AssignSectionInformation gives the
        /// classifier.
        /// </summary>
        public override double? LambdaWpx(double FlangeFy)
        {
            return mDesignCode.PanelSlenderness(FlangeFy, (mSection.bf - mSection.tw) / 2.0, mSection.tf);
        }
        /// <summary>
        /// Location and Ze are not read. The limit depends only on Fy, the section's RttP and
        /// BetamForRestraintLength.
        /// </summary>
        public override double FullLateralRestraintLengthLimit(ELocation Location, double Fy, double Ze, double BetamForRestraintLength)
        {
            return mDesignCode.FullLateralRestraintLengthEqualFlangesSection(Fy, mSection.RttP, BetamForRestraintLength);
        }
        /// <summary>
        /// Location is not read, so top and bottom give the same value for a given LeBending.
        /// </summary>
        public override double Mo(ELocation Location, double LeBending)
        {
            return mDesignCode.MoEqualFlangesSection(GetMaterialE(), GetMaterialG(), mSection.J, mSection.IttP, mSection.Cw, LeBending);
        }
        public override double Alphab(double kf)
        {
            return mDesignCode.Alphab(kf, mSection.Shape, mSection.tf, ResidualStressCategory);
        }
        /// <summary>
        /// Only Compact uses the formula that takes kf, Lambda and Lambdaey. NonCompact and Slender
        /// go to the general PhiMrx, which ignores those three values.
        /// </summary>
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
                    return mDesignCode.PhiMryCompactEqualFlangesSection(Msy, N, PhiNs);
                default:
                    return mDesignCode.PhiMry(Msy, N, PhiNs);
            }
        }
        /// <summary>
        /// Compact uses the PhiMrx, PhiMry and Gamma interaction, while other classes use N, PhiNs,
        /// PhiMsx and PhiMsy, so callers must supply both sets.
        /// </summary>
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
        /// <summary>
        /// Applies only to a compact section without transverse load. It uses Mbxo rather than Mbx
        /// and caps the result at PhiMrx, so PhiMrx = 300 and a code result of 320 give 300. A null
        /// result stays null, and every other case goes to the base implementation.
        /// </summary>
        public override double? PhiMoxCompression(double Mbx, double N, double PhiNc, double Alphabc, double PhiNoz, double Mbxo, 
                                                  ESlendernessClassification Classification, double PhiMrx,
                                                  ETransverseLoad TransverseLoad)
        {
            if (Classification == ESlendernessClassification.Compact && TransverseLoad == ETransverseLoad.WithoutTransverseLoad)
            {
                double? Result = mDesignCode.PhiMoxCompressionCompactEqualFlanges(Mbxo, N, PhiNc, Alphabc, PhiNoz);
                if (Result.HasValue)
                    return Math.Min(PhiMrx, Result.Value);
                return null;
            }
            return base.PhiMoxCompression(Mbx, N, PhiNc, Alphabc, PhiNoz, Mbxo, Classification, PhiMrx, TransverseLoad);
        }
    }
}
