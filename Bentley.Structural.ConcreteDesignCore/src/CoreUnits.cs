/*
 * Returns conversion factors between fixed units (radians, millimeters) and the matching units of
 * whatever system was last stored through CurrentUnits.SetCurrentUnitSystem. Each property
 * re-reads the stored system on every access, so a new SetCurrentUnitSystem call changes later
 * results. ToRadian is the reciprocal of Radian, so multiplying by one and then by the other
 * returns the original value.
 */
using Bentley.Structural.Units;
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
    internal class CoreUnits
    {
        public static double Radian
        {
            get
            {
                return UnitConverter.ConversionFactor(AngleUnit.Radian, CurrentUnits.CurrentUnitSystem.Angle);
            }
        }

        public static double ToRadian
        {
            get
            {
                return ( 1 / Radian );
            }
        }

        public static double Millimeter
        {
            get
            {
                return UnitConverter.ConversionFactor(LengthUnit.Millimeter, CurrentUnits.CurrentUnitSystem.Length);
            }
        }

    }

    public class CurrentUnits
    {
        /// <summary>
        /// Static, so every caller in the process shares this one unit system; SetCurrentUnitSystem
        /// replaces it outright.
        /// </summary>
        static Bentley.Structural.UnitsApi1.UnitSystemSpec m_currentUnitSystem;

        public static void SetCurrentUnitSystem(Bentley.Structural.UnitsApi1.UnitSystemSpec unitSystem)
        {
            m_currentUnitSystem = unitSystem;
        }

        public static Bentley.Structural.UnitsApi1.UnitSystemSpec CurrentUnitSystem
        {
            get { return m_currentUnitSystem; }
        }
    }
}
