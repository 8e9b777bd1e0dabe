/*
 * Public entry point that gives callers a new CSA calculator, typed as ICsaCalculator, on every
 * call.
 */
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    public static class CsaCalculations
    {
        #region Public Methods

        public static ICsaCalculator Calculator()
        {
            return new CsaCalculator();
        }
        #endregion Public Methods
    }
}
