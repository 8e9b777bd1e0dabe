/*
 * Computes nominal and available member strengths: tension, compression about the r and t axes and
 * in torsional modes, flexure, torsional moment and shear, plus combined-load ratios. It keeps the
 * design code, section, material, classification and criteria given at construction and reads
 * KL/r, limit-state moments and similar values from the object a subclass returns through
 * GetIntermediateResults. Every property recomputes on each read. Compression chains from Pn
 * through Fcrr, Fcrt and FcrTorsional to the elastic stresses Fer, Fet and Fe, with Qs and Qa
 * reducing the critical stress. Available values apply the code's phi or omega through
 * ApplyFactor.
 */
using System;

using SteelCollection;

using AISCSteelDesign.AISC360_05.DesignCode;

namespace AISCSteelDesign
{
    /// <summary>
    /// Subclasses must supply GetIntermediateResults, and that object must be ready before the
    /// buckling, flexure or shear-buckling properties are read.
    /// </summary>
    internal abstract class CAISCMemberCapacities : IAISCMemberCapacities
    {
        private readonly CDesignCode360_05 mDesignCode;
        private readonly ISteelSection mSection;
        private readonly ISteelMaterial mMaterial;
        private readonly AISCSteelDesign.AISC360_05.CAISC360SectionClassification mSectionClassification;
        private readonly AISCSteelDesign.AISC360_05.CAISC360DesignCriteria mDesignCriteria;
                
        protected abstract AISC360_05.CAISC360MemberIntermediateResults GetIntermediateResults();

        public CAISCMemberCapacities(CDesignCode360_05 DesignCode, ISteelSection Section, ISteelMaterial Material,
                                     AISCSteelDesign.AISC360_05.CAISC360SectionClassification SectionClassification,
                                     AISC360_05.CAISC360DesignCriteria DesignCriteria)
        {
            mDesignCode = DesignCode;
            mSection = Section;
            mMaterial = Material;
            mSectionClassification = SectionClassification;
            mDesignCriteria = DesignCriteria;
        }

        /// <summary>
        /// Qa is 1.0 unless the section is slender in compression. Slender round HSS use the code's
        /// circular-tube equation from D and t; other slender shapes use Aeff over gross area, so
        /// Aeff = 9 and Area = 10 give 0.9.
        /// </summary>
        protected double GetQa(double EffectiveSectionArea)
        {
            if (mSectionClassification.GetCompressionClassification() == AISC360_05.ESlendernessClassification.eClassSlender)
            {
                if (mSection.Shape == ESteelSectionShape.eRoundHSSSection)
                {
                    ISteelCHSection Section = (ISteelCHSection)mSection;
                    return mDesignCode.CircularSectionQa(Section.D, Section.t, mMaterial.E, mMaterial.Fy);
                }
                else
                {
                    return EffectiveSectionArea / mSection.Area;
                }
            }
            else
            {
                return 1.0;
            }
        }

        /// <summary>
        /// Gross area minus the code's area reduction. Rectangular and square HSS subtract two T1
        /// walls and two T2 walls evaluated at Fy, not at Stress; reductions 0.3 and 0.2 remove
        /// 1.0. Other shapes subtract a single T1 reduction at the given Stress.
        /// </summary>
        protected double GetAeff(double Stress)
        {
            double AreaReduction = 0.0;
            if (mSection.Shape == ESteelSectionShape.eRectangularHSSSection || mSection.Shape == ESteelSectionShape.eSquareHSSSection)
            {
                AreaReduction += 2.0 * mDesignCode.GetAreaReduction(mSection, mMaterial, ESectionSegment.eT1, mMaterial.Fy);
                AreaReduction += 2.0 * mDesignCode.GetAreaReduction(mSection, mMaterial, ESectionSegment.eT2, mMaterial.Fy);
            }
            else
            {
                AreaReduction = mDesignCode.GetAreaReduction(mSection, mMaterial, ESectionSegment.eT1, Stress);
            }

            return mSection.Area - AreaReduction;
        }

