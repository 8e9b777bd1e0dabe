/*
 * Computes the axial force and both moments a section carries for a given top-fiber strain Epsilon
 * and neutral-axis depth c. Strain varies linearly with Y. The concrete down to depth c is cut
 * into 20 horizontal strips, whose area and centroid come from the section curves above each cut
 * minus the rebars above it. Strip stresses times strip areas and bar stresses times bar areas are
 * summed, with moments taken about the centroid of the gross curves. Pure tension and pure
 * compression (infinite c) are handled as separate end cases.
 */
using BiaxialInteraction.Materials;
using BiaxialInteraction.Section;
using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Calculator
{
    internal class CPMMCalculatorPoint : CPMMCalculatorBase
    {
        #region Constants

        const int NRO_STRIPS = 20; //Número de Faixas

        #endregion

        /// <summary>
        /// Strain is Epsilon at the top fiber (Y = max Y) and zero at Y = max Y - c. For example,
        /// Epsilon = 0.003, c = 10, max Y = 20 and Y = 15 give 0.003 * 5 / 10 = 0.0015. Below the
        /// neutral axis the strain turns negative.
        /// </summary>
        private double GetStrain(double Epsilon, double c, double Y)
        {
            return Epsilon * (c - this.GetCurvesMaxY() + Y) / c;
        }

        /// <summary>
        /// Input entries are cumulative, covering everything above the i-th cut. Subtracting
        /// neighbours gives each strip alone: cumulative areas 10 and 25 give a strip area of 15.
        /// The strip centroid is the difference of first moments divided by that strip area.
        /// </summary>
        private void CorrectStripGravityCenterAndArea(xyz[] DataGravityCenter, double[] DataArea,
            out xyz[] GravityCenter, out double[] Area)
        {
            GravityCenter = new xyz[DataGravityCenter.Length];
            Area = new double[DataArea.Length];
            Area[0] = DataArea[0];
            GravityCenter[0] = DataGravityCenter[0];
            for (int i = 1; i < DataArea.Length; i++)
            {
                Area[i] = DataArea[i] - DataArea[i - 1];
                GravityCenter[i] = DataArea[i] * DataGravityCenter[i] - DataArea[i - 1] * DataGravityCenter[i - 1];
                // A zero-area strip keeps the raw moment difference, which avoids division by
                // zero. Its force is zero in any case.
                if (!MathEx.IsZero(Area[i]))
                    GravityCenter[i] = (1 / Area[i]) * GravityCenter[i];
            }
        }

        /// <summary>
        /// Depth at which the concrete strain and the steel yield strain are reached together: d /
        /// (1 + es / ec). For example, d = 500, es = 0.002 and ec = 0.003 give 300. A concrete
        /// strain below MathEx.ZERO returns 0 instead of dividing.
        /// </summary>
        protected double GetCbalanced()
        {
            if (this.GetConcreteEpsilon() < MathEx.ZERO) return 0.0;

            return this.GetSectionDepthToReinforcing() / (1 + this.GetSteelEpsilon() / this.GetConcreteEpsilon());
        }

        /// <summary>
        /// Each strip is evaluated at the Y of its centroid. StripGravityCenter must hold
        /// NRO_STRIPS entries.
        /// </summary>
        protected double[] CalculateConcreteStresses(double Epsilon, double c, xyz[] StripGravityCenter)
        {
            double[] Stresses = new double[NRO_STRIPS];
            for (int i = 0; i < NRO_STRIPS; i++)
            {
                Stresses[i] = this.GetConcreteStress(this.GetStrain(Epsilon, c, StripGravityCenter[i].y));
            }
            return Stresses;
        }

        protected double[] CalculateConcreteForces(double[] ConcreteStresses, double[] StripAreas)
        {
            double[] Forces = new double[NRO_STRIPS];
            for (int i = 0; i < NRO_STRIPS; i++)
            {
                Forces[i] = ConcreteStresses[i] * StripAreas[i];
            }
            return Forces;
        }

        /// <summary>
        /// One stress per rebar, taken at the bar's own Y. Positive strain is compression here,
        /// since the concrete models return no stress for negative strain.
        /// </summary>
        protected double[] CalculateSteelStresses(double Epsilon, double c)
        {
            double[] Stresses = new double[this.GetRebarCount()];
            for (int i = 0; i < this.GetRebarCount(); i++)
            {
                Stresses[i] = this.GetSteelStress(this.GetStrain(Epsilon, c, this.GetRebar(i).Y));
            }
            return Stresses;
        }

        protected double[] CalculateSteelForces(double[] SteelStress)
        {
            double[] Forces = new double[this.GetRebarCount()];
            for (int i = 0; i < this.GetRebarCount(); i++)
            {
                Forces[i] = SteelStress[i] * this.GetRebar(i).Bar.Area;
            }
            return Forces;
        }

        public CPMMCalculatorPoint(IBiaxialSection Section, ISteelMaterial SteelMaterial, IConcreteMaterial ConcreteMaterial)
            : base(Section, SteelMaterial, ConcreteMaterial)
        { }

        /// <summary>
        /// The cuts lie at max Y - (i + 1) * c / 20, so the strips split depth c evenly from the
        /// top. For c = 200 the cuts fall at 10, 20, … 200 below the top. The area of the rebars
        /// above each cut is removed, so concrete displaced by bars is not counted twice.
        /// </summary>
        public void CalculateStripGravityCenterAndArea(double c, out xyz[] GravityCenter, out double[] Area)
        {
            xyz[] DataGravityCenter = new xyz[NRO_STRIPS];
            double[] DataArea = new double[NRO_STRIPS];

            for (int i = 0; i < NRO_STRIPS; i++)
            {
                double YCurve = this.GetCurvesMaxY() - (i + 1) * c / NRO_STRIPS;
                ICurves CurvesStrip = this.GetTopCurves(YCurve);
                IRebars RebarsStrip = this.GetTopRebars(YCurve);
                DataArea[i] = CurvesStrip.Area - RebarsStrip.Area;
                DataGravityCenter[i] = new xyz(CurvesStrip.Area * CurvesStrip.GravityCenter.X - RebarsStrip.Area * RebarsStrip.GravityCenter.X,
                    CurvesStrip.Area * CurvesStrip.GravityCenter.Y - RebarsStrip.Area * RebarsStrip.GravityCenter.Y);

                // The combined first moment is divided by the net area only when that area is
                // nonzero.
                if (!MathEx.IsZero(DataArea[i]))
                    DataGravityCenter[i] = (1 / DataArea[i]) * DataGravityCenter[i];
            }

            this.CorrectStripGravityCenterAndArea(DataGravityCenter, DataArea, out GravityCenter, out Area);
        }

        /// <summary>
        /// Calculate P, Mxx and Myy for the section in pure tension.
        /// </summary>
        /// <param name="P">Axial force</param>
        /// <param name="Mxx">Bending moment in relation to the global axis.</param>
        /// <param name="Myy">Bending moment in relation to the global axis.</param>
        protected void CalculatePMMForTension(out double P, out double Mxx, out double Myy)
        {
            // In pure tension, every bar is strained to minus the concrete strain and the concrete
            // carries nothing. The moments come from the offset between the rebar centroid and the
            // gross-curve centroid.
            P = this.GetRebarArea() * this.GetSteelStress(-this.GetConcreteEpsilon());
            Mxx = P * (-this.GetRebarGravityCenter().Y + this.GetCurvesGravityCenter().Y);
            Myy = P * (this.GetRebarGravityCenter().X - this.GetCurvesGravityCenter().X);
        }

        protected void CalculatePMMForCompression(double Epsilon, out double P, out double Mxx, out double Myy)
        {
            // An infinite depth makes (c - max Y + Y) / c close to 1, so every fiber sits near
            // Epsilon.
            this.CalculatePMMForGivenNeutralAxis(Epsilon, MathEx.INFINITE, out P, out Mxx, out Myy);
        }

        protected void CalculatePMMForGivenNeutralAxis(double Epsilon, double c, out double P, out double Mxx, out double Myy)
        {
            P = 0;
            Mxx = 0;
            Myy = 0;

            // Cria faixas de cálculo
            xyz[] StripGravityCenter;
            double[] StripAreas;
            this.CalculateStripGravityCenterAndArea(c, out StripGravityCenter, out StripAreas);

            // Cálculo dos esforcos na armadura e no concreto
            double[] SteelStress = this.CalculateSteelStresses(Epsilon, c);
            double[] SteelForces = this.CalculateSteelForces(SteelStress);
            double[] ConcreteStress = this.CalculateConcreteStresses(Epsilon, c, StripGravityCenter);
            double[] ConcreteForces = this.CalculateConcreteForces(ConcreteStress, StripAreas);

            // Esforços nas faixas de cálculo
            for (int i = 0; i < NRO_STRIPS; i++)
            {
                P = P + ConcreteForces[i];
                Mxx = Mxx + ConcreteForces[i] * (-StripGravityCenter[i].y + this.GetCurvesGravityCenter().Y);
                Myy = Myy + ConcreteForces[i] * (StripGravityCenter[i].x - this.GetCurvesGravityCenter().X);
            }

            // Esforços nas barras
            for (int i = 0; i < this.GetRebarCount(); i++)
            {
                P = P + SteelForces[i];
                Mxx = Mxx + SteelForces[i] * (-this.GetRebar(i).Y + this.GetCurvesGravityCenter().Y);
                Myy = Myy + SteelForces[i] * (this.GetRebar(i).X - this.GetCurvesGravityCenter().X);
            }
        }
    }
}
