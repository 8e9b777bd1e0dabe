/*
 * Checks one member against the combined-force interaction rules: axial compression with bending
 * (cross-section, member and lateral-torsional buckling), biaxial bending, axial tension with
 * bending, shear with bending, and bending with torsion normal stress. Design first reads the
 * demands, then runs the factored-load checks, the service-load check or both, depending on the
 * force's load type. Each step hands a small getter to the result calculator and stores what comes
 * back in a field. Later getters read the .Value of earlier fields, so the order of steps matters.
 * AssignResults then copies every field into the results object at one index.
 */
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using SteelDesignLibrary;
using System;

namespace CSASteelDesignLibrary.CSA_S16_09.Designer
{
    /// <summary>
    /// The member and force go to the base designer; GetMember() on the base returns the member
    /// that every member-level formula below is called on.
    /// </summary>
    internal class CDesignerCombinedForces09 : CDesigner<CMember09, IMemberDesignResults09>
    {
        /// <summary>
        /// Set once in the constructor; these supply the design-code formulas, the calculator that
        /// wraps each getter into a result, the load case and the capacities and stability results
        /// computed elsewhere for this member.
        /// </summary>
        private readonly IDesignCode09 mDesignCode;
        private readonly IResultCalculator mResultCalculator;
        private readonly IForce mForce;
        private readonly IAxialTensionCapacitiesForCombinedForces09 mAxialTensionCapacities;
        private readonly IAxialCompressionCapacitiesForCombinedForces09 mAxialCompressionCapacities;
        private readonly IBendingCapacitiesForCombinedForces09 mBendingCapacities;
        private readonly IShearCapacitiesForCombinedForces09 mShearCapacities;
        private readonly IStabilityForCombinedForces09 mStabilityResults;

        /// <summary>
        /// Interaction outcomes written to the results. All but the torsion one come from
        /// CalculateInteractionCapacity with a limit of 1. The torsion one comes from
        /// CalculateCapacity, with the normal stress as its demand.
        /// </summary>
        private ICapacity mAxialCompressionAndBendingCrossSectional;
        private ICapacity mAxialCompressionAndBendingMember;
        private ICapacity mAxialCompressionAndBendingLTB;
        private ICapacity mBiaxialBending;
        private ICapacity mAxialTensionAndBendingCrossSection;
        private ICapacity mAxialTensionAndBendingMember;
        private ICapacity mShearAndBending;
        private ICapacity mBendingAndTorsionNormalStressStength;

        /// <summary>
        /// Intermediate values kept both as inputs to the interaction getters and for reporting
        /// through AssignResults; fields ending in r and t are paired and are built by mirrored
        /// getters.
        /// </summary>
        private IIntermediateResult mBetaForCrossSectionalStrength;
        private IIntermediateResult mBeta;
        private IIntermediateResult mCrCrossSection;
        private IIntermediateResult mMrrCrossSection;
        private IIntermediateResult mMrtCrossSection;
        private IIntermediateResult mkr;
        private IIntermediateResult mkt;
        private IIntermediateResult mOmega1r;
        private IIntermediateResult mOmega1t;
        private IIntermediateResult mCer;
        private IIntermediateResult mCet;
        private IIntermediateResult mU1rCrossSection;
        private IIntermediateResult mU1tCrossSection;
        private IIntermediateResult mU1rMember;
        private IIntermediateResult mU1tMember;
        private IIntermediateResult mCrMember;

        /// <summary>
        /// Set only by CalculateAxialCompressionAndBendingLTB, so they hold values only when the
        /// factored branch runs.
        /// </summary>
        private IIntermediateResult mU1rLTB;
        private IIntermediateResult mU1tLTB;
        private IIntermediateResult mCrLTB;
        private IIntermediateResult mMrrLTB;

        private IIntermediateResult mMrrBiaxial;

        private IIntermediateResult mTr;
        private IIntermediateResult mVrt;

