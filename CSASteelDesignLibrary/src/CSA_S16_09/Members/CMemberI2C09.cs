using System;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using SteelSectionsLibrary;
using MathExtensions;

namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
    internal class CMemberI2C09 : CMember09
    {
        private readonly IDesignCode09 mDesignCode;
        private readonly ISectionI2C mSection;
        private ISeismicDesignCode09 mSeismicDesignCode;

        private double GetFlangeEffectiveWidth()
        {
            // Not doubled, because each channel flange is a single outstand of width bf.
            return mDesignCode.EffectiveWidthForFlangeSupportedAlongOneEdge(mSection.tf, GetMaterialFy());
        }

        private double GetWholeMemberSlendernessRatior(double Kr)
        {
            // Requires Lr, because a null value throws on the cast. The built-up radius RrrP is
            // used.
            return mDesignCode.SlendernessRatio(Kr, (double)Lr, mSection.RrrP);
        }

        private double GetWholeMemberSlendernessRatiot(double Kt)
        {
            return mDesignCode.SlendernessRatio(Kt, (double)Lt, mSection.RttP);
        }

        private double GetComponentPartSlendernessRatior()
        {
            // The effective length factor depends on whether the connectors are snug-tight bolted,
            // the section's A is used as the length, and the result is divided by one component's
            // radius Ri.
            return mDesignCode.SlendernessRatio(mDesignCode.ComponentPartEffectiveSlendernessFactor(mSection.SnugTightBoltedConnectors),
                mSection.A, mSection.BuiltUpPropertiesr.Ri);
        }

        private double GetComponentPartSlendernessRatiot()
        {
            return mDesignCode.SlendernessRatio(mDesignCode.ComponentPartEffectiveSlendernessFactor(mSection.SnugTightBoltedConnectors),
                mSection.A, mSection.BuiltUpPropertiest.Ri);
        }

        private double GetWebShearArea()
        {
            // Two webs of full depth: d = 300 and tw = 8 give 4800.
            return mSection.d * 2 * mSection.tw;
        }

        protected override void AddSegmentsToCompressionClassification(CSectionClassifier SectionClassifier)
        {
            // Four channel flanges at full width bf and two clear webs, one entry each.
            SectionClassifier.AddElement(mSection.bf, mSection.tf, GetMaterialFy(), EElementType.SupportedAlongOneEdgeSymmetricAxis);
            SectionClassifier.AddElement(mSection.bf, mSection.tf, GetMaterialFy(), EElementType.SupportedAlongOneEdgeSymmetricAxis);
            SectionClassifier.AddElement(mSection.bf, mSection.tf, GetMaterialFy(), EElementType.SupportedAlongOneEdgeSymmetricAxis);
            SectionClassifier.AddElement(mSection.bf, mSection.tf, GetMaterialFy(), EElementType.SupportedAlongOneEdgeSymmetricAxis);
            SectionClassifier.AddElement(mSection.d - 2 * mSection.tf, mSection.tw, GetMaterialFy(), EElementType.WebsSupportedOnBothEdges);
            SectionClassifier.AddElement(mSection.d - 2 * mSection.tf, mSection.tw, GetMaterialFy(), EElementType.WebsSupportedOnBothEdges);
        }

        protected override void AddSegmentsToBendingClassification(CSectionClassifier SectionClassifier, EElementInCompression ElementInCompression)
        {
            // Bending uses one representative flange entry and one web entry.
            SectionClassifier.AddElement(mSection.bf, mSection.tf, GetMaterialFy(), EElementType.SupportedAlongOneEdgeSymmetricAxis);
            SectionClassifier.AddElement(mSection.d - 2 * mSection.tf, mSection.tw, GetMaterialFy(), EElementType.WebsSupportedOnBothEdges);
        }

        /// <summary>
        /// There is one non-effective strip per channel flange, and the compression side has two.
        /// </summary>
        protected override double GetNonEffectiveInertiarrPos()
        {
            return 2 * mDesignCode.SteinerInertiaOfSegment(mSection.bf - GetFlangeEffectiveWidth(), mSection.tf, 
                GetDistanceToNeutralAxistPos() - mSection.tf / 2);
        }

        protected override double GetNonEffectiveInertiarrNeg()
        {
            // Mirrors the positive side; an unsymmetric arrangement would need both sides
            // overridden.
            return GetNonEffectiveInertiarrPos();
        }

        protected override double GetNonEffectiveInertiattPos()
        {
            // A single strip, which is not doubled, unlike the rr value.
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

        protected override double GetShearArear()
        {
            // Four channel flanges: bf = 75 and tf = 10 give 3000.
            return 4 * mSection.bf * mSection.tf;
        }

        protected override double GetShearAreat()
        {
            return GetWebShearArea();
        }

        protected override double? GetShearSectionDepthToThicknessRatior()
        {
            // The full channel flange width counts as the outstand: 75 / 10 = 7.5.
            return mSection.bf / mSection.tf;
        }

        protected override double? GetShearSectionDepthToThicknessRatiot()
        {
            // Uses the full depth d, so 300 / 8 = 37.5.
            return mSection.d / mSection.tw;
        }

        protected override double? GetShearSectionStiffenerDistanceToDepthRatiot()
        {
            // A null ClearDistanceBetweenStiffeners throws on the cast.
            return (double)ClearDistanceBetweenStiffeners / mSection.d;
        }

        protected override double? GetDistanceFromTopFlangeToShearCenter()
        {
            return mSection.d / 2 + mSection.Tgc + mSection.TscP;
        }

        public CMemberI2C09(IDesignCode09 DesignCode, ISeismicDesignCode09 SeismicDesignCode, ISectionI2C Section, IMaterial Material, 
            double Length) : base (DesignCode, SeismicDesignCode, Section, Material, Length)
        {
            mDesignCode = DesignCode;
            mSection = Section;
            mSeismicDesignCode = SeismicDesignCode;
        }

        public override double? GetMaximumIntermediateConnectorSpacingForAxialTension()
        {
            // A zero gap s selects the rule for shapes in contact, and any other value selects the
            // rule for shapes not in contact. Both take the smaller component radius of the two
            // directions.
            if (mSection.s.IsZero())
            {
                return mDesignCode.MaximumSpacingForInContactHotRolledShapesInTension(Math.Min(mSection.BuiltUpPropertiesr.Ri,
                    mSection.BuiltUpPropertiest.Ri));
            }
            else
            {
                return mDesignCode.MaximumSpacingForNotInContactHotRolledShapesInTension(Math.Min(mSection.BuiltUpPropertiesr.Ri,
                    mSection.BuiltUpPropertiest.Ri));
            }
        }

        public override double? SlendernessRatiox(double Kr)
        {
            // The whole-member and component-part ratios are combined by the code's
            // equivalent-slenderness rule.
            double lSlendernessRatior = GetWholeMemberSlendernessRatior(Kr);
            double lComponentPartSlendernessRatior = GetComponentPartSlendernessRatior();

            return mDesignCode.EquivalentSlendernessRatioForBuiltUpmembers(lSlendernessRatior, lComponentPartSlendernessRatior);
        }

        public override double? SlendernessRatioy(double Kt)
        {
            double lSlendernessRatiot = GetWholeMemberSlendernessRatiot(Kt);
            double lComponentPartSlendernessRatiot = GetComponentPartSlendernessRatiot();

            return mDesignCode.EquivalentSlendernessRatioForBuiltUpmembers(lSlendernessRatiot, lComponentPartSlendernessRatiot);
        }

        public override double? IntermediateConnectorSpacing()
        {
            // A zero A means no connector spacing, reported as null; otherwise the spacing is A
            // itself.
            if (mSection.A.IsZero())
            {
                return null;
            }
            else
            {
                return mSection.A;
            }
        }

        public override double? GetMaximumIntermediateConnectorSpacingForAxialCompression(double? SlendernessRatior, 
            double? SlendernessRatiot)
        {
            // The governing spacing is the smaller limit of the two axes. Both ratios must be
            // non-null, because a null value throws on the cast.
            return Math.Min(mDesignCode.MaximumSpacingForHotRolledBuiltUpMembers((double)SlendernessRatior,
                mSection.BuiltUpPropertiesr.Ri), mDesignCode.MaximumSpacingForHotRolledBuiltUpMembers((double)SlendernessRatiot,
                mSection.BuiltUpPropertiest.Ri));
        }

        public override double? CorrectedThinWebMomentResistance(EElementInCompression ElementInCompression, double Mr,
            double Mf, double Cf, double PhiCy, double? EffectiveSectionModulus)
        {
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
                if (IsCrossSectionalStrength && FrameTyper == EFrameType.Braced)
                {
                    return mDesignCode.BetaForBracedFramesInCrossSectionalStrength();
                }
                else
                {
                    return mDesignCode.Beta((double)Lambday);
                }
            }
            return null;
        }

        public override bool HasTwoFlanges()
        {
            return true;
        }

        public override bool CombinedBendingAndTorsionApply()
        {
            return LoadHeightPosition == ELoadHeightPosition.TopFlange;
        }

        public override double? SlendernessRatioOfIndividualPart()
        {
            // The larger component-part ratio of the two directions governs.
            return System.Math.Max(GetComponentPartSlendernessRatior(), GetComponentPartSlendernessRatiot());
        }

        public override double? MaximumSlendernessRatioOfIndividualPart()
        {
            // This is computed before the seismic test, so Kr, Kt, Lr and Lt must be set even when
            // null is returned.
            double lSlenderness = System.Math.Max(GetWholeMemberSlendernessRatior((double)Kr),
                GetWholeMemberSlendernessRatiot((double)Kt));
            // The seismic cap is used only for braces with a spectral acceleration ratio of at
            // least 0.35. A ratio of 0.35 or 0.4 uses it, while 0.3, or a member that is not a
            // brace, returns null.
            if (SeismicDesignCriteria.MemberType == EMemberType.Brace &&
                MathEx.IsGreaterOrEqualThan(SeismicDesignCriteria.ShortPeriodSpectralAccelerationRatio, 0.35))
            {
                return mSeismicDesignCode.MaximumSlendernessRatioOfIndividualPart(lSlenderness);
            }
            return null;
        }
    }
}
