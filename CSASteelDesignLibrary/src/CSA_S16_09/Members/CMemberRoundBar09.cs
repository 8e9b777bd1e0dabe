/*
 * Adapts a solid circular bar to the member base class. The bar is classified as one element with
 * width and thickness both d. It reports unit width-to-thickness ratios for shear, and both
 * flexural-torsional and lateral-torsional buckling are switched off. The shear buckling
 * coefficient comes from the design code's general web plate value.
 */
namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
	using System;
	using DesignCode;
	using SectionClassifier;

	internal class CMemberRoundBar09 : Member.CMember09
	{
		#region Fields

		private readonly IDesignCode09 mDesignCode;
		private readonly SteelSectionsLibrary.ISectionCircularBar mSection;

		#endregion

		#region Methods

		#region Classification

		protected override void AddSegmentsToCompressionClassification(SectionClassifier.CSectionClassifier SectionClassifier)
		{
			// Width and thickness are both d, so the classifier sees a ratio of 1; bending adds
			// the same single element.
			SectionClassifier.AddElement(mSection.d, mSection.d, GetMaterialFy(), DesignCode.EElementType.WebsSupportedOnBothEdges);
		}

		protected override void AddSegmentsToBendingClassification(SectionClassifier.CSectionClassifier SectionClassifier, EElementInCompression ElementInCompression)
		{
			SectionClassifier.AddElement(mSection.d, mSection.d, GetMaterialFy(), DesignCode.EElementType.WebsSupportedOnBothEdges);
		}

		#endregion
		#endregion

		#region Constructors

		public CMemberRoundBar09(IDesignCode09 DesignCode, SeismicDesignCode.ISeismicDesignCode09 SeismicDesignCode, SteelSectionsLibrary.ISectionCircularBar Section, IMaterial Material, Double Length) : base(DesignCode, SeismicDesignCode, Section, Material, Length)
		{
			mDesignCode = DesignCode;
			mSection = Section;
		}

		#endregion

		#region Properties

		#region Shear Design Strength

		#region Web Height Over Thickness Ratio

		protected override double? GetShearSectionDepthToThicknessRatior()
		{
			// Fixed at 1 in both directions, matching the unit ratio given to the classifier.
			return 1;
		}

		#region Height Over Thickness Ratio

		protected override double? GetShearSectionDepthToThicknessRatiot()
		{
			return 1;
		}

		#endregion

		#endregion

		#endregion

		#region Flexural Torsional Buckling Elastic Design Strength

		public override bool FlexuralTorsionalBucklingApply()
		{
			return false;
		}

		#endregion

		#region Lateral Torsional Buckling Elastic Design Strength

		public override bool LateralTorsionalBucklingApply()
		{
			return false;
		}

		#endregion

		#region Other Methods

		#region Local Buckling Design Strength

		public override double? kvt()
		{
			return mDesignCode.WebPlateBucklingCoefficient();
		}

		#endregion

		#endregion

		#endregion
	}
}
