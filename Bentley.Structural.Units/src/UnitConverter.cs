using System;
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.Units
{
    /// <summary>
    /// Defines methods used for conversion of unit values between unit systems.
    /// </summary>
    public static class UnitConverter
    {
        #region conversion and conversion factors

        /// <summary>
        /// Converts a value between two unit systems.
        /// </summary>
        /// <param name="value">Value to be converted.</param>
        /// <param name="exponents">Specifies which dimensions the provided value contains and their respective exponents.</param>
        /// <param name="fromUnitSystem">Unit system of the supplied value.</param>
        /// <param name="toUnitSystem">Unit system to convert to.</param>
        /// <returns>Converted value.</returns>
        public static double Convert(double value, UnitExponents exponents, UnitSystemSpec fromUnitSystem, UnitSystemSpec toUnitSystem)
        {           
            // Absolute temperature needs an offset as well as a scale, so it cannot be treated as
            // one more power factor and goes through its own path.
            if (exponents.TemperatureAbsolute != 0.0)
                return ConvertAbsoluteTemperature(value, exponents, fromUnitSystem, toUnitSystem);

            // handle negative exponents
            if (exponents.Angle < 0)
            {
                // A negative exponent is made positive by swapping the from and to units for that
                // dimension, because x^-n in units a→b equals x^n in units b→a. The struct
                // parameters are copies, so the caller's values are left unchanged.
                exponents.Angle = -exponents.Angle;
                var x = fromUnitSystem.Angle;
                fromUnitSystem.Angle = toUnitSystem.Angle;
                toUnitSystem.Angle = x;
            }
            // Force, length, mass, temperature change and time use the same swap rule as angle.
            if (exponents.Force < 0)
            {
                exponents.Force = -exponents.Force;
                var x = fromUnitSystem.Force;
                fromUnitSystem.Force = toUnitSystem.Force;
                toUnitSystem.Force = x;
            }
            if (exponents.Length < 0)
            {
                exponents.Length = -exponents.Length;
                var x = fromUnitSystem.Length;
                fromUnitSystem.Length = toUnitSystem.Length;
                toUnitSystem.Length = x;
            }
            if (exponents.Mass < 0)
            {
                exponents.Mass = -exponents.Mass;
                var x = fromUnitSystem.Mass;
                fromUnitSystem.Mass = toUnitSystem.Mass;
                toUnitSystem.Mass = x;
            }
            if (exponents.TemperatureChange < 0)
            {
                exponents.TemperatureChange = -exponents.TemperatureChange;
                var x = fromUnitSystem.TemperatureChange;
                fromUnitSystem.TemperatureChange = toUnitSystem.TemperatureChange;
                toUnitSystem.TemperatureChange = x;
            }
            if (exponents.Time < 0)
            {
                exponents.Time = -exponents.Time;
                var x = fromUnitSystem.Time;
                fromUnitSystem.Time = toUnitSystem.Time;
                toUnitSystem.Time = x;
            }
            
            // avoid unneccessary calcs
            double numeratorAngle = 1.0;
            // Each factor starts at 1.0, so a dimension with a zero exponent adds 1^e to the
            // product and needs no lookup.
            double denominatorAngle = 1.0;
            double numeratorForce = 1.0;
            double denominatorForce = 1.0;
            double numeratorLength = 1.0;
            double denominatorLength = 1.0;
            double numeratorMass = 1.0;
            double denominatorMass = 1.0;
            double numeratorTemperatureChange = 1.0;
            double denominatorTemperatureChange = 1.0;
            double numeratorTime = 1.0;
            double denominatorTime = 1.0;

            // A zero exponent skips the factor lookup altogether, so a unit that may be unset in a
            // dimension that isn't used is never read.
            if (exponents.Angle != 0.0) ConversionFactors(fromUnitSystem.Angle, toUnitSystem.Angle, out numeratorAngle, out denominatorAngle);
            if (exponents.Force != 0.0) ConversionFactors(fromUnitSystem.Force, toUnitSystem.Force, out numeratorForce, out denominatorForce);
            if (exponents.Length != 0.0) ConversionFactors(fromUnitSystem.Length, toUnitSystem.Length, out numeratorLength, out denominatorLength);
            if (exponents.Mass != 0.0) ConversionFactors(fromUnitSystem.Mass, toUnitSystem.Mass, out numeratorMass, out denominatorMass);
            if (exponents.TemperatureChange != 0.0) ConversionFactors(fromUnitSystem.TemperatureChange, toUnitSystem.TemperatureChange, out numeratorTemperatureChange, out denominatorTemperatureChange);
            if (exponents.Time != 0.0) ConversionFactors(fromUnitSystem.Time, toUnitSystem.Time, out numeratorTime, out denominatorTime);

            // Numerators and denominators are raised to powers separately and divided only once.
            // For example, length exponent 2 with numerator 1000 and denominator 1 multiplies the
            // value by 1e6.
            return value * Math.Pow(numeratorAngle, exponents.Angle) * Math.Pow(numeratorForce, exponents.Force) * Math.Pow(numeratorLength, exponents.Length) * Math.Pow(numeratorMass, exponents.Mass) * Math.Pow(numeratorTemperatureChange, exponents.TemperatureChange) * Math.Pow(numeratorTime, exponents.Time)
                 / (Math.Pow(denominatorAngle, exponents.Angle) * Math.Pow(denominatorForce, exponents.Force) * Math.Pow(denominatorLength, exponents.Length) * Math.Pow(denominatorMass, exponents.Mass) * Math.Pow(denominatorTemperatureChange, exponents.TemperatureChange) * Math.Pow(denominatorTime, exponents.Time));   
        }

        /// <summary>
        /// Converts a absolute temperature between two unit systems.
        /// </summary>
        /// <param name="value">Absolute temperature to be converted.</param>
        /// <param name="exponents">Exponents must include a absolute temperature dimension, no other dimensions can be specified.</param>
        /// <param name="fromUnitSystem">Unit system of the supplied value.</param>
        /// <param name="toUnitSystem">Unit system to convert to.</param>
        /// <returns>Converted value.</returns>
        private static double ConvertAbsoluteTemperature(double value, UnitExponents exponents, UnitSystemSpec fromUnitSystem, UnitSystemSpec toUnitSystem)
        {
            // Only the first power of an absolute temperature can be converted, because a squared
            // offset quantity has no meaning.
            if (exponents.TemperatureAbsolute != 1.0)
                throw new Exception("Cannot calculate a absolute temperature conversions when temperature exponent is not 1");
            // Mass is left out of this check, so a nonzero mass exponent passes here and is
            // ignored by the conversion.
            if (exponents.Angle != 0.0 || exponents.Force != 0.0 || exponents.Length != 0.0 || exponents.TemperatureChange != 0.0 || exponents.Time != 0.0)
                throw new Exception("Cannot calculate a conversions for absolute temperature when mixed with other units");
            return ConvertAbsoluteTemperature(value, fromUnitSystem.TemperatureAbsolute, toUnitSystem.TemperatureAbsolute); 
        }

        /// <summary>
        /// Converts a absolute temperature between two absolute temperature units.
        /// </summary>
        /// <param name="value">Absolute temperature to be converted.</param>
        /// <param name="fromUnit">Unit of the supplied value.</param>
        /// <param name="toUnit">Unit to convert to.</param>
        /// <returns>Converted value.</returns>
        public static double ConvertAbsoluteTemperature(double value, TemperatureAbsoluteUnit fromUnit, TemperatureAbsoluteUnit toUnit)
        {
            // When converting a temperature value FROM kelvin or rankine, first SUBTRACT the appropriate zero shift
            // factor or offset to have the value in the correct unit with the zero at its base point. (0.0K or 0.0R)
            // Second, convert the value by applying the appropriate conversion factor. Finally, convert the value TO
            // its final value by ADDING in the zero shift change for that unit to have it's expected final value.
            double fromTempOffset, toTempOffset;
            // Each unit supplies an offset to a common zero and a scale factor. The value is
            // shifted by the from-offset, scaled, and then shifted back by the to-offset.
            double fromStdTempFactor, toStdTempFactor;

            UnitConversionConstants.ToAbsoluteStdTempOffsetAndFactor(fromUnit, out fromTempOffset, out fromStdTempFactor);
            UnitConversionConstants.ToAbsoluteStdTempOffsetAndFactor(toUnit, out toTempOffset, out toStdTempFactor);

            // Units with equal scale factors differ only by their offsets, so the multiply and
            // divide are skipped.
            if (fromStdTempFactor == toStdTempFactor)
                return value + (fromTempOffset - toTempOffset);
            else
                return ((value + fromTempOffset) * fromStdTempFactor / toStdTempFactor) - toTempOffset;
        }

        /// <summary>
        /// Gets conversion factor to convert from one unit system to another.
        /// </summary>
        /// <param name="exponents">Specifies which dimensions to calculate the conversion factor for and their respective exponents.</param>
        /// <param name="fromUnitSystem">Unit system to convert from.</param>
        /// <param name="toUnitSystem">Unit system to convert to.</param>
        /// <returns>Conversion factor.</returns>
        public static double ConversionFactor(UnitExponents exponents, UnitSystemSpec fromUnitSystem, UnitSystemSpec toUnitSystem)
        {
            // This is rejected because a factor alone cannot express an offset conversion. Convert
            // would otherwise send this case to the absolute-temperature path.
            if (exponents.TemperatureAbsolute != 0)
                throw new Exception("Cannot calculate a conversion factor for absolute temperatures");

            // Converting 1.0 gives the plain multiplier, with the negative-exponent swap already
            // applied.
            return Convert(1.0, exponents, fromUnitSystem, toUnitSystem);
        }

        /// <summary>
        /// Gets conversion factor to convert from one angle unit to another.
        /// </summary>
        /// <param name="fromUnit">Unit to convert from.</param>
        /// <param name="toUnit">Unit to convert to.</param>
        /// <returns>Conversion factor.</returns>
        public static double ConversionFactor(AngleUnit fromUnit, AngleUnit toUnit)
        {
            double numerator, denominator;
            ConversionFactors(fromUnit, toUnit, out numerator, out denominator);
            return numerator / denominator;
        }

        /// <summary>
        /// Gets conversion factors (numerator and denominator) to convert from one angle unit to another.
        /// </summary>
        /// <param name="fromUnit">Unit to convert from.</param>
        /// <param name="toUnit">Unit to convert to.</param>
        /// <param name="numerator">Conversion factor numerator.</param>
        /// <param name="denominator">Conversion factor denominator.</param>
        private static void ConversionFactors(AngleUnit fromUnit, AngleUnit toUnit, out double numerator, out double denominator)
        {
            // When the two units are the same, the result is 1/1 without calling the constants
            // lookup.
            if (fromUnit == toUnit)
            {
                numerator = 1.0;
                denominator = 1.0;
                return;
            }

            double fromScale, fromOffset;
            double toScale, toOffset;
            UnitConversionConstants.ToRadianFactors(fromUnit, out fromScale, out fromOffset);
            UnitConversionConstants.ToRadianFactors(toUnit, out toScale, out toOffset);
            // For angle, both scale and offset act as ratios, and the denominator is fixed at 1.0.
            numerator = (fromScale / toScale) * (fromOffset / toOffset);
            denominator = 1.0;
        }

        /// <summary>
        /// Gets conversion factor to convert from one force unit to another.
        /// </summary>
        /// <param name="fromUnit">Unit to convert from.</param>
        /// <param name="toUnit">Unit to convert to.</param>
        /// <returns>Conversion factor.</returns>
        public static double ConversionFactor(ForceUnit fromUnit, ForceUnit toUnit)
        {
            double numerator, denominator;
            ConversionFactors(fromUnit, toUnit, out numerator, out denominator);
            return numerator / denominator;
        }

        /// <summary>
        /// Gets conversion factors (numerator and denominator) to convert from one force unit to another.
        /// </summary>
        /// <param name="fromUnit">Unit to convert from.</param>
        /// <param name="toUnit">Unit to convert to.</param>
        /// <param name="numerator">Conversion factor numerator.</param>
        /// <param name="denominator">Conversion factor denominator.</param>
        private static void ConversionFactors(ForceUnit fromUnit, ForceUnit toUnit, out double numerator, out double denominator)
        {
            if (fromUnit == toUnit)
            {
                numerator = 1.0;
                denominator = 1.0;
                return;
            }

            double fromScale, fromOffset;
            double toScale, toOffset;
            UnitConversionConstants.ToNewtonFactors(fromUnit, out fromScale, out fromOffset);
            UnitConversionConstants.ToNewtonFactors(toUnit, out toScale, out toOffset);
            // For force, the from-offset goes into the numerator and the to-offset becomes the
            // denominator, so Convert can raise each one to the exponent separately.
            numerator = (fromScale / toScale) * fromOffset;
            denominator = toOffset;
        }

        /// <summary>
        /// Gets conversion factor to convert from one length unit to another.
        /// </summary>
        /// <param name="fromUnit">Unit to convert from.</param>
        /// <param name="toUnit">Unit to convert to.</param>
        /// <returns>Conversion factor.</returns>
        public static double ConversionFactor(LengthUnit fromUnit, LengthUnit toUnit)
        {
            double numerator, denominator;
            ConversionFactors(fromUnit, toUnit, out numerator, out denominator);
            return numerator / denominator;
        }

        /// <summary>
        /// Gets conversion factors (numerator and denominator) to convert from one length unit to another.
        /// </summary>
        /// <param name="fromUnit">Unit to convert from.</param>
        /// <param name="toUnit">Unit to convert to.</param>
        /// <param name="numerator">Conversion factor numerator.</param>
        /// <param name="denominator">Conversion factor denominator.</param>
        private static void ConversionFactors(LengthUnit fromUnit, LengthUnit toUnit, out double numerator, out double denominator)
        {
            if (fromUnit == toUnit)
            {
                numerator = 1.0;
                denominator = 1.0;
                return;
            }

            double fromScale, fromOffset;
            double toScale, toOffset;
            // Length uses the same numerator and denominator split as force, but through
            // ToMomFactors.
            UnitConversionConstants.ToMomFactors(fromUnit, out fromScale, out fromOffset);
            UnitConversionConstants.ToMomFactors(toUnit, out toScale, out toOffset);
            numerator = (fromScale / toScale) * fromOffset;
            denominator = toOffset;
        }

        /// <summary>
        /// Gets conversion factor to convert from one mass unit to another.
        /// </summary>
        /// <param name="fromUnit">Unit to convert from.</param>
        /// <param name="toUnit">Unit to convert to.</param>
        /// <returns>Conversion factor.</returns>
        public static double ConversionFactor(MassUnit fromUnit, MassUnit toUnit)
        {
            double numerator, denominator;
            ConversionFactors(fromUnit, toUnit, out numerator, out denominator);
            return numerator / denominator;
        }

        /// <summary>
        /// Gets conversion factors (numerator and denominator) to convert from one mass unit to another.
        /// </summary>
        /// <param name="fromUnit">Unit to convert from.</param>
        /// <param name="toUnit">Unit to convert to.</param>
        /// <param name="numerator">Conversion factor numerator.</param>
        /// <param name="denominator">Conversion factor denominator.</param>
        private static void ConversionFactors(MassUnit fromUnit, MassUnit toUnit, out double numerator, out double denominator)
        {
            if (fromUnit == toUnit)
            {
                numerator = 1.0;
                denominator = 1.0;
                return;
            }

            double fromScale, fromOffset;
            double toScale, toOffset;
            UnitConversionConstants.ToKilogramFactors(fromUnit, out fromScale, out fromOffset);
            UnitConversionConstants.ToKilogramFactors(toUnit, out toScale, out toOffset);
            numerator = (fromScale / toScale) * fromOffset;
            denominator = toOffset;
        }

        /// <summary>
        /// Gets conversion factor to convert from one temperature change unit to another.
        /// </summary>
        /// <param name="fromUnit">Unit to convert from.</param>
        /// <param name="toUnit">Unit to convert to.</param>
        /// <returns>Conversion factor.</returns>
        public static double ConversionFactor(TemperatureChangeUnit fromUnit, TemperatureChangeUnit toUnit)
        {
            double numerator, denominator;
            ConversionFactors(fromUnit, toUnit, out numerator, out denominator);
            return numerator / denominator;
        }

        /// <summary>
        /// Gets conversion factors (numerator and denominator) to convert from one temperature change unit to another.
        /// </summary>
        /// <param name="fromUnit">Unit to convert from.</param>
        /// <param name="toUnit">Unit to convert to.</param>
        /// <param name="numerator">Conversion factor numerator.</param>
        /// <param name="denominator">Conversion factor denominator.</param>
        private static void ConversionFactors(TemperatureChangeUnit fromUnit, TemperatureChangeUnit toUnit, out double numerator, out double denominator)
        {
            if (fromUnit == toUnit)
            {
                numerator = 1.0;
                denominator = 1.0;
                return;
            }

            // Temperature change has no offset. It is just the ratio of each unit's factor to one
            // common reference unit.
            numerator = UnitConversionConstants.ToDeciRankineFactor(fromUnit);
            denominator = UnitConversionConstants.ToDeciRankineFactor(toUnit);
        }

        /// <summary>
        /// Gets conversion factor to convert from one time unit to another.
        /// </summary>
        /// <param name="fromUnit">Unit to convert from.</param>
        /// <param name="toUnit">Unit to convert to.</param>
        /// <returns>Conversion factor.</returns>
        public static double ConversionFactor(TimeUnit fromUnit, TimeUnit toUnit)
        {
            double numerator, denominator;
            ConversionFactors(fromUnit, toUnit, out numerator, out denominator);
            return numerator / denominator;
        }

        /// <summary>
        /// Gets conversion factors (numerator and denominator) to convert from one time unit to another.
        /// </summary>
        /// <param name="fromUnit">Unit to convert from.</param>
        /// <param name="toUnit">Unit to convert to.</param>
        /// <param name="numerator">Conversion factor numerator.</param>
        /// <param name="denominator">Conversion factor denominator.</param>
        private static void ConversionFactors(TimeUnit fromUnit, TimeUnit toUnit, out double numerator, out double denominator)
        {
            if (fromUnit == toUnit)
            {
                numerator = 1.0;
                denominator = 1.0;
                return;
            }

            // Time factors are the ratio of each unit's length in seconds.
            numerator = UnitConversionConstants.ToSecondsFactor(fromUnit);
            denominator = UnitConversionConstants.ToSecondsFactor(toUnit);
        }
        #endregion
    }
}
