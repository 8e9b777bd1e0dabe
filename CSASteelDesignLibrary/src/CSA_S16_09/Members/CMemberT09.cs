/*
 * Supplies the T-section geometry that the CMember09 base needs for its design checks:
 * classification elements, effective-width inertia losses, neutral-axis distances, compression and
 * shear areas, and the buckling and omega3 inputs. Every value is computed on demand from the
 * stored ISectionT and IDesignCode09, plus the base's GetMaterialFy, GetClearDepth and
 * LoadHeightPosition; nothing is cached. Several overrides take an EElementInCompression. In
 * those, BottomElement gives zero flange area and zero flange inertia. WholeSection, TopElement
 * and any unlisted value all follow the default branch, which uses the full flange.
 */
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode;
using MathExtensions;
using SteelSectionsLibrary;
using System;
using System.Linq;

namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
    internal class CMemberT09 : CMember09
    {
        #region Private Members
        /// <summary>
        /// The design code is kept alongside the base so the overrides can call its formulas
        /// directly. It is assigned once, in the constructor.
        /// </summary>
        private readonly IDesignCode09 mDesignCode;
        /// <summary>
        /// The section is held as ISectionT, so tf, bf, tw, d, Tgc, TscP, RscP, r0 and IttP can be
        /// read without casts.
        /// </summary>
        private readonly ISectionT mSection;
        #endregion

        #region Private Methods
        /// <summary>
        /// Passes tf and the material Fy from the base to the design code. The non-effective
        /// inertia overrides subtract this result from bf, so bf minus this width is the strip they
        /// count as lost.
        /// </summary>
        private double GetFlangeEffectiveWidth()
        {
            return mDesignCode.EffectiveWidthForFlangeSupportedAlongOneEdge(
                                                                            mSection.tf,
                                                                            GetMaterialFy()
                                                                            );
        }

        /// <summary>
        /// Halves the hoIShapedSections result. For BottomElement the call gets Tgc negated and tf
        /// as 0. Every other value, including any value added to the enum later, falls to the
        /// default branch with Tgc and tf as stored. GetCompressionWebArea multiplies this depth by
        /// tw.
        /// </summary>
        private double GetDepthOfWebInCompression(EElementInCompression ElementInCompression)
        {
            switch (ElementInCompression)
            {
                case EElementInCompression.BottomElement:
                    return mDesignCode.hoIShapedSections(
                                                         d: mSection.d,
                                                         Tgc: -mSection.Tgc,
                                                         tf: 0
                                                         ) / 2;

                case EElementInCompression.WholeSection:
                case EElementInCompression.TopElement:
                default:
                    return mDesignCode.hoIShapedSections(
                                                         d: mSection.d,
                                                         Tgc: mSection.Tgc,
                                                         tf: mSection.tf
                                                         ) / 2;
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Registers the two halves of bf as separate elements, each bf/2 wide and tf thick, plus
        /// the stem at full d with tw; for example, bf = 200 gives two elements 100 wide. All three
        /// elements get the same Fy.
        /// </summary>
        protected override void AddSegmentsToCompressionClassification(CSectionClassifier SectionClassifier)
        {
            SectionClassifier.AddElement(
                                         Width: mSection.bf / 2,
                                         Thickness: mSection.tf,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.SupportedAlongOneEdgeSymmetricAxis
                                         );
            SectionClassifier.AddElement(
                                         Width: mSection.bf / 2,
                                         Thickness: mSection.tf,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.SupportedAlongOneEdgeSymmetricAxis
                                         );
            SectionClassifier.AddElement(
                                         Width: mSection.d,
                                         Thickness: mSection.tw,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.Stem_T
                                         );
        }

        /// <summary>
        /// For bending, only one bf/2 flange element is added beside the stem, whereas the axial
        /// case adds both halves.
        /// </summary>
        protected override void AddSegmentsToBendingClassification(CSectionClassifier SectionClassifier,
                                                                   EElementInCompression ElementInCompression)
        {
            SectionClassifier.AddElement(
                                         Width: mSection.bf / 2,
                                         Thickness: mSection.tf,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.SupportedAlongOneEdgeSymmetricAxis
                                         );
            SectionClassifier.AddElement(
                                         Width: mSection.d,
                                         Thickness: mSection.tw,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.Stem_T
                                         );
        }

        /// <summary>
        /// The lost width, bf minus GetFlangeEffectiveWidth, is treated as a tf-thick strip whose
        /// centre sits tf/2 inside the positive t-side distance. For example, d = 200, Tgc = 30 and
        /// tf = 10 give 100 - 30 - 5 = 65 as DistanceToAxis.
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
        /// The negative r-side loss is fixed at zero and is not derived from the section.
        /// </summary>
        protected override double GetNonEffectiveInertiarrNeg()
        {
            return 0;
        }

        /// <summary>
        /// Passes tf as b and the lost width as t. This is the same argument order that
        /// CompressionFlangeInertia uses with the full bf.
        /// </summary>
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
        /// Both r-side signs report bf/2, because the negative override simply returns this value.
        /// </summary>
        protected override double GetDistanceToNeutralAxisrPos()
        {
            return mSection.bf / 2;
        }

        protected override double GetDistanceToNeutralAxisrNeg()
        {
            return GetDistanceToNeutralAxisrPos();
        }

        /// <summary>
        /// The two t-side distances add up to d. With d = 200 and Tgc = 30, the positive side is 70
        /// and the negative side is 130, so a positive Tgc shortens the positive side.
        /// </summary>
        protected override double GetDistanceToNeutralAxistPos()
        {
            return mSection.d / 2 - mSection.Tgc;
        }

        protected override double GetDistanceToNeutralAxistNeg()
        {
            return mSection.d / 2 + mSection.Tgc;
        }

        /// <summary>
        /// BottomElement gives zero. Every other value returns the full tf * bf, for example 10 *
        /// 200 = 2000.
        /// </summary>
        protected override double GetCompressionFlangeArea(EElementInCompression ElementInCompression)
        {
            switch (ElementInCompression)
            {
                case EElementInCompression.BottomElement:
                    return 0;

                case EElementInCompression.WholeSection:
                case EElementInCompression.TopElement:
                default:
                    return mSection.tf * mSection.bf;
            }
        }

        protected override double GetCompressionWebArea(EElementInCompression ElementInCompression)
        {
            return GetDepthOfWebInCompression(ElementInCompression) * mSection.tw;
        }

        /// <summary>
        /// The base's GetClearDepth times tw gives the t-direction shear area. The ratio below
        /// divides the same depth by tw.
        /// </summary>
        protected override double GetShearAreat()
        {
            return GetClearDepth() * mSection.tw;
        }

        protected override double? GetShearSectionDepthToThicknessRatiot()
        {
            return GetClearDepth() / mSection.tw;
        }

        /// <summary>
        /// The r-direction shear area is the full bf * tf, while its ratio uses half of bf over tf.
        /// For example, bf = 200 and tf = 10 give an area of 2000 and a ratio of 10.
        /// </summary>
        protected override double GetShearArear()
        {
            return mSection.bf * mSection.tf;
        }

        protected override double? GetShearSectionDepthToThicknessRatior()
        {
            return mSection.bf / 2 / mSection.tf;
        }

        /// <summary>
        /// Equals GetDistanceToNeutralAxistPos plus TscP. For example, d = 200, Tgc = 30 and TscP =
        /// 20 give 90.
        /// </summary>
        protected override double? GetDistanceFromTopFlangeToShearCenter()
        {
            return mSection.d / 2 - mSection.Tgc + mSection.TscP;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Forwards every argument to CMember09, then keeps typed references to the design code and
        /// the section for the overrides.
        /// </summary>
        public CMemberT09(IDesignCode09 DesignCode,
                          ISeismicDesignCode09 SeismicDesignCode,
                          ISectionT Section,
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
        /// Calls the design code's Feyz with Fey and Fez, and with the section's RscP, TscP and r0
        /// as xo, yo and ro.
        /// </summary>
        public override double FeFlexuralTorsionalBuckling(double Fex, double Fey, double Fez)
        {
            return mDesignCode.Feyz(
                                    Fey: Fey,
                                    Fez: Fez,
                                    xo: mSection.RscP,
                                    yo: mSection.TscP,
                                    ro: mSection.r0
                                    );
        }

        /// <summary>
        /// In single curvature, returns the design code's fixed T-section value. Otherwise the
        /// general omega3, computed from Omega2, the supplied flange inertia and IttP, is capped at
        /// 1, so a computed 1.3 becomes 1. In that branch CompressionFlangeInertia must have a
        /// value, because .Value on an empty nullable throws InvalidOperationException.
        /// </summary>
        public override double omega3(
                                      bool IsSingleCurvature,
                                      double Omega2,
                                      double? CompressionFlangeInertia
                                      )
        {
            if (IsSingleCurvature)
            {
                return mDesignCode.omega3ForTSection();
            }
            else
            {
                return Math.Min(
                                mDesignCode.omega3(
                                                   omega2: Omega2,
                                                   Iyc: CompressionFlangeInertia.Value,
                                                   Iy: mSection.IttP
                                                   ),
                                1
                                );
            }
        }

        /// <summary>
        /// BottomElement returns 0. Every other value returns InertiaOfSegment with tf as b and bf
        /// as t.
        /// </summary>
        public override double? CompressionFlangeInertia(EElementInCompression ElementInCompression)
        {
            switch (ElementInCompression)
            {
                case EElementInCompression.BottomElement:
                    return 0;

                case EElementInCompression.WholeSection:
                case EElementInCompression.TopElement:
                default:
                    return mDesignCode.InertiaOfSegment(
                                                        b: mSection.tf,
                                                        t: mSection.bf
                                                        );
            }
        }

        /// <summary>
        /// Returns true for every T member, whatever the loads or geometry.
        /// </summary>
        public override bool YieldAtServiceLoadApply()
        {
            return true;
        }
        /// <summary>
        /// The design code's T-specific call takes no arguments, so the result does not depend on
        /// this section's dimensions.
        /// </summary>
        public override double? kvt()
        {
            return mDesignCode.WebPlateBucklingCoefficientForT();
        }

        /// <summary>
        /// True only when the load is at the top flange; every other LoadHeightPosition gives
        /// false.
        /// </summary>
        public override bool CombinedBendingAndTorsionApply()
        {
            return LoadHeightPosition == ELoadHeightPosition.TopFlange;
        }
        #endregion
    }
}
