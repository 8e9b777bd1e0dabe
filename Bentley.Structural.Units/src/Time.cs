/*
 * Holds factors that relate the chosen time unit to days, hours, minutes and seconds, computed
 * once by UnitConverter.ConversionFactor in the constructor.
 */
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.Units
{
    public class Time
    {
        public Time(TimeUnit unit)
        {
            Unit = unit;
            Day = UnitConverter.ConversionFactor(TimeUnit.Day, unit);
            Hour = UnitConverter.ConversionFactor(TimeUnit.Hour, unit);
            Minute = UnitConverter.ConversionFactor(TimeUnit.Minute, unit);
            Second = UnitConverter.ConversionFactor(TimeUnit.Second, unit);
        }

        public TimeUnit Unit { get; private set; }

        public double Day { get; private set; }

        /// <summary>
        /// Each To property is the reciprocal of its factor, recomputed on every read; a zero
        /// factor would give infinity.
        /// </summary>
        public double ToDay { get { return 1.0 / Day; } }

        public double Hour { get; private set; }

        public double ToHour { get { return 1.0 / Hour; } }

        public double Minute { get; private set; }

        public double ToMinute { get { return 1.0 / Minute; } }

        public double Second { get; private set; }

        public double ToSecond { get { return 1.0 / Second; } }
    }
}
