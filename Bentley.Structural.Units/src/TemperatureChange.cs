/*
 * Holds factors for temperature differences between the chosen unit and four units. Differences
 * need no offset, unlike absolute temperatures, so one factor per pair is enough.
 */
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.Units
{
    public class TemperatureChange
    {
        public TemperatureChange(TemperatureChangeUnit unit)
        {
            Unit = unit;
            // Each factor is computed once here as ConversionFactor(named unit, Unit), and the
            // matching To property returns its reciprocal, recomputed on every read.
            Celcius = UnitConverter.ConversionFactor(TemperatureChangeUnit.Celcius, unit);
            Farenheit = UnitConverter.ConversionFactor(TemperatureChangeUnit.Farenheit, unit);
            Kelvin = UnitConverter.ConversionFactor(TemperatureChangeUnit.Kelvin, unit);
            Rankine = UnitConverter.ConversionFactor(TemperatureChangeUnit.Rankine, unit);
        }

        public TemperatureChangeUnit Unit { get; private set; }

        public double Celcius { get; private set; }

        public double ToCelcius { get { return 1.0 / Celcius; } }

        public double Farenheit { get; private set; }

        public double ToFarenheit { get { return 1.0 / Farenheit; } }

        public double Kelvin { get; private set; }

        public double ToKelvin { get { return 1.0 / Kelvin; } }

        public double Rankine { get; private set; }

        public double ToRankine { get { return 1.0 / Rankine; } }
    }
}
