/*
 * Adds seismic compactness checks on top of the base flexure classification. For a flange or web,
 * the flexure slenderness and compact limit are taken first. When the frame type is eSMF, the
 * compact limit is replaced by the code's seismically compact limit. For the web of the shapes
 * listed there, it is replaced instead by a limit that shrinks as the axial load of the criteria's
 * current force grows. Each segment is graded only compact or noncompact, and the section is
 * compact only when both flange and web are.
 */
using AISCSteelDesign.AISC341_05.DesignCode;
using AISCSteelDesign.AISC360_05;
using SteelCollection;
using System;

namespace AISCSteelDesign.AISC341_05
{
    class CAISC341SectionClassification :  AISCSteelDesign.AISC360_05.CAISC360SectionClassification, IAISC341SectionClassification
    {
        readonly CAISC341DesignCriteria mDesignCriteria;
        readonly CDesignCode341_05 mDesignCode;
        readonly SteelCollection.ISteelSection mSection;
        readonly ISteelMaterial mMaterial;

        public CAISC341SectionClassification(CDesignCode341_05 DesignCode, SteelCollection.ISteelSection Section, ISteelMaterial Material, CAISC341DesignCriteria DesignCriteria)
            : base(DesignCode, Section, Material)
        {
            mDesignCode = DesignCode;
            mSection = Section;
            mMaterial = Material;
            mDesignCriteria = DesignCriteria;
        }

        /// <summary>
        /// Only the web gets a limit; other segments return 0. The method reads
        /// mDesignCriteria.CurrentForcePs, so the result depends on which force is current.
        /// Compression is taken as a negative value, so tension gives a load ratio of 0, and the
        /// factored ratio is capped at 1. Example: a ratio of 0.3 gives max(1.12 × 2.03, 1.49) =
        /// 2.27 times sqrt(E/Fy). A ratio of 1.0 bottoms out at 1.49, and a ratio of 0.125 or less
        /// gives a flat 2.45.
        /// </summary>
        protected double GetICWebCompactLimit(ESectionSegment Location)
        {
            if (Location == ESectionSegment.eWeb)
            {
                double lIeBeam = Math.Min(mDesignCode.ApplyFactor(1.0 / mDesignCode.PhiOmega, Math.Max(-mDesignCriteria.CurrentForcePs, 0.0) / mMaterial.Fy / mSection.Area), 1.0);
                var uh = (lIeBeam > 0.125) ? Math.Max(1.12 * (2.33 - lIeBeam), 1.49) : 2.45;
                return uh * Math.Sqrt(mMaterial.E / mMaterial.Fy);
            }
            else
            {
                return 0;
            }
        }

        public void GetSeismicValues(ESectionSegment Location, out AISC360_05.ESlendernessClassification Classification, out double Slenderness, out double CompactLimit)
        {
            double lIgnore;
            GetFlexureValues(Location, ECompressionFlange.eCriticalFlange, out Classification, out Slenderness, out CompactLimit, out lIgnore);
            // For other frame types the flexure compact limit is kept, but it is still graded by
            // the two-way seismic rule below.
            if (mDesignCriteria.FrameType == EFrameType.eSMF)
            {
                var lRigid = mSection.GetSegmentRigidity(Location);
                CompactLimit = mDesignCode.SeismicallyCompactLimit(mMaterial.E, mMaterial.Fy, lRigid);
                if (Location == ESectionSegment.eWeb)
                {
                    if (mSection.Shape == ESteelSectionShape.eWSection ||
                        mSection.Shape == ESteelSectionShape.eIBuiltUp ||
                        mSection.Shape == ESteelSectionShape.eCCTSection ||
                        mSection.Shape == ESteelSectionShape.eInvertedTSection ||
                        mSection.Shape == ESteelSectionShape.eCSection ||
                        mSection.Shape == ESteelSectionShape.eMSection)
                    {
                        CompactLimit = GetICWebCompactLimit(Location);
                    }
                }
            }
            Classification = mDesignCode.SeismicClassification(Slenderness, CompactLimit);
        }

        public ESlendernessClassification GetSeismicClassification()
        {
            ESlendernessClassification lFlangeClassification, lWebClassification;
            double lSlenderness, lLimitIgnore;
            GetSeismicValues(ESectionSegment.eFlange, out lFlangeClassification, out lSlenderness, out lLimitIgnore);
            GetSeismicValues(ESectionSegment.eWeb, out lWebClassification, out lSlenderness, out lLimitIgnore);
            if (lWebClassification != ESlendernessClassification.eClassNonCompact && lFlangeClassification != ESlendernessClassification.eClassNonCompact)
            {
                return ESlendernessClassification.eClassCompact;
            }

            return ESlendernessClassification.eClassNonCompact;
        }
    }
}
