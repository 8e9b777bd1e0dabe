using System;
using AISCSteelDesign.AISC360_05.DesignCode;
using SteelCollection;

namespace AISCSteelDesign.AISC360_05.Tapered
{
    /// <summary>
    /// Stores its own references, typed as the tapered classes, to the criteria and intermediate
    /// results it also hands to the base, so tapered-only values such as LbTop, the shear depths
    /// and PeCAT can be read here.
    /// </summary>
    internal class CAISC360TaperedMemberCapacities : CAISC360MemberCapacities, IAISC360TaperedMemberCapacities
    {
        #region Attributes
        readonly CAISC360TaperedMemberIntermediateResults mTaperedIntermediateResults;
        readonly CAISC360TaperedDesignCriteria mTaperedDesignCriteria;
        
        readonly CDesignCode360_05 mDesignCode;
        readonly ISteelMaterial mMaterial;
        readonly ISteelSection mSection;
        #endregion

        #region Methods
        public CAISC360TaperedMemberCapacities(CDesignCode360_05 DesignCode, ISteelSection Section, ISteelMaterial Material, CAISC360SectionClassification SectionClassification, CAISC360TaperedDesignCriteria TaperedDesignCriteria, CAISC360TaperedMemberIntermediateResults IntermediateResults)
            : base(DesignCode, Section, Material, SectionClassification, TaperedDesignCriteria, IntermediateResults)
        {
            mDesignCode = DesignCode;
            mMaterial = Material;
            mTaperedDesignCriteria = TaperedDesignCriteria;
            mTaperedIntermediateResults = IntermediateResults;

            mSection = Section;
        }

        /// <summary>
        /// Flexural-torsional buckling is considered only for sections the design code reports as
        /// not doubly symmetric. Otherwise FcrFlexuralTorsional returns 0, and CompressivePn skips
        /// it.
        /// </summary>
        private Boolean GetFlexuralTorsionalBucklingApply()
        {
            return !mDesignCode.IsSectionDoubleSymmetric(mSection);
        }

        private Boolean GetConstrainedAxisTorsionalBucklingApply()
        {
            // LbBot must exceed LbTop by more than the MathEx.ZERO tolerance, so equal lengths
            // within tolerance give false.
            if (mTaperedDesignCriteria.LbBot > mTaperedDesignCriteria.LbTop + MathExtensions.MathEx.ZERO)
                return true;
            return false;
        }

        /// <summary>
        /// The average height comes from the minimum and maximum shear depths and is recomputed on
        /// each call. Slenderness, the flange limits, kvt and Vnt all depend on it.
        /// </summary>
        private Double GetTaperedWebPanelAverageHeight()
        {
            return mDesignCode.TaperedWebPanelAverageHeight(mSection as ISteelBuiltUpISection, mTaperedDesignCriteria.ShearMinimumDepth, mTaperedDesignCriteria.ShearMaximumDepth);
        }

        private Double GetTaperedWebAverageSlenderness()
        {
            return mDesignCode.TaperedWebSlenderness(mSection as ISteelBuiltUpISection, GetTaperedWebPanelAverageHeight());
        }

        private Boolean TensionFieldActionAndStiffenedWebApply()
        {
            // Tension-field shear needs both the criteria flag and a nonzero stiffener spacing,
            // because a zero spacing would make the panel aspect ratio in Vnt zero.
            return mTaperedDesignCriteria.TensionFieldAction && !MathExtensions.MathEx.IsZero(mTaperedDesignCriteria.ClearDistanceBetweenTransverseStiffeners);
        }

        private Boolean FlangesMeetLimitations()
        {
            Double verTotalFlangeAreaToWebAreaRatio = mDesignCode.TotalFlangeAreaToWebAreaRatio(mSection as ISteelBuiltUpISection, GetTaperedWebPanelAverageHeight());
            Double verDepthToFlangeWidthRatio = mDesignCode.DepthToFlangeWidthRatio(mSection as ISteelBuiltUpISection, GetTaperedWebPanelAverageHeight());
            // Both ratios must hold together. For example, 1.3 and 5.0 pass, but 1.2 and 5.0 fail,
            // and then Vnt switches to the tapered tension-field formula.
            return verTotalFlangeAreaToWebAreaRatio >= 1.25 && verDepthToFlangeWidthRatio <= 6.0;

        }
        #endregion

