/*
 * Supplies geometric measures for a section described by one overall dimension D and a single
 * thickness t, which serves as both flange thickness and maximum thickness.
 */
using System.Runtime.CompilerServices;
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    internal class CSectionCHGeometricDesignCalculations : CSectionGeometricDesignCalculations
    {
        private readonly ISectionCH mSection;
        public CSectionCHGeometricDesignCalculations(ISectionCH Section) : base(Section)
        {
            this.mSection = Section;
        }

        public override double GetClearDistanceBetweenFlanges()
        {
            // With D 100 and t 5 this gives 90, while the centroid distance below, removing t only
            // once, gives 95.
            return this.mSection.D - 2 * this.mSection.t;
        }
        public override double GetDistanceBetweenFlangeCentroids()
        {
            return this.mSection.D - this.mSection.t;
        }
        public override double GetAverageFlangeThickness()
        {
            return this.mSection.t;
        }
        public override double GetMaxSectionThickness()
        {
            return this.mSection.t;
        }

    }
}
