using Bentley.Structural.UnitsApi1;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Used to create calculators.
    /// </summary>
    public static class NbrCalculations
    {
        /// <summary>
        /// Creates a new NbrCalculator instance
        /// </summary>
        public static INbrCalculator Calculator()
        {            
            // Each call returns a new, independent calculator.
            return new NbrCalculator();
        }
    }
}
