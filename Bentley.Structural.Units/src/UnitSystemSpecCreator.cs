/*
 * Turns one EUnits force-length pair into a full UnitSystemSpec, which GlobalUnitSystem.Set or the
 * UnitSystem constructor can take. A first switch fills Force and Length from the pair. A second
 * switch sorts the pairs into metric and imperial families and fills Mass, both temperature units,
 * Angle and Time to match. An EUnits value that isn't listed throws a plain Exception in the first
 * switch.
 */
using System;
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.Units
{
    public static class UnitSystemSpecCreator
    {
        /// <summary>
        /// Example: kip_in yields Kilopound and Inch, Pound mass, Farenheit for both temperature
        /// fields, Radian and Second.
        /// </summary>
        public static UnitSystemSpec NewFrom(EUnits units)
        {
            UnitSystemSpec spec = new UnitSystemSpec();

            // Set the force and length fields
            switch (units)
            {
                // In the ton and kg pairs these are force units, which UnitConversionConstants
                // turns into newtons through standard gravity at 9.80665 N per kg, so 1
                // MetricTonne of force is 9806.65 N.
                case EUnits.ton_m:
                    spec.Force = ForceUnit.MetricTonne;
                    spec.Length = LengthUnit.Meter;
                    break;
                case EUnits.kg_m:
                    spec.Force = ForceUnit.Kilogram;
                    spec.Length = LengthUnit.Meter;
                    break;
                case EUnits.ton_cm:
                    spec.Force = ForceUnit.MetricTonne;
                    spec.Length = LengthUnit.Centimeter;
                    break;
                case EUnits.kg_cm:
                    spec.Force = ForceUnit.Kilogram;
                    spec.Length = LengthUnit.Centimeter;
                    break;
                case EUnits.kip_ft:
                    spec.Force = ForceUnit.Kilopound;
                    spec.Length = LengthUnit.Foot;
                    break;
                case EUnits.lb_ft:
                    spec.Force = ForceUnit.Pound;
                    spec.Length = LengthUnit.Foot;
                    break;
                case EUnits.kip_in:
                    spec.Force = ForceUnit.Kilopound;
                    spec.Length = LengthUnit.Inch;
                    break;
                case EUnits.lb_in:
                    spec.Force = ForceUnit.Pound;
                    spec.Length = LengthUnit.Inch;
                    break;
                case EUnits.kN_m:
                    spec.Force=ForceUnit.Kilonewton;
                    spec.Length = LengthUnit.Meter;
                    break;
                case EUnits.N_m:
                    spec.Force = ForceUnit.Newton;
                    spec.Length = LengthUnit.Meter;
                    break;
                case EUnits.kN_mm:
                    spec.Force = ForceUnit.Kilonewton;
                    spec.Length = LengthUnit.Millimeter;
                    break;
                case EUnits.N_mm:
                    spec.Force = ForceUnit.Newton;
                    spec.Length = LengthUnit.Millimeter;
                    break;

                default:
                    throw new Exception("Unknown EUnits " + units.ToString());
            }


            // Set the metric and imperial dependent fields
            switch (units)
            {
                // All eight metric pairs get the same remaining fields, whatever their force or
                // length.
                case EUnits.ton_m:
                case EUnits.kg_m:
                case EUnits.ton_cm:
                case EUnits.kg_cm:
                case EUnits.kN_m:
                case EUnits.N_m:
                case EUnits.kN_mm:
                case EUnits.N_mm:
                    spec.Mass = MassUnit.Kilogram;
                    spec.TemperatureAbsolute = TemperatureAbsoluteUnit.Celcius;
                    spec.TemperatureChange = TemperatureChangeUnit.Celcius;
                    spec.Angle = AngleUnit.Radian;
                    spec.Time=TimeUnit.Second;
                    break;

                // The four imperial pairs differ from the metric ones only in Mass and the two
                // temperature units; Angle stays Radian and Time stays Second for every pair.
                case EUnits.kip_ft:
                case EUnits.lb_ft:
                case EUnits.kip_in:
                case EUnits.lb_in:
                    spec.Mass = MassUnit.Pound;
                    spec.TemperatureAbsolute = TemperatureAbsoluteUnit.Farenheit;
                    spec.TemperatureChange = TemperatureChangeUnit.Farenheit;
                    spec.Angle = AngleUnit.Radian;
                    spec.Time=TimeUnit.Second;
                    break;

                // Reached only by a value that the first switch lists but this one doesn't, so a
                // new EUnits member must be added to both switches.
                default:
                    throw new Exception("Unknown EUnits " + units.ToString());
            }


            return spec;
        }
    }
}
