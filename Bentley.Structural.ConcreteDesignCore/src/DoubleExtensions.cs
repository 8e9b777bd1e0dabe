/*
 * Tolerant comparisons of doubles that share one tolerance: proportional factor × the larger
 * magnitude + an absolute margin. Equality holds when the gap is at most the tolerance; the
 * ordering checks shift value2 by the tolerance in the direction that favours value1. Overloads
 * taking only an absolute margin use no proportional part, and those taking no tolerance use
 * DefaultProportionalTolerance with no absolute margin.
 */
using System;

namespace Bentley.Structural.ConcreteDesignCore
{
    public static class DoubleExtensions
    {
        public static bool ToleranceEquals(this double value1, double value2, double proportionalTolerance, double absoluteTolerance)
        {
            // A proportional factor outside [0, 1] or a negative absolute margin throws
            // ArgumentException.
            if (proportionalTolerance > 1.0 || proportionalTolerance < 0.0)
            {
                throw new ArgumentException("ProportionalTolerance must be between 0 and 1.");
            }

            if (absoluteTolerance < 0.0)
            {
                throw new ArgumentException("ProportionalTolerance must be non-negative.");
            }

            // Example: 100 and 100.00005 with factor 1e-6 and margin 0: the tolerance is about
            // 0.0001 and the gap is 0.00005, so they count as equal.
            var tolerance = proportionalTolerance * Math.Max(Math.Abs(value1), Math.Abs(value2)) + absoluteTolerance;
            return Math.Abs(value1 - value2) <= tolerance;
        }

        public static bool ToleranceEquals(this double value1, double value2, double absoluteTolerance)
        {
            return value1.ToleranceEquals(value2, 0.0, absoluteTolerance);
        }

        /// <summary>
        /// The proportional tolerance of the one-argument comparisons.
        /// </summary>
        private const double DefaultProportionalTolerance = 1e-6;

        /// <summary>
        /// With no absolute part, comparing against 0 scales the tolerance by the other value
        /// alone: 0 and 1e-12 give a tolerance of 1e-18, so they are not equal.
        /// </summary>
        public static bool ToleranceEquals(this double value1, double value2)
        {
            return value1.ToleranceEquals(value2, DefaultProportionalTolerance, 0.0);
        }

        public static bool ToleranceGreaterThanOrEqualTo(this double value1, double value2, double proportionalTolerance, double absoluteTolerance)
        {
            if (proportionalTolerance > 1.0 || proportionalTolerance < 0.0)
            {
                throw new ArgumentException("ProportionalTolerance must be between 0 and 1.");
            }

            if (absoluteTolerance < 0.0)
            {
                throw new ArgumentException("ProportionalTolerance must be non-negative.");
            }

            var tolerance = proportionalTolerance * Math.Max(Math.Abs(value1), Math.Abs(value2)) + absoluteTolerance;
            // Example: 99.99 against 100 with margin 0.02: 99.99 ≥ 99.98, so true.
            return value1 >= value2 - tolerance;
        }

        public static bool ToleranceGreaterThanOrEqualTo(this double value1, double value2, double absoluteTolerance)
        {
            return value1.ToleranceGreaterThanOrEqualTo(value2, 0.0, absoluteTolerance);
        }

        public static bool ToleranceLessThanOrEqualTo(this double value1, double value2, double proportionalTolerance, double absoluteTolerance)
        {
            if (proportionalTolerance > 1.0 || proportionalTolerance < 0.0)
            {
                throw new ArgumentException("ProportionalTolerance must be between 0 and 1.");
            }

            if (absoluteTolerance < 0.0)
            {
                throw new ArgumentException("ProportionalTolerance must be non-negative.");
            }

            var tolerance = proportionalTolerance * Math.Max(Math.Abs(value1), Math.Abs(value2)) + absoluteTolerance;
            // Mirror of the greater-than check: 100.01 against 100 with margin 0.02 gives 100.01 ≤
            // 100.02, so true.
            return value1 <= value2 + tolerance;
        }

        public static bool ToleranceLessThanOrEqualTo(this double value1, double value2, double absoluteTolerance)
        {
            // Absolute margin only, no proportional part.
            return value1.ToleranceLessThanOrEqualTo(value2, 0.0, absoluteTolerance);
        }

        public static bool ToleranceLessThanOrEqualTo(this double value1, double value2)
        {
            // Proportional 1e-6 only: near zero the allowance shrinks to almost nothing.
            return value1.ToleranceLessThanOrEqualTo(value2, DefaultProportionalTolerance, 0.0);
        }
    }
}
