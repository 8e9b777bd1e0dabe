using System;
using System.Runtime.CompilerServices;
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    internal class CSectionIGeometricDesignCalculations : CSectionGeometricDesignCalculations
    {
        private readonly ISectionI mSection;
        public CSectionIGeometricDesignCalculations(ISectionI Section) : base(Section)
        {
            this.mSection = Section;
        }

        public override double GetClearDistanceBetweenFlanges()
        {
            // Uses k at each end for the clear distance, while the centroid distance below uses
            // tf; d 300, k 25 and tf 15 give 250 and 285.
            return this.mSection.d - 2 * this.mSection.k;
        }
        public override double GetDistanceBetweenFlangeCentroids()
        {
            return this.mSection.d - this.mSection.tf;
        }
        public override double GetAverageFlangeThickness()
        {
            return this.mSection.tf;
        }
        public override double GetMaxSectionThickness()
        {
            return Math.Max(this.mSection.tf, this.mSection.tw);
        }

    }
}
