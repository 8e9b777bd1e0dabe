/*
 * Force record that pairs the force vector held by the base class with an integer UID and a
 * description, both fixed at construction and exposed read-only.
 */
using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Surface
{
    internal class CForceData : CForceBase, IForceData
    {
        private readonly int mUID;
        private readonly string mDescription;

        #region Public
        public CForceData(int UID, string Description, xyz Force)
            :base(Force)
        {
            mUID = UID;
            mDescription = Description;
        }
        #endregion

        #region IForce Members
        public int UID
        {
            get
            {
                return mUID;
            }
        }

        public string Description
        {
            get
            {
                return mDescription;
            }
        }
        #endregion
    }
}
