/*
 * Base for equation systems solved by CNewtonRaphson: subclasses implement EvaluateEquation(i)
 * from mVars, and the solver reads and replaces that array through GetVars and SetVars, which pass
 * the array itself.
 */
namespace MathExtensions.Solvers
{
    public abstract class CEquationSystem: IEquationSystem
    {
        protected double[] mVars;
        public abstract double EvaluateEquation(int i);

        public CEquationSystem(double[] Vars)
        {
            mVars = Vars;
        }

        public int Count
        {
            get { return mVars.Length; }
        }

        public double[] Variables
        {
            get { return mVars; }
        }

        public void GetVars(out double[] Vars)
        {
            Vars = mVars;
        }

        public void SetVars(double[] Vars)
        {
            mVars = Vars;
        }
    }
}
