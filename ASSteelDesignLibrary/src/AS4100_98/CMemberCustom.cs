using System;
using ASSteelDesignLibrary;
using SteelSectionsLibrary;
using MathExtensions;

namespace AS4100_98
{
	//**************************************
	//  This class implements all the rules existing in a CMember which are related to a CCustomSection
	//**************************************
	internal class CMemberCustom : CMember
	{
		#region Fields (2)

		/// <summary>
		/// Kept as a typed copy of the design code and section, so custom-section members can be
		/// reached without casting the base fields.
		/// </summary>
		private readonly IDesignCode mDesignCode;
		// Custom Section
		private readonly ISectionCustom mSection;

		#endregion Fields

		#region Private Methods (2)

		//**************************************
		// This function resolves a segment in terms of supports of its edges
		private EEdgesSupported GetEdgesSupports(ISectionCustomSegment Segment)
		{
			// W is the start-point edge and L is the end-point edge. An edge counts as supported
			// when another segment shares the same point object (reference equality, not equal
			// coordinates).
			Boolean SupportInW = false;
			Boolean SupportInL = false;
			foreach (ISectionCustomSegment CurrentSegment in mSection.Segments)
			{
				// if we are not testing the same segment
				if (!ReferenceEquals(Segment, CurrentSegment))
				{
					// test if one of its edges points is connected to a segment
					SupportInW = SupportInW || ReferenceEquals(Segment.StartPoint, CurrentSegment.StartPoint) || ReferenceEquals(Segment.StartPoint, CurrentSegment.EndPoint);
					SupportInL = SupportInL || ReferenceEquals(Segment.EndPoint, CurrentSegment.StartPoint) || ReferenceEquals(Segment.EndPoint, CurrentSegment.EndPoint);
					// Returns early once both edges are found, so the rest of the segments are not
					// scanned.
					if (SupportInW && SupportInL)
					{
						// if both sides are supported, then it is obvious that only both
						// edges are supported
						return EEdgesSupported.Both;
					}
				}
			}
			// check if the section has only a single segment
			if (mSection.Segments.Count == 1)
			{
				return EEdgesSupported.Both;
			}
			else
			{
				return EEdgesSupported.One;
			}
		}

		//**************************************
		private EStressDistribution GetStressDistribution(ESegmentOrientation Orientation, IForce Force)
		{
			// Orientations other than horizontal or vertical fall back to uniform stress.
			switch (Orientation)
			{
				case ESegmentOrientation.Horizontal:
					return Force.HorizontalStressDistribution;
				case ESegmentOrientation.Vertical:
					return Force.VerticalStressDistribution;
				default:
					return EStressDistribution.Uniform;
			}
		}

		#endregion Private Methods

		#region Protected Methods (7)

		// TC: Done on 16-7-2007
		protected override void AssignSectionInformation(CSectionClassifier Classifier, IForce Force)
		{
			// Join segments are skipped, so they do not take part in plate classification.
			Classifier.SectionShape = mSection.Shape;
			foreach (ISectionCustomSegment CurrentSegment in mSection.Segments)
			{
				// if this segment is a join then discard it
				if (!CurrentSegment.IsJoin)
				{
					Classifier.AddSegment(CurrentSegment.Length
						, CurrentSegment.Thickness
						, GetMaxThicknessMaterialFy()
						, GetEdgesSupports(CurrentSegment)
						, GetStressDistribution(CurrentSegment.Orientation, Force)
						, false
					);
				}
			}
		}

		//**************************************
		protected override double GetBfo(double WebFy)
		{
			// get LDWCwWeld if this section has multiple flanges
			Double? LDWCwWeld = null;
			// LDWCwWeld is only supplied for sections with more than one flange, and LWCf only for
			// more than one web. Otherwise null is passed.
			if (GetNumberOfFlanges() > 1)
			{
				LDWCwWeld = GetClearDepth() / 2;
			}

			// get LWCf if this section has multiple Webs
			Double? LWCf = null;
			if (GetNumberOfWebs() > 1)
			{	
				LWCf = GetClearDistanceBetweenWebs();
			}

			return mDesignCode.Bfo(GetAverageFlangeThickness(), WebFy, LDWCwWeld, LWCf);
		}

		/// <summary>
		/// Locations other than Top or Bottom use the top restraint arrangement and top length.
		/// </summary>
		protected override double GetCalculatedktBending(ELocation Location)
		{
			switch (Location)
			{
				case ELocation.Top:
					return mDesignCode.kt(
						RestraintArrangementTop
						, GetUnbracedLengthBendingTop()
						, GetClearDepth()
						, GetMaxWebThickness()
						, GetMinFlangeThickness()
						, GetNumberOfWebs()
					);
				case ELocation.Bottom:
					return mDesignCode.kt(
						RestraintArrangementBottom
						, GetUnbracedLengthBendingBot()
						, GetClearDepth()
						, GetMaxWebThickness()
						, GetMinFlangeThickness()
						, GetNumberOfWebs()
					);
				default:
					return mDesignCode.kt(
						RestraintArrangementTop
						, GetUnbracedLengthBendingTop()
						, GetClearDepth()
						, GetMaxWebThickness()
						, GetMinFlangeThickness()
						, GetNumberOfWebs()
					);
			}
		}

