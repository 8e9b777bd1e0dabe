/*
 * Rebuilds the rebar of a circular section while the optimizer tries bar sizes: ModifyRebars
 * clears the section's rebars and lays BarNumber bars of the chosen size on one circle.
 */
using BiaxialInteraction.Section;

namespace BiaxialInteraction.Calculator
{
    internal class CPMMOptimizerCircular : CPMMOptimizer
    {
        private readonly IBiaxialSectionCircular mSection;

        public CPMMOptimizerCircular(
            CPMMCalculator Calculator,
            IBars Bars,
            IBiaxialSection Section,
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
            // The as cast yields null when the section is not an IBiaxialSectionCircular.
            mSection = Section as IBiaxialSectionCircular;
        }

        protected override void ModifyRebars(int Index)
        {
            IBar Bar = GetBars(Index);

            mSection.Rebars.Clear();
            // The radius reaches the bar centres: diameter 500, cover 40 and a 20 bar give (500 −
            // 80 − 20)/2 = 200.
            ToolsSection.CircularBar(
                mSection.Rebars,
                (mSection.Diameter - 2 * mSection.FreeCover -
                Bar.Diameter) / 2,
                Bar,
                mSection.BarNumber);
        }
    }
}
