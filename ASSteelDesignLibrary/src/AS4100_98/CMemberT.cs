using System;
using ASSteelDesignLibrary;
using SteelSectionsLibrary;
using MathExtensions;

namespace AS4100_98
{
	//**************************************
	//  This class implements all the rules existing in a CMember which are related to a CSectionT
	//  NOTE: THIS CLASS INHERITS CMember
	//**************************************
	internal class CMemberT : CMember
	{
		#region Fields (2)

		private readonly IDesignCode mDesignCode;
		// T-Section
		private readonly ISectionT mSection;

		#endregion Fields

		#region Protected Methods (9)

		//**************************************
		// THIS METHOD OVERRIDES THE BASE CLASS AREA.WT
		// SET THE AWT FOR T Section
		protected override double GetSectionAwt()
		{
			// Uses the full depth d, including the flange, times tw.
			return mSection.d * mSection.tw;
		}
		//********************************

		protected override double GetStressRatiox()
		{
			// A fixed ratio of 1.2 is used about both axes for tee sections.
			return 1.2;
		}

		//********************************

		protected override double GetStressRatioy()
		{
			return 1.2;
		}

		//*******************************
		// max P and Mt
		protected override void AssignSectionInformation(CSectionClassifier Classifier, IForce Force)
		{
			// Only AngleP of 0 or -pi/2 adds segments. Any other angle leaves the classifier with
			// no segments.
			Classifier.SectionShape = mSection.Shape;
			// For AngleP 0, the web is marked as the compressed plate when Mt is non-zero or Mr is
			// negative. The flanges are marked when Mr is positive.
			if (MathEx.IsZero(mSection.AngleP))
			{
				// Add web
				Classifier.AddSegment(
					  mSection.d - mSection.tf
					, mSection.tw
					, GetMaxThicknessMaterialFy()
					, EEdgesSupported.One
					, Force.VerticalStressDistribution
					, !MathEx.IsZero(Force.Mt) || Force.Mr < -MathEx.ZERO
				);

				// Add flange segments around the web
				Classifier.AddSegment(
					  (mSection.bf - mSection.tw) / 2
					, mSection.tf
					, GetMaxThicknessMaterialFy()
					, EEdgesSupported.One
					, Force.HorizontalStressDistribution
					, Force.Mr > MathEx.ZERO
				);

				// The second half-flange outstand on the other side of the web, with the same data
				// as the first. Each outstand is (bf - tw) / 2 wide, for example (200 - 10) / 2 =
				// 95.
				Classifier.AddSegment(
					  (mSection.bf - mSection.tw) / 2
					, mSection.tf
					, GetMaxThicknessMaterialFy()
					, EEdgesSupported.One
					, Force.HorizontalStressDistribution
					, Force.Mr > MathEx.ZERO
				);
			}
			else if (MathEx.IsEqual(mSection.AngleP,-Math.PI/2))
			{
				// case of AngleP = -pi/2
				// Add web
				Classifier.AddSegment(
					  mSection.d - mSection.tf
					, mSection.tw
					, GetMaxThicknessMaterialFy()
					, EEdgesSupported.One
					, Force.HorizontalStressDistribution
					, !MathEx.IsZero(Force.Mr) || Force.Mt < -MathEx.ZERO
				);

				// Add flange segments around the web
				Classifier.AddSegment(
					  (mSection.bf - mSection.tw) / 2
					, mSection.tf
					, GetMaxThicknessMaterialFy()
					, EEdgesSupported.One
					, Force.VerticalStressDistribution
					, Force.Mt > MathEx.ZERO
				);

				// In the rotated case the roles of Mr and Mt swap, as do the horizontal and
				// vertical stress distributions.
				Classifier.AddSegment(
					  (mSection.bf - mSection.tw) / 2
					, mSection.tf
					, GetMaxThicknessMaterialFy()
					, EEdgesSupported.One
					, Force.VerticalStressDistribution
					, Force.Mt > MathEx.ZERO
				);
			}
		}

		//**************************************
		// TC: Done on 26/7/2007
		protected override double GetBfo(Double WebFy)
		{
			// Passes bf / 2 as the third argument. The fourth is null because a tee has one web.
			return mDesignCode.Bfo(mSection.tf, WebFy, mSection.bf / 2, null);
		}

		//**************************************
        // TC: 26/7/2007
		protected override double GetCalculatedktBending(ELocation Location)
		{
			switch (Location)
			{
				case ELocation.Top:
					return mDesignCode.kt(RestraintArrangementTop, GetUnbracedLengthBendingTop(), GetClearDepth(), mSection.tf, mSection.tw, 1);
				case ELocation.Bottom:
					// The bottom of a tee has no flange, so a flange thickness of 0 is passed.
					return mDesignCode.kt(RestraintArrangementBottom, GetUnbracedLengthBendingBot(), GetClearDepth(),0,mSection.tw,1);
				default:
                    return mDesignCode.kt(RestraintArrangementTop, GetUnbracedLengthBendingTop(), GetClearDepth(), mSection.tf, mSection.tw,1);
			}
		}

        #endregion Protected Methods

		#region Public Methods (21)