        #region Override Methods       
        protected override void CalculateQsSlenderness(out Double Slenderness, out ERigid Rigid)
        {
            // Rigidity is always read from the normal segment, whichever flange supplies the
            // slenderness.
            Rigid = mSection.GetSegmentRigidity(ESectionSegment.Normal);
            // Half flange width over flange thickness. For example, bfTop 200 and tfTop 10 give
            // 10.
            Double verTopFlangeRatio = ((ISteelBuiltUpISection)mSection).bfTop / (2.0 * ((ISteelBuiltUpISection)mSection).tfTop);
            Double verBottomFlangeRatio = ((ISteelBuiltUpISection)mSection).bfBot / (2.0 * ((ISteelBuiltUpISection)mSection).tfBot);
            // With no current moment, the more slender flange governs. For example, a top ratio of
            // 10 and a bottom ratio of 12 give 12.
            if (MathExtensions.MathEx.IsZero(mTaperedDesignCriteria.CurrentForceMr))
            {
                Slenderness = Math.Max(verTopFlangeRatio, verBottomFlangeRatio);
                return;
            }
            // A positive moment selects the top flange, and any other nonzero moment selects the
            // bottom flange.
            if (mTaperedDesignCriteria.PositiveMoment)
            {
                Slenderness = verTopFlangeRatio;
                return;
            }
            Slenderness = verBottomFlangeRatio;
        }
        #endregion

        #region Properties
        public IAISC360TaperedMemberIntermediateResults IntermediateResults
        {
            get { return mTaperedIntermediateResults; }
        }

        public override Double CompressivePn
        {
            get
            {
                // The base strength is turned into a stress so it can be compared with the extra
                // Fcr values, where 0 means the mode does not apply. For example, a base of 1000
                // and an area of 50 give 20. With FcrFlexuralTorsional at 18 and
                // FcrConstrainedAxisTorsional at 0, the result is 18 × 50 = 900.
                Double verFcr_Qs = base.CompressivePn / mSection.Area;
                if (!MathExtensions.MathEx.IsZero(FcrFlexuralTorsional))
                    verFcr_Qs = Math.Min(verFcr_Qs, FcrFlexuralTorsional);
                if (!MathExtensions.MathEx.IsZero(FcrConstrainedAxisTorsional))
                    verFcr_Qs = Math.Min(verFcr_Qs, FcrConstrainedAxisTorsional);
                return verFcr_Qs * mSection.Area;
            }
        }

        public override double Fcrr
        {
            // The reduction passed in is the product of the base Qs and this mode's own Qa, which
            // works the same way in Fcrt and the three buckling Fcr properties.
            get { return mDesignCode.CriticalStress(Fer, mMaterial.Fy, Qs * FlexuralBucklingQar); }
        }

        public override double Fcrt
        {
            get { return mDesignCode.CriticalStress(Fet, mMaterial.Fy, Qs * FlexuralBucklingQat); }
        }

        public override double FcrTorsional
        {
            get
            {
                // Torsional buckling applies when the base check says so, or when KTorsion ×
                // TorsionLength exceeds Kt × Lt by more than the tolerance. Otherwise it returns
                // 0.
                if (GetTorsionalBucklingApply() || (mTaperedDesignCriteria.KTorsion * mTaperedDesignCriteria.TorsionLength > mTaperedDesignCriteria.Kt * mTaperedDesignCriteria.Lt + MathExtensions.MathEx.ZERO))
                {
                    return mDesignCode.CriticalStress(FeTorsion, mMaterial.Fy, Qs * TorsionalBucklingQa);
                }
                return 0.0;
            }
        }

        public Double FcrFlexuralTorsional
        {
            get
            {
                if (GetFlexuralTorsionalBucklingApply())
                    return mDesignCode.CriticalStress(FeFlexuralTorsional, mMaterial.Fy, Qs * FlexuralTorsionalBucklingQa);
                return 0.0;
            }
        }

        public Double FcrConstrainedAxisTorsional
        {
            get
            {
                if (GetConstrainedAxisTorsionalBucklingApply())
                    return mDesignCode.CriticalStress(FeConstrainedAxisTorsional, mMaterial.Fy, Qs * ConstrainedAxisTorsionalBucklingQa);
                return 0.0;
            }
        }

        public override double Fer
        {
            // Each Fe property converts a load from the tapered intermediate results into a stress
            // over the gross section area.
            get { return mDesignCode.TaperedElasticCriticalBucklingStress(mTaperedIntermediateResults.Per, mSection.Area); }
        }

        public override double Fet
        {
            get { return mDesignCode.TaperedElasticCriticalBucklingStress(mTaperedIntermediateResults.Pet, mSection.Area); }
        }

        public override double FeTorsion
        {
            get { return mDesignCode.TaperedElasticCriticalBucklingStress(mTaperedIntermediateResults.Pez, mSection.Area); }
        }

        public Double FeFlexuralTorsional
        {
            get { return mDesignCode.TaperedElasticCriticalBucklingStress(mTaperedIntermediateResults.PeTF, mSection.Area); }
        }

        public Double FeConstrainedAxisTorsional
        {
            get { return mDesignCode.TaperedElasticCriticalBucklingStress(mTaperedIntermediateResults.PeCAT, mSection.Area); }
        }

        public Double FlexuralBucklingQar
        {
            // Each mode gets its own Qa from its own effective area, so the reductions can differ
            // between modes.
            get { return GetQa(FlexuralBucklingAeffr); }
        }

        public Double FlexuralBucklingQat
        {
            get { return GetQa(FlexuralBucklingAefft); }
        }

