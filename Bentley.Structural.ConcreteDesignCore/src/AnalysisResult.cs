using System;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Analysis result base class
    /// </summary>
    /// <typeparam name="Crit"></typeparam>
    public abstract class AnalysisResult<Crit> : IAnalysisResult<Crit>
    {
        private readonly double m_actual;
        private readonly double m_demandCapacityRatio;
        private readonly Crit m_criterion;
        private readonly string m_forceName;
        private readonly string m_equation;
        private readonly string m_replacedEquation;
        private readonly double m_minLimit = double.NegativeInfinity;
        private readonly double m_maxLimit = double.PositiveInfinity;

        /// <summary>
        /// Creates an empty analysis result
        /// </summary>
        protected AnalysisResult()
        {
        }

        /// <summary>
        /// Constructor with limits (ConcertDesignCode)
        /// </summary>
        /// <param name="actualValue">the value of the thing being analyzed</param>
        /// <param name="minimumLimit">The applicable lower limit</param>
        /// <param name="maximumLimit">The applicable upper limit</param>
        /// <param name="criterion">The criterion corresponding to the limit</param>
        /// <param name="forceName">The force name corresponding to the result type</param>
        protected AnalysisResult(double actualValue, double minimumLimit, double maximumLimit, Crit criterion, string forceName)
            : this(actualValue, minimumLimit, maximumLimit, criterion, forceName, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Constructor without limits (UserDefinedCode)
        /// </summary>
        /// <param name="actualValue">the value of the thing being analyzed</param>
        /// <param name="criterion">The criterion corresponding to the limit</param>
        /// <param name="forceName">The force name corresponding to the result type</param>
        protected AnalysisResult(double actualValue, Crit criterion, string forceName)
            : this(actualValue, double.NegativeInfinity, double.PositiveInfinity, criterion, forceName)
        {
        }

        /// <summary>
        /// Constructor with equation information
        /// </summary>
        /// <param name="actualValue">the value of the thing being analyzed</param>
        /// <param name="minimumLimit">The applicable lower limit</param>
        /// <param name="maximumLimit">The applicable upper limit</param>
        /// <param name="criterion">The criterion corresponding to the limit</param>
        /// <param name="forceName">The force name corresponding to the result type</param>
        /// <param name="equation">The equation</param>
        /// <param name="replacedEquation">The equation with symbols replaced with values</param>
        protected AnalysisResult(double actualValue, double minimumLimit, double maximumLimit, Crit criterion, 
            string forceName, string equation, string replacedEquation)
        {
            m_actual = actualValue;
            m_minLimit = minimumLimit;
            m_maxLimit = maximumLimit;
            m_criterion = criterion;
            m_forceName = forceName;
            m_equation = equation;
            m_replacedEquation = replacedEquation;

            // The ratio is computed once here and cached, so it must come after every field it
            // reads has been assigned.
            m_demandCapacityRatio = CalcDemandCapacityRatio();
        }

        /// <summary>
        /// The actual value; the demand
        /// </summary>
        public double Actual
        {
            get { return m_actual; }
        }

        /// <summary>
        /// The lower limit; the capacity
        /// </summary>
        public double MinLimit
        {
            get { return m_minLimit; }
        }

        /// <summary>
        /// The upper limit; the capacity
        /// </summary>
        public double MaxLimit
        {
            get { return m_maxLimit; }
        }

        /// <summary>
        /// Returns a demand/capacity ratio where values above 1.0 mean the actual value lies
        /// outside the limits; positive infinity marks a case that can never pass.
        /// </summary>
        private double CalcDemandCapacityRatio()
        {
            // Zero if both limits are infinite
            if (double.IsNegativeInfinity(m_minLimit) && double.IsPositiveInfinity(m_maxLimit))
            {
                // With no finite limit there is nothing to check against, so any actual value
                // passes with a ratio of zero.
                return 0.0;
            }

            // Const q = 0 so that   0 * (infinite) = 0 instead of undefined.
            if ((m_actual == 0.0) && (m_actual >= m_minLimit) && (m_actual <= m_maxLimit))
            {
                // A zero demand inside the limits is returned early because dividing zero by an
                // infinite limit would otherwise feed NaN into the later branches.
                return 0.0;
            }

            // no minimum limit
            if (double.IsNegativeInfinity(m_minLimit))
            {
                // maximum is <=0, just have to compare against max limit.
                if (m_maxLimit <= 0.0)
                {
                    // if actual is at least zero (or larger)...
                    return (m_actual >= 0.0)
                        // positive infinity means greater than one in comparsisons.
                               ? double.PositiveInfinity
                        // else positive (compare negatives, return positive).
                               : m_maxLimit/m_actual;
                }
                // At least some of the maximum limit is positive (anything past zero is > any negative) 
                return Math.Max(0.0, m_actual/m_maxLimit);
            }

            // no maximum limit
            if (double.IsPositiveInfinity(m_maxLimit))
            {
                // Handle inverse of pure negative situation above
                if (m_minLimit >= 0.0)
                {
                    // if actual is at most zero (or smaller)...
                    return (m_actual <= 0.0)
                        // positive infinity means greater than one in comparsisons.
                               ? double.PositiveInfinity
                        // else positive (compare positives, return positive).
                               : m_minLimit/m_actual;
                }
                // At least some of the minimum limit is negative (anything below zero is < any positive) 
                return Math.Max(0.0, m_actual/m_minLimit);
            }

            // both limits are equal, test equality of actual, closer to min or max
            if (m_minLimit == m_maxLimit)
            {
                // A single-point range either matches exactly or fails outright; there is no
                // proportional ratio between the two.
                return (m_actual == m_minLimit) ? 0.0 : double.PositiveInfinity;
            }

            // both limits are the same sign (or one of them is zero)
            if (m_minLimit*m_maxLimit >= 0.0)
            {
                // worst case is the limit farthest away from the actual value.
                var deltaMin = Math.Abs(m_actual - m_minLimit);
                var deltaMax = Math.Abs(m_actual - m_maxLimit);
                var limitsDelta = m_maxLimit - m_minLimit;
                // Example: limits 2 and 10, actual 4 gives deltas 2 and 6, so the ratio is 6/8 =
                // 0.75; an actual outside the range gives a ratio above 1.
                return Math.Max(deltaMin, deltaMax)/limitsDelta;
            }

            // both limits are opposite-sign (min negative, max positive)
            double limit = m_maxLimit;
            // The sign of the actual value picks which limit it is measured against. Example: min
            // -4, max 8, actual -2 gives -2/-4 = 0.5.
            if (m_actual < 0.0) limit = m_minLimit; // in this case, we should switch to the minimum limit
            return m_actual/limit;
        }

        /// <summary>
        /// A ratio; should not exceed 1.0
        /// </summary>
        public double DemandCapacityRatio
        {
            get { return m_demandCapacityRatio; }
        }

        /// <summary>
        /// The name of the force that is unique per the criterion
        /// </summary>
        public string ForceName
        {
            get { return m_forceName; }
        }

        /// <summary>
        /// The criterion of the analysis.
        /// </summary>
        public Crit Criterion
        {
            get { return m_criterion; }
        }

        /// <summary>
        /// The corresponding equation for the result, when available
        /// </summary>
        public string Equation
        {
            get { return m_equation; }
        }

        /// <summary>
        /// The corresponding equation for the result with values inserted, when available
        /// </summary>
        public string ReplacedEquation
        {
            get { return m_replacedEquation; }
        }
    }
}
