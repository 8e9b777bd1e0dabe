
/*
 * Stores a circular bar section's name and diameter-like value d, tags it EShape.CircularBar and
 * exposes d read-only.
 */
namespace SteelSectionsLibrary
{
    class CSectionCircularBar : CSection, ISectionCircularBar
    {
        double md;

        public CSectionCircularBar(string Name, double d) : base(Name, EShape.CircularBar)
        {
            md = d;
        }

        #region ISectionCircularBar Members

        public double d
        {
            get { return md; }
        }
        #endregion
    }
}
