using ASSteelDesignLibrary;
using MathExtensions;
using SteelSectionsLibrary;
using System;

namespace AS4100_98
{
    class CMemberBuiltUpI : CMember
    {
        private readonly IDesignCode mDesignCode;
        private readonly ISectionBuiltUpI mSection;
        /// <summary>
        /// Distance between flange centroids. For d 500, tfTop 20 and tfBot 16 this gives 500 − 18
        /// = 482.
        /// </summary>
        private double Getdf() { return mSection.d - (mSection.tfBot + mSection.tfTop) / 2.0; }
        /// <summary>
        /// Lateral second moment of the chosen flange, tf·bf³/12. For tf 20 and bf 200 this is
        /// about 13.33e6. Locations other than Top and Bottom return 0.
        /// </summary>
        private double GetCompressionFlangeInertia(ELocation Location)
        {
            switch (Location)
            {
                case ELocation.Top: return mSection.tfTop * Math.Pow(mSection.bfTop, 3.0) / 12.0;
                case ELocation.Bottom: return mSection.tfBot * Math.Pow(mSection.bfBot, 3.0) / 12.0;
                default: return 0.0;
            }
        }
        /// <summary>
        /// Uses the thinner flange and half the narrower flange width.
        /// </summary>
        protected override double GetBfo(double WebFy) { return mDesignCode.Bfo(Math.Min(mSection.tfBot, mSection.tfTop), WebFy, Math.Min(mSection.bfBot, mSection.bfTop) / 2.0); }
        /// <summary>
        /// Uses the full depth d times the web thickness, so the flange depth is included.
        /// </summary>
        protected override double GetSectionAwt() { return mSection.d * mSection.tw; }
        /// <summary>
        /// Compares widths and thicknesses with MathEx.IsEqual, so near-equal flanges count as
        /// equal.
        /// </summary>
        private bool HasSectionEqualFlanges() { return MathEx.IsEqual(mSection.bfTop, mSection.bfBot) && MathEx.IsEqual(mSection.tfTop, mSection.tfBot); }


        /// <summary>
        /// Adds the web first: its clear depth is Depth minus both flanges, it is supported on both
        /// edges, and it is flagged when the torsion Mt is non-zero. It then adds two bottom and
        /// two top flange outstands of (bf − tw)/2, each supported on one edge; for example bf 200
        /// and tw 10 give 95. Every plate uses the thickest plate's yield stress.
        /// </summary>
        protected void AssignSectionInformationForBuiltUpI(CSectionClassifier Classifier, ASSteelDesignLibrary.IForce Force, double Depth)
        {
            Classifier.SectionShape = mSection.Shape;
            Classifier.AddSegment(Depth - mSection.tfTop - mSection.tfBot, mSection.tw, GetMaxThicknessMaterialFy(), EEdgesSupported.Both, Force.VerticalStressDistribution, MathEx.IsZero(Force.Mt) == false);
            Classifier.AddSegment((mSection.bfBot - mSection.tw) / 2.0, mSection.tfBot, GetMaxThicknessMaterialFy(), EEdgesSupported.One, Force.HorizontalStressDistribution, false);
            Classifier.AddSegment((mSection.bfBot - mSection.tw) / 2.0, mSection.tfBot, GetMaxThicknessMaterialFy(), EEdgesSupported.One, Force.HorizontalStressDistribution, false);
            Classifier.AddSegment((mSection.bfTop - mSection.tw) / 2.0, mSection.tfTop, GetMaxThicknessMaterialFy(), EEdgesSupported.One, Force.HorizontalStressDistribution, false);
            Classifier.AddSegment((mSection.bfTop - mSection.tw) / 2.0, mSection.tfTop, GetMaxThicknessMaterialFy(), EEdgesSupported.One, Force.HorizontalStressDistribution, false);
        }

        protected override void AssignSectionInformation(CSectionClassifier Classifier, ASSteelDesignLibrary.IForce Force)
        {
            AssignSectionInformationForBuiltUpI(Classifier, Force, mSection.d);
        }

        /// <summary>
        /// kt is calculated from the clear depth together with the thickness of the flange at that
        /// location and the web thickness.
        /// </summary>
        protected override double GetCalculatedktBending(ELocation Location)
        {
            switch (Location)
            {
                case ELocation.Top: return mDesignCode.kt(RestraintArrangementTop, GetUnbracedLengthBendingTop(), GetClearDepth(), mSection.tfTop, mSection.tw, 1);
                case ELocation.Bottom: return mDesignCode.kt(RestraintArrangementBottom, GetUnbracedLengthBendingBot(), GetClearDepth(), mSection.tfBot, mSection.tw, 1);
                default: return mDesignCode.kt(RestraintArrangementTop, GetUnbracedLengthBendingTop(), GetClearDepth(), mSection.tfTop, mSection.tw, 1);
            }
        }
        public CMemberBuiltUpI(IDesignCode DesignCode, ISectionBuiltUpI Section, ASSteelDesignLibrary.IMaterial Material, double Length) : base(DesignCode, Section, Material, Length)
        {
            mDesignCode = DesignCode;
            mSection = Section;
        }


