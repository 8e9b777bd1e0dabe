using System;
using System.Runtime.CompilerServices;
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    /// <summary>
    /// Box section geometry: overall height H, width B, flange thickness tf, web thickness tw.
    /// </summary>
    internal class CSectionBoxGeometricDesignCalculations : CSectionGeometricDesignCalculations
    {
        private readonly ISectionBox mSection;
        public CSectionBoxGeometricDesignCalculations(ISectionBox Section) : base(Section)
        {
            this.mSection = Section;
        }

        public override double GetClearDistanceBetweenFlanges()
        {
            // Subtracts two flange thicknesses. A negative result is possible when H < 2*tf.
            return this.mSection.H - 2 * this.mSection.tf;
        }
        public override double GetClearDistanceBetweenWebs()
        {
            // Subtracts two web thicknesses, in the same form as the flange clearance.
            return this.mSection.B - 2 * this.mSection.tw;
        }
        public override double GetDistanceBetweenFlangeCentroids()
        {
            // Each centroid lies tf/2 inside the outer face.
            return this.mSection.H - this.mSection.tf;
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
