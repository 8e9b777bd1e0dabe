using SteelDesignLibrary;
using SteelSectionsLibrary;
using ASSteelDesignLibrary;
using System;
using MathExtensions;

namespace AS4100_98
{
    // BUILT-UP HAUNCHED I
    internal class CMemberBuiltUpHaunchI : CMemberBuiltUpTaperedI
    {
        /// <summary>
        /// Kept here because the base class's fields are private, and typed as the haunched
        /// interface so that dBot, twBot, bfBot and tfBot can be read.
        /// </summary>
        private readonly IDesignCode mDesignCode;
        private readonly ISectionBuiltUpHaunchedI mSection;
        //--------------------------------------
        /// <summary>
        /// the height of the web of the minimum section
        /// </summary>
        /// <returns></returns>
        private double GetSuperiorWebPanelHeight() 
        {
            // Clear height of the upper web between top-sized flanges, e.g. d = 400 and tfTop = 12
            // give 376. The buckling and slenderness methods below use it as the web panel.
            return mSection.d - 2 * mSection.tfTop;
        }
        //--------------------------------------
        /// <summary>
        /// return y1 for calculating the minimum weldable depth
        /// as required in J2.4.1
        /// </summary>
        /// <returns></returns>
        private double GetY1()
        {
            // Total depth minus GetSectionTgc() minus half of tfTop, divided by cos(Theta), e.g.
            // depth 700, Tgc 300 and tfTop 12 give 394 / cos(Theta).
            return (GetSectionTotalDepth() - GetSectionTgc() - mSection.tfTop / 2) / Math.Cos(Theta);
        }
        //--------------------------------------
        /// <summary>
        /// return y2 for calculating the minimum weldable depth
        /// as required in J2.4.1
        /// </summary>
        /// <returns></returns>
        private double GetY2()
        {
            // GetSectionTgc() minus half of tfBot, also divided by cos(Theta); this and GetY1 both
            // go into HaunchedMemberDesignShearForce.
            return (GetSectionTgc() -  mSection.tfBot / 2 ) / Math.Cos(Theta);
        }
        //--------------------------------------
        private void AssignSectionInformationForHaunchedI(CSectionClassifier Classifier, ASSteelDesignLibrary.IForce Force, double VariableDepth)
        {
            // Segments are added as the upper web, then the lower web if present, then the flange
            // outstands; each outstand is half of its flange width less its own web thickness.
            Classifier.SectionShape = mSection.Shape;
            // Upper web panel, supported on both edges, with the vertical stress distribution; the
            // last flag is true whenever Mt is not zero.
            Classifier.AddSegment(GetSuperiorWebPanelHeight(), mSection.tw, GetMaxThicknessMaterialFy(),
                                    EEdgesSupported.Both, Force.VerticalStressDistribution,  (!Force.Mt.IsZero()));
            // A zero VariableDepth skips the lower web and two extra outstands, leaving 5 segments
            // instead of 8; for the minimum section this happens when the tapered height equals d.
            if (!VariableDepth.IsZero())
            {
                // Lower web height is VariableDepth less tfBot, e.g. dBot = 300 and tfBot = 16
                // give 284.
                Classifier.AddSegment(VariableDepth - mSection.tfBot, mSection.twBot, GetMaxThicknessMaterialFy(),
                                        EEdgesSupported.Both, Force.VerticalStressDistribution, (!Force.Mt.IsZero()));
                // The flange where the upper section meets the haunch is top-sized, as in GetAfm.
                Classifier.AddSegment((mSection.bfTop - mSection.tw) / 2, mSection.tfTop, GetMaxThicknessMaterialFy(),
                                        EEdgesSupported.One, Force.HorizontalStressDistribution, false);  // Note:during layout,there could be a problem with bfTop
                // With the two outstands below, the nonzero case adds four top-sized outstands in
                // all, matching the two top flanges that GetAfm counts.
                Classifier.AddSegment((mSection.bfTop - mSection.tw) / 2, mSection.tfTop, GetMaxThicknessMaterialFy(),
                                        EEdgesSupported.One, Force.HorizontalStressDistribution, false);  // Note:during layout,there could be a problem with bfTop
            }
            Classifier.AddSegment((mSection.bfTop - mSection.tw) / 2, mSection.tfTop, GetMaxThicknessMaterialFy(),
                                   EEdgesSupported.One, Force.HorizontalStressDistribution, false);
            Classifier.AddSegment((mSection.bfTop - mSection.tw) / 2, mSection.tfTop, GetMaxThicknessMaterialFy(),
                                    EEdgesSupported.One, Force.HorizontalStressDistribution, false);
            // Bottom outstands use their own web, e.g. (bfBot 200 - twBot 10) / 2 = 95.
            Classifier.AddSegment((mSection.bfBot -  mSection.twBot) / 2, mSection.tfBot, GetMaxThicknessMaterialFy(),
                                   EEdgesSupported.One, Force.HorizontalStressDistribution, false);
            Classifier.AddSegment((mSection.bfBot - mSection.twBot) / 2, mSection.tfBot, GetMaxThicknessMaterialFy(),
                                  EEdgesSupported.One, Force.HorizontalStressDistribution, false);
        }
        //------------------------------------
        protected override double GetAfm()
        {
            // Overrides the base sum of top and bottom flanges with two top flanges; the base Mo
            // passes this with GetAfc to Alphast.
            return 2 * GetTopFlangeArea(); 
        }
        //------------------------------------
        protected override double GetAfc()
        {
            // With bfTop 180, tfTop 12, bfBot 200 and tfBot 16, GetAfm gives 4320 and this gives
            // 7520.
            return GetAfm() + GetBottomFlangeArea();
        }
        //------------------------------------
        /// <summary>
        /// the total depth of the section
        /// </summary>
        /// <returns></returns>
        protected override double GetSectionTotalDepth()
        {
            // The base Mo uses this for Alphast, and GetY1 uses it too.
            return mSection.d + mSection.dBot; 
        }
        //------------------------------------
        protected override void AssignSectionInformation(CSectionClassifier Classifier, ASSteelDesignLibrary.IForce Force)
        {
            // Full section: the lower part takes its whole depth dBot.
            AssignSectionInformationForHaunchedI(Classifier, Force, mSection.dBot);
        }
        //------------------------------------
        protected override void AssignMinimumSectionInformation(CSectionClassifier Classifier, ASSteelDesignLibrary.IForce Force)
        {
            // GetLocation gives Bottom for a negative Mr and Top otherwise; the matching dm value
            // less d leaves only the lower depth, and a zero result drops the lower part.
            AssignSectionInformationForHaunchedI(Classifier, Force, GetMinimumTaperedHeight(GetLocation(Force.Mr)) - mSection.d );
        }
        //------------------------------------
        public CMemberBuiltUpHaunchI(IDesignCode DesignCode, ISectionBuiltUpHaunchedI Section, ASSteelDesignLibrary.IMaterial Material, double Length) : 
                base (DesignCode, Section, Material, Length)
        {
            mDesignCode = DesignCode;
            mSection = Section;
        }
        //------------------------------------
        public override double VaryingSectionShearForce(double Shear, double Moment)
        {
            // tanPhi is tan(Theta + alpha) by the angle-sum identity, e.g. tanTheta 0.1 and
            // TanAlpha 0.2 give 0.3 / 0.98 ≈ 0.306; the denominator is zero when the product of
            // the tangents is 1.
            double luTanTheta = Math.Tan(Theta);
            double luTanPhi = (luTanTheta + TanAlpha) / ( 1 - luTanTheta * TanAlpha );
            return mDesignCode.HaunchedMemberDesignShearForce(Shear, Moment, GetY1(), GetY2(), GetTopFlangeArea(), GetBottomFlangeArea(),
                                         GetSectionIrrP(), luTanTheta, luTanPhi);
        }
        //------------------------------------
        // we need matrials for the entire cross-section, so we override GetWebFy
        public override double? GetWebFy()
        {
            // Thickness-weighted mean of the two webs, e.g. tw 8 at 300 and twBot 10 at 280 give
            // 5200 / 18 ≈ 288.9.
            return (GetMaterialFy(mSection.tw) * mSection.tw + GetMaterialFy(mSection.twBot) * mSection.twBot) / (mSection.tw + mSection.twBot);
        }
        //===================================
        public override double? GetFlangeFy()
        {
            // Same weighting with the top flange counted twice, e.g. tfTop 12 at 300 and tfBot 16
            // at 280 give 11680 / 40 = 292.
            return (GetMaterialFy(mSection.tfTop) * 2 * mSection.tfTop + GetMaterialFy(mSection.tfBot) * mSection.tfBot) / (mSection.tfBot + 2 * mSection.tfTop); 
        }
        //===================================
        public override double? Vwy(double WebFy)
        {
            // Shear area adds the upper web panel and the lower web clear of tfBot, e.g. 376 × 8 +
            // 284 × 10 = 5848.
            return mDesignCode.Vw(WebFy, GetSuperiorWebPanelHeight() * mSection.tw + (mSection.dBot - mSection.tfBot) * mSection.twBot);
        }
        //==================================
        public override double? Vwx(double FlangeFy)
        {
            // Horizontal shear area is the bottom flange plus two top-sized flanges.
            return mDesignCode.Vw(FlangeFy, GetBottomFlangeArea() + 2 * mSection.bfTop * mSection.tfTop);
        }
        //------------------------------------
        public override double? AlphaVStiffenedWeb(double WebFy)
        {
            // Needs SpacingBetweenStiffeners to hold a value; only the upper panel and tw are
            // used.
            return mDesignCode.AlphaVStiffenedWeb(WebFy, GetSuperiorWebPanelHeight(), mSection.tw, SpacingBetweenStiffeners.Value);
        }
        //------------------------------------
        public override double? AlphaVUnstiffenedWeby(double WebFy)
        {
            return mDesignCode.AlphaVUnstiffenedWeb(WebFy, GetSuperiorWebPanelHeight(), mSection.tw);
        }
        //-------------------------------------
        public override double? AlphaD(double WebFy)
        {
            // Also needs a value from AlphaVStiffenedWeb.
            return mDesignCode.AlphaD(GetSuperiorWebPanelHeight(), SpacingBetweenStiffeners.Value,AlphaVStiffenedWeb(WebFy).Value);
        }
        //------------------------------------
        public override double? AlphaF(double WebFy)
        {
            return mDesignCode.AlphaFb(GetSuperiorWebPanelHeight(), mSection.tw, mSection.tfTop, GetBfo(WebFy));
        }
        //-------------------------------------
        public override double? LambdaWpy(double WebFy)
        {
            return mDesignCode.PanelSlenderness(WebFy, GetSuperiorWebPanelHeight(), mSection.tw);
        }
        //-------------------------------------
        public override double? LambdaWpx(double FlangeFy)
        {
            // The flange slenderness is the worse of the top and bottom outstands, each measured
            // from its own web (tw for the top flange, twBot for the haunch flange).
            double luLambdaTop = mDesignCode.PanelSlenderness(FlangeFy, (mSection.bfTop - mSection.tw) /2 , mSection.tfTop);
            double luLambdaBot = mDesignCode.PanelSlenderness(FlangeFy, (mSection.bfBot - mSection.twBot) / 2 , mSection.tfBot);
            // The larger value governs, e.g. top 8.5 and bottom 10.2 return 10.2.
            return Math.Max(luLambdaBot, luLambdaTop);
        }

    }
}
