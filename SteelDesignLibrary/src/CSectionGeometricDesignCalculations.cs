/*
 * Base geometric helper for sections: it ignores the section it is given and every getter returns
 * zero, so members whose shape has no overriding helper see zero clear distances, thicknesses and
 * web or flange counts. Shape-specific subclasses override the getters they can compute.
 */
using SteelSectionsLibrary;


namespace SteelDesignLibrary
{
    internal class CSectionGeometricDesignCalculations
    {

        /// <summary>
        /// The section argument is accepted only so subclasses can pass it through base.
        /// </summary>
        public CSectionGeometricDesignCalculations(ISection Section)
        {
        }


        public virtual double GetClearDistanceBetweenFlanges()
        {

            return 0.0;
        }


        public virtual double GetClearDistanceBetweenWebs()
        {

            return 0.0;
        }


        public virtual double GetDistanceBetweenFlangeCentroids()
        {

            return 0.0;
        }


        public virtual double GetAverageFlangeThickness()
        {

            return 0.0;
        }


        public virtual double GetMaxSectionThickness()
        {

            return 0.0;
        }


        public virtual int GetNumberOfWebs()
        {

            return 0;
        }


        public virtual int GetNumberOfFlanges()
        {

            return 0;
        }


        public virtual double GetMaxWebThickness()
        {

            return 0;
        }


        public virtual double GetMinFlangeThickness()
        {

            return 0;
        }
    }
    /// <summary>
    /// Keeps the typed section but overrides no getter, so each still returns the base zero.
    /// </summary>
    internal class CSectionIWeldedWithCoverPlatesGeometricCalculations : CSectionGeometricDesignCalculations
{
    
    private readonly ISectionIWeldedWithCoverPlates mSection;
    
    public CSectionIWeldedWithCoverPlatesGeometricCalculations(ISectionIWeldedWithCoverPlates Section): base(Section)
    {

        mSection = Section;
    }
}
}
