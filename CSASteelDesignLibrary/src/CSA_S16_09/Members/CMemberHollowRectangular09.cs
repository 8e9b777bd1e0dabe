/*
 * Adapts a rectangular hollow section to the CSA S16-09 member checks, using its outer dimensions
 * B and H and wall thicknesses tf and tw. Flange and web widths for classification are reduced
 * widths. The non-effective inertia takes out the part of a flange beyond its two-edge effective
 * width, and shear areas count two walls per direction. Lateral-torsional buckling applies only to
 * non-square boxes and flexural-torsional buckling never applies. Seismic limits use the HSS
 * values.
 */
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode;
using MathExtensions;
using SteelSectionsLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
    class CMemberHollowRectangular09 : CSASteelDesignLibrary.CSA_S16_09.Member.CMember09
    {
        private readonly IDesignCode09 mDesignCode;
        private readonly ISectionBox mSection;
        private ISeismicDesignCode09 mSeismicDesignCode;

        /// <summary>
        /// Effective width of a flange supported on both edges, from tf and Fy.
        /// </summary>
        private double GetFlangeEffectiveWidth()
        {
            double lWidth = mDesignCode.EffectiveWidthForFlangeSupportedAlongTwoEdges(mSection.tf, this.GetMaterialFy());
            return lWidth;
        }

        /// <summary>
        /// Flat width is taken as B minus four web thicknesses, so B 200 and tw 10 give 160;
        /// GetWebsh does the same for H with tf.
        /// </summary>
        private double GetFlangesbel()
        {
            return mSection.B - 4 * mSection.tw;
        }

        private double GetWebsh()
        {
            return mSection.H - 4 * mSection.tf;
        }

        /// <summary>
        /// Adds both flanges and both webs, all with the rectangular-hollow element type, so each
        /// of the four walls enters compression classification.
        /// </summary>
        protected override void AddSegmentsToCompressionClassification(CSectionClassifier SectionClassifier)
        {
            SectionClassifier.AddElement(this.GetFlangesbel(), mSection.tf, this.GetMaterialFy(), EElementType.FlangesOfRectangularHollow);
            SectionClassifier.AddElement(this.GetFlangesbel(), mSection.tf, this.GetMaterialFy(), EElementType.FlangesOfRectangularHollow);
            SectionClassifier.AddElement(this.GetWebsh(), mSection.tw, this.GetMaterialFy(), EElementType.FlangesOfRectangularHollow);
            SectionClassifier.AddElement(this.GetWebsh(), mSection.tw, this.GetMaterialFy(), EElementType.FlangesOfRectangularHollow);
        }

        /// <summary>
        /// Adds one flange and one web; ElementInCompression is not used.
        /// </summary>
        protected override void AddSegmentsToBendingClassification(CSectionClassifier SectionClassifier, EElementInCompression ElementInCompression)
        {
            SectionClassifier.AddElement(this.GetFlangesbel(), mSection.tf, this.GetMaterialFy(), EElementType.FlangesOfRectangularHollow);
            SectionClassifier.AddElement(this.GetWebsh(), mSection.tw, this.GetMaterialFy(), EElementType.FlangesOfRectangularHollow);
        }

        public override double ParameterForCompressiveResistance()
        {
            if (this.ManufacturingCategory == EManufacturingCategory.HotRolled)
            {
                return mDesignCode.ParameterForCompressiveResistanceForHotRolled();
            }
            return mDesignCode.ParameterForCompressiveResistanceForWelded();
        }

        /// <summary>
        /// Passes the flange width beyond its effective width, tf, and an offset of H/2 minus tf/2,
        /// the distance from the neutral axis to the flange mid-thickness. For example, H 300 and
        /// tf 10 give an offset of 145. The Neg case delegates here.
        /// </summary>
        protected override double GetNonEffectiveInertiarrPos()
        {
            return mDesignCode.SteinerInertiaOfSegment(mSection.B - GetFlangeEffectiveWidth(), mSection.tf, this.GetDistanceToNeutralAxistPos() - mSection.tf / 2);
        }

        protected override double GetNonEffectiveInertiarrNeg()
        {
            return this.GetNonEffectiveInertiarrPos();
        }

        /// <summary>
        /// Uses the same lost flange width, with the arguments in swapped order and no offset.
        /// </summary>
        protected override double GetNonEffectiveInertiattPos()
        {
            double lWidth = GetFlangeEffectiveWidth();
            return mDesignCode.InertiaOfSegment(mSection.tf, mSection.B - lWidth);
        }

        protected override double GetNonEffectiveInertiattNeg()
        {
            return this.GetNonEffectiveInertiattPos();
        }

        /// <summary>
        /// r distances use half of B and t distances use half of H, identical for both signs.
        /// </summary>
        protected override double GetDistanceToNeutralAxisrPos()
        {
            return mSection.B / 2;
        }

        protected override double GetDistanceToNeutralAxisrNeg()
        {
            return this.GetDistanceToNeutralAxisrPos();
        }

        protected override double GetDistanceToNeutralAxistPos()
        {
            return mSection.H / 2;
        }

        protected override double GetDistanceToNeutralAxistNeg()
        {
            return this.GetDistanceToNeutralAxistPos();
        }

        /// <summary>
        /// Two webs over the clear height H - 2tf; H 300, tf 10 and tw 8 give 2 × 280 × 8 = 4480.
        /// GetShearArear does the same with the flanges across B.
        /// </summary>
        protected override double GetShearAreat()
        {
            return 2 * (mSection.H - 2 * mSection.tf) * mSection.tw;
        }
        protected override double GetShearArear()
        {
            return 2 * (mSection.B - 2 * mSection.tw) * mSection.tf;
        }

        /// <summary>
        /// Clear wall length over its thickness, matching the clear dimensions used for the shear
        /// areas.
        /// </summary>
        protected override double? GetShearSectionDepthToThicknessRatiot()
        {
            return (mSection.H - 2 * mSection.tf) / mSection.tw;
        }

        protected override double? GetShearSectionDepthToThicknessRatior()
        {
            return (mSection.B - 2 * mSection.tw) / mSection.tf;
        }

        public CMemberHollowRectangular09(IDesignCode09 DesignCode,
                                            ISeismicDesignCode09 SeismicDesignCode,
                                            ISectionBox Section,
                                            IMaterial Material,
                                            double Length)
            : base(DesignCode, SeismicDesignCode, Section, Material, Length)
        {
            mDesignCode = DesignCode;
            mSection = Section;
            mSeismicDesignCode = SeismicDesignCode;
        }

        public override bool FlexuralTorsionalBucklingApply()
        {
            return false;
        }

        /// <summary>
        /// Square boxes, with B equal to H within MathEx tolerance, skip lateral-torsional
        /// buckling.
        /// </summary>
        public override bool LateralTorsionalBucklingApply()
        {
            return !MathEx.IsEqual(mSection.B, mSection.H);
        }

        public override bool HasTwoFlanges()
        {
            return true;
        }

        /// <summary>
        /// Recomputes the GetShearArear area and applies the formula for sections not having two
        /// flanges; Cvr is not used. The t direction keeps the base implementation.
        /// </summary>
        public override double? FactoredShearResistancer(double? Cvr)
        {
            double lShearArea = 2 * (mSection.B - 2 * mSection.tw) * mSection.tf;
            return mDesignCode.FactoredShearResistanceForCrossSectionsNotHavingTwoFlanges(lShearArea, this.GetMaterialFy());
        }

        public override double MinimumProbableYieldStress()
        {
            return mSeismicDesignCode.MaximumProbableYieldStressForHSS();
        }

        public override double MaximumWidthToThicknessRatioLimit1(double ClassLimit1)
        {
            return mSeismicDesignCode.MaxWidthToThicknessRatioForRectangularHSS(this.GetMaterialFy());
        }

        /// <summary>
        /// Returns ClassLimit1 unchanged; ClassLimit2 is ignored.
        /// </summary>
        public override double MaximumWidthToThicknessRatioLimit2(double ClassLimit1, double ClassLimit2)
        {
            return ClassLimit1;
        }

        /// <summary>
        /// For ductility other than Moderately, the HSS slenderness limit applies when the
        /// short-period ratio is at least 0.75 or the one-second ratio is at least 0.30; otherwise
        /// the base limit is returned.
        /// </summary>
        public override double? MaximumSlendernessRatio()
        {
            if (this.Ductility() != EDuctility.Moderately)
            {
                if (MathEx.IsGreaterOrEqualThan(SeismicDesignCriteria.ShortPeriodSpectralAccelerationRatio, 0.75) ||
                    MathEx.IsGreaterOrEqualThan(SeismicDesignCriteria.OneSecondSpectralAccelerationRatio, 0.30))
                {
                    return mSeismicDesignCode.MaximumSlendernessRatioForHSS();
                }               
            }

            return base.MaximumSlendernessRatio();
        }
    }
}
