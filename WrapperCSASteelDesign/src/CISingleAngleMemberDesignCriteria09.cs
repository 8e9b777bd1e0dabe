/*
 * Passes three yes/no design settings for single-angle members straight through to a
 * CSASteelDesignLibrary criteria object. Each getter reads, and each setter writes, the library
 * property of the same name. The wrapper holds no copy, so a value set here shows at once in the
 * object returned by GetInterface or GetOriginalObject.
 */
using System.Runtime.InteropServices;
namespace WrapperCSASteelDesign
{
    [ComVisible(false)]
    public class CISingleAngleMemberDesignCriteria09 : ITypeCast, ISingleAngleMemberDesignCriteria09
    {
        private CSASteelDesignLibrary.CSA_S16_09.Member.ISingleAngleMemberDesignCriteria09
            mISingleAngleMemberDesignCriteria09;
        public CISingleAngleMemberDesignCriteria09(
            CSASteelDesignLibrary.CSA_S16_09.Member.ISingleAngleMemberDesignCriteria09
                ISingleAngleMemberDesignCriteria09)
        {
            mISingleAngleMemberDesignCriteria09 = ISingleAngleMemberDesignCriteria09;
        }
        #region ISingleAngleMemberDesignCriteria09 Members
        /// <summary>
        /// Unlike the result wrappers, these properties are public and settable. They can be
        /// reached from a CISingleAngleMemberDesignCriteria09 variable as well as through the
        /// interface.
        /// </summary>
        public bool ConsiderEccentricity
        {
            get { return mISingleAngleMemberDesignCriteria09.ConsiderEccentricity; }
            set { mISingleAngleMemberDesignCriteria09.ConsiderEccentricity = value; }
        }
        public bool IsPlanarTruss
        {
            get { return mISingleAngleMemberDesignCriteria09.IsPlanarTruss; }
            set { mISingleAngleMemberDesignCriteria09.IsPlanarTruss = value; }
        }
        public bool IsShortLegConnected
        {
            get { return mISingleAngleMemberDesignCriteria09.IsShortLegConnected; }
            set { mISingleAngleMemberDesignCriteria09.IsShortLegConnected = value; }
        }
        #endregion
        #region ITypeCast Members
        [ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.Member.ISingleAngleMemberDesignCriteria09
            GetInterface()
        {
            return mISingleAngleMemberDesignCriteria09;
        }
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mISingleAngleMemberDesignCriteria09;
        }
        #endregion
    }
}