        /// <summary>
        /// Single angles defer to the code's leg-slenderness rule, and rectangular or round HSS
        /// never check it. Other shapes check it when not doubly symmetric or when the criteria ask
        /// for it in symmetric shapes. FcrTorsional, Fe and FeTorsion return 0.0 when this is
        /// false.
        /// </summary>
        protected virtual bool GetTorsionalBucklingApply()
        {
            switch (mSection.Shape)
            {
                case ESteelSectionShape.eAngleSection:
                    return mDesignCode.GetTorsionalBucklingApplyInAngles(mSection);
                case ESteelSectionShape.eRectangularHSSSection:
                case ESteelSectionShape.eRoundHSSSection:
                    return false;
                default:
                    return (!mDesignCode.IsSectionDoubleSymmetric(mSection)) || mDesignCriteria.ConsiderTorsionalBucklingInSymmetricShapes;
            }
        }

        /// <summary>
        /// Picks the element that drives Qs: T1 for single angles, the larger of T1 and T2
        /// slenderness with the T2 rigidity for double angles, and T2 for every other shape.
        /// </summary>
        protected virtual void CalculateQsSlenderness(out double Slenderness,
                                                                out ERigid Rigid)
        {
            if (mSection.Shape == ESteelSectionShape.eAngleSection)
            {
                Slenderness = mSection.GetSegmentSlenderness(ESectionSegment.eT1);
                Rigid = mSection.GetSegmentRigidity(ESectionSegment.eT1);
            }
            else if (mSection.Shape == ESteelSectionShape.eDoubleAngleSection)
            {
                Slenderness = Math.Max(mSection.GetSegmentSlenderness(ESectionSegment.eT2), mSection.GetSegmentSlenderness(ESectionSegment.eT1));
                Rigid = mSection.GetSegmentRigidity(ESectionSegment.eT2);
            }
            else
            {
                Slenderness = mSection.GetSegmentSlenderness(ESectionSegment.eT2);
                Rigid = mSection.GetSegmentRigidity(ESectionSegment.eT2);
            }
        }

        public double TensilePn
        {
            get
            {
                // Gross-section yielding from Fy and gross area only; TensileEqn names this single
                // equation.
                return mDesignCode.TensionStrength(mMaterial.Fy, mSection.Area);
            }
        }

        public string TensileEqn
        {
            get
            {
                return "D2-1";
            }
        }

        public virtual double CompressivePn
        {
            get
            {
                double Stress;
                // Continuous lateral-torsional restraint sets the stress to Fy with no flexural
                // buckling; otherwise the weaker axis governs.
                if (mDesignCriteria.ContinuousLateralTorsionalRestraint)
                {
                    Stress = mMaterial.Fy;
                }
                else
                {
                    Stress = Math.Min(Fcrr, Fcrt);
                }

                // Zero FcrTorsional means torsional buckling does not apply, so it stays out of
                // the minimum. Example: Fcrr = 35, Fcrt = 28, FcrTorsional = 25 gives 25 * Area.
                if (!MathExtensions.MathEx.IsZero(FcrTorsional))
                {
                    Stress = Math.Min(Stress, FcrTorsional);
                }

                return Stress * mSection.Area;
            }
	    }

        /// <summary>
        /// Factored flexural buckling strengths per axis, without the torsional limit;
        /// AxialAndFlexureInteraction passes both to the code.
        /// </summary>
        public double CompressivePct
        {
            get
            {
                return mDesignCode.ApplyFactor(PcPhiOmega, CompressivePnt);
            }
        }

        public double CompressivePcr
        {
            get
            {
                return mDesignCode.ApplyFactor(PcPhiOmega, CompressivePnr);
            }
        }

