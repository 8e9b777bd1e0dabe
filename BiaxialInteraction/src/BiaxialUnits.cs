/*
 * Keeps one shared UnitSystem, Base, that material code reads to turn constants such as
 * millimetres, newtons or MPa into the working units. The static constructor installs metres,
 * newtons, kilograms, seconds, degrees and Celsius. SetUnits replaces Base for every later reader
 * and throws if the spec is not fully defined.
 */
using System;
using Bentley.Structural.Units;
using Bentley.Structural.UnitsApi1;

namespace BiaxialInteraction
{
    public static class BiaxialUnits
    {
        public static UnitSystem Base { get; private set; }

        static BiaxialUnits()
        {
            SetUnits(new UnitSystemSpec
            {
                Angle = AngleUnit.Degrees,
                Force = ForceUnit.Newtons,
                Length = LengthUnit.Meters,
                Mass = MassUnit.Kilogram,
                TemperatureAbsolute = TemperatureAbsoluteUnit.Celsius,
                TemperatureChange = TemperatureChangeUnit.Celsius,
                Time = TimeUnit.Seconds
            });
        }

        public static void SetUnits(UnitSystemSpec system)
        {
            if (!system.IsFullyDefined())
            {
                throw new Exception("Specified UnitSystemSpec must be valid (check IsFullyDefined())");
            }
            Base = new UnitSystem(system);
        }
    }
}
