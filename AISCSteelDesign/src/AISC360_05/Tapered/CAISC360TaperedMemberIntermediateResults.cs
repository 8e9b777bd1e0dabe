using System;

using SteelCollection;
using AISCSteelDesign.AISC360_05.DesignCode;
using MathExtensions;


namespace AISCSteelDesign.AISC360_05.Tapered
{
    /// <summary>
    /// Class used for storing and calculating the AISC 360-05 member capacity factors (Fcr, Mnx, Mny and Vn). All parameters and 
    /// functions necessary for their determination should be included in this class.
    /// </summary>
    internal class CAISC360TaperedMemberIntermediateResults : CAISC360MemberIntermediateResults, IAISC360TaperedMemberIntermediateResults
    {
        /// <summary>
		/// A valid built-up I section
		/// </summary>
		private readonly ISteelBuiltUpISection mSection;
		/// <summary>
		/// The material associated with the section
		/// </summary>
		private readonly ISteelMaterial mMaterial;
        /// <summary>
        /// An instance of CDesignCode360_05.
        /// </summary>
        private readonly CDesignCode360_05 mDesignCode;
        /// <summary>
        /// The design criteria object associated with this section (it contains some Cb parameters).
        /// </summary>
        private readonly CAISC360TaperedDesignCriteria mTaperedDesignCriteria = new CAISC360TaperedDesignCriteria();

        /// <summary>
        /// Constructor
        /// </summary>
        public CAISC360TaperedMemberIntermediateResults(CDesignCode360_05 DesignCode, ISteelBuiltUpISection Section, 
                                                ISteelMaterial Material, CAISC360SectionClassification SectionClassification, 
                                                CAISC360TaperedDesignCriteria TaperedDesignCriteria)
            : base(DesignCode, Section, Material, SectionClassification, TaperedDesignCriteria)
        {
            mDesignCode = DesignCode;
            mTaperedDesignCriteria = TaperedDesignCriteria;
            mSection = Section;
            mMaterial = Material;
        }

		/// <summary>
		/// Rebuilds the member's section at depth dmax, keeping its name, flange widths, web
		/// thickness and flange thicknesses. Each call creates a new collection and a new section,
		/// so the member's own section is never altered.
		/// </summary>
		private ISteelBuiltUpISection GetMaximumSection(double dmax)
		{
			// Create a new SteelCollection with a section of the given depth
			ISteelCollection SteelCollection = new CSteelCollection();
			ISteelBuiltUpISection MaximumSection = SteelCollection.Sections.AddBuiltUpISection(mSection.Name, 
																							   dmax, 
																							   mSection.bfTop, 
																							   mSection.bfBot, 
																							   mSection.tw, 
																							   mSection.tfTop, 
																							   mSection.tfBot);
			return MaximumSection;
		}

		/// <summary>
		/// Returns true if the maximum web depth section is slender or false if it is not.
		/// </summary>
		/// <returns>True if web is slender or false if is not.</returns>
		private bool IsWebSlenderAtSomeLocation(double dmax)
		{
            // Only the web classification is used afterwards; the other out values are required by
            // the call signature.
            ESlendernessClassification WebClassification;
			double Xr;
			double FL;
			double Fy;

			IAISC360SectionClassification SectionClassification = new CAISC360SectionClassification(mDesignCode, 
																									GetMaximumSection(dmax), 
																									mMaterial);

			// The web is classified for the positive peak compression segment only, so the answer
			// reflects that stress case at the maximum depth.
			SectionClassification.GetFlexureValues(SteelCollection.ESectionSegment.ePositivePeakCompression, 
                                                   out WebClassification, out Xr, out FL, out Fy);

			// Returns false if Web is not slender or true if it is
			return WebClassification == ESlendernessClassification.eClassSlender;
		}