		//**************************************
		public CMemberT(IDesignCode DesignCode, ISectionT Section, IMaterial Material,Double Length) : base(DesignCode, Section, Material,Length)
		{
			mDesignCode = DesignCode;
			mSection = Section;
		}

		//**************************************
		// TC: Done on 7-7-2007
		public override Double? GetWebFy()
		{
			return GetMaterialFy(mSection.tw);
		}

		//**************************************
		// TC: Done on 7-7-2007
		public override Double? GetFlangeFy()
		{
			return GetMaterialFy(mSection.tf);
		}

		//**************************************
		// TC: Done on 7-7-2007
		public override Double? Vwy(double WebFy)
		{
			// The web shear area uses the full depth d. VwyBuckling uses the clear depth d - tf
			// instead.
			return mDesignCode.Vw(WebFy,mSection.d * mSection.tw);
		}

		//**************************************
		// TC: Done on 7-7-2007
		public override Double? VwyBuckling(double WebFy)
		{
			// Note: assumed also accounts for joint connection since it has nothing to do with buckling
			// Cold Assumption: Fy is taken as the one for the web
			return mDesignCode.Vw(GetMaterialFy(mSection.tw),((mSection.d - mSection.tf) * mSection.tw));
		}

		//**************************************
		// TC: Done on 7-7-2007
		public override Double? Vwx(Double FlangeFy)
		{
			// The whole flange width times tf is used as the shear area about x.
			return mDesignCode.Vw(FlangeFy,mSection.bf * mSection.tf);
		}

		//**************************************
		// TC: Done on 7-7-2007
		public override Double? AlphaVStiffenedWeb(double WebFy)
		{
			return mDesignCode.AlphaVStiffenedWeb(WebFy, mSection.d - mSection.tf, mSection.tw
				, SpacingBetweenStiffeners.Value);
		}

		//**************************************
		// TC: Done on 7-7-2007
		public override Double? AlphaVUnstiffenedWeby(double WebFy)
		{
			// Cold Assumption;the unstiffened web is calculated against thickness of web (or for any possible change)
			// Cold Assumption; a flange may only be considered unstiffened
			return mDesignCode.AlphaVUnstiffenedWeb(WebFy,mSection.d - mSection.tf,mSection.tw);
		}

		//**************************************
		// TC: Done on 7-7-2007
		public override Double? AlphaVUnstiffenedWebx(double FlangeFy)
		{
			// Cold Assumption: Unstiffened web is considered as the flange
			return mDesignCode.AlphaVUnstiffenedWeb(FlangeFy, ((mSection.bf - mSection.tw)/2), mSection.tf);
		}

		//**************************************
		// TC: Done on 7-7-2007
		public override Double? AlphaD(Double WebFy)
		{
			// Takes its input from the stiffened-web alpha factor. The custom-section version uses
			// the unstiffened one.
			return mDesignCode.AlphaD(mSection.d - mSection.tf, SpacingBetweenStiffeners.Value,AlphaVStiffenedWeb(WebFy).Value);
		}

		//**************************************
		// TC: Done on 7-7-2007
		public override Double? AlphaF(Double WebFy)
		{
			// Depends on GetBfo, so Bfo is recomputed on each call.
			return mDesignCode.AlphaFb(mSection.d - mSection.tf, mSection.tw, mSection.tf, GetBfo(WebFy));
		}

		//**************************************
		// TC: Done on 7-7-2007
		public override double ShearBucklingStiffenedWebCheck(double WebFy)
		{
			return mDesignCode.ShearBucklingStiffenedWebCheck(WebFy, mSection.d - mSection.tf, mSection.tw);
		}

		//**************************************
		// TC: Done on 7-7-2007
		public override Double? LambdaWpy(Double WebFy)
		{
			return mDesignCode.PanelSlenderness(WebFy, mSection.d - mSection.tf, mSection.tw);
		}

		//**************************************
		// TC: Done on 7-7-2007
		public override Double? LambdaWpx(Double FlangeFy)
		{
			// The flange panel is one outstand, (bf - tw) / 2, over tf.
			return mDesignCode.PanelSlenderness(FlangeFy, (mSection.bf - mSection.tw)/2, mSection.tf);
		}

		//**************************************
        public override double FullLateralRestraintLengthLimit(ELocation Location, double Fy, double Ze, double BetamForRestraintLength)
        {
            // Uses the equal-flange formula with RttP; Location and Ze are ignored.
            return mDesignCode.FullLateralRestraintLengthEqualFlangesSection(Fy, mSection.RttP, BetamForRestraintLength);
        }

       //**************************************
		public override double Mo(ELocation Location, double LeBending)
		{
			// Cold Assumption: treated as I section
			return mDesignCode.MoEqualFlangesSection(GetMaterialE(), GetMaterialG(), mSection.J,
					mSection.IttP, mSection.Cw, LeBending);
		}

		//**************************************
		public override double Alphab(double kf)
		{
			// Cold Assumption: treated as an I segment
			// Key Assumption: treated as one segment
			return mDesignCode.Alphab(kf,mSection.Shape,mSection.tf,ResidualStressCategory);
		}

		#endregion Public Methods
	}
}
