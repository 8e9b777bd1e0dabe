using System;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode;

using SteelSectionsLibrary;
using SteelDesignLibrary;

using MathExtensions;

namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
    #region Class definition

    /// <summary>
    /// Represents a built-up I steel member. Inherits from generic CMember, implements ISteelMember.
    /// </summary>
    internal class CMemberBuiltUpI09 : CMember09
    {
        #region Fields

        /// <summary>
        /// Design code used by every formula below; set once in the constructor.
        /// </summary>
        private readonly IDesignCode09 mDesignCode;
        /// <summary>
        /// Typed as ISectionBuiltUpI so the separate top and bottom flange dimensions (bfTop,
        /// tfTop, bfBot, tfBot) can be read.
        /// </summary>
        private readonly ISectionBuiltUpI mSection;

        #endregion

        #region Methods

        /// <summary>
        /// Returns half of the design code's ho value. The bottom case passes -Tgc and the bottom
        /// flange thickness, so the depth is measured from the other side of the centroid.
        /// WholeSection and unknown values fall back to the top-flange case.
        /// </summary>
        private double GetDepthOfWebInCompression(EElementInCompression ElementInCompression)
        {
            switch (ElementInCompression)
            {
                case EElementInCompression.WholeSection:
                    return mDesignCode.hoIShapedSections(mSection.d, mSection.Tgc, mSection.tfTop) /2.0;
                case EElementInCompression.TopElement:
                    return mDesignCode.hoIShapedSections(mSection.d, mSection.Tgc, mSection.tfTop) / 2.0;
                case EElementInCompression.BottomElement:
                    return mDesignCode.hoIShapedSections(mSection.d, -mSection.Tgc, mSection.tfBot) / 2.0;
                default:
                    return mDesignCode.hoIShapedSections(mSection.d, mSection.Tgc, mSection.tfTop) / 2.0;
            }
        }

        private double GetTopFlangeEffectiveWidth()
        {
            return 2.0 * mDesignCode.EffectiveWidthForFlangeSupportedAlongOneEdge(mSection.tfTop, GetMaterialFy());
        }

        /// <summary>
        /// Bottom-flange counterpart of GetTopFlangeEffectiveWidth, with the same doubling.
        /// </summary>
        private double GetBotFlangeEffectiveWidth()
        {
            return 2.0 * mDesignCode.EffectiveWidthForFlangeSupportedAlongOneEdge(mSection.tfBot, GetMaterialFy());
        }

        /// <summary>
        /// Adds one outstand of half the flange width, with the yield strength that belongs to the
        /// flange thickness.
        /// </summary>
        private void AddBotFlangeSegment(CSectionClassifier SectionClassifier)
        {
            SectionClassifier.AddElement(mSection.bfBot / 2.0, mSection.tfBot, GetMaterialFy(mSection.tfBot),
            EElementType.SupportedAlongOneEdgeSymmetricAxis);
        }

        private void AddTopFlangeSegment(CSectionClassifier SectionClassifier)
        {
            SectionClassifier.AddElement(mSection.bfTop / 2.0, mSection.tfTop, GetMaterialFy(mSection.tfTop),
            EElementType.SupportedAlongOneEdgeSymmetricAxis);
        }

        /// <summary>
        /// Calculates the shear area of the web.
        /// </summary>
        /// <returns>The shear area.</returns>
        private double GetWebShearArea()
        {
            // Uses the clear web height rather than the full depth, so the flanges add nothing to
            // this area.
            return Geth() * mSection.tw;
        }

        /// <summary>
        /// Clear height between the flanges. For example, d = 600, tfTop = 20 and tfBot = 15 give
        /// 565.
        /// </summary>
        private double Geth()
        {
            return mSection.d - mSection.tfTop - mSection.tfBot;  // The web height
        } 

        #endregion

        #region Protected definition

        /// <summary>
        /// Adds each top and bottom outstand twice, giving four flange outstands plus the clear web
        /// height. Each flange is therefore classified as two half-width elements under axial
        /// compression.
        /// </summary>
        protected override void AddSegmentsToCompressionClassification(CSectionClassifier SectionClassifier)
        {
            SectionClassifier.AddElement(mSection.bfTop / 2.0, mSection.tfTop, GetMaterialFy(mSection.tfTop),
            EElementType.SupportedAlongOneEdgeSymmetricAxis);
            SectionClassifier.AddElement(mSection.bfTop / 2.0, mSection.tfTop, GetMaterialFy(mSection.tfTop),
            EElementType.SupportedAlongOneEdgeSymmetricAxis);
            SectionClassifier.AddElement(mSection.bfBot / 2.0, mSection.tfBot, GetMaterialFy(mSection.tfBot),
            EElementType.SupportedAlongOneEdgeSymmetricAxis);
            SectionClassifier.AddElement(mSection.bfBot / 2.0, mSection.tfBot, GetMaterialFy(mSection.tfBot),
            EElementType.SupportedAlongOneEdgeSymmetricAxis);
            SectionClassifier.AddElement(mSection.d - (mSection.tfTop + mSection.tfBot), mSection.tw,
            GetMaterialFy(mSection.tw), EElementType.WebsSupportedOnBothEdges);
        }

        /// <summary>
        /// Only the flanges on the compression side are classified: both for WholeSection or
        /// unknown values, and one otherwise. The web is added in every case.
        /// </summary>
        protected override void AddSegmentsToBendingClassification(CSectionClassifier SectionClassifier, EElementInCompression ElementInCompression)
        {
            switch (ElementInCompression)
            {
                case EElementInCompression.WholeSection:
                    AddTopFlangeSegment(SectionClassifier);
                    AddBotFlangeSegment(SectionClassifier);
                    break;
                case EElementInCompression.TopElement:
                    AddTopFlangeSegment(SectionClassifier);
                    break;
                case EElementInCompression.BottomElement:
                    AddBotFlangeSegment(SectionClassifier);
                    break;
                default:
                    AddTopFlangeSegment(SectionClassifier);
                    AddBotFlangeSegment(SectionClassifier);
                    break;
            }
            SectionClassifier.AddElement(mSection.d - (mSection.tfTop + mSection.tfBot), mSection.tw,
            GetMaterialFy(mSection.tw), EElementType.WebsSupportedOnBothEdges);
        }

        /// <summary>
        /// Takes the lower of the yield for the thicker flange and the yield for the web, so this
        /// single value governs wherever one Fy is asked for.
        /// </summary>
        protected override double GetMaterialFy()
        {
            return Math.Min(GetMaterialFy(Math.Max(mSection.tfBot,mSection.tfTop)), GetMaterialFy(mSection.tw));
        }

        protected override double GetNonEffectiveInertiarrPos()
        {
            // The effective width covers both outstands of the top flange; the lever arm is the distance from
            // the neutral axis to the flange mid-thickness.
            return mDesignCode.SteinerInertiaOfSegment(mSection.bfTop - GetTopFlangeEffectiveWidth(), mSection.tfTop,
              GetDistanceToNeutralAxistPos() - mSection.tfTop / 2.0);
        }

        /// <summary>
        /// Mirror of the positive case for the bottom flange, using the lever arm on the negative
        /// side of the centroid.
        /// </summary>
        protected override double GetNonEffectiveInertiarrNeg()
        {
            return mDesignCode.SteinerInertiaOfSegment(mSection.bfBot - GetBotFlangeEffectiveWidth(), mSection.tfBot,
              GetDistanceToNeutralAxistNeg() - mSection.tfBot / 2.0);
        }

        /// <summary>
        /// Sums the own-axis inertia of the width each flange loses. A flange is added only when
        /// its effective width is below its full width, so fully effective flanges give zero.
        /// </summary>
        protected override double GetNonEffectiveInertiattPos()
        {
            double topFlangeInertiatt = 0.0;
            double botFlangeInertiatt = 0.0;
            if(MathEx.IsLessThan(GetTopFlangeEffectiveWidth(), mSection.bfTop))
            {
                topFlangeInertiatt = mDesignCode.InertiaOfSegment(mSection.tfTop, mSection.bfTop - GetTopFlangeEffectiveWidth());
            }
            if (MathEx.IsLessThan(GetBotFlangeEffectiveWidth(), mSection.bfBot))
            {
                botFlangeInertiatt = mDesignCode.InertiaOfSegment(mSection.tfBot, mSection.bfBot - GetBotFlangeEffectiveWidth());
            }
            return topFlangeInertiatt + botFlangeInertiatt;
        }

        /// <summary>
        /// The t-axis loss does not depend on which side is in compression, so the negative side
        /// repeats the positive result.
        /// </summary>
        protected override double GetNonEffectiveInertiattNeg()
        {
            return GetNonEffectiveInertiattPos();
        }

        /// <summary>
        /// Uses half of the wider flange. For example, bfTop = 300, bfBot = 200 and Rgc = 10 give
        /// 140 on this side and 160 on the negative side.
        /// </summary>
        protected override double GetDistanceToNeutralAxisrPos()
        {
            return Math.Max(mSection.bfTop, mSection.bfBot) / 2.0 - mSection.Rgc;
        }

        protected override double GetDistanceToNeutralAxisrNeg()
        {
            return Math.Max(mSection.bfTop, mSection.bfBot) / 2.0 + mSection.Rgc;
        }

        /// <summary>
        /// For example, d = 600 and Tgc = 20 give 280 here and 320 on the negative side.
        /// </summary>
        protected override double GetDistanceToNeutralAxistPos()
        {
            return mSection.d / 2.0 - mSection.Tgc;
        }

        protected override double GetDistanceToNeutralAxistNeg()
        {
            return mSection.d / 2.0 + mSection.Tgc;
        }

        /// <summary>
        /// WholeSection and unknown values pick the smaller flange. For example, a 300 x 20 top
        /// flange (6000) and a 200 x 15 bottom flange (3000) give 3000.
        /// </summary>
        protected override double GetCompressionFlangeArea(EElementInCompression ElementInCompression)
        {
            double topFlangeArea = mSection.tfTop * mSection.bfTop;
            double botFlangeArea = mSection.tfBot * mSection.bfBot;

            switch (ElementInCompression)
            {
                case EElementInCompression.WholeSection:
                    return Math.Min(topFlangeArea, botFlangeArea);
                case EElementInCompression.TopElement:
                    return topFlangeArea;
                case EElementInCompression.BottomElement:
                    return botFlangeArea;
                default:
                    return Math.Min(topFlangeArea, botFlangeArea);
            }
        }

        /// <summary>
        /// The web depth in compression for the chosen side, times the web thickness.
        /// </summary>
        protected override double GetCompressionWebArea(EElementInCompression ElementInCompression)
        {
            return GetDepthOfWebInCompression(ElementInCompression) * mSection.tw;
        }

        protected override double GetShearAreat()
        {
            return GetWebShearArea();
        }

        /// <summary>
        /// Shear about r is carried by the full area of both flanges.
        /// </summary>
        protected override double GetShearArear()
        {
            return (mSection.bfTop * mSection.tfTop) + (mSection.bfBot * mSection.tfBot);
        }

        protected override double? GetShearSectionDepthToThicknessRatiot()
        {
            return Geth() / mSection.tw;
        }
          
        /// <summary>
        /// Each flange is taken as a half-width outstand, and the larger ratio governs. For
        /// example, 150/20 = 7.5 at the top and 100/10 = 10 at the bottom give 10.
        /// </summary>
        protected override double? GetShearSectionDepthToThicknessRatior()
        {
            double topSection = (mSection.bfTop / 2.0) / mSection.tfTop;
            double botSection = (mSection.bfBot / 2.0) / mSection.tfBot;
            return Math.Max(topSection, botSection);
        }

        /// <summary>
        /// Requires ClearDistanceBetweenStiffeners to be set, because reading Value on a null
        /// nullable throws InvalidOperationException. The ratio is taken against the clear web
        /// height h.
        /// </summary>
        protected override double? GetShearSectionStiffenerDistanceToDepthRatiot()
        {
            return this.ClearDistanceBetweenStiffeners.Value / Geth();
        }

        /// <summary>
        /// The distance from the top fibre to the centroid, as in GetDistanceToNeutralAxistPos,
        /// plus the shear-centre offset TscP.
        /// </summary>
        protected override double? GetDistanceFromTopFlangeToShearCenter()
        {
            return mSection.d / 2.0 - mSection.Tgc + mSection.TscP; 
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Passes all arguments to the base class and keeps the design code and section under the
        /// interfaces this class needs.
        /// </summary>
        public CMemberBuiltUpI09(IDesignCode09 DesignCode, ISeismicDesignCode09 SeismicDesignCode, ISectionBuiltUpI Section,
          IMaterial Material, double Length) :
        base(DesignCode, SeismicDesignCode, Section, Material, Length)
        {
            this.mDesignCode = DesignCode;
            mSection = Section;
        }

        /// <summary>
        /// Continuous restraint turns the check off. Otherwise it applies to any section that is
        /// not doubly symmetric or whose compression class is Class 4.
        /// </summary>
        public override bool FlexuralTorsionalBucklingApply()
        {
            if(this.ContinuousFlexuralTorsionalRestraint)
            {
                return false;
            }

            return GetSectionSymmetry() != ESymmetry.DoublySymmetric || GetCompressionClass().SectionClass == ESectionClass.Class4;  // S16-09, 13.6.1
        }

        /// <summary>
        /// Only manufacturing class H selects the welded parameter; class C and any other value use
        /// the hot-rolled one.
        /// </summary>
        public override double ParameterForCompressiveResistance()
        {
            switch (this.ManufacturingCategory)
            {
                case EManufacturingCategory.ClassC:  // S16-09, table 13.2
                    return mDesignCode.ParameterForCompressiveResistanceForHotRolled();
                case EManufacturingCategory.ClassH:
                    return mDesignCode.ParameterForCompressiveResistanceForWelded();
                default:
                    return mDesignCode.ParameterForCompressiveResistanceForHotRolled();
            }
        }

        /// <summary>
        /// Doubly symmetric sections use the base formula. Other sections use Feyz when the
        /// shear-centre offset TscP is nonzero, and AsymmetricFe when it is zero.
        /// </summary>
        public override double FeFlexuralTorsionalBuckling(double Fex, double Fey, double Fez)
        {
            if (GetSectionSymmetry() == ESymmetry.DoublySymmetric)
            {
                return base.FeFlexuralTorsionalBuckling(Fex, Fey, Fez);
            }

            // S16-09, 13.5.2.3
            if (!MathEx.IsZero(mSection.TscP))
            {
                return mDesignCode.Feyz(Fey, Fez, mSection.RscP,
                mSection.TscP, mSection.r0);
            }
     
            // Formula 13.31 and 13.32 for asymmetric sections.
            return mDesignCode.AsymmetricFe(Fex, Fey, Fez, mSection.RscP, mSection.TscP, mSection.r0);
        }

        /// <summary>
        /// Always true, so the shear designer takes its two-flange path and then chooses between
        /// the stiffened and unstiffened web formulas.
        /// </summary>
        public override bool HasTwoFlanges()
        {
            return true;
        }

        /// <summary>
        /// The own-axis inertia of each full flange. WholeSection and unknown values take the
        /// smaller of the two.
        /// </summary>
        public override double? CompressionFlangeInertia(EElementInCompression ElementInCompression)
        {
            double topInertia = mDesignCode.InertiaOfSegment(mSection.tfTop, mSection.bfTop);
            double botInertia = mDesignCode.InertiaOfSegment(mSection.tfBot, mSection.bfBot);
            switch (ElementInCompression)
            {
                case EElementInCompression.WholeSection:
                    return Math.Min(topInertia, botInertia);
                case EElementInCompression.TopElement:
                    return topInertia;
                case EElementInCompression.BottomElement:
                    return botInertia;
                default:
                    return Math.Min(topInertia, botInertia);
            }
        }

        /// <summary>
        /// Single curvature uses the two-flange form. Otherwise CompressionFlangeInertia must be
        /// non-null, because the cast throws on null.
        /// </summary>
        public override double omega3(bool IsSingleCurvature, double Omega2, double? CompressionFlangeInertia)
        {
            if(IsSingleCurvature)
            {
                return mDesignCode.omega3ForTwoFlangesSection(Omega2);
            }
            return mDesignCode.omega3(Omega2, (double)CompressionFlangeInertia, mSection.IttP);
        }

        /// <summary>
        /// When the compression flange is Class 4, the passed effective section modulus is used and
        /// must not be null. Otherwise the section's own modulus about r for that compression side
        /// is used.
        /// </summary>
        public override double? CorrectedThinWebMomentResistance(EElementInCompression ElementInCompression, double Mr, double Mf,
        double Cf, double PhiCy, double? EffectiveSectionModulus)
        {
            if (GetFlangeFlexuralCompressionClass(ElementInCompression).SectionClass == ESectionClass.Class4)
            {
                return mDesignCode.ThinWebMomentResistance(Mr, Mf, this.GetWebShearArea(),
                GetCompressionFlangeArea(ElementInCompression), (double)EffectiveSectionModulus, this.Geth(), mSection.tw,
                Cf, PhiCy);
            }
            return mDesignCode.ThinWebMomentResistance(Mr, Mf, this.GetWebShearArea(),
            GetCompressionFlangeArea(ElementInCompression), GetSectionModulusr(ElementInCompression), this.Geth(),
            mSection.tw, Cf, PhiCy);
        }

        /// <summary>
        /// Applies only to sections that are not doubly symmetric.
        /// </summary>
        public override bool YieldAtServiceLoadApply()
        {
            return GetSectionSymmetry() != ESymmetry.DoublySymmetric;
        }

        /// <summary>
        /// True only when the load is applied at the top flange.
        /// </summary>
        public override bool CombinedBendingAndTorsionApply()
        {
            return this.LoadHeightPosition == ELoadHeightPosition.TopFlange ? true : false;
        }
        #endregion
    }


    #endregion
}
