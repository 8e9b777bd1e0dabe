using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.Units;
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.CsaA23_3_10
{
    ///<summary>
    /// This class holds the conversion factors from base CSA units to the current unit system and will be used as a helper 
    /// in an attempt to make all current development independent of the current (or base) unit system.
    ///
    /// Unit naming convention is the name of the unit followed by 'Sq' for square or 'Cu' for cubic.
    /// To not confuse built in unit types (Point which has both x and y) with the primitives point, technical point is abbreviated 'Tpt'
    /// The ToUnits properties are 1 / {Unit} to ease accidental wrong unit conversions.
    /// Derived Units are defined by adding a Per between the units.
    /// 
    /// CSA is in meter, (Kilo)gram, second, Newton and Mpa
    ///</summary>
    internal class CsaUnits
    {
        ///<summary>
        /// 1 Degree = (PI / 180) Radians
        ///</summary>
        public static double Radian
        {
            // Read fresh on every call rather than cached, so a change of the current unit system
            // shows up at the next read. For example, with degrees current, Radian is about
            // 57.2958.
            get
            {
                return UnitConverter.ConversionFactor(AngleUnit.AngleRadianUnit, CurrentUnits.CurrentUnitSystem.Angle);
            }
        }

        ///<summary>
        /// Goes from current units to base units of Radian
        /// 1 radian = 180 / PI Degrees
        ///</summary>
        public static double ToRadian
        {
            get
            {
                // Reciprocal of Radian. With degrees current this is about 0.017453.
                return 1/Radian;
            }
        }

        ///<summary>
        /// 1 Millimeter = 1 / 1000 meters
        ///</summary>
        public static double Millimeter
        {
            get
            {
                // With meters as the current length, Millimeter is 0.001 and ToMillimeter is 1000.
                return UnitConverter.ConversionFactor(LengthUnit.LengthMillimeterUnit, CurrentUnits.CurrentUnitSystem.Length);
            }
        }

        ///<summary>
        /// Goes from current units to base units of Millimeter
        /// 1 meter = 1000 Millimeters
        ///</summary>
        public static double ToMillimeter
        {
            get
            {
                return 1/Millimeter;
            }
        }



        ///<summary>
        /// 1 Newton = 1 kilogram * meter / second / second
        ///</summary>
        public static double Newton
        {
            get
            {
                return UnitConverter.ConversionFactor(ForceUnit.ForceNewtonUnit, CurrentUnits.CurrentUnitSystem.Force);
            }
        }


        ///<summary>
        /// 1 Mpa = 1 Newton / millimeter / millimeter
        ///</summary>
        public static double MPa
        {
            get
            {
                // MPa is N/mm², so the force factor is divided by the length factor twice. For N
                // and m this is 1 / 0.001 / 0.001 = 1,000,000. For kN and mm it is 0.001 / 1 / 1 =
                // 0.001.
                return (Newton/Millimeter)/Millimeter;
            }
        }

        ///<summary>
        /// Goes from current units to base units of Mpa
        /// 1 Mpa = 1 Newton / millimeter / millimeter
        ///</summary>
        public static double ToMPa
        {
            get
            {
                // Reciprocal of MPa. For N and m this is 0.000001.
                return 1/MPa;
            }
        }


        ///<summary>
        /// 1 Degree = (PI / 180) Radians
        ///</summary>
        public static double Degree
        {
            get
            {
                // With radians current this is about 0.017453. With degrees current it is 1.
                return UnitConverter.ConversionFactor(AngleUnit.AngleDegreeUnit, CurrentUnits.CurrentUnitSystem.Angle);
            }
        }


        ///<summary>
        /// 1 Kilogram = 1 kilogram
        ///</summary>
        public static double Kilogram
        {
            get
            {
                return UnitConverter.ConversionFactor(MassUnit.MassKilogramUnit, CurrentUnits.CurrentUnitSystem.Mass);
            }
        }

        ///<summary>
        /// 1 Meter = 1 Meter
        ///</summary>
        public static double Meter
        {
            get
            {
                return UnitConverter.ConversionFactor(LengthUnit.LengthMeterUnit, CurrentUnits.CurrentUnitSystem.Length);
            }
        }

        ///<summary>
        /// 1 KilogramPerCubicMeter = 1 Kilogram / Meter^3
        ///</summary>
        public static double KilogramPerCubicMeter
        {
            get
            {
                // Mass is divided by length cubed. With kg and mm current, this is 1 / 1000 / 1000
                // / 1000 = 1e-9.
                return Kilogram/Meter/Meter/Meter;
            }
        }
    }
}
