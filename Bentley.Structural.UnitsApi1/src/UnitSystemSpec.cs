using System;
using System.Text;

namespace Bentley.Structural.UnitsApi1
{
    #region Enums

    public enum AngleUnit
    {
        /// <summary>
        /// Every unit enum keeps Unset at 0 so that default values mean "not specified"; merge and
        /// conflict checks rely on this.
        /// </summary>
        Unset=0,
        Degree = 10,
        Radian = 20,
        // Other spellings of the same units, used across the parts.
        Unknown = Unset, Deg = Degree, DEGREE = Degree, AngleDegreeUnit = Degree, Degrees = Degree, RADIAN = Radian, AngleRadianUnit = Radian,
    }

    public enum ForceUnit
    {
        Unset=0,
        Newton = 10,
        KiloNewton = 20,
        Pound = 30,
        Kip = 40,
        Kilogram = 50,
        Ton = 60,
        Tonne = 70,
        // Other spellings of the same units, used across the parts.
        Unknown = Unset, NEWTON = Newton, ForceNewtonUnit = Newton, Newtons = Newton, Kilonewton = KiloNewton, kN = KiloNewton, Kilopound = Kip, ShortTon = Ton, UsTonnes = Ton, MetricTonne = Tonne, MetricTonnes = Tonne,
    }

    public enum LengthUnit
    {
        Unset =0,
        Millimeter = 10,
        Centimeter = 20,
        Meter = 30,
        Inch = 40,
        Foot = 50,
        Yard = 60,
        // Other spellings of the same units, used across the parts.
        Unknown = Unset, MILLIMETER = Millimeter, LengthMillimeterUnit = Millimeter, m = Meter, METER = Meter, LengthMeterUnit = Meter, Meters = Meter,
    }

    public enum MassUnit
    {
        Unset=0,
        Kilogram = 10,
        Pound = 20,
        Ton = 30,
        Tonne = 40,
        // Other spellings of the same units, used across the parts.
        Unknown = Unset, kg = Kilogram, KILOGRAM = Kilogram, MassKilogramUnit = Kilogram, ShortTon = Ton, UsTon = Ton, MetricTonne = Tonne, MetricTon = Tonne,
    }

    public enum TemperatureAbsoluteUnit
    {
        Unset=0,
        Celcius = 10,
        Farenheit = 20,
        Kelvin = 30,
        Rankine = 40,
        // Other spellings of the same units, used across the parts.
        Unknown = Unset, C = Celcius, Celsius = Celcius,
    }

    public enum TemperatureChangeUnit
    {
        Unset=0,
        Celcius = 10,
        Farenheit = 20,
        Kelvin = 30,
        Rankine = 40,
        // Other spellings of the same units, used across the parts.
        Unknown = Unset, C = Celcius, Celsius = Celcius,
    }

    public enum TimeUnit
    {
        Unset = 0,
        Second = 10,
        Minute = 20,
        Hour = 30,
        Day = 40,
        // Other spellings of the same units, used across the parts.
        Unknown = Unset, s = Second, Seconds = Second,
    }


    #endregion

    /// <summary>
    /// Value type with no constructor: default(UnitSystemSpec) has every unit at 0, which is Unset
    /// in each enum, so a fresh instance is never fully defined.
    /// </summary>
    public struct UnitSystemSpec
    {
        public AngleUnit Angle { get; set; }
        public ForceUnit Force { get; set; }
        public LengthUnit Length { get; set; }
        public MassUnit Mass { get; set; }
        public TemperatureAbsoluteUnit TemperatureAbsolute { get; set; }
        public TemperatureChangeUnit TemperatureChange { get; set; }
        public TimeUnit Time { get; set; }


        /// <summary>
        /// Determines whether this instance is fully defined i.e. it has all of the units set (other that unit set = unset)
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is defined; otherwise, <c>false</c>.
        /// </returns>
        public bool IsFullyDefined()
        {
            return Angle != AngleUnit.Unset && Force != ForceUnit.Unset && Length != LengthUnit.Unset
                   && Mass != MassUnit.Unset && TemperatureAbsolute != TemperatureAbsoluteUnit.Unset
                   && TemperatureChange != TemperatureChangeUnit.Unset && Time != TimeUnit.Unset;
        }

