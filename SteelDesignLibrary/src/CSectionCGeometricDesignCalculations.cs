/*
 * Gives channel-section measures to the shared geometric base, reading the section's depth d,
 * flange thickness tf, web thickness tw and its k value.
 */
using System;
using System.Runtime.CompilerServices;
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    internal class CSectionCGeometricDesignCalculations : CSectionGeometricDesignCalculations
    {
        private readonly ISectionC mSection;
        public CSectionCGeometricDesignCalculations(ISectionC Section) : base(Section)
        {
            this.mSection = Section;
        }

        public override double GetClearDistanceBetweenFlanges()
        {
            // Removes k at both ends rather than tf, so with d 300, k 25 and tf 15 this gives 250
            // while the centroid distance below gives 285.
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
