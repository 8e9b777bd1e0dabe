/*
 * Base for systems solved by CNewtonRaphson. It holds the variable array by reference, Count is
 * that array's length and serves as the system size, and subclasses evaluate equation i from
 * mVars.
 */
namespace MathExtensions.Solvers {
    public abstract class CEquationSystem : IEquationSystem {

        protected double[] mVars;
        
        public abstract double EvaluateEquation(int i);

        public CEquationSystem(double[] Vars) {
            mVars = Vars;
        }

        public int Count { 
            get  { 
                return mVars.Length; 
            } 
        }

        public double[] Variables {
            get {
                return mVars;
            }
        }

        public void GetVars(out double[] Vars) {
            Vars = mVars;
        }
        
        public void SetVars(double[] Vars) {
            mVars = Vars;
        }
    }
}
