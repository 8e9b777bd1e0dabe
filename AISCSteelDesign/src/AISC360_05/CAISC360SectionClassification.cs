using SteelCollection;
using AISCSteelDesign.AISC360_05.DesignCode;
using System;
namespace AISCSteelDesign.AISC360_05
{
    class CAISC360SectionClassification : IAISC360SectionClassification
    {
        readonly CDesignCode360_05 mDesignCode;
        readonly ISteelSection mSection;
        readonly ISteelMaterial mMaterial;

        public CAISC360SectionClassification(CDesignCode360_05 DesignCode, ISteelSection Section, ISteelMaterial Material)
        {
            mDesignCode = DesignCode;
            mSection = Section;
            mMaterial = Material;
        }

        /// <summary>
        /// Only the web gets a built-up compact limit. It is sqrt(E/Fy) times the code factor,
        /// capped at the noncompact limit already computed. Any other segment yields zeros.
        /// </summary>
        protected void GetBuiltUpICompactLimit(ISteelBuiltUpISection Section, ESectionSegment Location, double NonCompactLimit, ECompressionFlange CompressionFlange, out double CompactLimit, out double ModifiedSlenderness)
        {
            if (Location == ESectionSegment.eWeb)
            {
                CompactLimit = Math.Min(Math.Sqrt(mMaterial.E / mMaterial.Fy) * mDesignCode.CompactFactor(Section, CompressionFlange), NonCompactLimit);
                ModifiedSlenderness = mDesignCode.ModifiedWebSlenderness(Section, CompressionFlange);
            }
            else
            {
                CompactLimit = 0;
                ModifiedSlenderness = 0;
            }
        }

        public void GetFlexureValues(ESectionSegment Location, out ESlendernessClassification Classification, out double Slenderness, out double CompactLimit, out double NonCompactLimit)
        {
            // Shorthand that grades against the critical compression flange.
            GetFlexureValues(Location, ECompressionFlange.eCriticalFlange, out Classification, out Slenderness, out CompactLimit, out NonCompactLimit);
        }

        public void GetFlexureValues(ESectionSegment Location, ECompressionFlange CompressionFlange, out ESlendernessClassification Classification, out double Slenderness, out double CompactLimit, out double NonCompactLimit)
        {
            Classification = ESlendernessClassification.eClassSlender;
            // Slenderness and rigidity come from the section, and the rigidity selects the code
            // limits.
            Slenderness = mSection.GetSegmentSlenderness(Location);
            var lRigid = mSection.GetSegmentRigidity(Location);
            CompactLimit = mDesignCode.FlexureCompactLimit(mMaterial.E, mMaterial.Fy, lRigid);
            // Only the noncompact limit is scaled by sqrt(kc); the compact limit is not.
            NonCompactLimit = mDesignCode.FlexureNonCompactLimit(mMaterial.E, mMaterial.Fy, lRigid) * mDesignCode.SqrtKc(mSection, Location);
            if (mSection.Shape == ESteelSectionShape.eIBuiltUp)
            {
                if (Location == ESectionSegment.eWeb)
                {
                    var lBuiltUpSection = ((ISteelBuiltUpISection)mSection);
                    // The modified web slenderness overwrites the segment slenderness, so the
                    // final grade compares the modified value with the capped compact limit.
                    GetBuiltUpICompactLimit(lBuiltUpSection, ESectionSegment.eWeb, NonCompactLimit, CompressionFlange, out CompactLimit, out Slenderness);
                }
                else
                {
                    // The flange keeps its compact limit. Only the noncompact limit is recomputed,
                    // using the FL stress in place of Fy; FL is built from the larger and smaller
                    // of SrrPPos and SrrPNeg together with Fy.
                    NonCompactLimit = (mDesignCode.FlexureNonCompactLimit(mMaterial.E, mDesignCode.CalculatedStressFL(Math.Max(mSection.SrrPPos, mSection.SrrPNeg), Math.Min(mSection.SrrPPos, mSection.SrrPNeg), mMaterial.Fy), lRigid) * mDesignCode.SqrtKc(mSection, Location));
                }
            }

            Classification = mDesignCode.FlexureClassification(Slenderness, CompactLimit, NonCompactLimit);
        }

        public void GetCompressionValues(ESectionSegment Location, out ESlendernessClassification Classification, out double Slenderness, out double NonCompactLimit)
        {
            Slenderness = mSection.GetSegmentSlenderness(Location);
            var lRigid = mSection.GetSegmentRigidity(Location);
            if (mSection.Shape == ESteelSectionShape.e2LSection)
            {
                ISteel2AnglesSection s2AngleSection = (ISteel2AnglesSection)mSection;
                // A double angle with zero spacing has its web graded as nonrigid in either
                // back-to-back layout; other layouts and the flange keep the section's rigidity.
                if (MathExtensions.MathEx.IsZero(s2AngleSection.s) && (s2AngleSection.LegsBackToBack == ELegsBackToBack.eLegsBackToBack && Location == ESectionSegment.eWeb
                                                        || (s2AngleSection.LegsBackToBack == ELegsBackToBack.eLegsBackToBackOptionalReverse) && Location == ESectionSegment.eWeb))
                {
                    lRigid = ERigid.eNonRigid;
                }
            }
            // The limit is multiplied by sqrt(kc) after any rigidity change above.
            NonCompactLimit = mDesignCode.CompressionLimit(mMaterial.E, mMaterial.Fy, lRigid) * mDesignCode.SqrtKc(mSection, Location);
            Classification = mDesignCode.CompressionClassification(Slenderness, NonCompactLimit);
        }

        public ESlendernessClassification GetCompressionClassification()
        {
            ESlendernessClassification lFlangeClassification, lWebClassification;
            double lSlenderness, lLimitIgnore;
            GetCompressionValues(ESectionSegment.eFlange, out lFlangeClassification, out lSlenderness, out lLimitIgnore);
            GetCompressionValues(ESectionSegment.eWeb, out lWebClassification, out lSlenderness, out lLimitIgnore);
            // Any segment graded slender makes the section slender; otherwise compact is returned,
            // whatever grade the segments had.
            if (lWebClassification != ESlendernessClassification.eClassSlender && lFlangeClassification != ESlendernessClassification.eClassSlender)
            {
                return ESlendernessClassification.eClassCompact;
            }

            return ESlendernessClassification.eClassSlender;
        }

        public ESlendernessClassification GetFlexureClassification()
        {
            ESlendernessClassification lFlangeClassification, lWebClassification;
            double lSlenderness, lLimitIgnore, lCompactIgnore;
            GetFlexureValues(ESectionSegment.eFlange, ECompressionFlange.eCriticalFlange, out lFlangeClassification, out lSlenderness, out lCompactIgnore, out lLimitIgnore);
            GetFlexureValues(ESectionSegment.eWeb, ECompressionFlange.eCriticalFlange, out lWebClassification, out lSlenderness, out lCompactIgnore, out lLimitIgnore);
            // Slender outranks noncompact, which outranks compact: a slender web with a compact
            // flange is slender, and a noncompact flange with a compact web is noncompact.
            if (lWebClassification != ESlendernessClassification.eClassSlender && lFlangeClassification != ESlendernessClassification.eClassSlender)
            {
                if (lWebClassification != ESlendernessClassification.eClassNonCompact && lFlangeClassification != ESlendernessClassification.eClassNonCompact)
                {
                    return ESlendernessClassification.eClassCompact;
                }
                return ESlendernessClassification.eClassNonCompact;
            }

            return ESlendernessClassification.eClassSlender;
        }
    }
}