        /// <summary>
        /// Determines whether this instance and other instance are non-conflicting.
        /// This method tests whether the instances can be "Merged". NOTE: The two instances are NOT "equal" but "compatible".
        /// When testing for equality use the standard == operator.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        ///   <c>true</c> if the specified other is non-conflicting; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNonConflictingWith(UnitSystemSpec other)
        {
            // A field conflicts only when both sides are set and differ; Unset on either side is
            // compatible with anything, and two Unset fields are compatible.
            bool angle = Angle == other.Angle || Angle == AngleUnit.Unset || other.Angle == AngleUnit.Unset;
            bool force = Force == other.Force || Force == ForceUnit.Unset || other.Force == ForceUnit.Unset;
            bool length = Length == other.Length || Length == LengthUnit.Unset ||
                          other.Length == LengthUnit.Unset;
            bool mass = Mass == other.Mass || Mass == MassUnit.Unset || other.Mass == MassUnit.Unset;
            bool time = Time == other.Time || Time == TimeUnit.Unset || other.Time == TimeUnit.Unset;
            bool temperatureAbsolute = TemperatureAbsolute == other.TemperatureAbsolute ||
                                       TemperatureAbsolute == TemperatureAbsoluteUnit.Unset ||
                                       other.TemperatureAbsolute == TemperatureAbsoluteUnit.Unset;
            bool temperatureChange = TemperatureChange == other.TemperatureChange ||
                                     TemperatureChange == TemperatureChangeUnit.Unset ||
                                     other.TemperatureChange == TemperatureChangeUnit.Unset;

            // All seven fields must agree; for example Meter against Foot for Length fails even if
            // every other field matches.
            return (angle && force && length && mass && temperatureAbsolute && temperatureChange && time);
        }

        /// <summary>
        /// Merges this instance with other instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Only compatible UnitSystemSpecs can be Merged.</exception>
        public UnitSystemSpec MergedWith(UnitSystemSpec other)
        {
            // Checking first makes the merge all-or-nothing; without it, conflicting fields would
            // silently keep this instance's value.
            if (!IsNonConflictingWith(other))
                throw new Exception("Only compatible UnitSystemSpecs can be Merged.");

            return MergedWithAsMuchAsPossible(other);
        }

        /// <summary>
        /// Merges this instance with other instance - making sure not to overwrite already set values in this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public UnitSystemSpec MergedWithAsMuchAsPossible(UnitSystemSpec other)
        {
            // This instance wins wherever it is set; other only fills Unset fields. The result is
            // not symmetric: Meter merged with Foot gives Meter, Foot merged with Meter gives
            // Foot. If both are Unset the field stays Unset.
            return new UnitSystemSpec
                       {
                           Angle = Angle == AngleUnit.Unset ? other.Angle : this.Angle,
                           Force = Force == ForceUnit.Unset ? other.Force : Force,
                           Length = Length == LengthUnit.Unset ? other.Length : Length,
                           Mass = Mass == MassUnit.Unset ? other.Mass : Mass,
                           Time = Time == TimeUnit.Unset ? other.Time : Time,
                           TemperatureAbsolute = TemperatureAbsolute == TemperatureAbsoluteUnit.Unset ? other.TemperatureAbsolute : TemperatureAbsolute,
                           TemperatureChange = TemperatureChange == TemperatureChangeUnit.Unset ? other.TemperatureChange : TemperatureChange
                       };
        }

        #region equality

        public static bool operator ==(UnitSystemSpec left, UnitSystemSpec right)
        {
            // Exact equality: Unset counts as a value, so Unset and Meter for Length are unequal
            // even though they do not conflict.
            return left.Angle == right.Angle &&
                   left.Force == right.Force &&
                   left.Length == right.Length &&
                   left.Mass == right.Mass &&
                   left.TemperatureAbsolute == right.TemperatureAbsolute &&
                   left.TemperatureChange == right.TemperatureChange &&
                   left.Time == right.Time;
        }

        public static bool operator !=(UnitSystemSpec left, UnitSystemSpec right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            // Overflow is expected when seven steps of multiply-by-17 accumulate, so wrapping is
            // allowed rather than throwing in a checked build.
            unchecked
            {
                // Folds the same seven fields that == compares, in a fixed order, so equal
                // instances get equal hash codes. An all-Unset instance hashes to 11 * 17^7 with
                // wrapping.
                int result = 11;
                result = result * 17 + (int)Angle;
                result = result * 17 + (int)Force;
                result = result * 17 + (int)Length;
                result = result * 17 + (int)Mass;
                result = result * 17 + (int)TemperatureAbsolute;
                result = result * 17 + (int)TemperatureChange;
                result = result * 17 + (int)Time;
                return result;
            }
        }

        public override bool Equals(object obj)
        {
            // A boxed UnitSystemSpec is required; null or any other type returns false rather than
            // throwing.
            if (!(obj is UnitSystemSpec)) return false;
            return (UnitSystemSpec)obj == this;
        }
        #endregion

        public override string ToString()
        {
            // Output is the seven enum names in a fixed order (Angle, Force, Length, Mass,
            // TemperatureAbsolute, TemperatureChange, Time) with no spaces, for example
            // "Degree,KiloNewton,Meter,Kilogram,Celcius,Celcius,Second"; a unit with several
            // spellings prints as any one of them. A value outside an enum prints as its number.
            var s = new StringBuilder();
            s.Append(Angle.ToString()).Append(",");
            s.Append(Force.ToString()).Append(",");
            s.Append(Length.ToString()).Append(",");
            s.Append(Mass.ToString()).Append(",");
            s.Append(TemperatureAbsolute.ToString()).Append(",");
            s.Append(TemperatureChange.ToString()).Append(",");
            s.Append(Time.ToString());
            return s.ToString();
        }


    }
}