        public Double TorsionalBucklingQa
        {
            get { return GetQa(TorsionalBucklingAeff); }
        }

        public Double FlexuralTorsionalBucklingQa
        {
            get { return GetQa(FlexuralTorsionalBucklingAeff); }
        }

        public Double ConstrainedAxisTorsionalBucklingQa
        {
            get { return GetQa(ConstrainedAxisTorsionalBucklingAeff); }
        }

        public Double FlexuralBucklingAeffr
        {
            // The stress passed to GetAeff is the mode multiplier times the absolute compressive
            // force over the area, so the force's sign does not matter. For example, 1.2 × |−500|
            // / 50 gives 12.
            get { return GetAeff(mTaperedIntermediateResults.FlexuralBucklingMultiplierr * Math.Abs(mTaperedDesignCriteria.CurrentForcePsCompression) / mSection.Area); }
        }

        public Double FlexuralBucklingAefft
        {
            get { return GetAeff(mTaperedIntermediateResults.FlexuralBucklingMultipliert * Math.Abs(mTaperedDesignCriteria.CurrentForcePsCompression) / mSection.Area); }
        }

        public Double TorsionalBucklingAeff
        {
            get { return GetAeff(mTaperedIntermediateResults.TorsionalBucklingMultiplier * Math.Abs(mTaperedDesignCriteria.CurrentForcePsCompression) / mSection.Area); }
        }

        public Double FlexuralTorsionalBucklingAeff
        {
            get { return GetAeff(mTaperedIntermediateResults.FlexuralTorsionalBucklingMultiplier * Math.Abs(mTaperedDesignCriteria.CurrentForcePsCompression) / mSection.Area); }
        }

        public Double ConstrainedAxisTorsionalBucklingAeff
        {
            get { return GetAeff(mTaperedIntermediateResults.ConstrainedAxisTorsionalBucklingMultiplier * Math.Abs(mTaperedDesignCriteria.CurrentForcePsCompression) / mSection.Area); }
        }

        public override double kvt
        {
            get
            {
                // A nonzero stiffener spacing selects the tapered coefficient, built from the
                // average web height and that spacing. A zero spacing falls back to the base
                // unstiffened value.
                if (!MathExtensions.MathEx.IsZero(mTaperedDesignCriteria.ClearDistanceBetweenTransverseStiffeners))
                    return mDesignCode.TaperedStiffenedWebBucklingCoefficient(GetTaperedWebPanelAverageHeight(), mTaperedDesignCriteria.ClearDistanceBetweenTransverseStiffeners);
                return base.kvt;
            }
        }

        public override double Cvt
        {
            get
            {
                // This uses the overridden kvt and the average tapered slenderness, so it stays
                // consistent with the stiffened coefficient above.
                if (!MathExtensions.MathEx.IsZero(mTaperedDesignCriteria.ClearDistanceBetweenTransverseStiffeners))
                    return mDesignCode.WebShearCoefficientCv(kvt, GetTaperedWebAverageSlenderness(), mMaterial.E, mMaterial.Fy, mSection.Shape);
                return base.Cvt;
            }
        }

        public override double Vnt
        {
            get
            {
                Double verVnt;
                if (TensionFieldActionAndStiffenedWebApply())
                {
                    Double verTaperedWebPanelAverageHeight = GetTaperedWebPanelAverageHeight();
                    // The panel ratio uses the minimum web height, while the web area uses the
                    // average height. For example, a spacing of 1500 and a minimum height of 500
                    // give a ratio of 3.
                    Double verTaperedWebMinimumHeight = mDesignCode.TaperedWebMinimumHeight(mSection as ISteelBuiltUpISection, mTaperedDesignCriteria.ShearMinimumDepth);

                    Double verAwa = mDesignCode.TaperedWebAverageArea(mSection as ISteelBuiltUpISection, verTaperedWebPanelAverageHeight);
                    Double verA = mTaperedDesignCriteria.ClearDistanceBetweenTransverseStiffeners / verTaperedWebMinimumHeight;
                    if (FlangesMeetLimitations())
                        verVnt = mDesignCode.ShearStrengthTensionFieldAction(mMaterial.Fy, mMaterial.E, verAwa, Cvt, kvt, GetTaperedWebAverageSlenderness(), verA);
                    else
                        verVnt = mDesignCode.TaperedShearStrengthTensionFieldAction(mMaterial.Fy, mMaterial.E, verAwa, Cvt, kvt, GetTaperedWebAverageSlenderness(), verA);
                }
                else
                {
                    // Without tension-field action, the plain formula still receives Cvt. That Cvt
                    // is the stiffened value whenever the spacing is nonzero.
                    verVnt = mDesignCode.ShearStrength(mMaterial.Fy, mSection.Awt, Cvt);
                }
                return verVnt;
            }
        }

        public override double Vct
        {
            // Applies the design code's PhiOmega factor to the nominal shear from Vnt.
            get { return mDesignCode.ApplyFactor(mDesignCode.PhiOmega, Vnt); }
        }
        #endregion
    }
}