        /// <summary>
        /// Set only inside CalculateBendingAndTorsionInteraction, and only when the member reports
        /// that combined bending and torsion applies.
        /// </summary>
        private IIntermediateResult mBendingAndTorsionNormalStress;
        private IIntermediateResult ma;
        private IIntermediateResult mu;
        private IIntermediateResult muL;
        private IIntermediateResult mTorsionCorrectionFactorBeta;
        private IIntermediateResult mMfl;
        private IIntermediateResult mSyFlange;

        /// <summary>
        /// Demand values filled by CalculateDemands before any capacity step; Mfr and Mft are taken
        /// from the stability results rather than read from the force.
        /// </summary>
        private IIntermediateResult mCf;
        private IIntermediateResult mMfr;
        private IIntermediateResult mMft;
        private IIntermediateResult mTf;
        private IIntermediateResult mVft;

        /// <summary>
        /// The demand getters return the raw nullable force values; the result calculator turns
        /// them into intermediate results.
        /// </summary>
        private double? GetCf()
        {
            return mForce.PsCompression;
        }

        private double? GetVft()
        {
            return mForce.Vt;
        }

        private double? GetTf()
        {
            return mForce.PsTension;
        }

        /// <summary>
        /// Same call as GetBeta except for the final true argument, which selects the
        /// cross-sectional form of Beta; both use the y slenderness from the compression capacities
        /// and the flexural compression section class.
        /// </summary>
        private double? GetBetaForCrossSectionalStrength()
        {
            return GetMember().Beta(IntermediateResultToNullable(mAxialCompressionCapacities.Lambday), mBendingCapacities.FlexuralCompressionClass.SectionClass, true);
        }

        private double? GetBeta()
        {
            return GetMember().Beta(IntermediateResultToNullable(mAxialCompressionCapacities.Lambday), mBendingCapacities.FlexuralCompressionClass.SectionClass, false);
        }

        /// <summary>
        /// The k ratio for each axis comes from that axis's two end moments, M1 and M2.
        /// </summary>
        private double? GetMomentRatiokr()
        {
            return mDesignCode.MomentRatiok(mForce.M1r, mForce.M2r);
        }

        private double? GetMomentRatiokt()
        {
            return mDesignCode.MomentRatiok(mForce.M1t, mForce.M2t);
        }

        /// <summary>
        /// A force-supplied omega1r takes precedence; only when it is null is Omega1 computed, from
        /// TransverseLoadt and mkr. This reads mkr.Value, so mkr must already be computed.
        /// </summary>
        private double? GetOmega1r()
        {
            return mForce.omega1r ?? mDesignCode.Omega1(mForce.TransverseLoadt, mkr.Value);
        }

        /// <summary>
        /// Mirror of GetOmega1r: a given omega1t wins, otherwise it uses TransverseLoadr and mkt.
        /// </summary>
        private double? GetOmega1t()
        {
            return mForce.omega1t ?? mDesignCode.Omega1(mForce.TransverseLoadr, mkt.Value);
        }

        private double? GetCer()
        {
            return GetMember().Cer();
        }

        private double? GetCet()
        {
            return GetMember().Cet();
        }

        /// <summary>
        /// The cross-sectional U1 uses the design-code formula, while the member and LTB versions
        /// below ask the member. All of them combine omega1, the compression demand and Ce for the
        /// same axis.
        /// </summary>
        private double? GetU1r()
        {
            return mDesignCode.U1CrossSection(mOmega1r.Value, mForce.PsCompression, mCer.Value);
        }

        private double? GetU1t()
        {
            return mDesignCode.U1CrossSection(mOmega1t.Value, mForce.PsCompression, mCet.Value);
        }

        private double? GetU1rMember()
        {
            return GetMember().U1rMember(mOmega1r.Value, mForce.PsCompression, mCer.Value);
        }

        private double? GetU1tMember()
        {
            return GetMember().U1tMember(mOmega1t.Value, mForce.PsCompression, mCet.Value);
        }

