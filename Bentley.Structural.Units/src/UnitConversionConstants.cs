using System;
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.Units
{
    //
    // These constants define our standard gravity and the interesting unit conversions.
    //
    // The determinations of the conversions are as follows:
    //     Absolute zero from wikipedia.
    //     Degree to radian is by reference to inverse sine functions.
    //     Metric tonne to Newton uses 1000 x standardGravity
    //
    // Even assuming that these digits are highly accurate, usually don't convert exactly 
    // from metric to Imperial (not an exact n-to-n ratio).
    //
    internal static class UnitConversionConstants
    {
        /// <summary>
        /// Metric tonne and kilogram-force both use this value to reach newtons.
        /// </summary>
        public const double StandardGravity = 9.80665;

        /// <summary>
        /// Lengths use a common base where one inch is 254 and one meter is 10000, so metric and
        /// inch factors are whole numbers. This keeps inch to millimeter at an exact 254/10.
        /// </summary>
        public const double Meter_to_Mom = 1.0E4;
        public const double Centimeter_to_Mom = 1.0E2;
        public const double Millimeter_to_Mom = 1.0E1;
        /// <summary>
        /// Feet and yards go through inches with an exact whole multiplier, not a separate base
        /// constant.
        /// </summary>
        public const double Inch_to_Mom = 2.54E2;
        public const double Foot_to_Inch = 12.0;
        public const double Yard_to_Inch = 36.0;

        public const double KiloNewton_to_Newton = 1.0E3;
        public const double Kilogram_to_Newton = StandardGravity;
        /// <summary>
        /// Pound-force reaches newtons directly through this constant, not through pound mass times
        /// gravity.
        /// </summary>
        public const double Pound_to_Newton = 4.4482216152605;
        public const double Kip_to_Pound = 1000.0;
        public const double Pound_to_Kilogram = 0.45359237;
        public const double Tonne_to_Kilogram = 1000.0;
        public const double Ton_to_Pound = 2000.0;

        public const double Degree_to_Radian = 0.017453292519943295;

        /// <summary>
        /// Temperature differences use a common base where one kelvin or Celcius degree is 18 and
        /// one Rankine or Farenheit degree is 10. This keeps the 1.8 ratio exact as whole numbers.
        /// </summary>
        public const double Kelvin_to_DeciRankine = 18.0;
        public const double Rankine_to_DeciRankine = 10.0;

        // Absolute zero in the relevant units.
        public const double AbsoluteZeroCelcius = -273.15;
        public const double AbsoluteZeroFarenheit = -459.67;

        /// <summary>
        /// Each converter returns a pair: x is the factor from a reference unit to the base, and
        /// y_to_x is how many reference units are in the requested unit. The full factor is their
        /// product, for example foot = 12 × 254.
        /// </summary>
        internal static void ToRadianFactors(AngleUnit unit, out double x_to_radian, out double y_to_x)
        {
            switch (unit)
            {
                case AngleUnit.Degree:
                    // ToRadians: x = 0.01745 rad/o,      y/x = 1
                    x_to_radian = Degree_to_Radian;
                    y_to_x = 1.0;
                    break;
                case AngleUnit.Radian:
                    // ToRadians: x = 1 rad/rad,      y/x = 1
                    x_to_radian = 1.0;
                    y_to_x = 1.0;
                    break;
                default:
                    // Any unit not listed throws, rather than returning a zero factor.
                    throw new Exception("Unknown angle unit \"" + unit.ToString());
            }
        }
        /// <summary>
        /// Foot and yard both use inch as the reference unit with an exact multiplier, so Imperial
        /// lengths share one rounding step.
        /// </summary>
        internal static void ToMomFactors(LengthUnit unit, out double x_to_mom, out double y_to_x)
        {
            switch (unit)
            {
                case LengthUnit.Centimeter:
                    // ToMoms: x = 1.0e2 mom/cm,    y/x = 1
                    x_to_mom = Centimeter_to_Mom;
                    y_to_x = 1.0;
                    break;
                case LengthUnit.Foot:
                    // ToMoms: x = 2.54e2 mom/in,    y/x = 12
                    x_to_mom = Inch_to_Mom;
                    y_to_x = Foot_to_Inch;
                    break;
                case LengthUnit.Inch:
                    // ToMoms: x = 2.54e2 mom/in,    y/x = 1
                    x_to_mom = Inch_to_Mom;
                    y_to_x = 1.0;
                    break;
                case LengthUnit.Meter:
                    // ToMoms: x = 1.0e4 mom/m,    y/x = 1
                    x_to_mom = Meter_to_Mom;
                    y_to_x = 1.0;
                    break;
                case LengthUnit.Millimeter:
                    // ToMoms: x = 1.0e1 mom/mm,    y/x = 1
                    x_to_mom = Millimeter_to_Mom;
                    y_to_x = 1.0;
                    break;
                case LengthUnit.Yard:
                    // ToMoms: x = 2.54e2 mom/in,    y/x = 36
                    x_to_mom = Inch_to_Mom;
                    y_to_x = Yard_to_Inch;
                    break;
                default:
                    throw new Exception("Unknown length unit \"" + unit.ToString());
            }
        }
        internal static void ToNewtonFactors(ForceUnit unit, out double x_to_Newton, out double y_to_x)
        {
            switch (unit)
            {
                case ForceUnit.Kilogram:
                    // ToNewtons: x = 9.80665 N/kg,    y/x = 1
                    x_to_Newton = Kilogram_to_Newton;
                    y_to_x = 1.0;
                    break;
                case ForceUnit.Kilonewton:
                    // ToNewtons: x = 1000 N/kN,      y/x = 1
                    x_to_Newton = KiloNewton_to_Newton;
                    y_to_x = 1.0;
                    break;
                // Kilopound and ShortTon are multiples of the pound, so they share its one inexact
                // constant.
                case ForceUnit.Kilopound:
                    // ToNewtons: x = 4.4482216152605 N/Lb,   y/x = 1000
                    x_to_Newton = Pound_to_Newton;
                    y_to_x = Kip_to_Pound;
                    break;
                // Metric tonne force is 1000 kilograms-force, so 1 tonne gives 9806.65 N.
                case ForceUnit.MetricTonne:
                    // ToNewtons: x = 9.80665 N/kg,    y/x = 1000
                    x_to_Newton = Kilogram_to_Newton;
                    y_to_x = Tonne_to_Kilogram;
                    break;
                case ForceUnit.Newton:
                    // ToNewtons: x = 1 N/n,      y/x = 1
                    x_to_Newton = 1.0;
                    y_to_x = 1.0;
                    break;
                case ForceUnit.ShortTon:
                    // ToNewtons: x = 4.4482216152605 N/Lb,   y/x = 2000
                    x_to_Newton = Pound_to_Newton;
                    y_to_x = Ton_to_Pound;
                    break;
                case ForceUnit.Pound:
                    // ToNewtons: x = 4.4482216152605 N/Lb,   y/x = 1
                    x_to_Newton = Pound_to_Newton;
                    y_to_x = 1.0;
                    break;
                default:
                    throw new Exception("Unknown force unit \"" + unit.ToString());
            }
        }

        internal static void ToKilogramFactors(MassUnit unit, out double x_to_Kilogram, out double y_to_x)
        {
            switch (unit)
            {
                case MassUnit.Kilogram:
                    // ToKilograms: x = 1 Kg/kg,      y/x = 1
                    x_to_Kilogram = 1.0;
                    y_to_x = 1.0;
                    break;
                case MassUnit.Pound:
                    // ToKilograms: x = 0.45359237 Kg/Lb,    y/x = 1
                    x_to_Kilogram = Pound_to_Kilogram;
                    y_to_x = 1.0;
                    break;
                case MassUnit.MetricTonne:
                    // ToKilograms: x = 1000 Kg/T,    y/x = 1
                    x_to_Kilogram = Tonne_to_Kilogram;
                    y_to_x = 1.0;
                    break;
                // Short ton mass is 2000 pounds: 2000 × 0.45359237 = 907.18474 kg.
                case MassUnit.ShortTon:
                    // ToKilograms: x = 0.45359237 Kg/Lb,    y/x = 2000
                    x_to_Kilogram = Pound_to_Kilogram;
                    y_to_x = Ton_to_Pound;
                    break;
                default:
                    throw new Exception("Unknown mass unit \"" + unit.ToString());
            }
        }
        
        /// <summary>
        /// Returns whole seconds per unit; a day is 24 × 60 × 60 = 86400.
        /// </summary>
        public static double ToSecondsFactor(TimeUnit unit)
        {
            switch (unit)
            {
                case TimeUnit.Second:
                    return 1;
                case TimeUnit.Minute:
                    return 60;
                case TimeUnit.Hour:
                    return 60 * 60;
                case TimeUnit.Day:
                    return 24 * 60 * 60;
                default:
                    throw new Exception("Unknown time unit \"" + unit.ToString());
            }
        }
        /// <summary>
        /// Celcius and Kelvin degrees are the same size, and so are Farenheit and Rankine degrees,
        /// so each pair falls through to one factor.
        /// </summary>
        public static double ToDeciRankineFactor(TemperatureChangeUnit unit)
        {
            switch (unit)
            {
                case TemperatureChangeUnit.Celcius:
                    // ToDeciRankine: x=18 1.8Ra/1.8C     y/x ==0
                case TemperatureChangeUnit.Kelvin:
                    // ToDeciRankine: x=18 1.8Ra/1.8K     y/x ==0
                    return UnitConversionConstants.Kelvin_to_DeciRankine;
                case TemperatureChangeUnit.Farenheit:
                    // ToDeciRankine: x=10 1Ra/1F     y/x ==0
                case TemperatureChangeUnit.Rankine:
                    // ToDeciRankine: x=10 1Ra/1Ra     y/x ==0
                    return UnitConversionConstants.Rankine_to_DeciRankine;
                default:
                    throw new Exception("Unknown temperature unit \"" + unit.ToString());
            }
        }

        /// <summary>
        /// Gives the offset to add in the unit itself, then the factor to the common base. Celcius
        /// is the zero of the metric pair and 32 F is the zero of the Imperial pair; those match,
        /// since 0 C equals 32 F.
        /// </summary>
        public static void ToAbsoluteStdTempOffsetAndFactor(TemperatureAbsoluteUnit unit, out double offset, out double factor)
        {
            switch (unit)
            {
                case TemperatureAbsoluteUnit.Kelvin:
                    // ToAbsDeciRankine : offset = -273.15C   x=18 1.8Ra/1.8K     y/x ==0
                    offset = UnitConversionConstants.AbsoluteZeroCelcius;
                    factor = UnitConversionConstants.Kelvin_to_DeciRankine;
                    break;

                case TemperatureAbsoluteUnit.Celcius:
                    // ToAbsDeciRankine : offset =        0C   x=18 1.8Ra/1.8K     y/x ==0
                    offset = 0.0;
                    factor = UnitConversionConstants.Kelvin_to_DeciRankine;
                    break;

                case TemperatureAbsoluteUnit.Rankine:
                    // ToAbsDeciRankine : offset = -491.67F   x=10 1Ra/1F     y/x ==0
                    offset = -491.67;
                    factor = UnitConversionConstants.Rankine_to_DeciRankine;
                    break;

                case TemperatureAbsoluteUnit.Farenheit:
                    // ToAbsDeciRankine : offset =    -32.0F   x=10 1Ra/1F     y/x ==0
                    offset = -32.0;
                    factor = UnitConversionConstants.Rankine_to_DeciRankine;
                    break;

                default:
                    throw new Exception("Unknown temperature unit \"" + unit.ToString());
            }


        }
    }
}
