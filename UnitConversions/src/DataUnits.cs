/*
 * Maps each EDataType to a conversion factor and a unit label for the active unit system. Three
 * builder methods return arrays whose positions line up with the EDataType ordinals.
 * UpdateDataUnits rebuilds the shared static table whenever Units.Current differs from the value
 * last cached, and it chooses the builder from Units.UnitSystem. Factor and Display call
 * UpdateDataUnits before indexing, so callers need no setup step. DisplayClasp and
 * DisplaySimplified format the label that Display returns.
 */
namespace UnitConversions
{
    public class DataUnits
    {
        /// <summary>
        /// Immutable pair of a multiplier and its label; both fields are set only in the
        /// constructor.
        /// </summary>
        private struct DataUnit
        {
            readonly private double mFactor;
            readonly private string mDisplay;
            public DataUnit(double Factor, string Display)
            {
                mFactor = Factor;
                mDisplay = Display;
            }
            public double Factor
            {
                get
                {
                    return mFactor;
                }
            }
            public string Display
            {
                get
                {
                    return mDisplay;
                }
            }
        }
        /// <summary>
        /// Table indexed by (int)EDataType. It stays null until the first Factor or Display call,
        /// and a unit change replaces it whole rather than editing it.
        /// </summary>
        private static DataUnit[] mDataUnits;
        /// <summary>
        /// The Units.Current value the table was last built for; null forces a build on first use.
        /// </summary>
        private static EUnits? mUnits = null;
        // Imperial
        private static DataUnit[] GetDefaultsImperial()
        {
            // Entry order must match EDataType exactly: 25 entries, with None first. Inserting or
            // dropping a row shifts every later type onto the wrong unit. Each factor is the
            // reciprocal of the unit's constant, so if Length.ft were 0.3048 the LargeLength
            // factor would be about 3.2808. Several types share a unit; for example,
            // DistributedLoad and PointLoad_LargeLength both use kip/ft.
            return new DataUnit[] {
				new DataUnit(1, ""),
				new DataUnit(1 / Length.ft, "ft"),
				new DataUnit(1 / Length.In, "in"),
				new DataUnit(1 / Length.In2, "in^2"),
				new DataUnit(1 / Stress.ksi, "ksi"),
				new DataUnit(1 / (Force.kip / Length.ft3), "kip/ft^3"),
				new DataUnit(1 / (Force.kip / Length.In), "kip/in"),
				new DataUnit(1 / (Force.kip / Length.ft), "kip/ft"),
				new DataUnit(1 / Force.kip, "kip"),
				new DataUnit(1 / (Force.kip / Length.ft), "kip/ft"),
				new DataUnit(1 / (Force.kip / Length.ft2), "kip/ft^2"),
				new DataUnit(1 / Stress.ksi, "ksi"),
				new DataUnit(1 / (Force.lb / Length.ft2), "lb/ft^2"),
				new DataUnit(1 / (Force.kip * Length.ft), "kip*ft"),
				new DataUnit(1 / (Length.In), "in"),
				new DataUnit(1 / (Length.ft2), "ft^2"),
				new DataUnit(1 / (Length.ft3), "ft^3"),
				new DataUnit(1 / (Length.In2), "in^2"),
				new DataUnit(1 / (Length.In3), "in^3"),
				new DataUnit(1 / (Length.In4), "in^4"),
				new DataUnit(1 / (Length.In6), "in^6"),
				new DataUnit(1 / (Force.kip * Length.ft / Length.ft), "kip*ft/ft"),
				new DataUnit(1 / (Force.kip / Length.ft), "kip/ft"),
				new DataUnit(1 / (Force.kip / Length.In), "kip/in"),
				new DataUnit(1 / (Length.In * Length.In / Length.ft), "in^2/ft")
        };
        }



        // SI
        private static DataUnit[] GetDefaultsSI()
        {
            // Same row order as the Imperial table; only the units differ, for example mm for the
            // small lengths and kN*m for Moment.
            return new DataUnit[] {
				new DataUnit(1, ""),
				new DataUnit(1 / Length.m, "m"),
				new DataUnit(1 / Length.mm, "mm"),
				new DataUnit(1 / Length.mm2, "mm^2"),
				new DataUnit(1 / Stress.MPa, "MPa"),
				new DataUnit(1 / (Force.kN / Length.m3), "kN/m^3"),
				new DataUnit(1 / (Force.kN / Length.mm), "kN/mm"),
				new DataUnit(1 / (Force.kN / Length.m), "kN/m"),
				new DataUnit(1 / Force.kN, "kN"),
				new DataUnit(1 / (Force.kN / Length.m), "kN/m"),
				new DataUnit(1 / (Force.kN / Length.m2), "kN/m^2"),
				new DataUnit(1 / Stress.MPa, "MPa"),
				new DataUnit(1 / (Force.kN / Length.m2), "kN/m^2"),
				new DataUnit(1 / (Force.kN * Length.m), "kN*m"),
				new DataUnit(1 / (Length.mm), "mm"),
				new DataUnit(1 / (Length.m2), "m^2"),
				new DataUnit(1 / (Length.m3), "m^3"),
				new DataUnit(1 / (Length.mm2), "mm^2"),
				new DataUnit(1 / (Length.mm3), "mm^3"),
				new DataUnit(1 / (Length.mm4), "mm^4"),
				new DataUnit(1 / (Length.mm6), "mm^6"),
				new DataUnit(1 / (Force.kN * Length.m / Length.m), "kN*m/m"),
				new DataUnit(1 / (Force.kN / Length.m), "kN/m"),
				new DataUnit(1 / (Force.kN / Length.mm), "kN/mm"),
				new DataUnit(1 / (Length.mm2 / Length.m), "mm^2/m")
        };
        }

