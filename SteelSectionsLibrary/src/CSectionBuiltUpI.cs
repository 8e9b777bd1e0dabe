using MathExtensions;

namespace SteelSectionsLibrary
{
    /// <summary>
    /// Class with general functions applicable for all built-up I sections
    /// </summary>
    internal class CSectionBuiltUpI : CSectionBuiltUp, ISectionBuiltUpI
    {
        private double md;
        private double mbfTop;
        private double mbfBot;
        private double mtw;
        private double mtfTop;
        private double mtfBot;


        /// <summary>
        /// Arguments are stored as given, with no check that sizes are positive or that the flanges
        /// fit within the depth.
        /// </summary>
        public CSectionBuiltUpI(string Name, double d, double bfTop, double bfBot, double tw, double tfTop, double tfBot)
            : base(Name, EShape.BuiltUpI)
        {
            md = d;
            mbfTop = bfTop;
            mbfBot = bfBot;
            mtw = tw;
            mtfTop = tfTop;
            mtfBot = tfBot;
        }

        public double d
        {
            get { return md; }
        }

        public double bfTop
        {
            get { return mbfTop; }
        }
        public double bfBot
        {
            get { return mbfBot; }
        }

        public double tw
        {
            get { return mtw; }
        }

        public double tfTop
        {
            get { return mtfTop; }
        }

        public double tfBot
        {
            get { return mtfBot; }
        }

    }
}
