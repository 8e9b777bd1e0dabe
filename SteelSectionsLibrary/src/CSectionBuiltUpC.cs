/*
 * Holds the depth, flange width and web and flange thicknesses of a built-up channel, and passes
 * the name and the BuiltUpC shape tag to the CSectionBuiltUp base; nothing is computed from these
 * values.
 */
using MathExtensions;

namespace SteelSectionsLibrary
{
    /// <summary>
    /// Class with general functions applicable for all built-up C sections
    /// </summary>
    internal class CSectionBuiltUpC : CSectionBuiltUp, ISectionBuiltUpC
    {
        private double md;
        private double mbf;
        private double mtw;
        private double mtf;

        /// <summary>
        /// The parameter order is d, bf, tw, tf, so the web thickness comes before the flange
        /// thickness.
        /// </summary>
        public CSectionBuiltUpC(string Name, double d, double bf, double tw, double tf)
            : base(Name, EShape.BuiltUpC)
        {
            md = d;
            mbf = bf;
            mtw = tw;
            mtf = tf;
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
    }
}
