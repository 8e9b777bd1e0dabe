using MathExtensions;

namespace SteelSectionsLibrary
{
    /// <summary>
    /// Class with general functions applicable for all built-up sections with rectangular hollow section properties
    /// </summary>
    internal class CSectionBuiltUpBox : CSectionBuiltUp, ISectionBuiltUpBox
    {
        private double mH;
        private double mB;
        private double mtfTop;
        private double mtfBot;
        private double mtw;

        /// <summary>
        /// Compares the slenderness (B-3tf)/tf of the top and bottom flanges
        /// </summary>
        /// <returns>true if the top flange is more slender than the bottom flange</returns>
        private bool TopFlangeSlendererThanBottomFlange()
        {
            // Example: B=300, tfTop=10 gives 27, tfBot=20 gives 12, so true. A zero thickness
            // divides by zero and yields infinity or NaN.
            return ((mB - 3 * mtfTop) / mtfTop > (mB - 3 * mtfBot) / mtfBot);
        }

        /// <summary>
        /// Top and bottom flanges may differ in thickness, but share the one width B.
        /// </summary>
        public CSectionBuiltUpBox(string Name, double H, double B, double tfTop, double tfBot, double tw)
            : base(Name, EShape.BuiltUpBox)
        {
            // No checks here, so equal thicknesses make the slenderness comparison return false
            // rather than picking a flange.
            mH = H;
            mB = B;
            mtfTop = tfTop;
            mtfBot = tfBot;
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

        public double tfTop
        {
            get { return mtfTop; }
        }
        /// <summary>
        /// Used with tfTop by the slenderness comparison; both must be positive for a finite ratio.
        /// </summary>
        public double tfBot
        {
            get { return mtfBot; }
        }

        public double tw
        {
            get { return mtw; }
        }
    }
}
