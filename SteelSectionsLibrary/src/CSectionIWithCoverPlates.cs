/*
 * Stores eight dimensions for a section tagged IWithCoverPlates and returns them unchanged; the
 * object cannot be changed after construction. The inherited built-up properties and CSection
 * values start at zero until other code sets them.
 */
namespace SteelSectionsLibrary
{
    internal class CSectionIWithCoverPlates : CSectionBuiltUp, ISectionIWithCoverPlates
    {
        readonly double md;
        readonly double mbf;
        readonly double mtw;
        readonly double mtf;
        readonly double mb1;
        readonly double mt1;
        readonly double mb2;
        readonly double mt2;

        /// <summary>
        /// The values are stored as given with no range check, so zero or negative dimensions are
        /// accepted.
        /// </summary>
        public CSectionIWithCoverPlates(string Name,
                                        double d, double bf, double tw, double tf,
                                        double b1, double t1, double b2, double t2)
            : base(Name,
                   EShape.IWithCoverPlates)
        {
            md = d;
            mbf = bf;
            mtw = tw;
            mtf = tf;
            mb1 = b1;
            mt1 = t1;
            mb2 = b2;
            mt2 = t2;
        }

        #region ISectionIWithCoverPlates Members

        public double d => md;

        public double bf => mbf;

        public double tw => mtw;

        public double tf => mtf;

        public double b1 => mb1;

        public double t1 => mt1;

        public double b2 => mb2;

        public double t2 => mt2;

        #endregion

    }//CSectionIWithCoverPlates
}
