/*
 * Supplies the Z-section geometry that the CMember09 base needs: classification elements,
 * non-effective inertias, neutral-axis distances, compression and shear areas, and the distance
 * from the top flange to the shear centre. Flange area, web depth and flange inertia are the same
 * for every EElementInCompression value, and the positive and negative sides report equal losses
 * and equal distances. The class also declares two flanges and adds a stiffener-spacing ratio that
 * depends on the base's ClearDistanceBetweenStiffeners.
 */
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using SteelSectionsLibrary;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using MathExtensions;
using CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode;

namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
    internal class CMemberZ09 : CMember09
    {
        #region Private Members
        private readonly IDesignCode09 mDesignCode;
        private readonly ISectionZ mSection;
        #endregion

        #region Private Methods
        /// <summary>
        /// Computes the effective width from tf and the material Fy. Both non-effective inertia
        /// overrides treat bf minus this width as the lost strip.
        /// </summary>
        private double GetFlangeEffectiveWidth()
        {
            return mDesignCode.EffectiveWidthForFlangeSupportedAlongOneEdge(
                                                                            mSection.tf,
                                                                            GetMaterialFy()
                                                                            );
        }

        /// <summary>
        /// Always passes Tgc and tf as stored, then halves the result.
        /// </summary>
        private double GetDepthOfWebInCompression()
        {
            return mDesignCode.hoIShapedSections(
                                                  d: mSection.d,
                                                  Tgc: mSection.Tgc,
                                                  tf: mSection.tf
                                                  ) / 2;

        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Each flange goes in at the full bf, not halved as in the T member. The web width is d -
        /// 2 * tf, so d = 200 and tf = 10 give 180, classified as supported on both edges.
        /// </summary>
        protected override void AddSegmentsToCompressionClassification(CSectionClassifier SectionClassifier)
        {
            SectionClassifier.AddElement(
                                         Width: mSection.bf,
                                         Thickness: mSection.tf,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.SupportedAlongOneEdgeSymmetricAxis
                                         );
            SectionClassifier.AddElement(
                                         Width: mSection.bf,
                                         Thickness: mSection.tf,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.SupportedAlongOneEdgeSymmetricAxis
                                         );
            SectionClassifier.AddElement(
                                         Width: mSection.d - 2 * mSection.tf,
                                         Thickness: mSection.tw,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.WebsSupportedOnBothEdges
                                         );
        }

        /// <summary>
        /// For bending, adds one flange element and the same web element.
        /// </summary>
        protected override void AddSegmentsToBendingClassification(CSectionClassifier SectionClassifier,
                                                                   EElementInCompression ElementInCompression)
        {
            SectionClassifier.AddElement(
                                         Width: mSection.bf,
                                         Thickness: mSection.tf,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.SupportedAlongOneEdgeSymmetricAxis
                                         );
            SectionClassifier.AddElement(
                                         Width: mSection.d - 2 * mSection.tf,
                                         Thickness: mSection.tw,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.WebsSupportedOnBothEdges
                                         );
        }

        /// <summary>
        /// Places the lost flange strip at d/2 - tf/2 from the axis, because the t-side distance
        /// here is d/2. For example, d = 200 and tf = 10 give 95.
        /// </summary>
        protected override double GetNonEffectiveInertiarrPos()
        {
            return mDesignCode.SteinerInertiaOfSegment(
                                                       b: mSection.bf - GetFlangeEffectiveWidth(),
                                                       t: mSection.tf,
                                                       DistanceToAxis: GetDistanceToNeutralAxistPos() - mSection.tf / 2
                                                       );
        }

        /// <summary>
        /// Both r-side signs report the same loss, where the T member fixes the negative side at
        /// zero.
        /// </summary>
        protected override double GetNonEffectiveInertiarrNeg()
        {
            return GetNonEffectiveInertiarrPos();
        }

        protected override double GetNonEffectiveInertiattPos()
        {
            return mDesignCode.InertiaOfSegment(
                                                b: mSection.tf,
                                                t: mSection.bf - GetFlangeEffectiveWidth()
                                                );
        }

        protected override double GetNonEffectiveInertiattNeg()
        {
            return GetNonEffectiveInertiattPos();
        }

        /// <summary>
        /// Both r-side signs give bf/2 - Rgc, and both t-side signs below give d/2.
        /// </summary>
        protected override double GetDistanceToNeutralAxisrPos()
        {
            return mSection.bf / 2 - mSection.Rgc;
        }

        protected override double GetDistanceToNeutralAxisrNeg()
        {
            return GetDistanceToNeutralAxisrPos();
        }

        protected override double GetDistanceToNeutralAxistPos()
        {
            return mSection.d / 2;
        }

        protected override double GetDistanceToNeutralAxistNeg()
        {
            return GetDistanceToNeutralAxistPos();
        }

        /// <summary>
        /// Returns the full tf * bf for every ElementInCompression value.
        /// </summary>
        protected override double GetCompressionFlangeArea(EElementInCompression ElementInCompression)
        {
            return mSection.tf * mSection.bf;
        }

        protected override double GetCompressionWebArea(EElementInCompression ElementInCompression)
        {
            return GetDepthOfWebInCompression() * mSection.tw;
        }

        /// <summary>
        /// The r-direction shear area counts both flanges, 2 * bf * tf. The t direction uses the
        /// full d * tw, and the ratios are bf / tf and d / tw.
        /// </summary>
        protected override double GetShearArear()
        {
            return 2 * mSection.bf * mSection.tf;
        }

        protected override double GetShearAreat()
        {
            return mSection.d * mSection.tw;
        }

        protected override double? GetShearSectionDepthToThicknessRatior()
        {
            return mSection.bf / mSection.tf;
        }

        protected override double? GetShearSectionDepthToThicknessRatiot()
        {
            return mSection.d / mSection.tw;
        }

        /// <summary>
        /// ClearDistanceBetweenStiffeners must have a value, or .Value throws. For example, 600
        /// over d = 200 gives 3.
        /// </summary>
        protected override double? GetShearSectionStiffenerDistanceToDepthRatiot()
        {
            return ClearDistanceBetweenStiffeners.Value / mSection.d;
        }

        /// <summary>
        /// Adds Tgc to d/2 before TscP. For example, d = 200, Tgc = 5 and TscP = 0 give 105.
        /// </summary>
        protected override double? GetDistanceFromTopFlangeToShearCenter()
        {
            return mSection.d / 2 + mSection.Tgc + mSection.TscP;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Forwards every argument to CMember09, then keeps typed references for the overrides.
        /// </summary>
        public CMemberZ09(IDesignCode09 DesignCode,
                          ISeismicDesignCode09 SeismicDesignCode,
                          ISectionZ Section,
                          IMaterial Material,
                          double Length
                          ) : base(DesignCode,
                                   SeismicDesignCode,
                                   Section,
                                   Material,
                                   Length
                                   )
        {
            mDesignCode = DesignCode;
            mSection = Section;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Declares two flanges for every Z member.
        /// </summary>
        public override bool HasTwoFlanges()
        {
            return true;
        }

        /// <summary>
        /// Gives the same inertia for every ElementInCompression value, with tf as b and bf as t.
        /// </summary>
        public override double? CompressionFlangeInertia(EElementInCompression ElementInCompression)
        {
            return mDesignCode.InertiaOfSegment(
                                                b: mSection.tf,
                                                t: mSection.bf
                                                );
        }

        /// <summary>
        /// True only when the load is at the top flange.
        /// </summary>
        public override bool CombinedBendingAndTorsionApply()
        {
            return LoadHeightPosition == ELoadHeightPosition.TopFlange;
        }
        #endregion
    }
}
