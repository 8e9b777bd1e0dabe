/*
 * Supplies geometric measures for the I2C section from its depth d, flange thickness tf and web
 * thickness tw.
 */
using System;
using System.Runtime.CompilerServices;
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    internal class CSectionI2CGeometricDesignCalculations : CSectionGeometricDesignCalculations
    {
        private readonly ISectionI2C mSection;
        public CSectionI2CGeometricDesignCalculations(ISectionI2C Section) : base(Section)
        {
            this.mSection = Section;
        }

        public override double GetClearDistanceBetweenFlanges()
        {
            // Removes a flange thickness at each end; centroids sit half a flange in from each
            // face, so only one tf is removed below, and d 300 with tf 15 gives 270 and 285.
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
