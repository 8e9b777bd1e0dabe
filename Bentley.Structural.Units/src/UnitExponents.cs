/*
 * Represents a physical dimension as seven real-valued exponents, one per base quantity, which
 * UnitConverter.Convert reads to decide which unit factors to raise to which power. Values are
 * usually built from dimension strings such as "F_L2_PER_T2". Letter codes with optional powers
 * are summed separately before and after "_PER_", and the denominator is then subtracted from the
 * numerator. Adding or subtracting two values works field by field and snaps results within 1e-14
 * of zero to exactly zero; scaling by a number does not snap. Equality and hashing compare all
 * seven fields exactly.
 */
using System;
using System.Globalization;

namespace Bentley.Structural.Units
{
    /// <summary>
    /// Being a struct, each value is copied when passed, so UnitConverter.Convert can negate its
    /// own exponents without changing the caller's; the default value has every exponent zero, a
    /// dimensionless quantity.
    /// </summary>
    public struct UnitExponents
    {
        public double Angle { get; set; }
        public double Force { get; set; }
        public double Length { get; set; }
        public double Mass { get; set; }
        /// <summary>
        /// UnitConverter sends any nonzero value here down its absolute temperature path, which
        /// then accepts only an exponent of exactly 1.
        /// </summary>
        public double TemperatureAbsolute { get; set; }
        public double TemperatureChange { get; set; }
        public double Time { get; set; }

        public static UnitExponents FromDimensionString(string dimension)
        {
            // A string with two separators splits into three parts and is rejected, as is one
            // starting with the separator, which would leave an empty numerator.
            var parts = dimension.Split(new string[] { "_PER_" }, StringSplitOptions.None);  // numerator[_PER_denominator]
            if ((parts.Length < 1) || (parts.Length > 2) || dimension.StartsWith("_PER_")) 
                throw new InvalidOperationException("Bad dimension format \"" + dimension + "\"");

            double Anum, TNum, KNum, Fnum, LNum, MNum, TIMENum;
            // Output order matters: the second slot receives the C total and becomes the
            // temperature change exponent, while K becomes absolute temperature and T becomes
            // time.
            AnalyzeNumeratorOrDemoninatorString(parts[0], out Anum, out TNum, out Fnum, out KNum, out LNum, out MNum, out TIMENum);

            double Aden, TDen, KDen, Fden, LDen, MDen, TIMEDen;
            // Starting at zero means a string without "_PER_" has no denominator contribution.
            Aden = TDen = Fden = KDen = LDen = MDen = TIMEDen = 0;

            if (parts.Length > 1)
                AnalyzeNumeratorOrDemoninatorString(parts[1], out Aden, out TDen, out Fden, out KDen, out LDen, out MDen, out TIMEDen);

            // A letter may appear on only one side: a product is nonzero only when the same letter
            // has a nonzero exponent both above and below, so "L_PER_L2" throws instead of
            // reducing to L to the power -1.
            if ((MNum * MDen) != 0 || (TNum * TDen) != 0 || (KNum * KDen) != 0 || (Fnum * Fden) != 0 || (LNum * LDen) != 0 || (Anum * Aden) != 0 || (TIMENum * TIMEDen) != 0)
                throw new InvalidOperationException("Bad dimension format \"" + dimension + "\"");

            // For example, "F_L2_PER_T2" gives Force 1, Length 2, Time -2, and "ONE_PER_L" gives
            // Length -1.
            return new UnitExponents { Angle = Anum - Aden, Force = Fnum - Fden, Length = LNum - LDen, Mass = MNum - MDen, TemperatureAbsolute = KNum - KDen, TemperatureChange = TNum - TDen, Time = TIMENum - TIMEDen };
        }

        #region operators

        /// <summary>
        /// Returns true if all exponents are equal
        /// </summary>
        public static bool operator ==(UnitExponents left, UnitExponents right)
        {
            // Doubles are compared exactly, so exponents differing only by rounding are unequal;
            // this is why + and - clear near-zero results.
            return (left.Angle == right.Angle) && (left.Force == right.Force) && (left.Length == right.Length) && (left.Mass == right.Mass) && (left.TemperatureAbsolute == right.TemperatureAbsolute) && (left.TemperatureChange == right.TemperatureChange) && (left.Time == right.Time);
        }