        public string CompressiveEqn
        {
            get
            {
                // Sections with RscP and TscP both zero report E3-1 unless the criteria ask for
                // torsional buckling in symmetric shapes.
                if (MathExtensions.MathEx.IsZero(mSection.RscP) && MathExtensions.MathEx.IsZero(mSection.TscP) &&
                    (!mDesignCriteria.ConsiderTorsionalBucklingInSymmetricShapes))
                {
                    return "E3-1";
                }
                else if (Math.Min(Fcrr, Fcrt) < FcrTorsional)
                {
                    return "E4-1";
                }   
                else
                {
                    return "E3-1";
                }
            }
        }

        private double CompressivePnr
        {
            get
            {
                return Fcrr * mSection.Area;
            }
        }

        private double CompressivePnt
        {
            get
            {
                return Fcrt * mSection.Area;
            }
        }

        /// <summary>
        /// Tension uses the same PcPhiOmega factor as compression.
        /// </summary>
        public double TensilePc
        {
            get
            {
                return mDesignCode.ApplyFactor(PcPhiOmega, TensilePn);
            }
        }

        public double CompressivePc
        {
            get
            {
                return mDesignCode.ApplyFactor(PcPhiOmega, CompressivePn);
            }
        }

        public double PcPhiOmega
        {
            get
            {
                return mDesignCode.PhiOmega;
            }
        }

        /// <summary>
        /// Uses the lower of the two axis elastic stresses, with Qs * Qa as the reduction factor.
        /// </summary>
        public double Fcr
        {
            get
            {
                return mDesignCode.CriticalStress(Math.Min(Fer, Fet), mMaterial.Fy, Qs * Qa);
            }
        }
        
        public virtual double Fcrr
        {
            get
            {
                return mDesignCode.CriticalStress(Fer, mMaterial.Fy, Qs * Qa);
            }
        }

        public virtual double Fcrt
        {
            get
            {
                return mDesignCode.CriticalStress(Fet, mMaterial.Fy, Qs * Qa);
            }
        }

        /// <summary>
        /// Returns 0.0 when torsional buckling does not apply. Non-slender tees and double angles
        /// combine a t-axis flexural stress computed with Q = 1 and a torsional stress from G, J,
        /// area and r0. Slender tees and double angles, and all other shapes, run Fe through the
        /// critical-stress curve with Qs * Qa.
        /// </summary>
        public virtual double FcrTorsional
        {
            get
            {
                if (!GetTorsionalBucklingApply())
                {
                    return 0.0;
                }

                switch (mSection.Shape)
                {
                    case ESteelSectionShape.eTeeSection:
                    case ESteelSectionShape.eDoubleAngleSection:
                        if (mSectionClassification.GetCompressionClassification() != AISC360_05.ESlendernessClassification.eClassSlender)
                        {
                            double FcrZ = mDesignCode.TeeAnd2LFcrTorsion(mMaterial.G, mSection.J, mSection.Area, mSection.r0);
                            double Fcry = mDesignCode.CriticalStress(Fet, mMaterial.Fy, 1.0);

                            return mDesignCode.CriticalStressForTAnd2L(Fcry, FcrZ, mSection.Rsc, mSection.Tsc, mSection.r0);
                        }
                        else
                        {
                            return mDesignCode.CriticalStress(Fe, mMaterial.Fy, Qs * Qa);
                        }
                    default:
                        return mDesignCode.CriticalStress(Fe, mMaterial.Fy, Qs * Qa);
                }
            }
        }

        /// <summary>
        /// Elastic flexural buckling about each axis from the KL/r values in the intermediate
        /// results; Fet also feeds the singly symmetric forms of Fe.
        /// </summary>
        public virtual double Fer
        {
            get
            {
                return mDesignCode.ElasticFlexuralBuckling(mMaterial.E, GetIntermediateResults().KL_rr);
            }
        }
   
        public virtual double Fet
        {
            get
            {
                return mDesignCode.ElasticFlexuralBuckling(mMaterial.E, GetIntermediateResults().KL_rt);
            }
        }

