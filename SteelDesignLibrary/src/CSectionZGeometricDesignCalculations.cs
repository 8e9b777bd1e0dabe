/*
 * Supplies geometric measures for a Z section from its depth d, flange thickness tf and web
 * thickness tw.
 */
using System;
using System.Runtime.CompilerServices;
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    internal class CSectionZGeometricDesignCalculations : CSectionGeometricDesignCalculations
    {
        private readonly ISectionZ mSection;
        public CSectionZGeometricDesignCalculations(ISectionZ Section) : base(Section)
        {
            this.mSection = Section;
        }

        public override double GetClearDistanceBetweenFlanges()
        {
            // Removes a flange thickness at each end, while the centroid distance below removes
            // only one; d 200 and tf 10 give 180 and 190.
            return this.mSection.d - 2 * this.mSection.tf;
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
