/*
 * Adapts a rectangular bar section to the CSA S16-09 member checks. It is classified as one bar
 * element with width d and thickness b, supplies the two shear depth-to-thickness ratios, and
 * never applies flexural-torsional buckling.
 */
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode;
using MathExtensions;
using SteelSectionsLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
    class CMemberFlatBar09 : CSASteelDesignLibrary.CSA_S16_09.Member.CMember09
    {
        private readonly IDesignCode09 mDesignCode;
        private readonly ISectionRectangularBar mSection;

        protected override void AddSegmentsToCompressionClassification(CSectionClassifier SectionClassifier)
        {
            SectionClassifier.AddElement(mSection.d, mSection.b, this.GetMaterialFy(), EElementType.Bars);
        }

        protected override void AddSegmentsToBendingClassification(CSectionClassifier SectionClassifier, EElementInCompression ElementInCompression)
        {
            SectionClassifier.AddElement(mSection.d, mSection.b, this.GetMaterialFy(), EElementType.Bars);
        }

        /// <summary>
        /// The r and t ratios are reciprocals; for d 100 and b 10, the t ratio is 10 and the r
        /// ratio is 0.1.
        /// </summary>
        protected override double? GetShearSectionDepthToThicknessRatior()
        {
            return mSection.b / mSection.d;
        }

        protected override double? GetShearSectionDepthToThicknessRatiot()
        {
            return mSection.d / mSection.b;
        }

        public CMemberFlatBar09(IDesignCode09 DesignCode, ISeismicDesignCode09 SeismicDesignCode, ISectionRectangularBar Section, IMaterial Material, double Length)
            : base(DesignCode, SeismicDesignCode, Section, Material, Length)
        {
            mDesignCode = DesignCode;
            mSection = Section;
        }

        public override bool FlexuralTorsionalBucklingApply()
        {
            return false;
        }

        /// <summary>
        /// Lateral-torsional buckling is checked only when b and d differ within MathEx tolerance,
        /// so a square bar skips it.
        /// </summary>
        public override bool LateralTorsionalBucklingApply()
        {
            return !MathEx.IsEqual(mSection.b, mSection.d);
        }

        /// <summary>
        /// Takes the plate buckling coefficient straight from the design code.
        /// </summary>
        public override double? kvt()
        {
            return mDesignCode.WebPlateBucklingCoefficient();
        }
    }
}
