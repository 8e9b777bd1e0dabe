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
        /// US bar sizes: the number is the diameter in eighths of an inch, for example #8 is 1 in;
        /// areas are nominal.
        /// </summary>
        public static Bar[] CreateBarsUS()
        {
            var bShort = BiaxialUnits.Base.Length.Inch;
            var aShort = BiaxialUnits.Base.Area.Inch2;

            var BS = new Bar[]        //double bars for inch.
			{
				new Bar("#3", 0.375 * bShort, 0.11 * aShort),
				new Bar("#4", 0.5  * bShort, 0.2 * aShort),
				new Bar("#5", 0.625 * bShort, 0.31 * aShort),
				new Bar("#6", 0.75 * bShort, 0.44 * aShort),
				new Bar("#7", 0.875 * bShort, 0.6 * aShort),
				new Bar("#8", 1 * bShort, 0.79 * aShort),
				new Bar("#9", 1.128 * bShort, 1 * aShort),
				new Bar("#10", 1.27 * bShort, 1.27 * aShort),
				new Bar("#11", 1.41 * bShort, 1.56 * aShort),
				new Bar("#14", 1.693 * bShort, 2.25 * aShort),
				new Bar("#18", 2.257 * bShort, 4.00 * aShort)
			};
            return BS;
        }

        /// <summary>
        /// Metric bars named by diameter in mm; the areas are rounded values of pi*d²/4, for
        /// example 16 mm gives 201 mm².
        /// </summary>
        public static Bar[] CreateBarsEuropean()
        {
            var bShort = BiaxialUnits.Base.Length.Millimeter;
            var aShort = BiaxialUnits.Base.Area.Millimeter2;

            Bar[] BS = new Bar[]        //double bars for millimeter.
			{
				new Bar("6", 6 * bShort, 28.3 * aShort),
				new Bar("8", 8 * bShort, 50.3 * aShort),
				new Bar("10", 10 * bShort, 78.5 * aShort),
				new Bar("12", 12 * bShort, 113.0 * aShort),
				new Bar("14", 14 * bShort, 154.0 * aShort),
				new Bar("16", 16 * bShort, 201.0 * aShort),
				new Bar("20", 20 * bShort, 314.0 * aShort),
				new Bar("25", 25 * bShort, 491.0 * aShort),
				new Bar("28", 28 * bShort, 616.0 * aShort),
				new Bar("32", 32 * bShort, 804.0 * aShort),
				new Bar("40", 40 * bShort, 1257.0 * aShort),
				new Bar("50", 50 * bShort, 1963.0 * aShort)
			};
            return BS;
        }

        /// <summary>
        /// Same list as CreateBarsEuropean; edit both together if the bar sizes change.
        /// </summary>
        public static Bar[] CreateBarsAustralian()
        {
            var bShort = BiaxialUnits.Base.Length.Millimeter;
            var aShort = BiaxialUnits.Base.Area.Millimeter2;

            var BS = new Bar[]        //double bars for millimeter.
			{
				new Bar("6", 6 * bShort, 28.3 * aShort),
				new Bar("8", 8 * bShort, 50.3 * aShort),
				new Bar("10", 10 * bShort, 78.5 * aShort),
				new Bar("12", 12 * bShort, 113.0 * aShort),
				new Bar("14", 14 * bShort, 154.0 * aShort),
				new Bar("16", 16 * bShort, 201.0 * aShort),
				new Bar("20", 20 * bShort, 314.0 * aShort),
				new Bar("25", 25 * bShort, 491.0 * aShort),
				new Bar("28", 28 * bShort, 616.0 * aShort),
				new Bar("32", 32 * bShort, 804.0 * aShort),
				new Bar("40", 40 * bShort, 1257.0 * aShort),
				new Bar("50", 50 * bShort, 1963.0 * aShort)
			};
            return BS;
        }
        #endregion


    }
}
