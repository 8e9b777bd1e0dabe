/*
 * Provides geometric measures for an angle section from its depth d and a single thickness t,
 * which is also its flange and maximum thickness.
 */
using System.Runtime.CompilerServices;
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    internal class CSectionLGeometricDesignCalculations : CSectionGeometricDesignCalculations
    {
        private readonly ISectionL mSection;
        public CSectionLGeometricDesignCalculations(ISectionL Section) : base(Section)
        {
            this.mSection = Section;
        }

        public override double GetClearDistanceBetweenFlanges()
        {
            // Subtracts t once; with d 100 and t 10 this gives 90, and the centroid distance below
            // gives 95.
            return this.mSection.d - this.mSection.t;
        }
        public override double GetDistanceBetweenFlangeCentroids()
        {
            return this.mSection.d - this.mSection.t / 2;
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
