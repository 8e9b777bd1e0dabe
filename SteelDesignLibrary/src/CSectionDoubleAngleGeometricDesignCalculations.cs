/*
 * Provides geometric measures for a double-angle section from its depth d and one thickness t,
 * which serves as both flange thickness and maximum thickness.
 */
using System.Runtime.CompilerServices;
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    internal class CSectionDoubleAngleGeometricDesignCalculations : CSectionGeometricDesignCalculations
    {
        private readonly ISectionDoubleAngle mSection;
        public CSectionDoubleAngleGeometricDesignCalculations(ISectionDoubleAngle Section) : base(Section)
        {
            this.mSection = Section;
        }

        public override double GetClearDistanceBetweenFlanges()
        {
            // Subtracts t once, not twice; with d 100 and t 10 this gives 90, and the centroid
            // distance below, removing half of t, gives 95.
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