		/// <summary>
		/// Radius of gyration of the compression flange for the maximum-depth section, with that
		/// section placed relative to the given centroid height.
		/// </summary>
		private double GetMaximumSectionRadiusOfGyrationOfCompressionFlange(double dmax, double GravityCenterHeigth)
		{
			ISteelBuiltUpISection MaxSection = GetMaximumSection(dmax);
			// Example: GravityCenterHeigth 320 and dmax 600 give Tgc = 320 - 300 = 20.
			MaxSection.Tgc = GravityCenterHeigth - dmax/2;

			// With no current moment, the design code chooses the critical moment sign for a
			// section of this depth; otherwise PositiveMoment decides which flange is in
			// compression.
			if (MathEx.IsZero(mTaperedDesignCriteria.CurrentForceMr))
				return mDesignCode.RadiusOfGyrationOfCompressionFlange(MaxSection, mDesignCode.CriticalMomentSign(GetMaximumSection(dmax)));
			else
				return mDesignCode.RadiusOfGyrationOfCompressionFlange(MaxSection, mTaperedDesignCriteria.PositiveMoment);
		}
        #region Axial Buckling Strength

        private double GetBucklingMultiplier(double Pe)
        {
            // With no compressive stress for the current load, the multiplier is 0 and no buckling
            // stress is computed.
            if (MathEx.IsZero(mTaperedDesignCriteria.CurrentForceMaximimumCompressiveStress))
                return 0;

            // The elastic buckling stress uses the area of the section where compression peaks, so
            // Pe and that area must describe the same load.
            double Fe = mDesignCode.TaperedElasticCriticalBucklingStress(Pe, mTaperedDesignCriteria.CurrentForceSectionAreaAtMaximumCompressiveStress);

            double Fcr = mDesignCode.CriticalStress(Fe, mMaterial.Fy, 1.0); // Kc=1.0 for I-Sections and Channels

            double Fc = mTaperedDesignCriteria.CurrentForceMaximimumCompressiveStress;

            // The multiplier comes from the critical stress and the current load's largest applied
            // compressive stress.
            return mDesignCode.TaperedNominalBucklingMultiplier(Fcr, Fc);
        }

		#endregion
		/// <summary>
		/// All three flexural stress helpers follow one rule: a positive moment uses the top-flange
		/// moment with SrrPos, and any other moment uses the bottom-flange moment with SrrNeg. They
		/// differ only in which section (maximum, middle or minimum) they read.
		/// </summary>
		private double GetFlexuralStressAtMaxSection()
		{
			if (mTaperedDesignCriteria.PositiveMoment)
				return mDesignCode.FlexuralStress(mTaperedDesignCriteria.CurrentForceTopFlangeMomentAtMaxSection, 
                                                  mTaperedDesignCriteria.TopFlangeMaximumSectionProperties.SrrPos);
			else
				return mDesignCode.FlexuralStress(mTaperedDesignCriteria.CurrentForceBottomFlangeMomentAtMaxSection, 
                                                  mTaperedDesignCriteria.BottomFlangeMaximumSectionProperties.SrrNeg);
		}
		private double GetFlexuralStressAtMiddleSection()
		{
			if (mTaperedDesignCriteria.PositiveMoment)
				return mDesignCode.FlexuralStress(mTaperedDesignCriteria.CurrentForceTopFlangeMomentAtMidSection, 
                                                  mTaperedDesignCriteria.TopFlangeMiddleSectionProperties.SrrPos);
			else
				return mDesignCode.FlexuralStress(mTaperedDesignCriteria.CurrentForceBottomFlangeMomentAtMidSection, 
                                                  mTaperedDesignCriteria.BottomFlangeMiddleSectionProperties.SrrNeg);
		}
		private double GetFlexuralStressAtMinSection()
		{
			if (mTaperedDesignCriteria.PositiveMoment)
				return mDesignCode.FlexuralStress(mTaperedDesignCriteria.CurrentForceTopFlangeMomentAtMinSection, 
                                                  mTaperedDesignCriteria.TopFlangeMinimumSectionProperties.SrrPos);
			else
				return mDesignCode.FlexuralStress(mTaperedDesignCriteria.CurrentForceBottomFlangeMomentAtMinSection, 
                                                  mTaperedDesignCriteria.BottomFlangeMinimumSectionProperties.SrrNeg);
		}
		#region Nominal Flexural Strength Equations

