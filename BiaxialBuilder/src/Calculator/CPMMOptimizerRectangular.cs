/*
 * Rebuilds the rebar of a rectangular section while the optimizer tries bar sizes: ModifyRebars
 * clears the section's rebars and places a symmetric layout of the chosen bar, using the section's
 * height, width, free cover and the NH and NW bar counts.
 */
namespace BiaxialInteraction.Calculator
{
    internal class CPMMOptimizerRectangular : CPMMOptimizer
    {
        /// <summary>
        /// The as cast yields null when the section is not an IBiaxialSectionRectangular.
        /// </summary>
        private readonly Section.IBiaxialSectionRectangular mSection;

        public CPMMOptimizerRectangular(
            CPMMCalculator Calculator,
            Section.IBars Bars,
            Section.IBiaxialSection Section,
            Materials.IConcreteMaterial ConcreteMaterial,
            Materials.ISteelMaterial SteelMaterial,
            DesignCode.IDesignCode DesignCode)
            : base(
                Calculator,
                Bars,
                Section,
                ConcreteMaterial,
                SteelMaterial,
                DesignCode)
        {
            mSection = Section as Section.IBiaxialSectionRectangular;
        }

        protected override void ModifyRebars(int Index)
        {
            Section.IBar Bar = GetBars(Index);

            mSection.Rebars.Clear();

            // The layout's corner is at the origin, as in CSectionBuilder.CreateRectangular.
            const double X = 0;
            const double Y = 0;

            // Height comes before Width, and NH before NW in the same order; the layout uses
            // FreeCover as cover and Bar for bar size.
            Section.ToolsSection.SymmetricalBarRectangular(
                mSection.Rebars,
                X,
                Y,
                mSection.Height,
                mSection.Width,
                mSection.FreeCover,
                Bar,
                mSection.NH,
                mSection.NW);
        }
    }
}
