using MathExtensions;

namespace SteelSectionsLibrary
{
    /// <summary>
    /// Class with general functions applicable for all circular hollow sections
    /// </summary>
    internal class CSectionCH : CSection, ISectionCH
    {
        /// <summary>
        /// A circular hollow section needs only its outside diameter D and wall thickness t.
        /// </summary>
        private double mD;
        private double mt;
        
        /// <summary>
        /// No check that t is less than half of D; values are stored as given.
        /// </summary>
        public CSectionCH(string Name, double D, double t)
            : base(Name, EShape.CircularHollow)
        {
            mD = D;
            mt = t;
        }

        public double D
        {
            get { return mD; }
        }

        public double t
        {
            get { return mt; }
        }
    }
}