        protected override double LTB_Mn_IAndChannel(double Cbr)
		{
            // The required flexural stress is the LTB multiplier times |Mr| divided by the
            // compression section modulus. Example: a multiplier of 1.25, Mr = -4000 and a modulus
            // of 100 give fr = 50; with Fy = 50 the ratio fr/Fy is 1.0.
            double fr = LateralTorsionalBucklingMultiplier * Math.Abs(mTaperedDesignCriteria.CurrentForceMr) / GetCompressionSectionModulus();
			
            // Align Inelastic limit to design curves
            if (fr/mMaterial.Fy > mDesignCode.TaperedLateralTorsionalBucklingInelasticLimit() - MathEx.ZERO)
                return 0;

			// A ratio above the inelastic limit (less the zero tolerance) has already returned a
			// moment of 0. Between the elastic and inelastic limits the inelastic equation
			// applies, and at or below the elastic limit the elastic one applies; both use
			// CbAASHTOr.
			if (fr/mMaterial.Fy > mDesignCode.TaperedLateralTorsionalBucklingElasticLimit(LTB_FL_IC, mMaterial.Fy))
				//Inelastic LTB
                return mDesignCode.TaperedLateralTorsionalBucklingInelasticNominalMoment(CbAASHTOr, LTB_Rpg_IC, LTB_Rpc_IC, LTB_Myc_IC, LTB_FL_IC, mMaterial.Fy, fr);
			else
				//Elastic LTB
                return mDesignCode.TaperedLateralTorsionalBucklingElasticNominalMoment(GetLTB_WebClassification(), CbAASHTOr, LTB_Rpg_IC, LTB_Rpc_IC, fr, GetCompressionSectionModulus(), LTB_Myc_IC);
		}

		#endregion
        #region Buckling Strengths and Multipliers

        /// <summary>
        /// Read directly from the current load's criteria value, unlike the strengths below, which
        /// are computed on each read.
        /// </summary>
        public double Per
        {
            get { return mTaperedDesignCriteria.CurrentForcePer; }
        }

        /// <summary>
        /// Out-of-plane elastic strength from the middle section's minor-axis inertia, with Kt and
        /// Lt.
        /// </summary>
        public double Pet
        {
            get
            {
                return mDesignCode.TaperedOutOfPlaneElasticBucklingStrength(mMaterial.E,
                                                                   mTaperedDesignCriteria.CompressiveMinorAxisMiddleSectionProperties.It,
                                                                   mTaperedDesignCriteria.Kt,
                                                                   mTaperedDesignCriteria.Lt); 
            }
        }

		/// <summary>
		/// Torsional strength from the middle section's torsional property set, with KTorsion and
		/// TorsionLength.
		/// </summary>
		public double Pez
		{
            get
            {
                return mDesignCode.ElasticTorsionalBucklingStrength(mMaterial.E,
                                                           mTaperedDesignCriteria.CompressiveTorsionalMiddleSectionProperties.Cw,
                                                           mMaterial.G,
                                                           mTaperedDesignCriteria.CompressiveTorsionalMiddleSectionProperties.J,
                                                           mTaperedDesignCriteria.KTorsion,
                                                           mTaperedDesignCriteria.TorsionLength,
                                                           mTaperedDesignCriteria.CompressiveTorsionalMiddleSectionProperties.r0);
            }
		}

