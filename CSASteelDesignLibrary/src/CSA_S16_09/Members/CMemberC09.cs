using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode;

using SteelSectionsLibrary;
using SteelDesignLibrary;

using MathExtensions;

namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
    #region Class definition

    /// <summary>
    /// Represents a C steel member. Inherits from generic CMember09, implements ISteelMember.
    /// </summary>
    internal class CMemberC09 : CMember09
    {
        #region Fields

        private readonly IDesignCode09 mDesignCode;
        private readonly ISectionC mSection;

        #endregion

        #region Methods

        /// <summary>
        /// Always measured using Tgc and the flange thickness, whatever side is in compression.
        /// </summary>
        private double GetDepthOfWebInCompression()
        {
            return mDesignCode.hoIShapedSections(mSection.d, mSection.Tgc, mSection.tf) / 2.0;
        }

        /// <summary>
        /// Not doubled, since the flange is a single outstand from the web.
        /// </summary>
        private double GetFlangeEffectiveWidth()
        {
            return mDesignCode.EffectiveWidthForFlangeSupportedAlongOneEdge(mSection.tf, GetMaterialFy());
        }

        /// <summary>
        /// The web is treated as supported along two edges.
        /// </summary>
        private double GetWebEffectiveWidth()
        {
            return mDesignCode.EffectiveWidthForFlangeSupportedAlongTwoEdges(mSection.tw, GetMaterialFy());
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Both flanges are added as full-width outstands and the web as its clear height d - 2tf.
        /// Every element uses the single governing yield.
        /// </summary>
        protected override void AddSegmentsToCompressionClassification(CSectionClassifier SectionClassifier)
        {
            SectionClassifier.AddElement(mSection.bf, mSection.tf, GetMaterialFy(),
            EElementType.SupportedAlongOneEdgeUnsymmetricAxis);
            SectionClassifier.AddElement(mSection.bf, mSection.tf, GetMaterialFy(),
            EElementType.SupportedAlongOneEdgeUnsymmetricAxis);
            SectionClassifier.AddElement(mSection.d  - (2.0 * mSection.tf), mSection.tw, GetMaterialFy(),
            EElementType.WebsSupportedOnBothEdges);
        }

        /// <summary>
        /// Adds one flange and the web, whatever ElementInCompression is.
        /// </summary>
        protected override void AddSegmentsToBendingClassification(CSectionClassifier SectionClassifier, EElementInCompression ElementInCompression)
        {
            SectionClassifier.AddElement(mSection.bf, mSection.tf, GetMaterialFy(),
            EElementType.SupportedAlongOneEdgeUnsymmetricAxis);
            SectionClassifier.AddElement(mSection.d - (2.0 * mSection.tf), mSection.tw, GetMaterialFy(),
            EElementType.WebsSupportedOnBothEdges);
        }

        /// <summary>
        /// The lost flange width, placed at a lever arm of d/2 minus half the flange thickness.
        /// </summary>
        protected override double GetNonEffectiveInertiarrPos()
        {
            return mDesignCode.SteinerInertiaOfSegment(mSection.bf - GetFlangeEffectiveWidth(), mSection.tf,
            GetDistanceToNeutralAxistPos() - mSection.tf / 2.0);
        }

        protected override double GetNonEffectiveInertiarrNeg()
        {
            return GetNonEffectiveInertiarrPos();  // S16-09, 13.3.2.3, d)
        }

        protected override double GetNonEffectiveInertiattPos()
        {
            // Zero when the whole depth is effective. Otherwise it is the lost web strip d - be,
            // placed at a lever arm of bf/2 - Rgc - tw/2.
            return MathEx.IsGreaterThan(mSection.d, GetWebEffectiveWidth()) ? mDesignCode.SteinerInertiaOfSegment(mSection.d - GetWebEffectiveWidth(), mSection.tw, GetDistanceToNeutralAxisrPos() - mSection.tw / 2.0) : 0.0;
        }

        protected override double GetNonEffectiveInertiattNeg()
        {
            // The own-axis inertia of the lost flange width.
            return mDesignCode.InertiaOfSegment(mSection.tf, mSection.bf - GetFlangeEffectiveWidth());  // S16-09, 13.3.2.4, c)
        }

        protected override double GetDistanceToNeutralAxisrPos()
        {
            return mSection.bf / 2.0 - mSection.Rgc;
        }

        protected override double GetDistanceToNeutralAxisrNeg()
        {
            return GetDistanceToNeutralAxisrPos();  // S16-09, 13.3.2.3, d)
        }

        /// <summary>
        /// The centroid is taken at mid-depth. For example, d = 250 gives 125 on both sides.
        /// </summary>
        protected override double GetDistanceToNeutralAxistPos()
        {
            return mSection.d / 2.0;
        }

        protected override double GetDistanceToNeutralAxistNeg()
        {
            return GetDistanceToNeutralAxistPos();  // S16-09, 13.3.2.4, c)
        }

        protected override double GetCompressionFlangeArea(EElementInCompression ElementInCompression)
        {
            return mSection.tf * mSection.bf;
        }

        protected override double GetCompressionWebArea(EElementInCompression ElementInCompression)
        {
            return GetDepthOfWebInCompression() * mSection.tw;
        }

        /// <summary>
        /// Counts both flanges at their full area.
        /// </summary>
        protected override double GetShearArear()
        {
            return 2.0 * mSection.bf * mSection.tf;
        }

        /// <summary>
        /// Full depth times web thickness, not the clear height.
        /// </summary>
        protected override double GetShearAreat()
        {
            return mSection.d * mSection.tw;
        }

        /// <summary>
        /// Full flange width over thickness, not a half-width.
        /// </summary>
        protected override double? GetShearSectionDepthToThicknessRatior()
        {
            return mSection.bf / mSection.tf;
        }

        protected override double? GetShearSectionDepthToThicknessRatiot()
        {
            return mSection.d / mSection.tw;
        }

        protected override double? GetShearSectionStiffenerDistanceToDepthRatiot()
        {
            // Requires ClearDistanceBetweenStiffeners to be set. The ratio is taken against the
            // full depth d.
            return this.ClearDistanceBetweenStiffeners.Value / mSection.d;
        }

        protected override double? GetDistanceFromTopFlangeToShearCenter()
        {
            // Mid-depth plus Tgc plus the shear-centre offset TscP.
            return mSection.d / 2.0 + mSection.Tgc + mSection.TscP; 
        }
        #endregion

        #region Public methods

        public CMemberC09(IDesignCode09 DesignCode, ISeismicDesignCode09 SeismicDesignCode, ISectionC Section,
          IMaterial Material, double Length) :
        base(DesignCode, SeismicDesignCode, Section, Material, Length)
        {
            this.mDesignCode = DesignCode;
            mSection = Section;  // C-section
        }

        /// <summary>
        /// Flexural-torsional buckling equations differ depending most notably on if the section is symmetric, 
        /// if the 'C'-sections are subjected to tortional moments etc. This is ignored, special considerations 
        /// can be taken when calling the relevant methods.
        /// </summary>
        /// <param name="Fex">Euler buckling stress about the weak axis.</param>
        /// <param name="Fey">Euler buckling stress about the strong axis.</param>
        /// <param name="Fez">Torsional buckling stress about the z-axis.</param>
        /// <returns>Returns the relevant elastic critical buckling stress.</returns>
        public override double FeFlexuralTorsionalBuckling(double Fex, double Fey, double Fez)
        {
            // Always uses Feyz; Fex is not used.
            return mDesignCode.Feyz(Fey, Fez, mSection.RscP,
            mSection.TscP, mSection.r0);
        }

        public override bool HasTwoFlanges()
        {
            return true;
        }

        public override double? CompressionFlangeInertia(EElementInCompression ElementInCompression)
        {
            // One flange size serves both compression sides.
            return mDesignCode.InertiaOfSegment(mSection.tf, mSection.bf);
        }

        /// <summary>
        /// Single curvature uses the two-flange form. Otherwise CompressionFlangeInertia must be
        /// non-null for the cast.
        /// </summary>
        public override double omega3(bool IsSingleCurvature, double Omega2, double? CompressionFlangeInertia)
        {
            if(IsSingleCurvature)
            {
                return mDesignCode.omega3ForTwoFlangesSection(Omega2);
            }
            return mDesignCode.omega3(Omega2, (double)CompressionFlangeInertia, mSection.IttP);
        }

        /// <summary>
        /// Reports the doubly symmetric case for every C member, whatever its dimensions.
        /// </summary>
        public override ESymmetry GetSectionSymmetry()
        {
            return ESymmetry.DoublySymmetric;
        }

        /// <summary>
        /// True only when the load is applied at the top flange.
        /// </summary>
        public override bool CombinedBendingAndTorsionApply()
        {
            return this.LoadHeightPosition == ELoadHeightPosition.TopFlange ? true : false;
        }
        #endregion
    }

    #endregion
}
