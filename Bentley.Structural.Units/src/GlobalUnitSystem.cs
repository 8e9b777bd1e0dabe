/*
 * Keeps one process-wide UnitSystem under a named owner. Set checks the owner, stores the system,
 * then copies each of its quantity objects into static properties. Passing a null system clears
 * them all and releases ownership.
 */
using System;
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.Units
{
    public class GlobalUnitSystem
    {
        static UnitSystem s_global;
        /// <summary>
        /// Null means no owner holds the system, so any caller may claim it.
        /// </summary>
        static string s_globalOwner;

        public static UnitSystem UnitSystem { get { return s_global; } }

        public static string Owner { get { return s_globalOwner; } }

        public static Angle Angle { get; private set; }

        public static Force Force { get; private set; }

        public static Length Length { get; private set; }

        public static Mass Mass { get; private set; }

        public static TemperatureAbsolute TemperatureAbsolute { get; private set; }

        public static TemperatureChange TemperatureChange { get; private set; }

        public static Time Time { get; private set; }

        public static Area Area { get; private set; }

        public static Moment Moment { get; private set; }

        public static Stress Stress { get; private set; }

        public static Volume Volume { get; private set; }


        public static void Set(UnitSystem unitSystem, string owner)
        {
            if (owner == null)
            {
                throw new ArgumentNullException("Owner must be non-null");
            }
            // Only the current owner may replace the system. Example: after Set(x, "A"), Set(y,
            // "B") throws, while Set(y, "A") succeeds.
            if ((s_globalOwner != null) && (s_globalOwner != owner))
            {
                throw new InvalidOperationException(String.Format("\"{0}\" trying to take control from Global Owner \"{1}\"", owner, s_globalOwner));
            }

            s_globalOwner = owner;
            s_global = unitSystem;

            // Each cached property is a snapshot of the system's object at this call, and each
            // becomes null for a null system.
            Angle = s_global == null ? null : s_global.Angle;
            Area = s_global == null ? null : s_global.Area;
            Force = s_global == null ? null : s_global.Force;
            Length = s_global == null ? null : s_global.Length;
            Mass = s_global == null ? null : s_global.Mass;
            Moment = s_global == null ? null : s_global.Moment;
            Stress = s_global == null ? null : s_global.Stress;
            TemperatureAbsolute = s_global == null ? null : s_global.TemperatureAbsolute;
            TemperatureChange = s_global == null ? null : s_global.TemperatureChange;
            Time = s_global == null ? null : s_global.Time;
            Volume = s_global == null ? null : s_global.Volume;

            // Clearing the system also frees the owner slot, so a different owner can call Set
            // next.
            if (s_global == null)
            {
                s_globalOwner = null;
            }
        }

        /// <summary>
        /// The new UnitSystem is never null, so this overload always claims or keeps ownership and
        /// cannot release it.
        /// </summary>
        public static void Set(UnitSystemSpec unitSystem, string owner)
        {
            Set(new UnitSystem(unitSystem), owner);
        }
    }

    /// <summary>
    /// Global has no members of its own, so Global.Length and GlobalUnitSystem.Length read the same
    /// static state.
    /// </summary>
    public class Global : GlobalUnitSystem
    { }
}