        /// <summary>
        /// Flexural-torsional strength: a minor-axis flexural strength and a torsional strength are
        /// both built from the minor-axis middle-section properties, then combined with that
        /// section's area and shear-centre offsets.
        /// </summary>
        public double PeTF
        {
		    get
		    {
                // The slenderness passed in is Kt·Lt/rt; for example Kt 1, Lt 3000 and rt 50 give
                // 60.
                double Pey = mDesignCode.ElasticFlexuralBuckling(mMaterial.E,
                                                        mTaperedDesignCriteria.Kt * mTaperedDesignCriteria.Lt / mTaperedDesignCriteria.CompressiveMinorAxisMiddleSectionProperties.rt);
			    // This torsional value takes its properties from the minor-axis set, so it can
			    // differ from the Pez property, which uses the torsional set.
			    double Pez = mDesignCode.ElasticTorsionalBuckling(mMaterial.E,
                                                         mTaperedDesignCriteria.CompressiveMinorAxisMiddleSectionProperties.Cw,
                                                         mMaterial.G,
                                                         mTaperedDesignCriteria.CompressiveMinorAxisMiddleSectionProperties.J,
                                                         mTaperedDesignCriteria.KTorsion,
                                                         mTaperedDesignCriteria.TorsionLength,
                                                         mTaperedDesignCriteria.CompressiveMinorAxisMiddleSectionProperties.Area,
                                                         mTaperedDesignCriteria.CompressiveMinorAxisMiddleSectionProperties.r0);

                return mDesignCode.TaperedFlexuralTorsionalBuckling(mTaperedDesignCriteria.CompressiveMinorAxisMiddleSectionProperties.Area,
                                                           Pey, Pez, mTaperedDesignCriteria.CompressiveMinorAxisMiddleSectionProperties.x0,
                                                           mTaperedDesignCriteria.CompressiveMinorAxisMiddleSectionProperties.y0,
                                                           mTaperedDesignCriteria.CompressiveMinorAxisMiddleSectionProperties.r0);
            }
        }

        /// <summary>
        /// Elastic Constrained Axis Torsional Buckling of I and Channels Sections
        /// </summary>
        public double PeCAT
        {
            get
            {
                // Uses the bottom flange middle section and LbBot. The height argument is
                // PurlingGravityCenterHeigth + d - Y, for example 100 + 600 - 300 = 400.
                return mDesignCode.TaperedConstrainedAxisTorsionalBuckling(mMaterial.E,
                                                                  mMaterial.G,
                                                                  mTaperedDesignCriteria.BottomFlangeMiddleSectionProperties.Cw,
                                                                  mTaperedDesignCriteria.BottomFlangeMiddleSectionProperties.It,
                                                                  mTaperedDesignCriteria.BottomFlangeMiddleSectionProperties.J,
                                                                  mTaperedDesignCriteria.PurlingGravityCenterHeigth + mTaperedDesignCriteria.BottomFlangeMiddleSectionProperties.d - mTaperedDesignCriteria.BottomFlangeMiddleSectionProperties.Y,
                                                                  mTaperedDesignCriteria.BottomFlangeMiddleSectionProperties.y0,
                                                                  mTaperedDesignCriteria.BottomFlangeMiddleSectionProperties.rr,
                                                                  mTaperedDesignCriteria.BottomFlangeMiddleSectionProperties.rt,
                                                                  mTaperedDesignCriteria.LbBot);
            }
        }

        /// <summary>
        /// Each multiplier property below passes its matching elastic strength to
        /// GetBucklingMultiplier, so each returns 0 when the current load has no compressive
        /// stress.
        /// </summary>
        public double FlexuralBucklingMultiplierr
        {
            get { return GetBucklingMultiplier(Per); }
        }

        public double FlexuralBucklingMultipliert
        {
            get { return GetBucklingMultiplier(Pet); }
        }

        public double TorsionalBucklingMultiplier
        {
            get { return GetBucklingMultiplier(Pez); }
        }

        public double FlexuralTorsionalBucklingMultiplier
        {
            get { return GetBucklingMultiplier(PeTF); }
        }

        public double ConstrainedAxisTorsionalBucklingMultiplier
        {
            get { return GetBucklingMultiplier(PeCAT); }
        }

		/// <summary>
		/// A nonzero stored CbAASHTOr for the current load is used as given. Zero means it is
		/// computed from the flexural stresses at the minimum, maximum and middle sections, in that
		/// argument order.
		/// </summary>
		public double CbAASHTOr
		{
			get
			{
                if (MathEx.IsZero(mTaperedDesignCriteria.CurrentForceCbAASHTOr))
                    return mDesignCode.CbAASHTO(GetFlexuralStressAtMinSection(), GetFlexuralStressAtMaxSection(), GetFlexuralStressAtMiddleSection());
                else
                    return mTaperedDesignCriteria.CurrentForceCbAASHTOr;
			}
		}