        /// <summary>
        /// Returns false if all exponents are equal
        /// </summary>
        public static bool operator !=(UnitExponents left, UnitExponents right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Adds exponents.
        /// </summary>
        public static UnitExponents operator +(UnitExponents left, UnitExponents right)
        {
            var retValue = new UnitExponents()
            {
                Angle = left.Angle + right.Angle,
                Force = left.Force + right.Force,
                Length = left.Length + right.Length,
                Mass = left.Mass + right.Mass,
                TemperatureAbsolute = left.TemperatureAbsolute + right.TemperatureAbsolute,
                TemperatureChange = left.TemperatureChange + right.TemperatureChange,
                Time = left.Time + right.Time
            };
            // For example, a Length of 0.1 + 0.2 minus 0.3 leaves about 5.55e-17, which is set to
            // 0 so the result equals a dimensionless value.
            retValue.ClearNearZeroExponents();
            return retValue;
        }

        /// <summary>
        /// Subtracts exponents.
        /// </summary>
        public static UnitExponents operator -(UnitExponents left, UnitExponents right)
        {
            var retValue = new UnitExponents()
            {
                Angle = left.Angle - right.Angle,
                Force = left.Force - right.Force,
                Length = left.Length - right.Length,
                Mass = left.Mass - right.Mass,
                TemperatureAbsolute = left.TemperatureAbsolute - right.TemperatureAbsolute,
                TemperatureChange = left.TemperatureChange - right.TemperatureChange,
                Time = left.Time - right.Time
            };
            retValue.ClearNearZeroExponents();
            return retValue;
        }

        /// <summary>
        /// Multiplies exponents.
        /// </summary>
        public static UnitExponents operator *(UnitExponents left, double right)
        {
            // Unlike + and -, the product is not passed through ClearNearZeroExponents, so tiny
            // residues stay as computed.
            return new UnitExponents
            {
                Angle = left.Angle * right,
                Force = left.Force * right,
                Length = left.Length * right,
                Mass = left.Mass * right,
                TemperatureAbsolute = left.TemperatureAbsolute * right,
                TemperatureChange = left.TemperatureChange * right,
                Time = left.Time * right
            };
        }

        /// <summary>
        /// Sets exponents that are very close to zero to zero. Use this to account for rounding errors in dimension strings.
        /// </summary>
        private void ClearNearZeroExponents()
        {
            // The same absolute threshold of 1e-14 applies to every field.
            if (Math.Abs(Angle) < 1e-14) Angle = 0;
            if (Math.Abs(Force) < 1e-14) Force = 0;
            if (Math.Abs(Length) < 1e-14) Length = 0;
            if (Math.Abs(Mass) < 1e-14) Mass = 0;
            if (Math.Abs(Time) < 1e-14) Time = 0;
            if (Math.Abs(TemperatureAbsolute) < 1e-14) TemperatureAbsolute = 0;
            if (Math.Abs(TemperatureChange) < 1e-14) TemperatureChange = 0;
        }
        #endregion

        #region getHashCode and equals

        /// <summary>
        /// Returns a hash code based on the property values. 
        /// </summary>
        public override int GetHashCode()
        {
            // Unchecked lets hash * 17 wrap on overflow instead of throwing if the project
            // compiles with overflow checking.
            unchecked
            {
                int hash = 11;
                hash = hash * 17 + Angle.GetHashCode();
                hash = hash * 17 + Force.GetHashCode();
                hash = hash * 17 + Length.GetHashCode();
                hash = hash * 17 + Mass.GetHashCode();
                hash = hash * 17 + TemperatureAbsolute.GetHashCode();
                hash = hash * 17 + TemperatureChange.GetHashCode();
                hash = hash * 17 + Time.GetHashCode();
                return hash;
            }
        }        

        /// <summary>
        /// Returns true if the obj object's type and property values match the current object's type and property values. 
        /// </summary>
        public override bool Equals(object obj)
        {
            // The type test is false for null and every other type; after unboxing, == decides, so
            // Equals and == always agree.
            if (!(obj is UnitExponents)) return false;
            return ((UnitExponents)obj == this);
        }
        #endregion

        /// <summary>
        /// Parses one side of a dimension string and is also used for the denominator. A side
        /// containing "_PER_", or starting or ending with "_", is rejected. All totals start at
        /// zero, so an empty side means no dimensions.
        /// </summary>
        private static void AnalyzeNumeratorOrDemoninatorString(string numerator, out double A, out double C, out double F, out double K, out double L, out double M, out double T)
        {
            if (numerator.Contains("_PER_") || numerator.StartsWith("_") || numerator.EndsWith("_")) throw new InvalidOperationException("Bad numerator format \"" + numerator + "\"");

            var parts = numerator.Split('_');

            A = C = F = K = L = M = T = 0;
            foreach (var part in parts)
            {
                // Empty tokens from doubled underscores and the "ONE" placeholder add nothing, so
                // "ONE_PER_T" gives just Time -1.
                if (!part.Equals("") && !part.Equals("ONE"))
                {
                    // The code is everything before the first digit and the power is the rest:
                    // "L2" gives L and 2, and "M" has power 1. A sign is not a digit, so "L-2"
                    // yields the code "L-", which the switch rejects.
                    var index = part.IndexOfAny(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
                    double exp;
                    string unit;
                    if (index == -1)
                    {
                        unit = part;
                        exp = 1.0;
                    }
                    else
                    {
                        unit = part.Substring(0, index);
                        // Invariant culture makes "2.5" parse with a dot in any locale; a tail
                        // such as "2x" makes double.Parse throw a FormatException.
                        exp = double.Parse(part.Substring(index), CultureInfo.InvariantCulture);
                    }

                    // Repeated letters accumulate, so "L_L2" gives L 3; any other code, including
                    // lowercase letters, throws.
                    switch (unit)
                    {
                        case "A":
                            A += exp;
                            break;
                        case "C":
                            C += exp;
                            break;
                        case "F":
                            F += exp;
                            break;
                        case "K":
                            K += exp;
                            break;
                        case "L":
                            L += exp;
                            break;
                        case "M":
                            M += exp;
                            break;
                        case "T":
                            T += exp;
                            break;
                        default: throw new InvalidOperationException("Bad unit string format \"" + part + "\".");
                    }
                }
            }
        }
    }
}
