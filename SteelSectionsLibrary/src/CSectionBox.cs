/*
 * Holds the height, width and flange and web thicknesses of a rectangular hollow section as fixed
 * values, and hands the name and the Box shape tag to the CSection base.
 */
using MathExtensions;

namespace SteelSectionsLibrary
{
    /// <summary>
    /// Class with general functions applicable for all sections with rectangular hollow section properties
    /// </summary>
    internal class CSectionBox : CSection, ISectionBox
    {
        private double mH;
        private double mB;
        private double mtf;
        private double mtw;

        /// <summary>
        /// Stores each argument unchanged, so zero or negative sizes are not rejected here.
        /// </summary>
        public CSectionBox(string Name, double H, double B, double tf, double tw)
            : base(Name, EShape.Box)
        {
            mH = H;
            mB = B;
            mtf = tf;
            mtw = tw;
        }

        public double H
        {
            get { return mH; }
        }

        public double B
        {
            get { return mB; }
        }

        public double tf
        {
            get { return mtf; }
        }

        public double tw
        {
            get { return mtw; }
        }

    }
}
