/*
 * Builds the rebar size tables for the supported design codes. Each table is a new array of Bar
 * entries holding a name, a diameter and a cross-section area, expressed through the BiaxialUnits
 * length and area bases. Every call returns a fresh array, so changing one leaves the next call's
 * result untouched.
 */
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Sections;
using BiaxialInteraction.Surface;
using MathExtensions;

namespace BiaxialInteraction.DesignCode
{
    /// <summary>
    /// Provides tool functions for available Design Code.
    /// </summary>
    public static class ToolsDesignCode
    {
        #region Rebars
        /// <summary>
        /// These are inch-based sizes: diameters in inches and areas in square inches, converted to
        /// the base units by multiplying with the unit values.
        /// </summary>
        public static Bar[] CreateBarsUS()
        {
            var diameterUnit = BiaxialUnits.Base.Length.Inch;
            var areaUnit = BiaxialUnits.Base.Area.Inch2;

            // The 11 entries run from the smallest to the largest diameter.
            var BS = new Bar[]        //double bars for inch.
			{
				new Bar("#3", 0.375 * diameterUnit, 0.11 * areaUnit),
				new Bar("#4", 0.5  * diameterUnit, 0.2 * areaUnit),
				new Bar("#5", 0.625 * diameterUnit, 0.31 * areaUnit),
				new Bar("#6", 0.75 * diameterUnit, 0.44 * areaUnit),
				new Bar("#7", 0.875 * diameterUnit, 0.6 * areaUnit),
				new Bar("#8", 1 * diameterUnit, 0.79 * areaUnit),
				new Bar("#9", 1.128 * diameterUnit, 1 * areaUnit),
				new Bar("#10", 1.27 * diameterUnit, 1.27 * areaUnit),
				new Bar("#11", 1.41 * diameterUnit, 1.56 * areaUnit),
				new Bar("#14", 1.693 * diameterUnit, 2.25 * areaUnit),
				new Bar("#18", 2.257 * diameterUnit, 4.00 * areaUnit)
			};
            return BS;
        }

        /// <summary>
        /// These are millimeter-based sizes: diameters in mm and areas in mm², e.g. the "20" bar
        /// has a 20 mm diameter and a 314 mm² area.
        /// </summary>
        public static Bar[] CreateBarsEuropean()
        {
            var diameterUnit = BiaxialUnits.Base.Length.Millimeter;
            var areaUnit = BiaxialUnits.Base.Area.Millimeter2;

            // Twelve entries run from 6 to 50 mm in increasing order.
            Bar[] BS = new Bar[]        //double bars for millimeter.
			{
				new Bar("6", 6 * diameterUnit, 28.3 * areaUnit),
				new Bar("8", 8 * diameterUnit, 50.3 * areaUnit),
				new Bar("10", 10 * diameterUnit, 78.5 * areaUnit),
				new Bar("12", 12 * diameterUnit, 113.0 * areaUnit),
				new Bar("14", 14 * diameterUnit, 154.0 * areaUnit),
				new Bar("16", 16 * diameterUnit, 201.0 * areaUnit),
				new Bar("20", 20 * diameterUnit, 314.0 * areaUnit),
				new Bar("25", 25 * diameterUnit, 491.0 * areaUnit),
				new Bar("28", 28 * diameterUnit, 616.0 * areaUnit),
				new Bar("32", 32 * diameterUnit, 804.0 * areaUnit),
				new Bar("40", 40 * diameterUnit, 1257.0 * areaUnit),
				new Bar("50", 50 * diameterUnit, 1963.0 * areaUnit)
			};
            return BS;
        }

        /// <summary>
        /// Holds the same twelve names, diameters and areas as CreateBarsEuropean, returned as a
        /// separate array.
        /// </summary>
        public static Bar[] CreateBarsAustralian()
        {
            var diameterUnit = BiaxialUnits.Base.Length.Millimeter;
            var areaUnit = BiaxialUnits.Base.Area.Millimeter2;

            var BS = new Bar[]        //double bars for millimeter.
			{
				new Bar("6", 6 * diameterUnit, 28.3 * areaUnit),
				new Bar("8", 8 * diameterUnit, 50.3 * areaUnit),
				new Bar("10", 10 * diameterUnit, 78.5 * areaUnit),
				new Bar("12", 12 * diameterUnit, 113.0 * areaUnit),
				new Bar("14", 14 * diameterUnit, 154.0 * areaUnit),
				new Bar("16", 16 * diameterUnit, 201.0 * areaUnit),
				new Bar("20", 20 * diameterUnit, 314.0 * areaUnit),
				new Bar("25", 25 * diameterUnit, 491.0 * areaUnit),
				new Bar("28", 28 * diameterUnit, 616.0 * areaUnit),
				new Bar("32", 32 * diameterUnit, 804.0 * areaUnit),
				new Bar("40", 40 * diameterUnit, 1257.0 * areaUnit),
				new Bar("50", 50 * diameterUnit, 1963.0 * areaUnit)
			};
            return BS;
        }
        #endregion


    }
}
