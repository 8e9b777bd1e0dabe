/*
 * Wraps a CSASteelDesignLibrary shear intermediate-results object behind the wrapper interface
 * IShearIntermediateResults09. The constructor stores the library object. Each of the five getters
 * (Fst, kvt, kat, Fcrit and Fcret) reads the library member of the same name and returns it in a
 * new CIIntermediateResultList, or null when the library gives null. GetInterface and
 * GetOriginalObject return the stored reference unchanged.
 */
using System.Runtime.InteropServices;
using WrapperSteelDesign;
namespace WrapperCSASteelDesign
{
    [ComVisible(false)]
    public class CIShearIntermediateResults09 : ITypeCast, IShearIntermediateResults09
    {
        /// <summary>
        /// This is set once by the constructor and read by every getter; the wrapper keeps no other
        /// state.
        /// </summary>
        private CSASteelDesignLibrary.CSA_S16_09.Results.IShearIntermediateResults09
            mIShearIntermediateResults09;
        /// <summary>
        /// There is no null check: a null library object is stored, and the first getter call then
        /// throws NullReferenceException.
        /// </summary>
        public CIShearIntermediateResults09(
            CSASteelDesignLibrary.CSA_S16_09.Results.IShearIntermediateResults09 IShearIntermediateResults09)
        {
            mIShearIntermediateResults09 = IShearIntermediateResults09;
        }
        #region IShearIntermediateResults09 Members
        /// <summary>
        /// This is an explicit implementation, as are the other four getters, so callers need an
        /// IShearIntermediateResults09 reference to reach them. Nothing is cached, so each read
        /// allocates a new wrapper list.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults09.Fst
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mIShearIntermediateResults09.Fst;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults09.kvt
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mIShearIntermediateResults09.kvt;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults09.kat
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mIShearIntermediateResults09.kat;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults09.Fcrit
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mIShearIntermediateResults09.Fcrit;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList IShearIntermediateResults09.Fcret
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mIShearIntermediateResults09.Fcret;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        #endregion
        #region ITypeCast Members
        /// <summary>
        /// Returns the library object itself rather than a wrapper, typed with the library's own
        /// interface and hidden from COM.
        /// </summary>
        [ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.Results.IShearIntermediateResults09 GetInterface()
        {
            return mIShearIntermediateResults09;
        }
        /// <summary>
        /// Returns the same reference as GetInterface, typed as object, so generic unwrapping code
        /// need not know this library interface.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIShearIntermediateResults09;
        }
        #endregion
    }
}
