/*
 * Adapts a round hollow section to the CSA S16-09 member checks. The section is the same in every
 * direction, so each effective inertia and neutral-axis distance returns one value shared by both
 * axes and both signs. Shear resistance comes from the tubular formula, with a buckling stress
 * based on member length, rather than from kv and Cv, which are reported as null. Seismic limits
 * use the HSS values from the seismic design code.
 */
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode;
using MathExtensions;
using SteelSectionsLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
    class CMemberHollowCircular09 : CMember09
    {
        private readonly IDesignCode09 mDesignCode;
        private readonly ISectionCH mSection;
        private readonly ISeismicDesignCode09 mSeismicDesignCode;

        /// <summary>
        /// Outside diameter D is passed as the width and wall thickness t as the thickness.
        /// </summary>
        protected override void AddSegmentsToCompressionClassification(CSectionClassifier SectionClassifier)
        {
            SectionClassifier.AddElement(mSection.D, mSection.t, this.GetMaterialFy(), EElementType.CircularHollow);
        }

        protected override void AddSegmentsToBendingClassification(CSectionClassifier SectionClassifier, EElementInCompression ElementInCompression)
        {
            SectionClassifier.AddElement(mSection.D, mSection.t, this.GetMaterialFy(), EElementType.CircularHollow);
        }

        /// <summary>
        /// Derives an effective width from the wall thickness and Fy, then the tube inertia for
        /// that width; the other three directions delegate here.
        /// </summary>
        protected override double GetEffectiveInertiarrPos()
        {
            double Width = mDesignCode.EffectiveWidthForTube(mSection.t, this.GetMaterialFy());
            return mDesignCode.TubeMomentOfInertia(Width, mSection.t);
        }

        protected override double GetEffectiveInertiarrNeg()
        {
            return this.GetEffectiveInertiarrPos();
        }

        protected override double GetEffectiveInertiattPos()
        {
            return this.GetEffectiveInertiarrPos();
        }

        protected override double GetEffectiveInertiattNeg()
        {
            return GetEffectiveInertiarrPos();
        }

        /// <summary>
        /// The extreme fibre sits at half the outside diameter for every axis and sign.
        /// </summary>
        protected override double GetDistanceToNeutralAxisrPos()
        {
            return mSection.D / 2;
        }

        protected override double GetDistanceToNeutralAxisrNeg()
        {
            return this.GetDistanceToNeutralAxisrPos();
        }

        protected override double GetDistanceToNeutralAxistPos()
        {
            return this.GetDistanceToNeutralAxisrPos();
        }

        protected override double GetDistanceToNeutralAxistNeg()
        {
            return this.GetDistanceToNeutralAxisrPos();
        }

        /// <summary>
        /// kv and Cv are null for both axes; the shear overrides below do not use them.
        /// </summary>
        public override double? kvr()
        {
            return null;
        }

        public override double? Cvr(double? kv)
        {
            return null;
        }
        
        public override double? kvt()
        {
            return null;
        }

        public override double? Cvt(double? kv)
        {
            return null;
        }
        
        public CMemberHollowCircular09(IDesignCode09 DesignCode, ISeismicDesignCode09 SeismicDesignCode, ISectionCH Section, IMaterial Material, double Length)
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
        /// Only hot-rolled members use the hot-rolled parameter; every other manufacturing category
        /// gets the welded one.
        /// </summary>
        public override double ParameterForCompressiveResistance()
        {
            if (this.ManufacturingCategory == EManufacturingCategory.HotRolled)
            {
                return mDesignCode.ParameterForCompressiveResistanceForHotRolled();
            }
            return mDesignCode.ParameterForCompressiveResistanceForWelded();
        }

        public override bool LateralTorsionalBucklingApply()
        {
            return false;
        }

        /// <summary>
        /// Fcr depends on E, member length, D and t. The r and t overrides compute the same value
        /// and ignore their Cv and ultimate-stress arguments.
        /// </summary>
        public override double? FactoredShearResistancer(double? Cvr)
        {
            double Fcr = mDesignCode.FcrTubularMembers(this.GetMaterialE(), this.Length, mSection.D, mSection.t);
            return mDesignCode.FactoredShearResistanceForTubularMembers(mSection.Area, Fcr, this.GetMaterialFy());
        }

        public override double FactoredShearResistancet(double? UltimateShearStress, double? Cvt)
        {
            double Fcr = mDesignCode.FcrTubularMembers(this.GetMaterialE(), this.Length, mSection.D, mSection.t);
            return mDesignCode.FactoredShearResistanceForTubularMembers(mSection.Area, Fcr, this.GetMaterialFy());
        }

        /// <summary>
        /// Reads the seismic design code's HSS probable yield stress value.
        /// </summary>
        public override double MinimumProbableYieldStress()
        {
            return mSeismicDesignCode.MaximumProbableYieldStressForHSS();
        }

        public override double MaximumWidthToThicknessRatioLimit1(double ClassLimit1)
        {
            return mSeismicDesignCode.MaxWidthToThicknessRatioForCircularHSS(this.GetMaterialFy());
        }

        /// <summary>
        /// Returns the first class limit unchanged; ClassLimit2 is not used.
        /// </summary>
        public override double MaximumWidthToThicknessRatioLimit2(double ClassLimit1, double ClassLimit2)
        {
            return ClassLimit1;
        }

        /// <summary>
        /// Members whose ductility is anything other than Moderately get the HSS slenderness limit
        /// when the short-period ratio is at least 0.75 or the one-second ratio is at least 0.30.
        /// Every other case falls back to the base limit.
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