        // Metric
        private static DataUnit[] GetDefaultsMetric()
        {
            // Same row order again, with ton and kg as the force units and cm for the small
            // lengths.
            return new DataUnit[] {
				new DataUnit(1, ""),
				new DataUnit(1 / Length.m, "m"),
				new DataUnit(1 / Length.cm, "cm"),
				new DataUnit(1 / Length.cm2, "cm^2"),
				new DataUnit(1 / (Force.kg / Length.cm2), "kg/cm^2"),
				new DataUnit(1 / (Force.kg / Length.m3), "kg/m^3"),
				new DataUnit(1 / (Force.ton / Length.cm), "ton/cm"),
				new DataUnit(1 / (Force.ton / Length.m), "ton/m"),
				new DataUnit(1 / Force.ton, "ton"),
				new DataUnit(1 / (Force.ton / Length.m), "ton/m"),
				new DataUnit(1 / (Force.ton / Length.m2), "ton/m^2"),
				new DataUnit(1 / (Force.kg / Length.cm2), "kg/cm^2"),
				new DataUnit(1 / (Force.ton / Length.m2), "ton/m2"),
				new DataUnit(1 / (Force.ton * Length.m), "ton*m"),
				new DataUnit(1 / (Length.cm), "cm"),
				new DataUnit(1 / (Length.m2), "m^2"),
				new DataUnit(1 / (Length.m3), "m^3"),
				new DataUnit(1 / (Length.cm2), "cm^2"),
				new DataUnit(1 / (Length.cm3), "cm^3"),
				new DataUnit(1 / (Length.cm4), "cm^4"),
				new DataUnit(1 / (Length.cm6), "cm^6"),
				new DataUnit(1 / (Force.ton * Length.m / Length.m), "ton*m/m"),
				new DataUnit(1 / (Force.ton / Length.m), "ton/m"),
				new DataUnit(1 / (Force.ton / Length.cm), "ton/cm"),
				new DataUnit(1 / (Length.cm2 / Length.m), "cm^2/m")
         };
        }

        private static void UpdateDataUnits()
        {
            // The rebuild is keyed on Units.Current rather than on UnitSystem, so switching to
            // another selection within the same system still rebuilds the table.
            if (mUnits.HasValue && Units.Current == mUnits.Value)
                return;
            // This is stored before the switch, so a system outside the three cases also counts as
            // cached, and the table stays null until Current changes.
            mUnits = Units.Current;
            switch (Units.UnitSystem)
            {
                case EUnitSystem.Imperial:
                    mDataUnits = GetDefaultsImperial();
                    break;
                case EUnitSystem.SI:
                    mDataUnits = GetDefaultsSI();
                    break;
                case EUnitSystem.Metric:
                    mDataUnits = GetDefaultsMetric();
                    break;
                default:
                    mDataUnits = null;
                    break;
            }
        }
        /// <summary>
        /// Looks up by enum ordinal; for example, MaterialStrength (4) reads the fifth row, which
        /// is ksi in the Imperial table.
        /// </summary>
        public static double Factor(EDataType DataType)
        {
            UpdateDataUnits();
            return mDataUnits[(int)DataType].Factor;
        }

        public static string Display(EDataType DataType)
        {
            UpdateDataUnits();
            return mDataUnits[(int)DataType].Display;
        }
        /// <summary>
        /// None returns an empty string rather than "[]". Other types wrap the label, so PointLoad
        /// under SI gives "[kN]".
        /// </summary>
        public static string DisplayClasp(EDataType DataType)
        {
            if (DataType == EDataType.None)
                return "";
            return "[" + Display(DataType) + "]";
        }
        /// <summary>
        /// Replaces only the exact labels "ft" and "in" with foot and inch marks, so under Imperial
        /// LargeLength becomes ' and SmallLength becomes ". Compound labels such as "in^2", and
        /// every SI or Metric label, pass through unchanged.
        /// </summary>
        public static string DisplaySimplified(EDataType DataType)
        {
            string s = Display(DataType);
            switch (s)
            {
                case "ft":
                    return "'";
                case "in":
                    return "\"";
                default:
                    return s;
            }
        }

    }
}
