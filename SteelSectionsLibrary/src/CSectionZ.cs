/*
 * Holds the four values d, bf, tw and tf for a section tagged EShape.Z, read-only after
 * construction. The inherited CSection properties stay at zero until something assigns them
 * through the setters.
 */
namespace SteelSectionsLibrary
{
    internal class CSectionZ : CSection, ISectionZ
    {
        readonly double md;
        readonly double mbf;
        readonly double mtw;
        readonly double mtf;

        public CSectionZ(string Name,
                         double d, double bf, double tw, double tf)
            : base(Name, EShape.Z)
        {
            md = d;
            mbf = bf;
            mtw = tw;
            mtf = tf;
        }


        #region ISectionZ Members

        public double d => md;

        public double bf => mbf;

        public double tw => mtw;

        public double tf => mtf;

        #endregion

    }//CSectionZ
}
