/*
 * Load cases kept in insertion order, with duplicates allowed. Add packs each case into an xyz as
 * (Mxx, Myy, P), so z holds the axial force.
 */
using MathExtensions.XYZ;
using System.Collections.Generic;

namespace BiaxialInteraction.Surface
{

    internal class CCurveForcesData : ICurveForcesData
    {
        #region Fields

        readonly List<CForceData> mList = new List<CForceData>();

        #endregion

        #region Methods

        public IForceData Add(int UID, string Description, double P, double Mxx, double Myy)
        {
            CForceData Data = new CForceData(UID, Description, new xyz(Mxx, Myy, P));
            mList.Add(Data);
            return Data;
        }

        #endregion

        #region Properties

        public int Count
        {
            get { return this.mList.Count; }
        }

        public IForceData this[int Index]
        {
            get { return this.mList[Index]; }
        }

        #endregion
    }

}
