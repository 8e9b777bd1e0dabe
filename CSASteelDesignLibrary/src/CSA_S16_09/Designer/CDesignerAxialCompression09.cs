/*
 * Runs an axial compression design for one member and force. Design classifies the section, fills
 * one shared capacities calculator with the factored buckling resistances, and then adds
 * slenderness and built-up connector warnings based on that calculator's slenderness ratios.
 * AssignResults copies the calculator's capacities and intermediate values into the result arrays
 * at a given index. Crt and Lambday read the same calculator, so these three need Design to have
 * run first. CrCrossSection and CrMemberStrength instead build a new calculator on each access, so
 * they recompute every time and leave the shared results untouched.
 */
using System.Collections.Generic;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using MathExtensions;
using SteelDesignLibrary;
using SteelDesignLibrary.References;

namespace CSASteelDesignLibrary.CSA_S16_09.Designer
{
    internal class CDesignerAxialCompression09 : CDesigner<CMember09, IMemberDesignResults09>,
                                                       IAxialCompressionCapacitiesForCombinedForces09
    {
        private readonly IForce mForce;
        private readonly IDesignCode09 mDesignCode;
        private readonly IResultCalculator mResultCalculator;

        /// <summary>
        /// Set by CalculateClassification and copied out by AssignResults; it is null until Design
        /// runs.
        /// </summary>
        private IAxialCompressionClass mSectionClassification;
        /// <summary>
        /// Created once in the constructor and filled by Design. Every capacity and intermediate
        /// value that AssignResults, Crt and Lambday report comes from its most recent Calculate
        /// call.
        /// </summary>
        private CAxialCompressionCapacitiesCalculator mCompressionCapacitiesCalculator;

        #region GetCapacityValueFunctions   
        private double? GetWidthToThicknessRatio()
        {
            return GetMember().AxialCompressionWidthToThicknessRatio();
        }

        private double? GetWidthToThicknessRatioLimit()
        {
            return GetMember().AxialCompressionWidthToThicknessRatioLimit();
        }

        private double? GetAe()
        {
            return GetMember().EffectiveArea();
        }

        private double? GetKx()
        {
            // The x axis reads the member's Kr and Lr, y reads Kt and Lt, and z reads Ks and Ls.
            // AssignResults writes the values back with the same r, t and s pairing.
            return GetMember().Kr;
        }

        private double? GetLx()
        {
            return GetMember().Lr;
        }

        private double? GetKy()
        {
            return GetMember().Kt;
        }

        private double? GetLy()
        {
            return GetMember().Lt;
        }

        private double? GetKz()
        {
            return GetMember().Ks;
        }

        private double? GetLz()
        {
            return GetMember().Ls;
        }   

        private ICapacity GetCrCrossSection()
        {
            // Uses a separate calculator with the member's own x, y and z effective length
            // factors. It returns the critical one of the two flexural buckling resistances and
            // the flexural-torsional resistance.
            CAxialCompressionCapacitiesCalculator calc = new CAxialCompressionCapacitiesCalculator(GetMember(), mDesignCode, mResultCalculator);
            calc.Calculate(mForce.PsCompression, GetKx(), GetKy(), GetKz(), 0.0, false);
            CCriticalCapacity lCapacity = new CCriticalCapacity();
            lCapacity.Add(calc.FactoredFlexuralBucklingResistancex);
            lCapacity.Add(calc.FactoredFlexuralBucklingResistancey);
            lCapacity.Add(calc.FactoredFlexuralTorsionalBucklingResistance);
            return lCapacity.CriticalCapacity;
        }

        private ICapacity GetCrMemberStrength()
        {
            CAxialCompressionCapacitiesCalculator calc = new CAxialCompressionCapacitiesCalculator(GetMember(), mDesignCode, mResultCalculator);
            // All three effective length factors are fixed at 1.0 here, instead of the member's
            // Kr, Kt and Ks.
            calc.Calculate(mForce.PsCompression, 1.0, 1.0, 1.0, false);
            // With moments about both axes, or about neither, the critical of all three
            // resistances governs. With a moment about one axis only, just that axis's flexural
            // buckling resistance is returned.
            if (!MathEx.IsZero(mForce.Mr) && !MathEx.IsZero(mForce.Mt))
            {
                CCriticalCapacity lCapacity = new CCriticalCapacity();
                lCapacity.Add(calc.FactoredFlexuralBucklingResistancex);
                lCapacity.Add(calc.FactoredFlexuralBucklingResistancey);
                lCapacity.Add(calc.FactoredFlexuralTorsionalBucklingResistance);
                return lCapacity.CriticalCapacity;
            }
            else if (MathEx.IsZero(mForce.Mr) && !MathEx.IsZero(mForce.Mt))
            {
                return calc.FactoredFlexuralBucklingResistancey;
            }
            else if (MathEx.IsZero(mForce.Mt) && !MathEx.IsZero(mForce.Mr))
            {
                return calc.FactoredFlexuralBucklingResistancex;
            }
            else
            {
                CCriticalCapacity lCapacity = new CCriticalCapacity();
                lCapacity.Add(calc.FactoredFlexuralBucklingResistancex);
                lCapacity.Add(calc.FactoredFlexuralBucklingResistancey);
                lCapacity.Add(calc.FactoredFlexuralTorsionalBucklingResistance);
                return lCapacity.CriticalCapacity;
            }

        }
        #endregion

        #region AssignValuesFunctions
        private static void AddCapacityValue(double? CapacityValue, List<double> CapacityList)
        {
            if (CapacityValue.HasValue)
                CapacityList.Add(CapacityValue.Value);
        }

      #endregion

        #region SubDesignMethods        
        private void CalculateClassification()
        {
            // The member must initialize its compression class before GetCompressionClass can
            // return it.
            GetMember().InitializeAxialCompressionClass(); 
            mSectionClassification = GetMember().GetCompressionClass();
        }

        private void CalculateAxialCompressionCapacities()
        {
            // The calculator keeps these results for AssignResults and for the warning checks that
            // run after it.
            mCompressionCapacitiesCalculator.Calculate(mForce.PsCompression, GetKx(), GetKy(), GetKz(), false);
        }

        private void CalculateSlendernessWarnings()
        {
            // Each axis is checked only when its slenderness ratio was produced. The x and y
            // checks add warning codes 202 and 203; the built-up connector check below adds 204.
            if (mCompressionCapacitiesCalculator.SlendernessRatiox != null && GetMember().AxialCompressionMaximumSlendernessWarningApply(mForce.PsCompression, mCompressionCapacitiesCalculator.SlendernessRatiox.Value))
                Warnings.Add(WarningsConstants09.WNG_COMPRESSION_MEMBERS_SLENDERNESS_MAJOR_AXIS_EXCEED_MAXIMUM_VALUE); //Exceed maximum allowed slenderness
            if (mCompressionCapacitiesCalculator.SlendernessRatioy != null && GetMember().AxialCompressionMaximumSlendernessWarningApply(mForce.PsCompression, mCompressionCapacitiesCalculator.SlendernessRatioy.Value))
                Warnings.Add(WarningsConstants09.WNG_COMPRESSION_MEMBERS_SLENDERNESS_MINOR_AXIS_EXCEED_MAXIMUM_VALUE); //Exceed maximum allowed slenderness
        }

        private void CalculateBuiltUpConnectorWarnings()
        {
            // Either slenderness result may be null when it was not produced, so each is converted
            // before the member decides whether the connector spacing exceeds its limit.
            if (GetMember().IntermediateConnectiorWarningApplyInCompression(mForce.PsCompression, IntermediateResultToNullable(mCompressionCapacitiesCalculator.SlendernessRatiox), IntermediateResultToNullable(mCompressionCapacitiesCalculator.SlendernessRatioy)))
                Warnings.Add(WarningsConstants09.WNG_COMPRESSION_MEMBERS_INTEMEDIATE_CONNECTORS_SPACING_EXCEED_MAXIMUM_VALUE);
        }
        #endregion


        public CDesignerAxialCompression09(IDesignCode09 DesignCode, IResultCalculator ResultCalculator, CMember09 Member, IForce Force) : base(Member, Force)
        {
            mDesignCode = DesignCode;
            mResultCalculator = ResultCalculator;
            mForce = Force;
            // Design, AssignResults, Crt and Lambday all reuse this calculator. Building it here
            // means it is never null, though it holds results only after Design.
            mCompressionCapacitiesCalculator = new CAxialCompressionCapacitiesCalculator(Member, DesignCode, ResultCalculator);
        }

        /// <summary>
        /// Writes one slot of each result array at Index. The calculator's x, y and z values go
        /// into the r, t and s arrays, and any result the calculator left null is stored as null.
        /// </summary>
        public override void AssignResults(IMemberDesignResults09 Results, int Index)
        {

            Results.AxialCompressionCapacities.CrFlexuralBucklingr[Index] = mCompressionCapacitiesCalculator.FactoredFlexuralBucklingResistancex;
            Results.AxialCompressionCapacities.CrFlexuralBucklingt[Index] = mCompressionCapacitiesCalculator.FactoredFlexuralBucklingResistancey;
            Results.AxialCompressionCapacities.CrFlexuralTorsionalBuckling[Index] = mCompressionCapacitiesCalculator.FactoredFlexuralTorsionalBucklingResistance;

            Results.AxialCompressionIntermediateResults.SectionClassification[Index] = mSectionClassification;
            Results.AxialCompressionIntermediateResults.Ae[Index] = mCompressionCapacitiesCalculator.Ae;
            Results.AxialCompressionIntermediateResults.nFlexuralBuckling[Index] = mCompressionCapacitiesCalculator.nFlexuralBuckling;
            Results.AxialCompressionIntermediateResults.Kr[Index] = mCompressionCapacitiesCalculator.Kx;
            Results.AxialCompressionIntermediateResults.Lr[Index] = mCompressionCapacitiesCalculator.Lx;
            Results.AxialCompressionIntermediateResults.SlendernessRatior[Index] = mCompressionCapacitiesCalculator.SlendernessRatiox;
            Results.AxialCompressionIntermediateResults.Fer[Index] = mCompressionCapacitiesCalculator.Fex;
            Results.AxialCompressionIntermediateResults.lambdaFlexuralBucklingr[Index] = mCompressionCapacitiesCalculator.LambdaFlexuralBucklingx;

            Results.AxialCompressionIntermediateResults.Kt[Index] = mCompressionCapacitiesCalculator.Ky;
            Results.AxialCompressionIntermediateResults.Lt[Index] = mCompressionCapacitiesCalculator.Ly;
            Results.AxialCompressionIntermediateResults.SlendernessRatiot[Index] = mCompressionCapacitiesCalculator.SlendernessRatioy;
            Results.AxialCompressionIntermediateResults.Fet[Index] = mCompressionCapacitiesCalculator.Fey;
            Results.AxialCompressionIntermediateResults.lambdaFlexuralBucklingt[Index] = mCompressionCapacitiesCalculator.LambdaFlexuralBucklingy;
            Results.AxialCompressionIntermediateResults.nFlexuralTorsionalBuckling[Index] = mCompressionCapacitiesCalculator.nFlexuralTorsionalBuckling;

            Results.AxialCompressionIntermediateResults.Ks[Index] = mCompressionCapacitiesCalculator.Kz;
            Results.AxialCompressionIntermediateResults.Ls[Index] = mCompressionCapacitiesCalculator.Lz;
            Results.AxialCompressionIntermediateResults.Fez[Index] = mCompressionCapacitiesCalculator.Fez;
            Results.AxialCompressionIntermediateResults.FeFlexuralTorsionalBuckling[Index] = mCompressionCapacitiesCalculator.FeFlexuralTorsionalBuckling;
            Results.AxialCompressionIntermediateResults.lambdaFlexuralTorsionalBuckling[Index] = mCompressionCapacitiesCalculator.LambdaFlexuralTorsionalbuckling; 
        }

        public override void Design()
        {
            CalculateClassification();
            // Capacities must be computed before both warning steps, because those steps read the
            // slenderness ratios this call leaves in the calculator.
            CalculateAxialCompressionCapacities();
            CalculateSlendernessWarnings();
            CalculateBuiltUpConnectorWarnings();
        }

        #region IAxialCompressionCapacitiesForCombinedForces
        public ICapacity CrCrossSection
        {
            get { return GetCrCrossSection(); }
        }

        public ICapacity CrMemberStrength
        {
            // Recomputed on every read, since a new calculator is built and run each time.
            get { return GetCrMemberStrength(); }
        }

        public ICapacity Crt
        {
            get
            {
                // The critical of the y flexural and flexural-torsional resistances from the last
                // Design; x flexural buckling is left out.
                CCriticalCapacity lCapacity = new CCriticalCapacity();
                lCapacity.Add(mCompressionCapacitiesCalculator.FactoredFlexuralBucklingResistancey);
                lCapacity.Add(mCompressionCapacitiesCalculator.FactoredFlexuralTorsionalBucklingResistance);
                return lCapacity.CriticalCapacity;
            }
        }

        public IIntermediateResult Lambday
        {
            // The y-axis flexural buckling slenderness parameter from the last Design.
            get { return mCompressionCapacitiesCalculator.LambdaFlexuralBucklingy; }
        }

        #endregion

    }
}