		#endregion Protected Methods

		#region Public Methods (19)

		//**************************************
		public CMemberCustom(IDesignCode DesignCode, ISectionCustom Section, IMaterial Material, Double Length) : base(DesignCode, Section, Material, Length)
		{
			mDesignCode = DesignCode;
			mSection = Section;
		}

		//**************************************
		// the web is the vertical portion of the material
		// NOTE: EXEPTION: if only a sigle segment exist, this has to be replaced be max thickness
		// material Fy
		// TC: Done on 17-7-2007
		public override Double? GetWebFy()
		{
			// Yield stress is weighted by thickness across the vertical segments. For example,
			// webs 10 and 20 thick with Fy 300 and 280 give (300*10 + 280*20) / 30 ≈ 286.7.
			Double WebFy = 0;
			Double Areax = 0;
			// anyway, a section has to have at least 1 vertical (web) segment
			foreach (ISectionCustomSegment CurrentSegment in mSection.Segments)
			{
				// find area
				// if web segment
				if (CurrentSegment.Orientation == ESegmentOrientation.Vertical)
				{
					// add its thickness
					Areax += CurrentSegment.Thickness;
				}
			}
			// Determine Weighed Fy
			foreach (ISectionCustomSegment CurrentSegment in mSection.Segments)
			{
				if (CurrentSegment.Orientation == ESegmentOrientation.Vertical)
				{
					WebFy += (GetMaterialFy(CurrentSegment.Thickness) * CurrentSegment.Thickness) / Areax;
				}
			}
			// A single-segment section has no meaningful web/flange split, so it uses the Fy of
			// the thickest material instead.
			if (mSection.Segments.Count == 1) WebFy = GetMaxThicknessMaterialFy();
			return WebFy;
		}

		//**************************************
		// the flange is the horizontal portion of the material
		// TC: Done on 17-7-2007
		public override Double? GetFlangeFy()
		{
			// Same thickness weighting as GetWebFy, but applied to horizontal segments.
			Double FlangeFy = 0;
			Double AreaY = 0;
			foreach (ISectionCustomSegment s in mSection.Segments)
			{
				// find area
				if (s.Orientation == ESegmentOrientation.Horizontal)
				{
					AreaY += s.Thickness;
				}
			}
			// Determine Weighed Fy
			foreach (ISectionCustomSegment s in mSection.Segments)
			{
				if (s.Orientation == ESegmentOrientation.Horizontal)
				{
					FlangeFy += (GetMaterialFy(s.Thickness) * s.Thickness) / AreaY;
				}
			}
			if (mSection.Segments.Count == 1) FlangeFy = GetMaxThicknessMaterialFy();
			return FlangeFy;
		}

		//**************************************
		// NOTE: WEB SHALL ALWAYS BE VERTICAL NORMALLY
		// TC: Done on 17-7-2007
		public override Double? Vwy(Double WebFy)
		{
			Double TotalWebArea = GetTotalSegmentsAreaAccordingToOrientation(ESegmentOrientation.Vertical);
			return mDesignCode.Vw(WebFy, TotalWebArea);
		}

		//**************************************
		// this function returns the total area of the segments in the given orientation
		private Double GetTotalSegmentsAreaAccordingToOrientation(ESegmentOrientation SegmentOrientation)
		{
			// When the section has only one segment, that segment counts for every orientation.
			Double WArea = 0;
			foreach (ISectionCustomSegment s in mSection.Segments)
			{
				if (s.Orientation == SegmentOrientation || mSection.Segments.Count == 1)
				{
					WArea += s.Area;
				}
			}
			return WArea;
		}

		//**************************************
		// NOTE: FLANGE SHALL ALWAYS BE HORIZONTAL NORMALLY
		// TC: Done on 17-7-2007
		public override Double? Vwx(Double FlangeFy)
		{
			Double TotalFlangeArea = GetTotalSegmentsAreaAccordingToOrientation(ESegmentOrientation.Horizontal);
			return mDesignCode.Vw(FlangeFy, TotalFlangeArea);
		}

		//**************************************
		// TC: Done on 17-7-2007
		public override Double? AlphaVStiffenedWeb(double WebFy)
		{
			Double dp;
			Double bf;
			// Get maximum transverse dimension
			GetMaximumTransverseDimension(out dp, out bf);
			// The value from the design code is capped at 1.
			return (Math.Min(1,mDesignCode.AlphaVStiffenedWeb(WebFy, dp, bf, SpacingBetweenStiffeners.Value)));
		}

