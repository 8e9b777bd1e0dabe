/*
 * Concrete stress–strain model with zero stress in tension. A parabola rises to a peak of mWf * fc
 * at strain Epsilon, then the stress falls linearly to 85% of that peak at mEpsilonU, and is zero
 * beyond. Both field initializers are overwritten by the constructor.
 */
using UnitConversions;

namespace BiaxialInteraction.Materials
{
    internal class CConcreteMaterialACIParabola : CConcreteMaterial
    {
        readonly double mWf = 0.85; //Ws = 1 - 0.15(f'c - 4000) / 1000
        readonly double mEpsilonU = 0.003;

        public CConcreteMaterialACIParabola(double eY, double eU, double fc, double Wf) : base(eY, fc)
        {
            this.mWf = Wf;
            this.mEpsilonU = eU;
        }

        public override double GetStress(double Strain)
        {
            double tensao = this.mWf * fc;
            if (Strain < 0.0)
            {
                return 0d;
            }
            if (Strain < Epsilon)
            {
                // At Strain = Epsilon / 2 this gives tensao * 0.5 * 1.5 = 0.75 tensao.
                return tensao * Strain / Epsilon * (2 - Strain / Epsilon);
            }
            if (Strain < this.mEpsilonU)
            {
                // At Strain approaching mEpsilonU, the drop term reaches 0.15, leaving 0.85
                // tensao.
                return tensao * (1 - 0.15 * Epsilon / (this.mEpsilonU - Epsilon) * (Strain / Epsilon - 1));
            }
            return 0d;
        }

        public override double EpsilonLimit
        {
            get { return this.mEpsilonU; }
        }
    }
}