        private double? GetU1rLTB()
        {
            return GetMember().U1rLTB(mOmega1r.Value, mForce.PsCompression, mCer.Value);
        }

        private double? GetU1tLTB()
        {
            return GetMember().U1tLTB(mOmega1t.Value, mForce.PsCompression, mCet.Value);
        }

        /// <summary>
        /// Evaluates the compression-and-bending interaction with cross-sectional Cr, U1 and Mr
        /// values and the cross-sectional Beta; the member and LTB getters below call the same
        /// member method with different inputs.
        /// </summary>
        private double? GetAxialCompressionAndBendingCrossSectional()
        {
            return GetMember().AxialCompressionAndBendingStrength(mCf.Value, mCrCrossSection.Value, mU1rCrossSection.Value, mMfr.Value, mMrrCrossSection.Value, mU1tCrossSection.Value, mForce.Mt, mMrtCrossSection.Value, IntermediateResultToNullable(mBetaForCrossSectionalStrength), mBendingCapacities.FlexuralCompressionClass.SectionClass);
        }

        /// <summary>
        /// Member version: uses the member compressive resistance and member U1 factors, and the
        /// non-cross-sectional Beta.
        /// </summary>
        private double? GetAxialCompressionAndbendingMember()
        {
            return GetMember().AxialCompressionAndBendingStrength(mCf.Value, mCrMember.Value, mU1rMember.Value, mMfr.Value, mMrrCrossSection.Value, mU1tMember.Value, mMft.Value, mMrtCrossSection.Value, IntermediateResultToNullable(mBeta), mBendingCapacities.FlexuralCompressionClass.SectionClass);
        }

        /// <summary>
        /// LTB version: uses Crt as the compressive resistance and the lateral-torsional buckling
        /// moment for the r axis, while the t axis keeps its cross-sectional resistance.
        /// </summary>
        private double? GetAxialCompressionAndBendingLTB()
        {
            return GetMember().AxialCompressionAndBendingStrength(mCf.Value, mCrLTB.Value, mU1rLTB.Value, mMfr.Value, mMrrLTB.Value, mU1tLTB.Value, mMft.Value, mMrtCrossSection.Value, IntermediateResultToNullable(mBeta), mBendingCapacities.FlexuralCompressionClass.SectionClass);
        }

        /// <summary>
        /// Compares the demand on each axis with its resistance; the r axis uses the critical
        /// bending capacity stored in mMrrBiaxial.
        /// </summary>
        private double? GetBiaxialBending()
        {
            return mDesignCode.BiaxialBending(mMfr.Value, mMrrBiaxial.Value, mMft.Value, mMrtCrossSection.Value);
        }

        private double? GetAxialTensionAndBendingCrossSection()
        {
            return GetMember().GetAxialTensionAndBendingCrossSection(mTf.Value, mTr.Value, mMfr.Value, mMrrCrossSection.Value, mMft.Value, mMrtCrossSection.Value);
        }

        /// <summary>
        /// The member tension check considers only the r axis moment, plus the compression element
        /// for that axis, the section class and Ser from the bending capacities.
        /// </summary>
        private double? GetAxialTensionAndBendingMember()
        {
            return GetMember().GetAxialTensionAndBendingMember(GetElementInCompressionr(), mTf.Value, mTr.Value, mMfr.Value, mMrrBiaxial.Value, mBendingCapacities.FlexuralCompressionClass.SectionClass, IntermediateResultToNullable(mBendingCapacities.Ser));
        }

        /// <summary>
        /// Reads mMrrBiaxial, so CalculateBiaxialBendingInteraction must run before
        /// CalculateShearAndBendingInteraction.
        /// </summary>
        private double? GetShearAndBending()
        {
            return mDesignCode.ShearAndBending(mMfr.Value, mMrrBiaxial.Value, mVft.Value, mVrt.Value);
        }

