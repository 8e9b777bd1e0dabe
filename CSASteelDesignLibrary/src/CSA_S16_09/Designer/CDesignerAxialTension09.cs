/*
 * Runs an axial tension design for one member and force. Design computes the factored yielding and
 * rupture resistances through the result calculator, stores the tension slenderness ratio and the
 * net area Ane beside them, and then adds slenderness and connector warnings. AssignResults copies
 * these four stored results into the result arrays at Index. Tr returns the critical of the two
 * resistances, so both AssignResults and Tr depend on Design having run.
 */
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using SteelDesignLibrary;
using SteelDesignLibrary.References;

namespace CSASteelDesignLibrary.CSA_S16_09.Designer
{
    internal class CDesignerAxialTension09 : CDesigner<CMember09, IMemberDesignResults09>,
                                                          IAxialTensionCapacitiesForCombinedForces09
    {
        private readonly IForce mForce;
        private readonly IDesignCode09 mDesignCode;
        private readonly IResultCalculator mResultCalculator;
        /// <summary>
        /// These four results are null until Design fills them.
        /// </summary>
        private ICapacity mTrYielding;
        private ICapacity mTrRupture;
        private IIntermediateResult mAne;
        private IIntermediateResult mSlendernessRatio; 

        #region GetCapacityValueFunctions
        private double? GetAne()
        {
            return GetMember().Ane; 
        }

        private double? GetTrYielding()
        {
            return GetMember().FactoredTensileYieldingResistance();
        }

        private double? GetTrRupture()
        {
            return GetMember().FactoredTensileRuptureResistance();
        }

        private double? GetTensionSlendernessRatio()
        {
            return GetMember().TensionSlendernessRatio();
        }

        #endregion

        #region SubDesignMethods
        private void CalculateTrYielding()
        {
            // The slenderness ratio is computed here so it is ready for
            // CalculateSlendernessWarnings, which reads it.
            mSlendernessRatio = mResultCalculator.CalculateIntermediateResult(GetTensionSlendernessRatio);
            // Each capacity is computed against the tension force mForce.PsTension.
            mTrYielding = mResultCalculator.CalculateCapacity(GetTrYielding, mForce.PsTension);
        }

        private void CalculateTrRupture()
        {
            mAne = mResultCalculator.CalculateIntermediateResult(GetAne);
            mTrRupture = mResultCalculator.CalculateCapacity(GetTrRupture, mForce.PsTension);
        }

        private void CalculateSlendernessWarnings()
        {
            // Skipped when the result calculator returned no slenderness result.
            if (mSlendernessRatio != null && GetMember().AxialTensionMaximumSlendernessWarningApply(mForce.PsTension, mSlendernessRatio.Value))
                Warnings.Add(WarningsConstants09.WNG_TENSION_MEMBERS_SLENDERNESS_EXCEED_MAXIMUM_VALUE); //Exceed maximum allowed slenderness
        }

        private void CalculateBuiltUpConnectorWarnings()
        {
            if (GetMember().IntermediateConnectiorInTensionWarningApply(mForce.PsTension))
                Warnings.Add(WarningsConstants09.WNG_COMPRESSION_MEMBERS_INTEMEDIATE_CONNECTORS_SPACING_EXCEED_MAXIMUM_VALUE);
        }

        #endregion

        public CDesignerAxialTension09(IDesignCode09 DesignCode, IResultCalculator ResultCalculator, CMember09 Member, IForce Force)
            : base(Member, Force)
        {
            mForce = Force;
            mDesignCode = DesignCode;
            mResultCalculator = ResultCalculator;
        }

        public override void AssignResults(IMemberDesignResults09 Results, int Index)
        {
            Results.AxialTensionIntermediateResults.SlendernessRatio[Index] = mSlendernessRatio;
            Results.AxialTensionIntermediateResults.Ane[Index] = mAne;
            Results.AxialTensionCapacities.TrYielding[Index] = mTrYielding;
            Results.AxialTensionCapacities.TrRupture[Index] = mTrRupture;
        }


        public override void Design()
        {
            // Yielding must run first, because that step stores the slenderness ratio the warning
            // step checks.
            CalculateTrYielding();
            CalculateTrRupture();
            CalculateSlendernessWarnings();
            CalculateBuiltUpConnectorWarnings();
        }

        #region IAxialTension
        public ICapacity Tr
        {
            get 
            {
                // Both resistances are added, and CCriticalCapacity picks the one that governs.
                CCriticalCapacity lCapacity = new CCriticalCapacity();
                lCapacity.Add(mTrRupture);
                lCapacity.Add(mTrYielding);
                return lCapacity.CriticalCapacity; 
            }
        }
        #endregion
    }
}
