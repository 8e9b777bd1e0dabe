using System;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Interface for the design result of one criterion.
    /// </summary>
    public interface INbrAnalysisResult
    {
        /// <summary>
        /// Gets the actual demand value.
        /// </summary>
        double Actual { get; }

        /// <summary>
        /// Gets the minimum limit value.
        /// </summary>
        double MinLimit { get; }

        /// <summary>
        /// Gets the maximum limit value.
        /// </summary>
        double MaxLimit { get; }

        /// <summary>
        /// Gets the criterion whose <see cref="Actual"/>, <see cref="MinLimit"/>, and <see cref="MaxLimit"/>
        /// values are described by this object.
        /// </summary>
        NbrCriterion Criterion { get; }

        /// <summary>
        /// Gets the demand capacity ratio, <see cref="Actual"/> divided by <see cref="MinLimit"/>.
        /// </summary>
        /// <remarks>Value is 1 if MinLimit is 0, and Actual is 0.  Value is double.MaxValue if MinLimit is 0 and Actual is not.</remarks>
        Double DemandCapacityRatio { get; }

        /// <summary>
        /// Gets a string indicating the forces being analyzed for this particular result.
        /// </summary>
        String ForceName { get; }

        /// <summary>
        /// Gets the LaTeX equation used to calculate the MinLimit and LaTeX equation term in the code to compare MinLimit to.  For example, if MinLimit=BarArea*Stress, then this property is BarArea*Stress.  This may be an empty string if the criterion has no equations.
        /// </summary>
        /// <remarks>This value is LaTeX.  To use this value with MathML control or MathML matching code, it must be converted to MathML.</remarks>
        String Equation { get; }

        /// <summary>
        /// Gets the code equation that MinLimit should be compared to for this particular criterion.  If Equation = x*2, and code equation = y/3, the the value is y/3.  This may be an empty string if the criterion has no equations.
        /// </summary>
        /// <remarks>This value is LaTeX.  To use this value with MathML control or MathML matching code, it must be converted to MathML.</remarks>
        String ReplacedEquation { get; }
    }
}