        public double LateralTorsionalBucklingMultiplier
        {
            get
            {
                // With no flexural stress in either flange the multiplier is 0, which in turn
                // makes fr zero in LTB_Mn_IAndChannel.
                if (MathEx.IsZero(mTaperedDesignCriteria.CurrentForceTopFlangeMaximumFlexuralStress) && 
                    MathEx.IsZero(mTaperedDesignCriteria.CurrentForceBottomFlangeMaximumFlexuralStress))
                    return 0;
                
                double TaperedElasticCriticalStress = 0;
                double MaximumFlexuralStress = 0;
                // J stays 0 when the web at the maximum depth is slender; otherwise the middle
                // section's J is passed to the critical stress.
                double J = 0;
                if (mTaperedDesignCriteria.PositiveMoment)
                {
                    if (!IsWebSlenderAtSomeLocation(mTaperedDesignCriteria.TopFlangeMaximumSectionProperties.d))
                        J = mTaperedDesignCriteria.TopFlangeMiddleSectionProperties.J;
                    
                    // Distance between the flange centroids is the depth less the mean flange
                    // thickness; for example d 600, tfTop 20 and tfBot 16 give ho = 600 - 18 =
                    // 582.
                    double ho = mTaperedDesignCriteria.TopFlangeMiddleSectionProperties.d - (mSection.tfTop + mSection.tfBot) / 2;
                    // Evaluated with Cb = 1, the top-flange middle section modulus for positive
                    // moment, the radius of gyration from the rebuilt section, and LbTop.
                    TaperedElasticCriticalStress = mDesignCode.LateralTorsionalBucklingCriticalStressForI(1,
                                                                                            mMaterial.E,
                                                                                            J,
                                                                                            mTaperedDesignCriteria.TopFlangeMiddleSectionProperties.SrrPos,
                                                                                            GetMaximumSectionRadiusOfGyrationOfCompressionFlange(mTaperedDesignCriteria.TopFlangeMiddleSectionProperties.d,
                                                                                                                                             mTaperedDesignCriteria.TopFlangeMiddleSectionProperties.Y), ho, mTaperedDesignCriteria.LbTop);
                    MaximumFlexuralStress = mTaperedDesignCriteria.CurrentForceTopFlangeMaximumFlexuralStress;
                }
                else
                {
                    // Mirrors the positive branch using the bottom-flange properties, SrrNeg and
                    // LbBot.
                    if (!IsWebSlenderAtSomeLocation(mTaperedDesignCriteria.BottomFlangeMaximumSectionProperties.d))
                        J = mTaperedDesignCriteria.BottomFlangeMiddleSectionProperties.J;

                    double ho = mTaperedDesignCriteria.BottomFlangeMiddleSectionProperties.d - (mSection.tfTop + mSection.tfBot) / 2;
                    TaperedElasticCriticalStress = mDesignCode.LateralTorsionalBucklingCriticalStressForI(1,
                                                                                            mMaterial.E,
                                                                                            J,
                                                                                            mTaperedDesignCriteria.BottomFlangeMiddleSectionProperties.SrrNeg,
                                                                                            GetMaximumSectionRadiusOfGyrationOfCompressionFlange(mTaperedDesignCriteria.BottomFlangeMiddleSectionProperties.d,
                                                                                                                                             mTaperedDesignCriteria.BottomFlangeMiddleSectionProperties.Y), ho, mTaperedDesignCriteria.LbBot);
                    MaximumFlexuralStress = mTaperedDesignCriteria.CurrentForceBottomFlangeMaximumFlexuralStress;
                }
                
                // The multiplier comes from the critical stress and the current load's largest
                // flexural stress in the flange chosen above.
                return mDesignCode.TaperedNominalBucklingMultiplier(TaperedElasticCriticalStress, MaximumFlexuralStress);
            }
        }

		#region Nominal Flexural Strength Equations

        public override double TFY_Rpt
        {
            get
            {
                double Rpt = base.TFY_Rpt;

                // When the web slenderness exceeds its limit, Rpt is forced to 1.0; otherwise the
                // prismatic value is kept.
                if (LTB_Lambdaw > LTB_Lambdarw)
                    Rpt = 1.0;

                return Rpt;
            }
        }

		#endregion

        #endregion
    }
}
