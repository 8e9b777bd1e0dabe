/*
 * Base for steel models. Subclasses supply the stress for both tension and compression. GetStress
 * then keeps only zero or negative stresses when the transverse reinforcement is None, and passes
 * them through unchanged otherwise.
 */
using System;

namespace BiaxialInteraction.Materials
{
    internal abstract class CSteelMaterial : ISteelMaterial
    {
        #region Fields

        readonly double mE;
        readonly double mfy;
        readonly ETransverseReinforcement mTransverseReinforcement;

        #endregion

        #region Methods

        protected abstract double GetTensionAndCompressionStress(double Strain);
        #endregion

        #region Constructor

        public CSteelMaterial(double E, double fy, ETransverseReinforcement TransverseReinforcement)
        {
            this.mE = E;
            this.mfy = fy;
            this.mTransverseReinforcement = TransverseReinforcement;
        }

        #endregion

        #region Methods

        public double GetStress(double Strain)
        {
            double Stress = this.GetTensionAndCompressionStress(Strain);
            if (this.mTransverseReinforcement == ETransverseReinforcement.None)
            {
                Stress = Math.Min(0.0, Stress);
            }
            return Stress;
        }

        #endregion

        #region Properties

        public virtual double Epsilon
        {
            // Yield strain fy / E; for example, 420 / 200000 = 0.0021. Subclasses may override it.
            get { return (this.mfy / this.mE); }
        }

        public double E
        {
            get { return this.mE; }
        }

        public double fy
        {
            get { return this.mfy; }
        }

        public ETransverseReinforcement TransverseReinforcement
        {
            get { return this.mTransverseReinforcement; }
        }

        #endregion
    }
}
