/*
 * Supplies the double-angle geometry that the CMember09 base needs, mostly by doubling quantities
 * built from b, t and d of the ISectionDoubleAngle. It also handles built-up behaviour: connector
 * spacing limits for tension and compression, and an equivalent slenderness per axis that combines
 * the whole-member ratio with a component ratio over the spacing A. Seismic limits come from the
 * stored ISeismicDesignCode09. The slenderness helpers read Lr, Lt, Kr, Kt and
 * SeismicDesignCriteria from the base, so these must be set before the public slenderness or
 * width-to-thickness methods are called. Nothing is cached.
 */
using System;
using System.Linq;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using SteelSectionsLibrary;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using MathExtensions;
using CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode;

namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
    internal class CMemberT2L09 : CMember09
    {
        #region Private Members
        private readonly IDesignCode09 mDesignCode;
        private readonly ISectionDoubleAngle mSection;
        /// <summary>
        /// Kept so that the width-to-thickness and individual-part overrides can call the seismic
        /// T2L limits.
        /// </summary>
        private ISeismicDesignCode09 mSeismicDesignCode;
        #endregion

        #region Private Methods
        /// <summary>
        /// Uses the section's single thickness t with the material Fy. The non-effective inertia
        /// overrides subtract the result from b.
        /// </summary>
        private double GetFlangeEffectiveWidth()
        {
            return mDesignCode.EffectiveWidthForFlangeSupportedAlongOneEdge(
                                                                            mSection.t,
                                                                            GetMaterialFy()
                                                                            );
        }

        /// <summary>
        /// Halves the hoIShapedSections result. BottomElement passes Tgc negated and zero for tf;
        /// all other values pass Tgc and t as stored.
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
                                                         tf: mSection.t
                                                         ) / 2;
            }
        }

        /// <summary>
        /// Computes the whole-member ratio about r from the given K, the base's Lr and RrrP. Lr
        /// must have a value, or .Value throws.
        /// </summary>
        private double GetWholeMemberSlendernessRatior(double Kr)
        {
            return mDesignCode.SlendernessRatio(
                                                 K: Kr,
                                                 L: Lr.Value,
                                                 r: mSection.RrrP
                                                 );
        }

        /// <summary>
        /// Same as the r version, but uses Lt and RttP; Lt must have a value.
        /// </summary>
        private double GetWholeMemberSlendernessRatiot(double Kt)
        {
            return mDesignCode.SlendernessRatio(
                                                 K: Kt,
                                                 L: Lt.Value,
                                                 r: mSection.RttP
                                                 );
        }

        /// <summary>
        /// The component ratio uses the connector spacing A as its length and Ri from
        /// BuiltUpPropertiesr. The design code picks K according to whether the connectors are
        /// snug-tight bolts. The t version below differs only in using BuiltUpPropertiest.Ri.
        /// </summary>
        private double GetComponentPartSlendernessRatior()
        {
            return mDesignCode.SlendernessRatio(
                                                 K: mDesignCode.ComponentPartEffectiveSlendernessFactor
                                                                (
                                                                 SnugTigthBolt:
                                                                        mSection.SnugTightBoltedConnectors
                                                                 ),
                                                 L: mSection.A,
                                                 r: mSection.BuiltUpPropertiesr.Ri
                                                 );
        }

        private double GetComponentPartSlendernessRatiot()
        {
            return mDesignCode.SlendernessRatio(
                                                 K: mDesignCode.ComponentPartEffectiveSlendernessFactor
                                                                (
                                                                 SnugTigthBolt:
                                                                        mSection.SnugTightBoltedConnectors
                                                                 ),
                                                 L: mSection.A,
                                                 r: mSection.BuiltUpPropertiest.Ri
                                                 );
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Registers four elements, each t thick: two b-wide elements of the symmetric-axis type
        /// and two d-wide elements of the unsymmetric-axis type.
        /// </summary>
        protected override void AddSegmentsToCompressionClassification(CSectionClassifier SectionClassifier)
        {
            SectionClassifier.AddElement(
                                         Width: mSection.b,
                                         Thickness: mSection.t,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.SupportedAlongOneEdgeSymmetricAxis
                                         );
            SectionClassifier.AddElement(
                                         Width: mSection.b,
                                         Thickness: mSection.t,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.SupportedAlongOneEdgeSymmetricAxis
                                         );
            SectionClassifier.AddElement(
                                         Width: mSection.d,
                                         Thickness: mSection.t,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.SupportedAlongOneEdgeUnsymmetricAxis
                                         );
            SectionClassifier.AddElement(
                                         Width: mSection.d,
                                         Thickness: mSection.t,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.SupportedAlongOneEdgeUnsymmetricAxis
                                         );
        }

        /// <summary>
        /// For bending, adds one b-wide element and one d-wide element, with the same types as in
        /// the axial case.
        /// </summary>
        protected override void AddSegmentsToBendingClassification(CSectionClassifier SectionClassifier,
                                                                   EElementInCompression ElementInCompression)
        {
            SectionClassifier.AddElement(
                                         Width: mSection.b,
                                         Thickness: mSection.t,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.SupportedAlongOneEdgeSymmetricAxis
                                         );
            SectionClassifier.AddElement(
                                         Width: mSection.d,
                                         Thickness: mSection.t,
                                         Fy: GetMaterialFy(),
                                         ElementType: EElementType.SupportedAlongOneEdgeUnsymmetricAxis
                                         );
        }

        /// <summary>
        /// Doubles the lost strip of width b minus the effective width, placed t/2 inside the
        /// positive t-side distance. For example, d = 150, Tgc = 40 and t = 10 give 75 - 40 - 5 =
        /// 30 as DistanceToAxis.
        /// </summary>
        protected override double GetNonEffectiveInertiarrPos()
        {
            return 2 * mDesignCode.SteinerInertiaOfSegment(
                                                       b: mSection.b - GetFlangeEffectiveWidth(),
                                                       t: mSection.t,
                                                       DistanceToAxis: GetDistanceToNeutralAxistPos() - mSection.t / 2
                                                       );
        }

        /// <summary>
        /// The negative r-side loss is fixed at zero.
        /// </summary>
        protected override double GetNonEffectiveInertiarrNeg()
        {
            return 0;
        }

        /// <summary>
        /// Passes t as b and the lost width as t, the same argument order CompressionFlangeInertia
        /// uses.
        /// </summary>
        protected override double GetNonEffectiveInertiattPos()
        {
            return mDesignCode.InertiaOfSegment(
                                                b: mSection.t,
                                                t: mSection.b - GetFlangeEffectiveWidth()
                                                );
        }

        protected override double GetNonEffectiveInertiattNeg()
        {
            return GetNonEffectiveInertiattPos();
        }

        /// <summary>
        /// The r-side distance is the full b on both signs, where the T member uses bf/2.
        /// </summary>
        protected override double GetDistanceToNeutralAxisrPos()
        {
            return mSection.b;
        }

        protected override double GetDistanceToNeutralAxisrNeg()
        {
            return GetDistanceToNeutralAxisrPos();
        }

        /// <summary>
        /// The positive and negative t-side distances add up to d. For example, d = 150 and Tgc =
        /// 40 give 35 and 115.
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
        /// BottomElement gives zero. Every other value returns 2 * t * b; for example, t = 10 and b
        /// = 100 give 2000.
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
                    return 2 * mSection.t * mSection.b;
            }
        }

        /// <summary>
        /// Doubles the halved hoIShapedSections depth times t.
        /// </summary>
        protected override double GetCompressionWebArea(EElementInCompression ElementInCompression)
        {
            return 2 * GetDepthOfWebInCompression(ElementInCompression) * mSection.t;
        }

        /// <summary>
        /// The area doubles clear depth times t, while the ratio below uses a single thickness. For
        /// example, a clear depth of 130 and t = 10 give an area of 2600 and a ratio of 13.
        /// </summary>
        protected override double GetShearAreat()
        {
            return 2 * GetClearDepth() * mSection.t;
        }

        protected override double? GetShearSectionDepthToThicknessRatiot()
        {
            return GetClearDepth() / mSection.t;
        }

        /// <summary>
        /// The r-direction shear area is 2 * b * t, and its ratio is b / t, not halved as in the T
        /// member.
        /// </summary>
        protected override double GetShearArear()
        {
            return 2 * mSection.b * mSection.t;
        }

        protected override double? GetShearSectionDepthToThicknessRatior()
        {
            return mSection.b / mSection.t;
        }

        /// <summary>
        /// Equals GetDistanceToNeutralAxistPos plus TscP.
        /// </summary>
        protected override double? GetDistanceFromTopFlangeToShearCenter()
        {
            return mSection.d / 2 - mSection.Tgc + mSection.TscP;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Forwards to CMember09 and keeps typed references, including the seismic design code that
        /// the base call also receives.
        /// </summary>
        public CMemberT2L09(IDesignCode09 DesignCode,
                            ISeismicDesignCode09 SeismicDesignCode,
                            ISectionDoubleAngle Section,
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
            mSeismicDesignCode = SeismicDesignCode;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// A zero gap s selects the in-contact spacing formula; any other s selects the
        /// not-in-contact one. Both receive the smaller Ri of the two axes, so Ri values of 20 and
        /// 30 pass 20.
        /// </summary>
        public override double? GetMaximumIntermediateConnectorSpacingForAxialTension()
        {
            if (mSection.s.IsZero())
            {
                return mDesignCode.MaximumSpacingForInContactHotRolledShapesInTension(
                                                                                      Math.Min(
                                                                                         mSection.BuiltUpPropertiesr.Ri,
                                                                                         mSection.BuiltUpPropertiest.Ri
                                                                                         )
                                                                                      );
            }
            else
            {
                return mDesignCode.MaximumSpacingForNotInContactHotRolledShapesInTension(
                                                                                      Math.Min(
                                                                                         mSection.BuiltUpPropertiesr.Ri,
                                                                                         mSection.BuiltUpPropertiest.Ri
                                                                                         )
                                                                                      );
            }
        }

        /// <summary>
        /// Builds the r-axis whole-member ratio from Kr and the component ratio over A. The design
        /// code then combines them into one equivalent value, with the whole-member ratio as ro and
        /// the component ratio as ri.
        /// </summary>
        public override double? SlendernessRatiox(double Kr)
        {
            double LWholeMember = GetWholeMemberSlendernessRatior(Kr);
            double LComponent = GetComponentPartSlendernessRatior();

            return mDesignCode.EquivalentSlendernessRatioForBuiltUpmembers(
                                                                           ro: LWholeMember,
                                                                           ri: LComponent
                                                                           );
        }

        /// <summary>
        /// Mirrors SlendernessRatiox, using Kt, Lt, RttP and BuiltUpPropertiest.
        /// </summary>
        public override double? SlendernessRatioy(double Kt)
        {
            double LWholeMember = GetWholeMemberSlendernessRatiot(Kt);
            double LComponent = GetComponentPartSlendernessRatiot();

            return mDesignCode.EquivalentSlendernessRatioForBuiltUpmembers(
                                                                           ro: LWholeMember,
                                                                           ri: LComponent
                                                                           );
        }

        /// <summary>
        /// Returns A as the connector spacing, or null when A is zero. The component ratios still
        /// use A directly.
        /// </summary>
        public override double? IntermediateConnectorSpacing()
        {
            if (mSection.A.IsZero())
            {
                return null;
            }
            else
            {
                return mSection.A;
            }
        }

        /// <summary>
        /// Takes the smaller of the two axes' maximum spacings, each from that axis's member
        /// slenderness and its Ri. Both ratios must have values, or .Value throws
        /// InvalidOperationException.
        /// </summary>
        public override double? GetMaximumIntermediateConnectorSpacingForAxialCompression(double? SlendernessRatior,
                                                                                          double? SlendernessRatiot)
        {
            return Math.Min(
                            mDesignCode.MaximumSpacingForHotRolledBuiltUpMembers
                                (
                                MemberSlendernessAsAWhole: SlendernessRatior.Value,
                                ri: mSection.BuiltUpPropertiesr.Ri
                                ),
                            mDesignCode.MaximumSpacingForHotRolledBuiltUpMembers
                                (
                                MemberSlendernessAsAWhole: SlendernessRatiot.Value,
                                ri: mSection.BuiltUpPropertiest.Ri
                                )
                            );
        }

        /// <summary>
        /// Calls the design code's Feyz with Fey and Fez, and with RscP, TscP and r0 as xo, yo and
        /// ro.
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
        /// BottomElement gives zero. Every other value returns twice InertiaOfSegment, with t as b
        /// and b as t.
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
                    return 2 * mDesignCode.InertiaOfSegment(
                                                            b: mSection.t,
                                                            t: mSection.b
                                                            );
            }
        }

        /// <summary>
        /// Same rule as the T member: in single curvature, the fixed T value; otherwise the general
        /// omega3 with IttP, capped at 1. CompressionFlangeInertia must have a value in that
        /// branch.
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
        /// Returns true for every double-angle member.
        /// </summary>
        public override bool YieldAtServiceLoadApply()
        {
            return true;
        }

        /// <summary>
        /// Uses the same T-section web plate buckling coefficient as the T member.
        /// </summary>
        public override double? kvt()
        {
            return mDesignCode.WebPlateBucklingCoefficientForT();
        }

        /// <summary>
        /// True only for loads at the top flange.
        /// </summary>
        public override bool CombinedBendingAndTorsionApply()
        {
            return LoadHeightPosition == ELoadHeightPosition.TopFlange;
        }

        /// <summary>
        /// When the r-axis equivalent slenderness from Kr is greater than the t-axis value from Kt,
        /// the seismic T2L minor-axis limit for the material Fy replaces the base limit; for
        /// example, 90 against 70 takes the seismic value. Kr and Kt must be set, and both
        /// equivalent ratios are recomputed on each call.
        /// </summary>
        public override double MaximumWidthToThicknessRatioLimit1(double ClassLimit1)
        {
            if (SlendernessRatiox(Kr.Value).Value.IsGreaterThan(SlendernessRatioy(Kt.Value).Value))
            {
                return mSeismicDesignCode.MaxWidthToThicknessRatioForT2LInMinorAxis(GetMaterialFy());
            }
            else
            {
                return base.MaximumWidthToThicknessRatioLimit1(ClassLimit1);
            }
        }

        /// <summary>
        /// Uses the same switch as Limit1; otherwise it falls back to the base with both class
        /// limits.
        /// </summary>
        public override double MaximumWidthToThicknessRatioLimit2(double ClassLimit1, double ClassLimit2)
        {
            if (SlendernessRatiox(Kr.Value).Value.IsGreaterThan(SlendernessRatioy(Kt.Value).Value))
            {
                return mSeismicDesignCode.MaxWidthToThicknessRatioForT2LInMinorAxis(GetMaterialFy());
            }
            else
            {
                return base.MaximumWidthToThicknessRatioLimit2(ClassLimit1, ClassLimit2);
            }
        }

        /// <summary>
        /// Returns the larger of the two component ratios. Both share K and A, so this is the ratio
        /// with the smaller Ri; for example, K * A = 600 with Ri values of 20 and 30 gives 30.
        /// </summary>
        public override double? SlendernessRatioOfIndividualPart()
        {
            return Math.Max(GetComponentPartSlendernessRatior(), GetComponentPartSlendernessRatiot());
        }
        /// <summary>
        /// Uses the larger whole-member ratio, without the component part, and returns a seismic
        /// limit only for braces whose ShortPeriodSpectralAccelerationRatio is at least 0.35. Every
        /// other case gives null. The whole-member ratios are computed first, so Kr, Kt, Lr and Lt
        /// must be set even when the result is null.
        /// </summary>
        public override double? MaximumSlendernessRatioOfIndividualPart()
        {
            double L = Math.Max(GetWholeMemberSlendernessRatior(Kr.Value), GetWholeMemberSlendernessRatiot(Kt.Value));
            
            if (SeismicDesignCriteria.MemberType == EMemberType.Brace &&
                SeismicDesignCriteria.ShortPeriodSpectralAccelerationRatio.IsGreaterOrEqualThan(0.35))
            {
                return mSeismicDesignCode.MaximumSlendernessRatioOfIndividualPart(L);
            }

            return null;
        }
        #endregion
    }
}