        public double Fe
        {
            get
            {
                // Fe is 0.0 whenever torsional buckling does not apply.
                double FeProp = 0.0;

                if (!GetTorsionalBucklingApply())
                {
                    return FeProp;
                }

                if (mSection.Shape == ESteelSectionShape.eDoubleAngleSection || mSection.Shape == ESteelSectionShape.eTeeSection &&
                    mSectionClassification.GetCompressionClassification() == AISC360_05.ESlendernessClassification.eClassSlender)
                {
                    FeProp = mDesignCode.SinglySymmetricElasticCriticalBuckling(Fet, FeTorsion, mSection.Tsc, mSection.r0);
                }
                else
                    if (mSection.Shape == ESteelSectionShape.eChannelSection)
                    {
                        // Channels combine flexural buckling about r with torsion through Rsc.
                        FeProp = mDesignCode.SinglySymmetricElasticCriticalBuckling(Fer, FeTorsion, mSection.Rsc, mSection.r0);
                    }
                    else
                    {
                        // Doubly symmetric sections return the pure torsional value. Others with
                        // zero RscP use the singly symmetric form with Fet and Tsc, and the rest
                        // the unsymmetric form with Fer, Fet, Rsc and Tsc.
                        if (mDesignCode.IsSectionDoubleSymmetric(mSection))
                        {
                            return FeTorsion;
                        }
                        else if (MathExtensions.MathEx.IsZero(mSection.RscP))
                        {
                            FeProp = mDesignCode.SinglySymmetricElasticCriticalBuckling(Fet, FeTorsion, mSection.Tsc, mSection.r0);
                        }
                        else
                        {
                            FeProp = mDesignCode.UnsymmetricElasticCriticalBuckling(Fer, Fet, FeTorsion, mSection.Rsc, mSection.Tsc, mSection.r0);
                        }
                    }

                return FeProp;
            }
        }

        public virtual double FeTorsion
        {
            get
            {
                if (!GetTorsionalBucklingApply())
                {
                    return 0.0;
                }

                // Tees and double angles pass 0.0 for the warping constant, and other shapes their
                // Cw; KTorsion and TorsionLength come from the criteria.
                if (mSection.Shape == ESteelSectionShape.eDoubleAngleSection || mSection.Shape == ESteelSectionShape.eTeeSection)
                {
                    return mDesignCode.ElasticTorsionalBuckling(mMaterial.E, 0.0, mMaterial.G, mSection.J, mDesignCriteria.KTorsion,
                                                                mDesignCriteria.TorsionLength, mSection.Area, mSection.r0);
                }
                else
                {
                    return mDesignCode.ElasticTorsionalBuckling(mMaterial.E, mSection.Cw, mMaterial.G, mSection.J, mDesignCriteria.KTorsion,
                                                                mDesignCriteria.TorsionLength, mSection.Area, mSection.r0);
                }
            }
        }

        public double Qs
        {
            get
            {
                // Qs stays 1.0 unless the section is slender in compression.
                double QsOut = 1.0;
                if (mSectionClassification.GetCompressionClassification() == AISC360_05.ESlendernessClassification.eClassSlender)
                {
                    ERigid RigidQ1;
                    double Slenderness;

                    CalculateQsSlenderness(out Slenderness, out RigidQ1);
                    // First factor uses the element chosen by CalculateQsSlenderness and the kc
                    // root for T2.
                    QsOut = mDesignCode.UnstiffenedSlenderReductionFactor(Slenderness, mMaterial.E, mMaterial.Fy, mDesignCode.SqrtKc(mSection, ESectionSegment.eT2), RigidQ1);

                    RigidQ1 = mSection.GetSegmentRigidity(ESectionSegment.eT1);

                    // When T1 is also unstiffened, its factor (kc root taken as 1.0) is computed
                    // and the smaller kept; 0.85 and 0.90 give 0.85.
                    if (RigidQ1 == ERigid.eUnstiffenedContiguous)
                    {
                        Slenderness = mSection.GetSegmentSlenderness(ESectionSegment.eT1);
                        QsOut = Math.Min(QsOut, mDesignCode.UnstiffenedSlenderReductionFactor(Slenderness, mMaterial.E, mMaterial.Fy, 1.0,
                                                                                              RigidQ1));
                    }
                }

                return QsOut;
            }
        }

