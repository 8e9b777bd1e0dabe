/*
 * Checks a doubly symmetric I-shaped steel member as one implementation of the shared CMember09
 * member: the base class drives the design checks and calls these overrides for the section's
 * geometry, such as its classification elements, the inertia of non-effective flange strips, its
 * shear areas and ratios, and its shear-centre height. The I-specific strength formulas are
 * delegated to IDesignCode09 and gated by base-class predicates. All values come from the injected
 * section, its material yield and the member's state held in the base class.
 */
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using MathExtensions;
using CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using SteelSectionsLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
    internal class CMemberI09 : CMember09
    {
        private readonly IDesignCode09 mDesignCode;
        private readonly ISectionI mSection;

        /// <summary>
        /// The design code returns a width for a flange outstand supported on one edge, and that
        /// width is doubled for the two outstands on either side of the web. For example, an
        /// effective outstand of 60 gives a total of 120.
        /// </summary>
        private double GetFlangeEffectiveWidth()
        {
            return 2 * mDesignCode.EffectiveWidthForFlangeSupportedAlongOneEdge(mSection.tf, GetMaterialFy());
        }

        private double GetWebShearArea()
        {
            // Full depth times web thickness, so the flange depth is included: d = 300 and tw = 8
            // give 2400.
            return mSection.d * mSection.tw;
        }

        protected override void AddSegmentsToCompressionClassification(CSectionClassifier SectionClassifier)
        {
            // Each flange is entered as two outstands of width bf / 2, so four outstand entries
            // are added before the single clear web of depth d - 2tf.
            SectionClassifier.AddElement(mSection.bf / 2, mSection.tf, GetMaterialFy(), EElementType.SupportedAlongOneEdgeSymmetricAxis);
            SectionClassifier.AddElement(mSection.bf / 2, mSection.tf, GetMaterialFy(), EElementType.SupportedAlongOneEdgeSymmetricAxis);
            SectionClassifier.AddElement(mSection.bf / 2, mSection.tf, GetMaterialFy(), EElementType.SupportedAlongOneEdgeSymmetricAxis);
            SectionClassifier.AddElement(mSection.bf / 2, mSection.tf, GetMaterialFy(), EElementType.SupportedAlongOneEdgeSymmetricAxis);
            SectionClassifier.AddElement(mSection.d - 2 * mSection.tf, mSection.tw, GetMaterialFy(), EElementType.WebsSupportedOnBothEdges);
        }

        protected override void AddSegmentsToBendingClassification(CSectionClassifier SectionClassifier, EElementInCompression ElementInCompression)
        {
            // Bending classification gets one flange-outstand entry and one web entry.
            SectionClassifier.AddElement(mSection.bf / 2, mSection.tf, GetMaterialFy(), EElementType.SupportedAlongOneEdgeSymmetricAxis);
            SectionClassifier.AddElement(mSection.d - 2 * mSection.tf, mSection.tw, GetMaterialFy(), EElementType.WebsSupportedOnBothEdges);
        }

        protected override double GetNonEffectiveInertiarrPos()
        {
            // The width of the non-effective strip is bf minus the doubled effective width. Its
            // lever arm is d/2 - tf/2, which puts it at mid-flange: d = 300 and tf = 10 give 145.
            // The code doubles the Steiner term.
            return 2 * mDesignCode.SteinerInertiaOfSegment(mSection.bf - GetFlangeEffectiveWidth(), mSection.tf,
                GetDistanceToNeutralAxistPos() - mSection.tf / 2);
        }

        protected override double GetNonEffectiveInertiarrNeg()
        {
            // Mirrors the positive side, so a change that makes the section unsymmetric must
            // override both.
            return GetNonEffectiveInertiarrPos();
        }

        protected override double GetNonEffectiveInertiattPos()
        {
            // The strip's own inertia about the other axis; unlike the rr value, it is not
            // doubled.
            return mDesignCode.InertiaOfSegment(mSection.tf, mSection.bf - GetFlangeEffectiveWidth());
        }

        protected override double GetNonEffectiveInertiattNeg()
        {
            return GetNonEffectiveInertiattPos();
        }

        protected override double GetDistanceToNeutralAxisrPos()
        {
            return mSection.bf / 2;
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

        protected override double GetCompressionFlangeArea(EElementInCompression ElementInCompression)
        {
            return mSection.bf * mSection.tf;
        }

        protected override double GetShearArear()
        {
            // Both flanges at full width: bf = 150 and tf = 10 give 3000.
            return 2 * mSection.bf * mSection.tf;
        }

        protected override double GetShearAreat()
        {
            return GetWebShearArea();
        }

        protected override double? GetShearSectionDepthToThicknessRatior()
        {
            // Flange outstand slenderness: 150 / 2 / 10 = 7.5.
            return mSection.bf / 2 / mSection.tf;
        }

        protected override double? GetShearSectionDepthToThicknessRatiot()
        {
            // Clear web slenderness: (300 - 20) / 8 = 35.
            return (mSection.d - 2 * mSection.tf) / mSection.tw;
        }

        protected override double? GetShearSectionStiffenerDistanceToDepthRatiot()
        {
            // Requires ClearDistanceBetweenStiffeners to be set, because a null value throws on
            // the cast. For example, 600 / 300 = 2.
            return (double)ClearDistanceBetweenStiffeners / mSection.d;
        }

        protected override double? GetDistanceFromTopFlangeToShearCenter()
        {
            // Half the depth plus the section's Tgc and TscP values.
            return mSection.d / 2 + mSection.Tgc + mSection.TscP;
        }

        public CMemberI09(IDesignCode09 DesignCode, ISeismicDesignCode09 SeismicDesignCode, ISectionI Section, IMaterial Material, double Length)
            : base(DesignCode, SeismicDesignCode, Section, Material, Length)
        {
            mDesignCode = DesignCode;
            mSection = Section;
        }

        public override bool FlexuralTorsionalBucklingApply()
        {
            // Continuous restraint always rules this check out, whatever the class; otherwise it
            // applies only to Class 4 in compression.
            if (ContinuousFlexuralTorsionalRestraint)
            {
                return false;
            }
            return GetCompressionClass().SectionClass == ESectionClass.Class4;
        }

        public override double? CorrectedThinWebMomentResistance(EElementInCompression ElementInCompression, double Mr,
            double Mf, double Cf, double PhiCy, double? EffectiveSectionModulus)
        {
            // With a Class 4 compression flange, the caller must supply EffectiveSectionModulus,
            // because a null value throws on the cast. Otherwise the value passed in is ignored
            // and the elastic modulus for the compressed side is used.
            if (GetFlangeFlexuralCompressionClass(ElementInCompression).SectionClass == ESectionClass.Class4)
            {
                return mDesignCode.ThinWebMomentResistance(Mr, Mf, GetWebShearArea(), GetCompressionFlangeArea(ElementInCompression),
                    (double)EffectiveSectionModulus, mSection.d, mSection.tw, Cf, PhiCy);
            }
            else
            {
                return mDesignCode.ThinWebMomentResistance(Mr, Mf, GetWebShearArea(), GetCompressionFlangeArea(ElementInCompression),
                    GetSectionModulusr(ElementInCompression), mSection.d, mSection.tw, Cf, PhiCy);
            }
        }

        public override double AxialCompressionAndBendingStrength(double Cf, double Cr, double U1x, double Mfx, double Mrx, double U1y,
            double Mfy, double Mry, double? Beta, ESectionClass SectionClass)
        {
            // Beta returns a value under this same predicate, so Beta computed with the same
            // SectionClass is non-null here and the cast holds. Other cases fall back to the base
            // formula.
            if (AxialCompressionAndBendingClass1And2ForISectionApply(SectionClass))
            {
                return mDesignCode.AxialCompressionAndBendingForClass1AndClass2ISection(Cf, Cr, U1x, Mfx, Mrx, (double)Beta, U1y,
                    Mfy, Mry);
            }
            return base.AxialCompressionAndBendingStrength(Cf, Cr, U1x, Mfx, Mrx, U1y, Mfy, Mry, Beta, SectionClass);
        }

        public override double? Beta(double? Lambday, ESectionClass SectionClass, bool IsCrossSectionalStrength)
        {
            if (AxialCompressionAndBendingClass1And2ForISectionApply(SectionClass)) 
            {
                // In a braced frame, the cross-sectional strength check uses a fixed beta from the
                // code. Every other case needs Lambday, and a null Lambday throws on the cast.
                if (IsCrossSectionalStrength && FrameTyper == EFrameType.Braced)
                {
                    return mDesignCode.BetaForBracedFramesInCrossSectionalStrength();
                }
                else
                {
                    return mDesignCode.Beta((double)Lambday);
                }
            }
            // Null signals that no I-section beta applies, matching the fallback branch in
            // AxialCompressionAndBendingStrength.
            return null;
        }

        public override bool HasTwoFlanges()
        {
            return true;
        }

        public override bool CombinedBendingAndTorsionApply()
        {
            // Only loads applied at the top flange trigger combined bending and torsion.
            return LoadHeightPosition == ELoadHeightPosition.TopFlange;
        }
    }
}