		//**************************************
		// TC: Done on 17-7-2007
		private void GetMaximumTransverseDimension(out double dp, out double Thickness)
		{
			// Initialise parameters
			dp = 0;
			Thickness = 0;
            // Chooses the non-join segment with the largest |Delta.T| / Thickness ratio. Values
            // stay 0 if no segment qualifies.
            Double MaxRatio = 0;
			foreach (ISectionCustomSegment CurrentSegment in mSection.Segments)
			{
                // IsGreaterThan is a tolerance comparison, so near-equal ratios keep the first
                // segment found.
                if (!CurrentSegment.IsJoin && MathEx.IsGreaterThan(Math.Abs(CurrentSegment.Delta.T / CurrentSegment.Thickness), MaxRatio))
                {
                    dp = Math.Abs(CurrentSegment.Delta.T);
                    Thickness = CurrentSegment.Thickness;
                    MaxRatio = Math.Abs(CurrentSegment.Delta.T / CurrentSegment.Thickness);
                }
			}
		}

		//**************************************
		// TC: Done on 17-7-2007
		public override Double? AlphaVUnstiffenedWebx(double FlangeFy)
		{
			Double dp;
			Double bf;
			// Get maximum transverse dimension
			GetMaximumTransverseDimension(out bf, out dp);
			return (Math.Min(1, mDesignCode.AlphaVUnstiffenedWeb(FlangeFy, bf, dp)));
		}

		//**************************************
		// TC: Done on 17-7-2007
		public override Double? AlphaVUnstiffenedWeby(double WebFy)
		{
			Double dp;
			Double bf;
			// Get maximum transverse dimension
			GetMaximumTransverseDimension(out bf, out dp);
			return (Math.Min(1, mDesignCode.AlphaVUnstiffenedWeb(WebFy, bf, dp)));
		}

		//**************************************
		// TC: Done on 17-7-2007
		public override Double? AlphaD(double WebFy)
		{
			// h is the largest absolute transverse extent among the non-join segments.
			Double h = 0;
			foreach (ISectionCustomSegment s in mSection.Segments)
			{
				if (!s.IsJoin)
				{
					h = Math.Max(h, Math.Abs(s.Delta.T));
				}
			}
			return (mDesignCode.AlphaD(h, SpacingBetweenStiffeners.Value, AlphaVUnstiffenedWeby(WebFy).Value));
		}

		//**************************************
		// TC: Done on 17-7-2007
		public override Double? AlphaF(double WebFy)
		{
			// The same fixed code value is used for every custom section, whatever WebFy is.
			return mDesignCode.AlphaFa();
		}

		//**************************************
		// TC: Done on 17-7-2007
		public override Double? LambdaWpy(Double WebFy)
		{
			Double Length, Width;
			GetMaxSlendernessElement(ESegmentOrientation.Vertical, out Length, out Width);
			return mDesignCode.PanelSlenderness(WebFy, Length, Width);
		}

		//**************************************
		// TC: Done on 17-7-2007
		private void GetMaxSlendernessElement(ESegmentOrientation SegmentOrientation, out Double Length, out Double Width)
		{
			// Length and Width stay 0 when no segment matches the orientation; with one segment or
			// fewer, orientation is ignored.
			Length = 0;
			Width = 0;
			Double MaxSlendernessRatio = 0;
			foreach (ISectionCustomSegment s in mSection.Segments)
			{
				// discard join segments
				if (!s.IsJoin)
				{
					if (s.Orientation == SegmentOrientation || mSection.Segments.Count <= 1)
					{
                        if(MathEx.IsGreaterThan(s.Length / s.Thickness, MaxSlendernessRatio))
                        {
                            MaxSlendernessRatio = s.Length / s.Thickness;
                            Length = s.Length;
                            Width = s.Thickness;
                        }
					}
				}
			}
		}

		//**************************************
		// TC: Done on 17-7-2007
		public override Double? LambdaWpx(Double FlangeFy)
		{
			Double Length, Width;
			GetMaxSlendernessElement(ESegmentOrientation.Horizontal, out Length, out Width);
			return mDesignCode.PanelSlenderness(FlangeFy, Length, Width);
		}

		//**************************************
		// TC: Done on 17-7-2007
		public override double ShearBucklingStiffenedWebCheck(double WebFy)
		{
			// Takes the maximum check over every non-join segment.
			Double MaxRatio = 0;
			foreach (ISectionCustomSegment s in mSection.Segments)
			{
				if (!s.IsJoin)
				{
					MaxRatio = Math.Max(MaxRatio, mDesignCode.ShearBucklingStiffenedWebCheck(WebFy, Math.Abs(s.Delta.T), s.Thickness));
				}
			}
			return MaxRatio;
		}

		//**************************************
        public override double FullLateralRestraintLengthLimit(ELocation Location, double Fy, double Zex, double BetamForRestraintLength)
        {
            // Uses the equal-flange formula with the section's RttP; Location and Zex do not
            // affect the result.
            return mDesignCode.FullLateralRestraintLengthEqualFlangesSection(Fy, mSection.RttP, BetamForRestraintLength);
        }

        //**************************************
		public override double Mo(ELocation Location, double LeBending)
		{
			return mDesignCode.MoEqualFlangesSection(GetMaterialE(), GetMaterialG(), mSection.J, mSection.IttP, mSection.Cw, LeBending);
		}

		//**************************************
		public override double Alphab(double kf)
		{
			// A flange thickness of 0 is passed to the design code for custom sections.
			return mDesignCode.Alphab(kf, mSection.Shape, 0, ResidualStressCategory);
		}

		#endregion Public Methods
	}
}
