/*
 * Provides conversion factors from fixed units to the current unit system. Each property reads
 * CurrentUnits.CurrentUnitSystem on every access, so a change of unit system affects later values.
 * Code multiplies a value in the named unit by a factor to express it in current units. It
 * multiplies a current-unit value by a To… inverse to get a plain number in the named unit, as
 * NbrCode does before applying formulas written in MPa.
 */
namespace Bentley.Structural.Nbr6118_07
{
    using Bentley.Structural.Units;
    using Bentley.Structural.UnitsApi1;
    using Bentley.Structural.ConcreteDesignCore;

    internal class NbrUnits
    {
        /// <summary>
        /// Default radians in the current units system
        /// </summary>
        public static double Radian
        {
            get
            {
                return UnitConverter.ConversionFactor(AngleUnit.RADIAN, CurrentUnits.CurrentUnitSystem.Angle);
            }
        }

        /// <summary>
        /// Inverse of Radian; it turns a current-unit angle into a plain number of radians.
        /// </summary>
        public static double ToRadian
        {
            get
            {
                return 1 / Radian;
            }
        }

        public static double Millimeter
        {
            get
            {
                return UnitConverter.ConversionFactor(LengthUnit.MILLIMETER, CurrentUnits.CurrentUnitSystem.Length);
            }
        }

        /// <summary>
        /// Inverse of Millimeter; it turns a current-unit length into a plain number of
        /// millimeters.
        /// </summary>
        public static double ToMillimeter
        {
            get
            {
                return 1 / Millimeter;
            }
        }

        public static double Newton
        {
            get
            {
                return UnitConverter.ConversionFactor(ForceUnit.NEWTON, CurrentUnits.CurrentUnitSystem.Force);
            }
        }

        public static double MPa
        {
            get
            {
                // Derived as newtons per square millimeter, so if force and length are currently
                // newtons and millimeters, this is 1.
                return Newton / Millimeter / Millimeter;
            }
        }

        public static double ToMPa
        {
            get
            {
                // Inverse of MPa; NbrCode multiplies fck by it before taking roots and powers that
                // assume MPa.
                return 1.0 / MPa;
            }
        }
                
        public static double Degree
        {
            get
            {
                return UnitConverter.ConversionFactor(AngleUnit.DEGREE, CurrentUnits.CurrentUnitSystem.Angle);
            }
        }
                
        public static double Kilogram
        {
            get
            {
                return UnitConverter.ConversionFactor(MassUnit.KILOGRAM, CurrentUnits.CurrentUnitSystem.Mass);
            }
        }
        public static double Meter
        {
            get { return UnitConverter.ConversionFactor(LengthUnit.METER, CurrentUnits.CurrentUnitSystem.Length); }
        }
        public static double KilogramPerCubicMeter
        {
            // Derived from the mass factor divided by the length factor cubed, so it follows both
            // current units.
            get { return NbrUnits.Kilogram / NbrUnits.Meter / NbrUnits.Meter / NbrUnits.Meter; }
        }
    }
}
