using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Used to store analytical results for NBR code criteria
    /// </summary>
    internal class NbrAnalysisResult : AnalysisResult<NbrCriterion>, INbrAnalysisResult
    {
        /// <summary>
        /// Creates a new NbrAnalysisResult instance.
        /// </summary>
        public NbrAnalysisResult(double actual, double minLimit, double maxLimit, NbrCriterion criterion, string forceName)
            : base(actual, minLimit, maxLimit, criterion, forceName)
        {
        }

        /// <summary>
        /// Creates a new NbrAnalysisResult instance.
        /// </summary>
        public NbrAnalysisResult(double actual, double minLimit, double maxLimit, string forceName)
            : this(actual, minLimit, maxLimit, NbrCriterion.cNone, forceName)
        {
        }

        /// <summary>
        /// Creates a new NbrAnalysisResult instance.
        /// </summary>
        public NbrAnalysisResult(double actual, string forceName)
            : base(actual, NbrCriterion.cNone, forceName)
        {
        }

        #region INbrAnalysisResult Members

        /// <summary>
        /// Explicit interface members that forward to the base AnalysisResult values, so callers
        /// holding only INbrAnalysisResult can read the force name and equation text.
        /// </summary>
        string INbrAnalysisResult.ForceName
        {
            get { return base.ForceName; }
        }

        /// <summary>
        /// Returns the base Equation unchanged; this class adds no NBR-specific formatting.
        /// </summary>
        string INbrAnalysisResult.Equation
        {
            get { return base.Equation; }
        }

        /// <summary>
        /// Returns the base ReplacedEquation unchanged, so INbrAnalysisResult callers see the same
        /// text as AnalysisResult callers.
        /// </summary>
        string INbrAnalysisResult.ReplacedEquation
        {
            get { return base.ReplacedEquation; }
        }

        #endregion
    }
}
