using System;
using System.Runtime.CompilerServices;
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    internal class CSectionIWithChannelCapGeometricDesignCalculations : CSectionGeometricDesignCalculations
    {
        private readonly ISectionIWithChannelCap mSection;
        public CSectionIWithChannelCapGeometricDesignCalculations(ISectionIWithChannelCap Section) : base(Section)
        {
            this.mSection = Section;
        }

        public override double GetClearDistanceBetweenFlanges()
        {
            return this.mSection.Wd - 2 * this.mSection.Wtf;
        }
        public override double GetDistanceBetweenFlangeCentroids()
        {
            // Utc (Ctw*Cd) and Uti (Wtf*Wbf) weight the cap and the top flange, whose centres lie
            // at Ctw/2 and at Ctw + Wtf/2 from the cap's outer face.
            double Utc = this.mSection.Ctw * this.mSection.Cd;
            double Uti = this.mSection.Wtf * this.mSection.Wbf;
            double Uxbc = (Utc * this.mSection.Ctw / 2 + Uti * (this.mSection.Ctw + this.mSection.Wtf / 2)) / (Utc + Uti);
            // The total height Wd + Ctw, less the combined top centroid Uxbc and half the bottom
            // flange, leaves the distance between the combined top centroid and the bottom flange
            // centre.
            return this.mSection.Wd + this.mSection.Ctw - Uxbc - this.mSection.Wtf / 2;
        }
        public override double GetAverageFlangeThickness()
        {
            return this.mSection.Wtf;
        }
        public override double GetMaxSectionThickness()
        {
            return Math.Max(this.mSection.Wtf, this.mSection.Wtw);
        }

    }
}
