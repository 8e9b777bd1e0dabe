/*
 * Computes the seismic quantities for moment-frame beams and columns. These are the
 * reduced-beam-section limits, the plastic modulus at the hinge, the probable hinge moment, the
 * hinge shears, the face-of-support moments, and the brace strength and stiffness. The values
 * chain together: the hinge modulus feeds the probable moment, that feeds the shears, and the
 * shears feed the face moments. SeismicResistingMoment feeds the brace results. Nothing is cached,
 * so each getter recomputes from the section, material and criteria passed at construction, and
 * later changes to the criteria show up on the next read. Most results depend on an I-section and
 * a given frame and member type, and otherwise return 0, true, or the base value.
 */
using System;
using MathExtensions;
using SteelCollection;

namespace AISCSteelDesign.AISC341_05
{
    internal class CAISC341MemberIntermediateResults : AISC360_05.CAISC360MemberIntermediateResults, IAISC341MemberIntermediateResults
    {
        private readonly DesignCode.CDesignCode341_05 mDesignCode;
        private readonly ISteelSection mSection;
        private readonly ISteelMaterial mMaterial;
        private readonly CAISC341SectionClassification mSectionClassification;
        private readonly CAISC341DesignCriteria mDesignCriteria;
        public CAISC341MemberIntermediateResults(DesignCode.CDesignCode341_05 DesignCode, ISteelSection Section, ISteelMaterial Material, CAISC341SectionClassification SectionClassification, CAISC341DesignCriteria DesignCriteria)
            :
            base(DesignCode, Section, Material, SectionClassification, DesignCriteria)
        {
            mDesignCode = DesignCode;
            mSection = Section;
            mMaterial = Material;
            mSectionClassification = SectionClassification;
            mDesignCriteria = DesignCriteria;
        }
        /// <summary>
        /// Factored Ry·Fy·ZrrP for IMF and SMF frames and 0 for the others. The brace overrides
        /// below use it only inside those same two frame types.
        /// </summary>
        public double SeismicResistingMoment
        {
            get
            {
                if (mDesignCriteria.FrameType == EFrameType.eIMF || mDesignCriteria.FrameType == EFrameType.eSMF)
                {
                    return mDesignCode.ApplyFactor(mDesignCode.ShearPhiOmega, mMaterial.Ry * mMaterial.Fy * mSection.ZrrP);
                }
                return 0.0;
            }
        }
        #region Members of SPECIAL MOMENT FRAMES AND INTERMEDIATE MOMENT FRAMES
        #region Members of BEAMS
        public bool CheckRBSa
        {
            get
            {
                if (mSection.Shape == ESteelSectionShape.eISection)
                {
                    ISteelISection s = (ISteelISection)mSection;
                    // The tolerance MathEx.ZERO widens both ends, so RBSa must lie within about
                    // 0.5·bf to 0.75·bf. With bf = 200 that range is 100 to 150. Non-I sections
                    // give false.
                    return mDesignCriteria.RBSa > 0.5 * s.bf - MathEx.ZERO && mDesignCriteria.RBSa < 0.75 * s.bf + MathEx.ZERO;
                }
                return false;
            }
        }
        public bool CheckRBSb
        {
            get
            {
                if (mSection.Shape == ESteelSectionShape.eISection)
                {
                    ISteelISection s = (ISteelISection)mSection;
                    // Same test against depth. With d = 500, RBSb must lie within 325 to 425.
                    return mDesignCriteria.RBSb > 0.65 * s.d - MathEx.ZERO && mDesignCriteria.RBSb < 0.85 * s.d + MathEx.ZERO;
                }
                return false;
            }
        }
        public bool CheckRBSc
        {
            get
            {
                if (mSection.Shape == ESteelSectionShape.eISection)
                {
                    ISteelISection s = (ISteelISection)mSection;
                    // With bf = 200, RBSc must lie within 20 to 50.
                    return mDesignCriteria.RBSc > 0.1 * s.bf - MathEx.ZERO && mDesignCriteria.RBSc < 0.25 * s.bf + MathEx.ZERO;
                }
                return false;
            }
        }
        /// <summary>
        /// Subtracts the cut taken from both flanges, using 2·c·tf·(d − tf). For example, Z =
        /// 2,000,000, c = 20, tf = 10 and d = 500 give 2,000,000 − 196,000 = 1,804,000. A zero RBSc
        /// or a non-I section keeps the full ZrrP.
        /// </summary>
        public double PlasticSectionModulusAtHingeZer
        {
            get
            {
                if (mSection.Shape == ESteelSectionShape.eISection)
                {
                    if (!MathEx.IsZero(mDesignCriteria.RBSc))
                    {
                        ISteelISection s = (ISteelISection)mSection;
                        return s.ZrrP - 2 * mDesignCriteria.RBSc * s.tf * (s.d - s.tf);
                    }
                }
                return mSection.ZrrP;
            }
        }
        public double CprFactor
        {
            get
            {
                return mDesignCode.CprFactor(mMaterial.Fy, mMaterial.Fu);
            }
        }
        public double ProbableMaximumMomentAtPlasticHingeMprr
        {
            get
            {
                // Cpr·Ry·Fy·Ze. For example, 1.15 × 1.1 × 345 × 1,804,000 ≈ 787.3 kN·m.
                return CprFactor * mMaterial.Ry * mMaterial.Fy * PlasticSectionModulusAtHingeZer;
            }
        }
        public double PositiveProbableMaximumMomentAtFaceOfSupportMfr
        {
            get
            {
                // Adds the positive hinge shear times the lever arm from the hinge back to the
                // face. With 274.9 kN over 0.5 − 0.2 = 0.3 m this gives 787.3 + 82.5 ≈ 869.8 kN·m.
                return ProbableMaximumMomentAtPlasticHingeMprr + PositiveExpectedShearAtPlasticHingeVpt * (mDesignCriteria.DistanceToPlasticHinge - mDesignCriteria.DistanceFromSupportFaceToSupportAxis);
            }
        }
        public double NegativeProbableMaximumMomentAtFaceOfSupportMfr
        {
            get
            {
                // Mirror of the positive case: it starts from −Mpr and uses the negative shear.
                // With −174.9 kN over 0.3 m it gives about −839.8 kN·m.
                return -ProbableMaximumMomentAtPlasticHingeMprr + NegativeExpectedShearAtPlasticHingeVpt * (mDesignCriteria.DistanceToPlasticHinge - mDesignCriteria.DistanceFromSupportFaceToSupportAxis);
            }
        }
        public double ExpectedPlasticMomentMper
        {
            get
            {
                // Scales the inherited Mpr by Ry. It does not use the reduced-section hinge
                // moment.
                return Mpr * mMaterial.Ry;
            }
        }
        public double PositiveExpectedShearAtPlasticHingeVpt
        {
            get
            {
                // 2·Mpr over the span between hinges, plus the gravity shear taken as positive.
                // For example, L = 8 m and hinge distance 0.5 m give 2 × 787.3 / 7 ≈ 224.9 kN, and
                // adding 50 kN gives 274.9 kN.
                return 2 * ProbableMaximumMomentAtPlasticHingeMprr / (mDesignCriteria.Length - 2 * mDesignCriteria.DistanceToPlasticHinge) + Math.Abs(mDesignCriteria.GravityShearForceAtHinge);
            }
        }
        public double NegativeExpectedShearAtPlasticHingeVpt
        {
            get
            {
                // The gravity term is added with the same positive sign, so this is −224.9 + 50 =
                // −174.9 kN in the example above.
                return -2 * ProbableMaximumMomentAtPlasticHingeMprr / (mDesignCriteria.Length - 2 * mDesignCriteria.DistanceToPlasticHinge) + Math.Abs(mDesignCriteria.GravityShearForceAtHinge);
            }
        }
        public double FactoredShearForceAtFaceOfSupport
        {
            get
            {
                // Uses the gravity shear at the support instead of at the hinge. The denominator
                // is held at no less than MathEx.ZERO, so a span shorter than twice the hinge
                // distance gives a very large shear rather than a negative one.
                return 2 * ProbableMaximumMomentAtPlasticHingeMprr / Math.Max(mDesignCriteria.Length - 2 * mDesignCriteria.DistanceToPlasticHinge, MathEx.ZERO) + Math.Abs(mDesignCriteria.GravityShearForceAtSupport);
            }
        }
        /// <remarks>
        /// Only applies to Beams
        /// </remarks>
        public bool CheckMfrVsMper
        {
            // Compares only the positive face moment against φ·Mper, with a small tolerance.
            // Members that are not beams in IMF or SMF frames pass as true.
            get
            {
                if (mDesignCriteria.FrameType == EFrameType.eIMF || mDesignCriteria.FrameType == EFrameType.eSMF)
                {
                    if (mDesignCriteria.MemberType == AISC360_05.EMemberType.eBeam)
                    {
                        return PositiveProbableMaximumMomentAtFaceOfSupportMfr < mDesignCode.PhiForDuctileLimitStates * ExpectedPlasticMomentMper + MathEx.ZERO;
                    }
                }
                return true;
            }
        }
        /// <remarks>
        /// Only applies to Beams
        /// </remarks>
        public double MaximumLaterallyBracedLength
        {
            // Uses 0.086·ry·E/Fy for SMF and 0.17 for IMF. For example, ry = 40, E = 200000 and Fy
            // = 345 give about 1994 and 3942. OMF, R3 and non-beams give 0.
            get
            {
                double Result = 0.0;
                if (mDesignCriteria.MemberType == AISC360_05.EMemberType.eBeam)
                {
                    switch (mDesignCriteria.FrameType)
                    {
                        case EFrameType.eSMF:
                            Result = 0.086 * mSection.Rtt * mMaterial.E / mMaterial.Fy;
                            break;
                        case EFrameType.eIMF:
                            Result = 0.17 * mSection.Rtt * mMaterial.E / mMaterial.Fy;
                            break;
                        case EFrameType.eOMF:
                            break;
                    }
                }
                return Result;
            }
        }
        /// <remarks>
        /// Only applies if mDesignCriteria.FrameType != EFrameType.eR3
        /// </remarks>
        public double RequiredPlasticFlexuralStrengthForConnectionsMpb
        {
            get
            {
                // Dividing by CprFactor removes Cpr again, which leaves 1.1 × factored Ry·Fy·Ze
                // (684.6 × 1.1 ≈ 753.1 kN·m before factoring). Other cases return 0.
                if (mDesignCriteria.FrameType != EFrameType.eR3)
                    if (mSection.Shape == ESteelSectionShape.eISection)
                        if (mDesignCriteria.MemberType == AISC360_05.EMemberType.eBeam)
                            return 1.1 * mDesignCode.ApplyFactor(mDesignCode.ShearPhiOmega, ProbableMaximumMomentAtPlasticHingeMprr / CprFactor);
                return 0.0;
            }
        }
        #endregion
        #region Members of COLUMNS
        /// <remarks>
        /// Only applies if mDesignCriteria.FrameType = EFrameType.eSMF
        /// </remarks>
        public double NominalFlexuralStrengthWithAReductionForAxialForceMpc
        {
            get
            {
                // Reads CurrentForcePs on every access, so the result follows whatever force is
                // current in the criteria. The sign convention of Ps decides whether Ps/A raises
                // or lowers the factored Fy.
                if (mDesignCriteria.FrameType == EFrameType.eSMF)
                    if (mSection.Shape == ESteelSectionShape.eISection)
                        if (mDesignCriteria.MemberType == AISC360_05.EMemberType.eColumn)
                            return mSection.ZrrP * (mDesignCode.ApplyFactor(mDesignCode.ShearPhiOmega, mMaterial.Fy) + mDesignCriteria.CurrentForcePs / mSection.Area);
                return 0.0;
            }
        }
        #endregion
        #region Members of COLUMNS AND BEAMS
        /// <summary>
        /// Required Axial Brace Strength (nested or special brace)
        /// </summary>
        public override double RequiredAxialBraceStrength
        {
            get
            {
                // Coefficient is 0.02 for nodal bracing and 0.008 otherwise, doubled for double
                // curvature, times Mr/ho. For example, with Mr = 800 kN·m and ho = 0.48 m, nodal
                // single curvature gives 33.3 kN and double curvature gives 66.7 kN. Other cases
                // defer to the base value.
                if (mDesignCriteria.FrameType == EFrameType.eSMF || mDesignCriteria.FrameType == EFrameType.eIMF)
                {
                    if (mSection.Shape == ESteelSectionShape.eISection)
                    {
                        if (mDesignCriteria.MemberType == AISC360_05.EMemberType.eBeam)
                        {
                            double Factor = mDesignCriteria.DoubleCurvature ? 2.0 : 1.0;
                            return (mDesignCriteria.NodalBracing ? 0.02 : 0.008) * Factor * (SeismicResistingMoment / mSection.GetDistanceBetweenFlangeCentroids());
                        }
                    }
                }
                return base.RequiredAxialBraceStrength;
            }
        }
        #endregion
        #region Members of BEAMS AND COLUMNS WITH SPECIAL BRACES
        /// <remarks>
        /// Applies to EFrameType.eIMF and EFrameType.eSMF
        /// </remarks>
        public double RequiredAxialEspecialBraceStrength
        {
            // 0.06·Mr/ho, so the example above gives 100 kN. Unlike the other brace overrides,
            // other cases return 0 instead of the base value.
            get
            {
                if (mDesignCriteria.FrameType == EFrameType.eSMF || mDesignCriteria.FrameType == EFrameType.eIMF)
                {
                    if (mSection.Shape == ESteelSectionShape.eISection)
                    {
                        if (mDesignCriteria.MemberType == AISC360_05.EMemberType.eBeam)
                        {
                            return 0.06 * (SeismicResistingMoment / mSection.GetDistanceBetweenFlangeCentroids());
                        }
                    }
                }
                return 0.0;
            }
        }
        #endregion
        #region Members of BEAMS WITH SPECIAL BRACES
        /// <summary>
        /// Required Brace Stiffness
        /// </summary>
        public override double RequiredBraceStiffness
        {
            // (10 for nodal, 4 otherwise) × Mr × curvature factor / ho / Lb, then divided by the
            // brace factor applied to 1.0. Lb comes from the base GetLb. Other cases defer to the
            // base value.
            get
            {
                if (mDesignCriteria.FrameType == EFrameType.eSMF || mDesignCriteria.FrameType == EFrameType.eIMF)
                {
                    if (mSection.Shape == ESteelSectionShape.eISection)
                    {
                        if (mDesignCriteria.MemberType == AISC360_05.EMemberType.eBeam)
                        {
                            double Factor = mDesignCriteria.DoubleCurvature ? 2.0 : 1.0;
                            return (mDesignCriteria.NodalBracing ? 10.0 : 4.0) * SeismicResistingMoment * Factor / mSection.GetDistanceBetweenFlangeCentroids() / GetLb() / mDesignCode.ApplyFactor(mDesignCode.BracePhiOmega, 1.0);
                        }
                    }
                }
                return base.RequiredBraceStiffness;
            }
        }
        #endregion
        #endregion
    }
}
