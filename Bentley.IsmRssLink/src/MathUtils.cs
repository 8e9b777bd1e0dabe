/*
 * Compares doubles, nullable doubles and arrays within a tolerance, and also provides a seeded
 * maximum and in-place rounding. DoubleEquals combines a proportional and an absolute tolerance;
 * the other DoubleEquals and DoubleEqualsZero overloads call it with a zero proportional part.
 * DoubleEqualsTiny uses the fixed Tolerances.Tiny with a strict less-than comparison.
 */
using System;
using System.Collections.Generic;

namespace Bentley.IsmRssLink
{
    internal static class MathUtils
    {
        /// <summary>
        /// The search starts from minValue, so an empty list returns minValue and items not above
        /// it never replace it. On ties the earlier value is kept.
        /// </summary>
        public static T Max<T>(List<T> list, T minValue) where T : IComparable
        {
            T max = minValue;
            foreach (T t in list)
            {
                if (max.CompareTo(t) == -1)
                {
                    max = t;
                }
            }
            return max;
        }

        public static bool DoubleEqualsTiny(double[] a, double[] b)
        {
            // Either array being null gives false, including when both are null, unlike the
            // nullable overload below.
            if (a == null || b == null)
            {
                return false;
            }
            if (a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (!DoubleEqualsTiny(a[i], b[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public static void RoundToPrecision(double[] a, int precision)
        {
            for (int i = 0; i < a.Length; i++)
            {
                // Rounds in place; AwayFromZero turns -2.5 at precision 0 into -3 instead of the
                // even -2.
                a[i] = Math.Round(a[i], precision, MidpointRounding.AwayFromZero);
            }
        }

        public static bool DoubleEqualsTiny(double? a, double? b)
        {
            bool bothNull = a == null && b == null;
            bool bothHasValue = a.HasValue && b.HasValue;
            // Both null counts as equal; one null and one value counts as unequal.
            if (!bothHasValue)
            {
                return bothNull;
            }
            return DoubleEqualsTiny(a.Value, b.Value);
        }

        public static bool DoubleEqualsTiny(this double a, double b)
        {
            return Math.Abs(a - b) < Tolerances.Tiny;
        }

        public static bool DoubleEquals(double value1, double value2, double proportionalTolerance, double absoluteTolerance)
        {
            if (proportionalTolerance > 1 || proportionalTolerance < 0)
            {
                throw new ArgumentException("ProportionalTolerance must be between 0 and 1.", "proportionalTolerance");
            }
            if (absoluteTolerance < 0)
            {
                throw new ArgumentException("AbsoluteTolerance must be non negative.", "absoluteTolerance");
            }

            // The allowed difference grows with the larger magnitude. For example, 100 and 100.5
            // with proportional 0.01 and absolute 0 give tolerance 1, so they are equal. The same
            // values with proportional 0 and absolute 0.1 are not.
            var tolerance = proportionalTolerance * Math.Max(Math.Abs(value1), Math.Abs(value2)) + absoluteTolerance;
            return (Math.Abs(value1 - value2) <= tolerance);
        }

        public static bool DoubleEquals(double value1, double value2, double absoluteTolerance)
        {
            return DoubleEquals(value1, value2, 0.0, absoluteTolerance);
        }

        public static bool DoubleEquals(this double value1, double value2)
        {
            // Uses a fixed absolute tolerance of 1e-6 with no proportional part.
            return DoubleEquals(value1, value2, 0.0, 0.000001);
        }

        public static bool DoubleEqualsZero(double value, double proportionalTolerance, double absoluteTolerance)
        {
            return DoubleEquals(value, 0.0, proportionalTolerance, absoluteTolerance);
        }

        public static bool DoubleEqualsZero(double value, double absoluteTolerance)
        {
            return DoubleEquals(value, 0.0, absoluteTolerance);
        }

        public static bool DoubleEqualsZero(this double value)
        {
            return DoubleEquals(value, 0.0, 0.000001);
        }
    }
}