        public double Qa
        {
            get
            {
                return GetQa(Aeff);
            }
        }

        public double Aeff
        {
            get
            {
                // Critical stress with Q = 1, so Aeff never reads Qa and no loop forms between
                // them; a nonzero Fe can only lower it.
                double Stress = mDesignCode.CriticalStress(Math.Min(Fer, Fet), mMaterial.Fy, 1.0);
 
                if (!MathExtensions.MathEx.IsZero(Fe))
                {
                    Stress = Math.Min(mDesignCode.CriticalStress(Fe, mMaterial.Fy, 1.0), Stress);
                }

                return GetAeff(Stress);
            }
        }

        public double SeffrPos
        {
            get
            {
                // Rectangular and square HSS recompute an effective modulus, the same for both
                // moment signs, with the flag true for the r properties and false for the t
                // properties. Other shapes use the section's stored moduli.
                if (mSection.Shape == ESteelSectionShape.eRectangularHSSSection || mSection.Shape == ESteelSectionShape.eSquareHSSSection)
                {
                    return mDesignCode.EffectiveSectionModulus(mSection, mMaterial, true);
                }
                else
                {
                    return mSection.SrrPos;
                }
            }
        }

        public double SeffrNeg
        {
            get
            {
                if (mSection.Shape == ESteelSectionShape.eRectangularHSSSection || mSection.Shape == ESteelSectionShape.eSquareHSSSection)
                {
                    return mDesignCode.EffectiveSectionModulus(mSection, mMaterial, true);
                }
                else
                {
                    return mSection.SrrNeg;
                }
            }
        }

        public double SefftPos
        {
            get
            {
                if (mSection.Shape == ESteelSectionShape.eRectangularHSSSection || mSection.Shape == ESteelSectionShape.eSquareHSSSection)
                {
                    return mDesignCode.EffectiveSectionModulus(mSection, mMaterial, false);
                }
                else
                {
                    return mSection.SttPos;
                }
            }
        }

        public double SefftNeg
        {
            get
            {
                if (mSection.Shape == ESteelSectionShape.eRectangularHSSSection || mSection.Shape == ESteelSectionShape.eSquareHSSSection)
                {
                    return mDesignCode.EffectiveSectionModulus(mSection, mMaterial, false);
                }
                else
                {
                    return mSection.SttNeg;
                }
            }
        }

        public double Mnr
        {
            get
            {
                // Combines the r-axis limit-state moments from the intermediate results with the
                // stem term for tees and double angles. Mnt passes 0.0 in place of the TFY, WLB
                // and stem terms.
                return mDesignCode.NominalFlexuralStrength(GetIntermediateResults().Mpr, GetIntermediateResults().LTB_Mn, GetIntermediateResults().FLB_Mnr,
                                                           GetIntermediateResults().LB_Mn, GetIntermediateResults().LLB_Mn_L, GetIntermediateResults().TFY_Mn,
                                                           GetIntermediateResults().WLB_Mn,
                                                           mDesignCode.NominalLocalBucklingOfTeeSteems(mMaterial, mSection, mDesignCriteria.PositiveMoment));
            }
        }

        public double Mnt
        {
            get
            {
                return mDesignCode.NominalFlexuralStrength(GetIntermediateResults().Mpt, GetIntermediateResults().LTB_Mn_Lt, GetIntermediateResults().FLB_Mnt,
                                                           GetIntermediateResults().LB_Mn, GetIntermediateResults().LLB_Mn_Lt, 0.0, 0.0, 0.0);
            }
        }

        public double Mcr
        {
            get
            {
                return mDesignCode.ApplyFactor(McPhiOmega, Mnr);
            }
        }

        public double McPhiOmega
        {
            get
            {
                return mDesignCode.FlexuralPhiOmega;
            }
        }

