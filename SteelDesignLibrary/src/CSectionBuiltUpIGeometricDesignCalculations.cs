using System;
using System.Runtime.CompilerServices;
using SteelSectionsLibrary;
namespace SteelDesignLibrary
{
    internal class CSectionBuiltUpIGeometricDesignCalculations : CSectionGeometricDesignCalculations
    {
        private readonly ISectionBuiltUpI mSection;
        public CSectionBuiltUpIGeometricDesignCalculations(ISectionBuiltUpI Section) : base(Section)
        {
            this.mSection = Section;
        }

        public override double GetClearDistanceBetweenFlanges()
        {
            return this.mSection.d - this.mSection.tfTop - this.mSection.tfBot;
        }
        public override double GetDistanceBetweenFlangeCentroids()
        {
            return this.mSection.d - (this.mSection.tfTop + this.mSection.tfBot) / 2;
        }
        public override double GetAverageFlangeThickness()
        {
            // Weights each flange thickness by its width; for example bfTop 200, tfTop 10, bfBot
            // 300 and tfBot 20 give (2000 + 6000) / 500 = 16.
            return (this.mSection.bfTop * this.mSection.tfTop + this.mSection.bfBot * this.mSection.tfBot) / (this.mSection.bfTop + this.mSection.bfBot);
        }
        public override double GetMaxSectionThickness()
        {
            return Math.Max(this.mSection.tfTop, Math.Max(this.mSection.tfBot, this.mSection.tw));
        }

    }
}
