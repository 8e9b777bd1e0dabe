using System;
using System.Runtime.CompilerServices;
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    internal class CSectionIWithCoverPlatesGeometricCalculations : CSectionGeometricDesignCalculations
    {
        private readonly ISectionIWithCoverPlates mSection;
        /// <summary>
        /// Returns the area-weighted centroid of a flange plus one plate, measured from the flange
        /// face opposite the plate; tf 10 and bf 200 with a 10 by 200 plate give (5*2000 + 15*2000)
        /// / 4000 = 10.
        /// </summary>
        private double GetFlangeCentriod(double PlateThickness, double PlateWidth)
        {
            double Uwi = mSection.tf * mSection.bf;
            double Uwc = PlateThickness * PlateWidth;
            return (mSection.tf / 2 * Uwi + (mSection.tf + PlateThickness / 2) * Uwc) / (Uwi + Uwc);
        }

        public CSectionIWithCoverPlatesGeometricCalculations(ISectionIWithCoverPlates Section) : base(Section)
        {
            this.mSection = Section;
        }

        public override double GetClearDistanceBetweenFlanges()
        {
            return this.mSection.d - 2 * this.mSection.tf;
        }
        public override double GetDistanceBetweenFlangeCentroids()
        {
            // Each flange centroid is computed from its own cover plate dimensions.
            double Utbc = GetFlangeCentriod(this.mSection.t1, this.mSection.b1);
            double Utbb = GetFlangeCentriod(this.mSection.t2, this.mSection.b2);
            // The clear web height d - 2*tf, plus each combined centroid's offset from its inner
            // flange face, gives the centroid-to-centroid distance.
            return this.mSection.d - 2 * this.mSection.tf + Utbc + Utbb;
        }
        public override double GetAverageFlangeThickness()
        {
            return this.mSection.tf;
        }
        public override double GetMaxSectionThickness()
        {
            return Math.Max(Math.Max(this.mSection.t1, this.mSection.t2), Math.Max(this.mSection.tf, this.mSection.tw));
        }

    }
}
