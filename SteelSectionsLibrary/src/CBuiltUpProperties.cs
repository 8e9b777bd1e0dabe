/*
 * A mutable holder for the three values Ri, Rib and H behind ISectionBuiltUpProperties; it does no
 * computation and puts no limits on them.
 */
namespace SteelSectionsLibrary
{
    internal class CBuiltUpProperties : ISectionBuiltUpProperties
    {
        private double mRi;
        private double mRib;
        private double mH;
        #region ISectionBuiltUpProperties Members

        public double Ri { get => mRi; set => mRi = value; }
        public double Rib { get => mRib; set => mRib = value; }
        public double H { get => mH; set => mH = value; }

        #endregion

    }//CBuiltUpProperties
}
