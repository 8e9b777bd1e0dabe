/*
 * Material with three arrays, t, Fy and Fu, each allocated with four elements per instance; the
 * getters return the arrays themselves, so callers read or fill elements in place.
 */
namespace ASSteelDesignLibrary
{
    internal class CMaterial : SteelDesignLibrary.CMaterial, IMaterial
    {
        private double[] mt  = new double[4];
        private double[] mFy = new double[4];
        private double[] mFu = new double[4];

        public CMaterial(string Name) : base(Name)
        {
        }

        #region IMaterial Members

        public double[] t
        {
            get { return mt; }
        }

        public double[] Fy
        {
            get { return mFy; }
        }

        public double[] Fu
        {
            get { return mFu; }
        }

        #endregion
    }
}