        /// <summary>
        /// Takes no inputs; the demand it is checked against is passed separately to
        /// CalculateCapacity.
        /// </summary>
        private double? GetBendingAndTorsionNormalStressStength()
        {
            return GetMember().BendingAndTorsionNormalStressStrength();
        }

        /// <summary>
        /// Flange moment derived from the force's Vr and Ms values.
        /// </summary>
        private double? GetMfl()
        {
            return GetMember().FlangeMoment(mForce.Vr, mForce.Ms);
        }

        private double? GetSyFlange()
        {
            return GetMember().FlangeElasticModulus(GetElementInCompressionr());
        }

        private double? Geta()
        {
            return GetMember().ConcentratedTorqueRelativePosition();
        }

        private double? Getu()
        {
            return GetMember().PureTorsionToWarpingTorsionStiffnessRatio();
        }

        /// <summary>
        /// Needs mu to be computed first; GetTorsionCorrectionFactorBeta then needs both ma and
        /// muL.
        /// </summary>
        private double? GetuL()
        {
            return GetMember().StiffnessRationPerLength(mu.Value);
        }

        private double? GetTorsionCorrectionFactorBeta()
        {
            return GetMember().BetaCorrectionFactor(ma.Value, muL.Value);
        }

        /// <summary>
        /// Combines the compression elements of both axes with the two bending demands, the flange
        /// moment, the flange elastic modulus and the torsion correction factor into one normal
        /// stress.
        /// </summary>
        private double? GetBendingAndTorsionNormalStress()
        {
            return GetMember().BendingAndTorsionNormalStresses(GetElementInCompressionr(), GetElementInCompressiont(), mMfr.Value, mMft.Value, mMfl.Value, mSyFlange.Value, mTorsionCorrectionFactorBeta.Value);
        }

        /// <summary>
        /// Runs first in Design for every load type, because both the factored interactions and the
        /// service stress check read these fields.
        /// </summary>
        private void CalculateDemands()
        {
            mCf = mResultCalculator.CalculateIntermediateResult(GetCf);
            mMfr = mStabilityResults.Mfr;
            mMft = mStabilityResults.Mft;
            mTf = mResultCalculator.CalculateIntermediateResult(GetTf);
            mVft = mResultCalculator.CalculateIntermediateResult(GetVft);
        }

        /// <summary>
        /// Order follows the dependencies: k before omega1, omega1 and Ce before U1. The member and
        /// LTB steps later reuse mOmega1r, mOmega1t, mCer and mCet from here, as well as
        /// mMrtCrossSection and mMrrCrossSection.
        /// </summary>
        private void CalculateAxialCompressionAndBendingCrossSectionalInteraction()
        {
            mBetaForCrossSectionalStrength = mResultCalculator.CalculateIntermediateResult(GetBetaForCrossSectionalStrength);
            mBeta = mResultCalculator.CalculateIntermediateResult(GetBeta);
            mkr = mResultCalculator.CalculateIntermediateResult(GetMomentRatiokr);
            mkt = mResultCalculator.CalculateIntermediateResult(GetMomentRatiokt);
            mOmega1r = mResultCalculator.CalculateIntermediateResult(GetOmega1r);
            mOmega1t = mResultCalculator.CalculateIntermediateResult(GetOmega1t);
            mCer = mResultCalculator.CalculateIntermediateResult(GetCer);
            mCet = mResultCalculator.CalculateIntermediateResult(GetCet);
            mU1rCrossSection = mResultCalculator.CalculateIntermediateResult(GetU1r);
            mU1tCrossSection = mResultCalculator.CalculateIntermediateResult(GetU1t);
            mCrCrossSection = mAxialCompressionCapacities.CrCrossSection;
            mMrrCrossSection = mBendingCapacities.MrxCrossSection;
            mMrtCrossSection = mBendingCapacities.MryCrossSection;
            mAxialCompressionAndBendingCrossSectional = mResultCalculator.CalculateInteractionCapacity(GetAxialCompressionAndBendingCrossSectional, 1d);
        }

