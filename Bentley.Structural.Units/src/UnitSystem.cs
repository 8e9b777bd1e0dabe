/*
 * Builds one conversion object per base quantity from a UnitSystemSpec. It then derives Area,
 * Volume, Moment and Stress from the same Length and Force instances, so derived quantities always
 * use the spec's force and length units.
 */
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.Units
{
    public class UnitSystem
    {
        public UnitSystem(UnitSystemSpec unitSystemSpec)
        {
            Angle = new Angle(unitSystemSpec.Angle);
            Force = new Force(unitSystemSpec.Force);
            Length = new Length(unitSystemSpec.Length);
            Mass = new Mass(unitSystemSpec.Mass);
            TemperatureAbsolute = new TemperatureAbsolute(unitSystemSpec.TemperatureAbsolute);
            TemperatureChange = new TemperatureChange(unitSystemSpec.TemperatureChange);
            Time = new Time(unitSystemSpec.Time);

            // These must come after the base objects; built any earlier, they would receive null
            // Length and Force. Every property has a private setter that is assigned only here.
            Area = new Area(Length);
            Moment = new Moment(Force, Length);
            Stress = new Stress(Force, Length);
            Volume = new Volume(Length);
        }

        public Angle Angle { get; private set; }

        public Force Force { get; private set; }

        public Length Length { get; private set; }

        public Mass Mass { get; private set; }

        public TemperatureAbsolute TemperatureAbsolute { get; private set; }

        public TemperatureChange TemperatureChange { get; private set; }

        public Time Time { get; private set; }

        public Area Area { get; private set; }

        public Moment Moment { get; private set; }

        public Stress Stress { get; private set; }

        public Volume Volume { get; private set; }
    }
}
