/*
 * Holds the rolled channel dimensions, including k and k1, as fixed values exposed through
 * read-only properties, and passes the name and the Channel shape tag to the CSection base.
 */
using MathExtensions;

namespace SteelSectionsLibrary
{
    /// <summary>
    /// Class with general functions applicable for all C sections
    /// k - radius of web and flange connection
    /// </summary>
    internal class CSectionC : CSection, ISectionC
    {
        private double md;
        private double mbf;
        private double mtw;
        private double mtf;
        private double mk;
        private double mk1;

        /// <summary>
        /// Every argument, including k and k1, is kept unchanged; no dimension is validated or
        /// derived here.
        /// </summary>
        public CSectionC(string Name, double d, double bf, double tw, double tf, double k, double k1)
            : base(Name, EShape.Channel)
        {
            md = d;
            mbf = bf;
            mtw = tw;
            mtf = tf;
            mk = k;
            mk1 = k1;
        }

        public double d
        {
            get { return md; }
        }

        public double bf
        {
            get { return mbf; }
        }

        public double tw
        {
            get { return mtw; }
        }

        public double tf
        {
            get { return mtf; }
        }

        public double k
        {
            get { return mk; }
        }
        public double k1
        {
            get { return mk1; }
        }

    }
}