        /// <summary>
        /// Reuses the cross-sectional Mr values and Beta, so it must run after the cross-sectional
        /// step.
        /// </summary>
        private void CalculateAxialCompressionAndBendingMemberInteraction()
        {
            mU1rMember = mResultCalculator.CalculateIntermediateResult(GetU1rMember);
            mU1tMember = mResultCalculator.CalculateIntermediateResult(GetU1tMember);
            mCrMember = mAxialCompressionCapacities.CrMemberStrength;
            mAxialCompressionAndBendingMember = mResultCalculator.CalculateInteractionCapacity(GetAxialCompressionAndbendingMember, 1d);
        }

        /// <summary>
        /// U1 factors are always computed, but the interaction is evaluated only when both the LTB
        /// moment resistance and Crt exist. Otherwise mAxialCompressionAndBendingLTB is not
        /// assigned and keeps its previous value, which is null on a new designer.
        /// </summary>
        private void CalculateAxialCompressionAndBendingLTB()
        {
            mU1rLTB = mResultCalculator.CalculateIntermediateResult(GetU1rLTB);
            mU1tLTB = mResultCalculator.CalculateIntermediateResult(GetU1tLTB);
            mCrLTB = mAxialCompressionCapacities.Crt;
            mMrrLTB = mBendingCapacities.MrLateralTorsionalBuckling;
            if(mMrrLTB != null && mCrLTB != null)
            {
                mAxialCompressionAndBendingLTB = mResultCalculator.CalculateInteractionCapacity(GetAxialCompressionAndBendingLTB, 1d);
            }
        }

        /// <summary>
        /// mMrrBiaxial set here is also read by the tension-member and shear-and-bending getters.
        /// </summary>
        private void CalculateBiaxialBendingInteraction()
        {
            mMrrBiaxial = mBendingCapacities.MrrCriticalCapacity;
            mBiaxialBending = mResultCalculator.CalculateInteractionCapacity(GetBiaxialBending, 1d);
        }

        /// <summary>
        /// mTr set here is reused by the tension-member interaction.
        /// </summary>
        private void CalculateAxialTensionAndBendingCrossSectionInteraction()
        {
            mTr = mAxialTensionCapacities.Tr;
            mAxialTensionAndBendingCrossSection = mResultCalculator.CalculateInteractionCapacity(GetAxialTensionAndBendingCrossSection, 1d);
        }

        private void CalculateAxialTensionAndBendingMemberInteraction()
        {
            mAxialTensionAndBendingMember = mResultCalculator.CalculateInteractionCapacity(GetAxialTensionAndBendingMember, 1d);
        }

        /// <summary>
        /// Only when the member says shear and bending apply; otherwise mVrt and mShearAndBending
        /// are left unassigned.
        /// </summary>
        private void CalculateShearAndBendingInteraction()
        {
            if(GetMember().ShearAndBendingApply())
            {
                mVrt = mShearCapacities.Vrt;
                mShearAndBending = mResultCalculator.CalculateInteractionCapacity(GetShearAndBending, 1d);
            }
        }

        /// <summary>
        /// Chain: a, u, then uL from u, then the correction factor from a and uL, then flange
        /// moment and modulus. Together these give the normal stress, which becomes the demand for
        /// the capacity.
        /// </summary>
        private void CalculateBendingAndTorsionInteraction()
        {
            if(GetMember().CombinedBendingAndTorsionApply())
            {
                ma = mResultCalculator.CalculateIntermediateResult(Geta);
                mu = mResultCalculator.CalculateIntermediateResult(Getu);
                muL = mResultCalculator.CalculateIntermediateResult(GetuL);
                mTorsionCorrectionFactorBeta = mResultCalculator.CalculateIntermediateResult(GetTorsionCorrectionFactorBeta);
                mMfl = mResultCalculator.CalculateIntermediateResult(GetMfl);
                mSyFlange = mResultCalculator.CalculateIntermediateResult(GetSyFlange);
                mBendingAndTorsionNormalStress = mResultCalculator.CalculateIntermediateResult(GetBendingAndTorsionNormalStress);
                mBendingAndTorsionNormalStressStength = mResultCalculator.CalculateCapacity(GetBendingAndTorsionNormalStressStength, mBendingAndTorsionNormalStress.Value);
            }
        }

