/*
 * Supplies geometric measures for a T section from its depth d, flange thickness tf and web
 * thickness tw.
 */
using System;
using System.Runtime.CompilerServices;
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    internal class CSectionTGeometricDesignCalculations : CSectionGeometricDesignCalculations
    {
        private readonly ISectionT mSection;
        public CSectionTGeometricDesignCalculations(ISectionT Section) : base(Section)
        {
            this.mSection = Section;
        }

        public override double GetClearDistanceBetweenFlanges()
        {
            // Returns d with no flange removed, while the centroid distance below removes half the
            // flange; d 150 and tf 12 give 150 and 144.
            return this.mSection.d;
        }
        public override double GetDistanceBetweenFlangeCentroids()
        {
            return this.mSection.d - this.mSection.tf / 2;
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