        /// <summary>
        /// Equal flanges use the symmetric formula. Otherwise the formula also needs df and the
        /// lateral inertia of the flange at Location.
        /// </summary>
        public override double Mo(ELocation Location, double LeBending)
        {
            if (HasSectionEqualFlanges()) return mDesignCode.MoEqualFlangesSection(GetMaterialE(), GetMaterialG(), mSection.J, mSection.IttP, mSection.Cw, LeBending);
            else return mDesignCode.MoUnEqualFlangesSection(GetMaterialE(), GetMaterialG(), mSection.J, mSection.IttP, mSection.Cw, GetDistanceBetweenFlangeCentroids(), GetCompressionFlangeInertia(Location), LeBending);
        }

        public override double FullLateralRestraintLengthLimit(ELocation Location, double Fy, double Zex, double BetamForRestraintLength)
        {
            if (HasSectionEqualFlanges()) return mDesignCode.FullLateralRestraintLengthEqualFlangesSection(Fy, mSection.RttP, BetamForRestraintLength);
            else return mDesignCode.FullLateralRestraintLengthUnEqualFlangesSection(Fy, mSection.RttP, BetamForRestraintLength, mSection.IttP, GetCompressionFlangeInertia(Location), mSection.Area, Getdf(), Zex);
        }
        /// <summary>
        /// The web yield stress is looked up from the web thickness.
        /// </summary>
        public override double? GetWebFy() { return GetMaterialFy(mSection.tw); }

        /// <summary>
        /// Thickness-weighted mean of the two flange yield stresses. For 350 at 20 and 360 at 12
        /// this gives (7000 + 4320) / 32 = 353.75.
        /// </summary>
        public override double? GetFlangeFy() { return (GetMaterialFy(mSection.tfTop) * mSection.tfTop + GetMaterialFy(mSection.tfBot) * mSection.tfBot) / (mSection.tfBot + mSection.tfTop); }

        /// <summary>
        /// Uses the thicker flange thickness together with the residual stress category.
        /// </summary>
        public override double Alphab(double kf) { return mDesignCode.Alphab(kf, mSection.Shape, Math.Max(mSection.tfBot, mSection.tfTop), ResidualStressCategory); }

        /// <summary>
        /// Web shear area is the clear web depth times tw.
        /// </summary>
        public override double? Vwy(double WebFy) { return mDesignCode.Vw(WebFy, (mSection.d - mSection.tfBot - mSection.tfTop) * mSection.tw); }

        public override double? VwyBuckling(double WebFy) { return Vwy(WebFy); }

        /// <summary>
        /// Shear area about the other axis is the sum of both flange areas, bf·tf.
        /// </summary>
        public override double? Vwx(double FlangeFy) { return mDesignCode.Vw(FlangeFy, (mSection.bfBot * mSection.tfBot) + (mSection.bfTop * mSection.tfTop)); }

        /// <summary>
        /// Calls .Value on SpacingBetweenStiffeners, so it needs HasStiffener to be true.
        /// </summary>
        public override double? AlphaVStiffenedWeb(double WebFy) { return mDesignCode.AlphaVStiffenedWeb(WebFy, mSection.d - mSection.tfBot - mSection.tfTop, mSection.tw, SpacingBetweenStiffeners.Value); }

        public override double? AlphaVUnstiffenedWeby(double WebFy) { return mDesignCode.AlphaVUnstiffenedWeb(WebFy, mSection.d - mSection.tfTop - mSection.tfBot, mSection.tw); }

        /// <summary>
        /// Takes the smaller of the two flange factors.
        /// </summary>
        public override double? AlphaVUnstiffenedWebx(double FlangeFy)
        {
            // Each flange uses its full width and thickness here, not the outstand width.
            double AlphaVUnstiffenedWebTop = mDesignCode.AlphaVUnstiffenedWeb(FlangeFy, mSection.bfTop, mSection.tfTop);
            double AlphaVUnstiffenedWebBot = mDesignCode.AlphaVUnstiffenedWeb(FlangeFy, mSection.bfBot, mSection.tfBot);
            return Math.Min(AlphaVUnstiffenedWebTop, AlphaVUnstiffenedWebBot);
        }

        /// <summary>
        /// Needs the stiffener spacing and takes AlphaVStiffenedWeb as an input.
        /// </summary>
        public override double? AlphaD(double WebFy) { return mDesignCode.AlphaD(mSection.d - mSection.tfTop - mSection.tfBot, SpacingBetweenStiffeners.Value, AlphaVStiffenedWeb(WebFy).Value); }