        /// <summary>
        /// The order matters. The cross-sectional step supplies omega1 and Ce to the member and LTB
        /// steps. Biaxial bending supplies mMrrBiaxial to the tension-member and shear steps. The
        /// tension cross-section step supplies mTr to the tension-member step.
        /// </summary>
        private void CalculateFactoredLoadsCapacities()
        {
            CalculateAxialCompressionAndBendingCrossSectionalInteraction();
            CalculateAxialCompressionAndBendingMemberInteraction();
            CalculateAxialCompressionAndBendingLTB();
            CalculateBiaxialBendingInteraction();
            CalculateAxialTensionAndBendingCrossSectionInteraction();
            CalculateAxialTensionAndBendingMemberInteraction();
            CalculateShearAndBendingInteraction();
        }

        /// <summary>
        /// The only service-load check is bending with torsion.
        /// </summary>
        private void CalculateServiceLoadsCapacities()
        {
            CalculateBendingAndTorsionInteraction();
        }

        /// <summary>
        /// Only stores dependencies; nothing is computed until Design is called.
        /// </summary>
        public CDesignerCombinedForces09(IDesignCode09 DesignCode, IResultCalculator ResultCalculator, CMember09 Member, IForce Force, IAxialTensionCapacitiesForCombinedForces09 AxialTensionCapacities, IAxialCompressionCapacitiesForCombinedForces09 AxialCompressionCapacities, IBendingCapacitiesForCombinedForces09 BendingCapacities, IShearCapacitiesForCombinedForces09 ShearCapacities, IStabilityForCombinedForces09 StabilityResults) : base(Member, Force)
        {
            mDesignCode = DesignCode;
            mResultCalculator = ResultCalculator;
            mForce = Force;
            mStabilityResults = StabilityResults;
            mAxialTensionCapacities = AxialTensionCapacities;
            mAxialCompressionCapacities = AxialCompressionCapacities;
            mBendingCapacities = BendingCapacities;
            mShearCapacities = ShearCapacities;
        }

