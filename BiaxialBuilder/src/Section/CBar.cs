/*
 * Immutable bar-size record: id, name, diameter and area set once in the constructor and only read
 * back. Optimizers use the diameter to place bar centres inside the cover.
 */
namespace BiaxialInteraction.Section
{
    internal class CBar : IBar
    {
        #region Private vars

        private readonly int mUID;
        private readonly string mName;
        private readonly double mDiameter;
        /// <summary>
        /// Area is stored as given, not derived from Diameter.
        /// </summary>
        private readonly double mArea;

        #endregion

        public CBar(int UID, string Name, double Diameter, double Area)
        {
            mUID = UID;
            mName = Name;
            mDiameter = Diameter;
            mArea = Area;
        }

        #region Properties

        public int UID
        {
            get { return mUID; }
        }

        public string Name
        {
            get { return mName; }
        }

        public double Diameter
        {
            get { return mDiameter; }
        }

        public double Area
        {
            get { return mArea; }
        }

        #endregion
    }
}