        public double Mct
        {
            get
            {
                return mDesignCode.ApplyFactor(McPhiOmega, Mnt);
            }
        }

        public double Mns
        {
            get
            {
                // Torsion_Fcr divided by Tormod; a zero Tormod gives an infinite or NaN double.
                return GetIntermediateResults().Torsion_Fcr / mSection.Tormod;
            }
        }

        public double Mcs
        {
            get
            {
                return mDesignCode.ApplyFactor(McPhiOmega, Mns);
            }
        }
        
        public virtual double Vnt
        {
            get
            {
                double VnProp;

                // Round HSS take half the area as shear area, and the SHS shape (no 026 section carries it) uses Fy * A.
                // Tension-field action is used only when a stiffener spacing is given.
                if (mSection.Shape == ESteelSectionShape.eRoundHSSSection)
                {
                    VnProp = GetIntermediateResults().Shear_Fcr * mSection.Area / 2.0;
                }
                else if (mSection.Shape == ESteelSectionShape.eSHSSection)
                {
                    VnProp = mMaterial.Fy * mSection.Area;
                }
                else if (mDesignCriteria.TensionFieldAction && !MathExtensions.MathEx.IsZero(mDesignCriteria.ClearDistanceBetweenTransverseStiffeners))
                {
                    // a/d is stiffener spacing over the T1 segment length; a = 60 and d = 30 give
                    // 2.0.
                    double Slenderness = mSection.GetSegmentSlenderness(ESectionSegment.eT1);
                    double d = mSection.GetSegmentLength(ESectionSegment.eT1);
                    double a = mDesignCriteria.ClearDistanceBetweenTransverseStiffeners;
                    VnProp = mDesignCode.ShearStrengthTensionFieldAction(mMaterial.Fy, mMaterial.E, mSection.Awt, Cvt, kvt, Slenderness, a / d);
                }
                else
                {
                    VnProp = mDesignCode.ShearStrength(mMaterial.Fy, mSection.Awt, Cvt);
                }

                return VnProp;
            }
        }

        public double Vnr
        {
            get
            {
                // Round HSS and SHS use the same formulas as Vnt. Other shapes use the r shear
                // area Awr with Cvr and have no tension-field option.
                if (mSection.Shape == ESteelSectionShape.eRoundHSSSection)
                {
                    return GetIntermediateResults().Shear_Fcr * mSection.Area / 2.0;
                }
                else if (mSection.Shape == ESteelSectionShape.eSHSSection)
                {
                    return mMaterial.Fy * mSection.Area;
                }
                else
                {
                    return mDesignCode.ShearStrength(mMaterial.Fy, mSection.Awr, Cvr);
                }
            }
        }

        public virtual double Vct
        {
            get
            {
                return mDesignCode.ApplyFactor(VctPhiOmega, Vnt);
            }
        }

        public double VctPhiOmega
        {
            get
            {
                // Rolled I-shapes with a stocky web, at most 2.24 * sqrt(E/Fy), use the
                // shear-specific factor of G2.1(a).
                if (mSection.Shape == ESteelSectionShape.eI && mSection.GetSegmentSlenderness(ESectionSegment.eT1) <= (2.24 * Math.Sqrt(mMaterial.E / mMaterial.Fy)))
                {
                    return mDesignCode.ShearPhiOmega;
                }
                return mDesignCode.PhiOmega;
            }
        }

        public double Vcr
        {
            get
            {
                return mDesignCode.ApplyFactor(VcrPhiOmega, Vnr);
            }
        }

        /// <summary>
        /// The r direction always uses the general factor, unlike Vct.
        /// </summary>
        public double VcrPhiOmega
        {
            get
            {
                return mDesignCode.PhiOmega;
            }
        }

        public virtual double Cvt
        {
            get
            {
                // Web shear coefficient for t from kvt and the T1 slenderness; Cvr uses kvr and
                // T2.
                return mDesignCode.WebShearCoefficientCv(kvt, mSection.GetSegmentSlenderness(ESectionSegment.eT1), mMaterial.E, mMaterial.Fy, mSection.Shape);
            }
        }