        public override double? AlphaF(double WebFy) { return mDesignCode.AlphaFb(mSection.d - mSection.tfTop - mSection.tfBot, mSection.tw, mSection.tfTop, GetBfo(WebFy)); }

        public override double ShearBucklingStiffenedWebCheck(double WebFy) { return mDesignCode.ShearBucklingStiffenedWebCheck(WebFy, mSection.d - mSection.tfBot - mSection.tfTop, mSection.tw); }

        public override double? LambdaWpy(double WebFy) { return mDesignCode.PanelSlenderness(WebFy, mSection.d - mSection.tfBot - mSection.tfTop, mSection.tw); }

        /// <summary>
        /// Works out the slenderness of each flange outstand and returns the larger one, so the
        /// more slender flange governs.
        /// </summary>
        public override double? LambdaWpx(double FlangeFy)
        {
            double LambdaWpTop = mDesignCode.PanelSlenderness(FlangeFy, (mSection.bfBot - mSection.tw) / 2.0, mSection.tfBot);
            double LambdaWpBot = mDesignCode.PanelSlenderness(FlangeFy, (mSection.bfTop - mSection.tw) / 2.0, mSection.tfTop);
            return Math.Max(LambdaWpTop, LambdaWpBot);
        }

        /// <summary>
        /// Uses exact equality of flange sizes, unlike HasSectionEqualFlanges, and excludes the
        /// UniversalBeam shape.
        /// </summary>
        private bool GetIsSymetricallyShaped() { return mSection.bfBot == mSection.bfTop && mSection.tfBot == mSection.tfTop && mSection.Shape != EShape.UniversalBeam; }

        public override double? PhiMrx(double Msx, double N, double PhiNs, ESlendernessClassification Classification, double kf, double Lambda, double Lambdaey)
        {
            // Compact symmetric sections get the formula that uses kf and the slenderness values;
            // all other sections use the general reduced-capacity formula.
            if (Classification == ESlendernessClassification.Compact && GetIsSymetricallyShaped()) return mDesignCode.PhiMrxCompactEqualFlangesAndRectHollowSection(Msx, N, PhiNs, kf, Lambda, Lambdaey);
            else return mDesignCode.PhiMrx(Msx, N, PhiNs);
        }

        public override double? PhiMry(double Msy, double N, double PhiNs, ESlendernessClassification Classification)
        {
            if (Classification == ESlendernessClassification.Compact && GetIsSymetricallyShaped()) return mDesignCode.PhiMryCompactEqualFlangesSection(Msy, N, PhiNs);
            else return base.PhiMry(Msy, N, PhiNs, Classification);
        }

        public override double BiaxialBendingSection(double Mx, double PhiMrx, double My, double PhiMry, double N, double PhiNs, double Gamma, double PhiMsx, double PhiMsy, ESlendernessClassification Classification)
        {
            // Compact symmetric sections use the interaction formula with the Gamma exponent; all
            // other sections use the general biaxial check.
            if (Classification == ESlendernessClassification.Compact && GetIsSymetricallyShaped()) return mDesignCode.BiaxialBendingCompactEqualFlangesAndRectHollowSection(Mx, PhiMrx, My, PhiMry, Gamma);
            else return mDesignCode.BiaxialBendingSection(N, PhiNs, Mx, PhiMsx, My, PhiMsy);
        }

        public override double? PhiMiCompression(double Ms, double N, double PhiNc, double Betam, ESlendernessClassification Classification)
        {
            if (Classification == ESlendernessClassification.Compact && GetIsSymetricallyShaped()) return mDesignCode.PhiMiCompressionCompactEqualFlangesAndRectHollowSection(Ms, N, PhiNc, Betam);
            else return mDesignCode.PhiMiCompression(Ms, N, PhiNc);
        }

        public override double? PhiMoxCompression(double Mbx, double N, double PhiNc, double Alphabc, double PhiNoz, double PhiMbxo, ESlendernessClassification Classification, double PhiMrx, ASSteelDesignLibrary.ETransverseLoad TransverseLoad)
        {
            // The dedicated path needs a compact, symmetric section with no transverse load. Its
            // result is capped at PhiMrx, and a null from the design code is passed back as null.
            if (Classification == ESlendernessClassification.Compact && GetIsSymetricallyShaped() && TransverseLoad == ASSteelDesignLibrary.ETransverseLoad.WithoutTransverseLoad)
            {
                double? PhiMox = mDesignCode.PhiMoxCompressionCompactEqualFlanges(PhiMbxo, N, PhiNc, Alphabc, PhiNoz);
                if (PhiMox != null) { return Math.Min(PhiMrx, (double)PhiMox); }
                else return null;
            }
            else return base.PhiMoxCompression(Mbx, N, PhiNc, Alphabc, PhiNoz, PhiMbxo, Classification, PhiMrx, TransverseLoad);
        }
    }
}
