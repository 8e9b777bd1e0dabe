/*
 * Stores the two values d and b for a section tagged RectangularBar. The area, inertia and modulus
 * values come only from the inherited CSection setters.
 */
namespace SteelSectionsLibrary
{
    internal class CSectionRectangularBar : CSection, ISectionRectangularBar
    {
        readonly double md;
        readonly double mb;
        public CSectionRectangularBar(string Name
            , double d, double b)
            : base(Name, EShape.RectangularBar)
        {
            md = d;
            mb = b;
        }

        #region ISectionRectangularBar Members

        public double d => md;

        public double b => mb;

        #endregion

    }//CSectionRectangularBar
}