        public double Cvr
        {
            get
            {
                return mDesignCode.WebShearCoefficientCv(kvr, mSection.GetSegmentSlenderness(ESectionSegment.eT2), mMaterial.E, mMaterial.Fy, mSection.Shape);
            }
        }

        /// <summary>
        /// Depends on the stiffener spacing in the criteria, passed even when it is zero.
        /// </summary>
        public virtual double kvt
        {
            get
            {
                return mDesignCode.WebPlateBucklingCoefficient(mSection.GetSegmentSlenderness(ESectionSegment.eT1), mSection.GetSegmentLength(ESectionSegment.eT1), mDesignCriteria.ClearDistanceBetweenTransverseStiffeners, mSection.Shape);
            }
        }

        /// <summary>
        /// Fixed coefficient: 5.0 for rectangular and square HSS, 1.2 for every other shape.
        /// </summary>
        public double kvr
        {
            get
            {
                if (mSection.Shape == ESteelSectionShape.eRectangularHSSSection || mSection.Shape == ESteelSectionShape.eSquareHSSSection)
                {
                    return 5.0;
                }
                else
                {
                    return 1.2;
                }
            }
        }

        public double Mco
        {
            get
            {
                // The code picks between LTB_Mn and the moment from GetLTB_Mn(1.0, 1.0); the
                // 360-10 code takes the latter.
                return mDesignCode.ApplyFactor(McPhiOmega, mDesignCode.AvailableLateralTorsionalStrength(GetIntermediateResults().LTB_Mn,
                                                                                                         GetIntermediateResults().GetLTB_Mn(1.0, 1.0)));
            }
        }

        public void StrongAxisFlexureRatio(double Mrx, double Mry, double Mcx, double Mcy, out double Ratio)
        {
            // Argument order changes on the way to the code: Mrx, Mcx, Mry, Mcy.
            mDesignCode.StrongAxisFlexureRatio(mSection, Mrx, Mcx, Mry, Mcy, out Ratio);
        }

        public void WeakAxisFlexureRatio(double Mrx, double Mry, double Mcx, double Mcy, out double Ratio)
        {
            mDesignCode.WeakAxisFlexureRatio(mSection, Mrx, Mcx, Mry, Mcy, out Ratio);
        }

        public void AxialAndFlexureInteraction(double Mrx, double Mry,
                                               double Mcx, double Mcy,
                                               double Pr, double Pc,
                                               out double Ratio1, out double Ratio2, out double Ratio3, out string Eqn)
        {
            // LTB enters the interaction only without continuous restraint and with a nonzero LTB
            // moment.
            bool ApplyLTB = !mDesignCriteria.ContinuousLateralTorsionalRestraint && !MathExtensions.MathEx.IsZero(GetIntermediateResults().LTB_Mn);
            // Example: KTorsion = 1, TorsionLength = 120, Kt = 1, Lt = 240 gives 120 <= 240, so
            // the condition holds.
            bool EffectiveLengthCondition = (mDesignCriteria.KTorsion * mDesignCriteria.TorsionLength <= mDesignCriteria.Kt * mDesignCriteria.Lt);
            double Mco = 0.0;

            // Mco is read only when LTB applies and stays 0.0 otherwise.
            if (ApplyLTB)
            {
                Mco = this.Mco;
            }

            // Passes the factored r and t compression strengths and the current Cb from the
            // intermediate results; the code fills the three ratios and the equation label.
            mDesignCode.CombinedAxialFlexureRatios(mSection, GetIntermediateResults().SectionClassification, Mrx, Mry, Mcx, Mco, Mcy, Pr, Pc,
                                                   CompressivePcr, CompressivePct, GetIntermediateResults().GetCurrentCbr(),
                                                   ApplyLTB, EffectiveLengthCondition, out Ratio1, out Ratio2, out Ratio3, out Eqn);
        }
    }
}