        /// <summary>
        /// Writes each field into slot Index of the result arrays. A check that was skipped writes
        /// whatever its field holds, which is null unless an earlier Design call on this instance
        /// set it.
        /// </summary>
        public override void AssignResults(IMemberDesignResults09 Results, int Index)
        {
            Results.CombinedForcesCapacities.AxialCompressionAndBendingCrossSectional[Index] = mAxialCompressionAndBendingCrossSectional;
            Results.CombinedForcesCapacities.AxialCompressionAndBendingMember[Index] = mAxialCompressionAndBendingMember;
            Results.CombinedForcesCapacities.AxialCompressionAndBendingLTB[Index] = mAxialCompressionAndBendingLTB;
            Results.CombinedForcesCapacities.BiaxialBending[Index] = mBiaxialBending;
            Results.CombinedForcesCapacities.AxialTensionAndBendingCrossSection[Index] = mAxialTensionAndBendingCrossSection;
            Results.CombinedForcesCapacities.AxialTensionAndBendingMember[Index] = mAxialTensionAndBendingMember;
            Results.CombinedForcesCapacities.ShearAndBending[Index] = mShearAndBending;
            Results.CombinedForcesCapacities.BendingAndTorsionNormalStressStrength[Index] = mBendingAndTorsionNormalStressStength;

            Results.CombinedForcesIntermediateResults.BetaCrossSection[Index] = mBetaForCrossSectionalStrength;
            Results.CombinedForcesIntermediateResults.Beta[Index] = mBeta;
            Results.CombinedForcesIntermediateResults.CrCrossSection[Index] = mCrCrossSection;
            Results.CombinedForcesIntermediateResults.MrrCrossSection[Index] = mMrrCrossSection;
            Results.CombinedForcesIntermediateResults.MrtCrossSection[Index] = mMrtCrossSection;
            Results.CombinedForcesIntermediateResults.kr[Index] = mkr;
            Results.CombinedForcesIntermediateResults.kt[Index] = mkt;
            Results.CombinedForcesIntermediateResults.Omega1r[Index] = mOmega1r;
            Results.CombinedForcesIntermediateResults.Omega1t[Index] = mOmega1t;
            Results.CombinedForcesIntermediateResults.Cer[Index] = mCer;
            Results.CombinedForcesIntermediateResults.Cet[Index] = mCet;
            Results.CombinedForcesIntermediateResults.U1rCrossSection[Index] = mU1rCrossSection;
            Results.CombinedForcesIntermediateResults.U1tCrossSection[Index] = mU1tCrossSection;
            Results.CombinedForcesIntermediateResults.U1rMember[Index] = mU1rMember;
            Results.CombinedForcesIntermediateResults.U1tMember[Index] = mU1tMember;
            Results.CombinedForcesIntermediateResults.CrMember[Index] = mCrMember;
            Results.CombinedForcesIntermediateResults.U1rLTB[Index] = mU1rLTB;
            Results.CombinedForcesIntermediateResults.U1tLTB[Index] = mU1tLTB;
            Results.CombinedForcesIntermediateResults.CrLTB[Index] = mCrLTB;
            Results.CombinedForcesIntermediateResults.MrrLTB[Index] = mMrrLTB;
            Results.CombinedForcesIntermediateResults.MrrBiaxial[Index] = mMrrBiaxial;
            Results.CombinedForcesIntermediateResults.Tr[Index] = mTr;
            Results.CombinedForcesIntermediateResults.Vrt[Index] = mVrt;
            Results.CombinedForcesIntermediateResults.Cf[Index] = mCf;
            Results.CombinedForcesIntermediateResults.Mfr[Index] = mMfr;
            Results.CombinedForcesIntermediateResults.Mft[Index] = mMft;
            Results.CombinedForcesIntermediateResults.Tf[Index] = mTf;
            Results.CombinedForcesIntermediateResults.Vft[Index] = mVft;
            Results.CombinedForcesIntermediateResults.BendingAndTorsionNormalStress[Index] = mBendingAndTorsionNormalStress;
            Results.CombinedForcesIntermediateResults.a[Index] = ma;
            Results.CombinedForcesIntermediateResults.u[Index] = mu;
            Results.CombinedForcesIntermediateResults.uL[Index] = muL;
            Results.CombinedForcesIntermediateResults.TorsionCorrectionFactorBeta[Index] = mTorsionCorrectionFactorBeta;
            Results.CombinedForcesIntermediateResults.Mfl[Index] = mMfl;
            Results.CombinedForcesIntermediateResults.SyFlange[Index] = mSyFlange;
        }

        /// <summary>
        /// Demands are always computed first; the load type then selects which checks run.
        /// </summary>
        public override void Design()
        {
            CalculateDemands();

            // Undefined runs both groups; an unlisted value falls back to factored only, like
            // Factored.
            switch (mForce.LoadType)
            {
                case EForceType.Factored:
                    CalculateFactoredLoadsCapacities();
                    break;

                case EForceType.Service:
                    CalculateServiceLoadsCapacities();
                    break;

                case EForceType.Undefined:
                    CalculateFactoredLoadsCapacities();
                    CalculateServiceLoadsCapacities();
                    break;

                default:
                    CalculateFactoredLoadsCapacities();
                    break;
            }
        }
    }
}
