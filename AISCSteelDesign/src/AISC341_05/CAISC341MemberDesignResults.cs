/*
 * Adapts the base member checks to seismic design by changing how the axial strength ratio is
 * found. Forces flagged as amplified seismic are left out at first: each one scores zero, and the
 * largest ratio of the remaining forces decides the path. If that ratio is 0.4 or less, it is
 * returned with its force and an empty equation. Above 0.4, the base axial ratio is recomputed
 * over every force. The base class's overall strength ratio reaches this override through virtual
 * dispatch.
 */
using System;
using AISCSteelDesign.AISC360_05;

namespace AISCSteelDesign.AISC341_05
{
    class CAISC341MemberDesignResults : CAISC360MemberDesignResults, IAISC341MemberDesignResults
    {
        public CAISC341MemberDesignResults(CAISC341DesignCriteria DesignCriteria, CAISC341MemberCapacities Capacities, SteelCollection.ISteelSection Section, IAISCDesignForces Forces, IReportLog ReportLog)
            : base(DesignCriteria, Capacities, Section, Forces, ReportLog)
        {
        }

        /// <summary>
        /// The cast holds because the constructor only accepts 341 capacities and hands them to the
        /// base as mCapacities.
        /// </summary>
        CAISC341MemberCapacities Capacities { get { return (CAISC341MemberCapacities)mCapacities; } }

        protected void CalculateAxialStrengthRatioWithoutAmplifiedSeismicLoads(IAISCDesignForce Force, out string Eqn, out double Ratio)
        {
            Eqn = "";
            Ratio = 0;
            // Amplified-seismic forces, and forces with neither a compression nor a tension state,
            // leave Ratio at 0 and Eqn empty.
            if (!Force.AmplifiedSeismicForce)
            {
                switch (Force.PsState)
                {
                    case EAxialState.eCompression:
                        Ratio = Math.Abs(Force.PsCompression / mCapacities.CompressivePc);
                        break;
                    case EAxialState.eTension:
                        Ratio = Math.Abs(Force.PsTension / mCapacities.TensilePc);
                        break;
                    default:
                        Ratio = 0;
                        break;
                }
            }
        }

        protected void CalculateMaximumPrPcRatio(IAISCDesignForce Force, out string Eqn, out double Pr)
        {
            Eqn = "";
            Pr = 0;
            if (!Force.AmplifiedSeismicForce)
            {
                switch (Force.PsState)
                {
                    case EAxialState.eCompression:
                        Pr = Math.Abs(Force.PsCompression);
                        break;
                }
            }
        }

        public void GetAxialStrengthRatioWithoutAmplifiedSeismicLoads(out int ForceUID, out string Eqn, out double AxialStrengthRatio)
        {
            IterateThroughForces(this.CalculateAxialStrengthRatioWithoutAmplifiedSeismicLoads, out ForceUID, out Eqn, out AxialStrengthRatio);
        }

        public override void GetAxialStrengthRatio(out int ForceUID, out string Eqn, out double AxialStrengthRatio)
        {
            GetAxialStrengthRatioWithoutAmplifiedSeismicLoads(out ForceUID, out Eqn, out AxialStrengthRatio);
            // Example: a largest non-amplified ratio of 0.35 is returned as is. A ratio of 0.45
            // starts a second pass that includes the amplified forces and replaces the force UID,
            // equation and ratio.
            if (AxialStrengthRatio > 0.4)
            {
                IterateThroughForces(this.CalculateAxialStrengthRatio, out ForceUID, out Eqn, out AxialStrengthRatio);
            }
        }

        public void GetColumnPrcPcRatio(out int ForceUID, out double Ratio)
        {
            ForceUID = 0;
            Ratio = 0;
        }

    }
}
