/*
 * Extends the AISC 360 design code with seismic helpers: a seismically compact limit, a two-way
 * compact or noncompact grade, and a factor from yield and tensile strength capped at 1.2.
 */
using System;
using AISCSteelDesign.AISC360_05;
using SteelCollection;

namespace AISCSteelDesign.AISC341_05.DesignCode
{
    class CDesignCode341_05 : AISC360_05.DesignCode.CDesignCode360_05
    {
        private readonly double[] TableI81 = { 0.30, 0.30, 0.30, 0.30, 2.45, 0.64, 0.64, 0.044, 0.30 };

        public CDesignCode341_05(EDesignCode DesignFactors) : base(DesignFactors)
        {
        }

        public double SeismicallyCompactLimit(double E, double Fy, ERigid Rigid)
        {
            // The table is indexed by the rigidity enum's integer value, so its nine entries
            // follow that enum's order.
            return TableI81[(int)Rigid] * SlendernessStressRatio(E, Fy, Rigid);

        }

        public ESlendernessClassification SeismicClassification(double slenderness, double Limit)
        {
            return (slenderness < Limit + MathExtensions.MathEx.ZERO) ? ESlendernessClassification.eClassCompact : ESlendernessClassification.eClassNonCompact;
        }

        public double CprFactor(double Fy, double Fu)
        {
            // Example: Fy 50 and Fu 65 give 115 / 100 = 1.15, while Fy 36 and Fu 58 give 1.31,
            // which is capped to 1.2.
            return Math.Min((Fy + Fu) / 2.0 / Fy, 1.2);
        }
    }
}
