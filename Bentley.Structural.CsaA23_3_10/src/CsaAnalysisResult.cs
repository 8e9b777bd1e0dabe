/*
 * Wraps a CSA design-check result: the constructors pass the actual value, optional limits,
 * criterion, force name and optional equation strings to the generic AnalysisResult base, and the
 * explicit ICsaAnalysisResult members read the force name, equation and replaced equation back
 * from it.
 */
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    internal class CsaAnalysisResult : AnalysisResult<CsaCriterion>, ICsaAnalysisResult
    {
        #region Private Constructors
        private CsaAnalysisResult()
        {

        }
        #endregion Private Constructors

        #region Public Constructors
        /// <summary>
        /// Full form, carrying the equation text and its substituted version along with both
        /// limits.
        /// </summary>
        public CsaAnalysisResult(double actual, double minLimit, double maxLimit, CsaCriterion criterion, string forceName, string equation, string replacedEquation)
            : base(actual, minLimit, maxLimit, criterion, forceName, equation, replacedEquation)
        {

        }

        /// <summary>
        /// Form with limits but no equation strings.
        /// </summary>
        public CsaAnalysisResult(double actual, double minLimit, double maxLimit, CsaCriterion criterion, string forceName)
            : base(actual, minLimit, maxLimit, criterion, forceName)
        {

        }

        /// <summary>
        /// Form with only the actual value, criterion and force name, so no limits or equations are
        /// passed.
        /// </summary>
        public CsaAnalysisResult(double actual, CsaCriterion criterion, string forceName)
            : base(actual, criterion, forceName)
        {

        }
        #endregion Public Constructors

        #region Properties
        string ICsaAnalysisResult.ForceName
        {
            get { return ForceName; }
        }

        string ICsaAnalysisResult.Equation
        {
            get { return Equation; }
        }

        string ICsaAnalysisResult.ReplacedEquation
        {
            get
            {
                return ReplacedEquation;
            }
        }
        #endregion Properties
    }
}
