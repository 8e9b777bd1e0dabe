/*
 * Wraps a CSASteelDesignLibrary stability intermediate-results object behind
 * IStabilityIntermediateResults09. Each of the five getters reads the library member of the same
 * name and returns a new CIIntermediateResultList around it, or null when the library gives null;
 * no value is cached. GetInterface and GetOriginalObject return the library object given to the
 * constructor.
 */
using System.Runtime.InteropServices;
using WrapperSteelDesign;
namespace WrapperCSASteelDesign
{
    [ComVisible(false)]
    public class CIStabilityIntermediateResults09 : ITypeCast, IStabilityIntermediateResults09
    {
        /// <summary>
        /// This holds the library object that every getter reads; it is assigned only in the
        /// constructor.
        /// </summary>
        private CSASteelDesignLibrary.CSA_S16_09.Results.IStabilityIntermediateResults09
            mIStabilityIntermediateResults09;
        /// <summary>
        /// Stores the reference as given. A null argument is not rejected here, so the getters then
        /// throw NullReferenceException on first use.
        /// </summary>
        public CIStabilityIntermediateResults09(
            CSASteelDesignLibrary.CSA_S16_09.Results.IStabilityIntermediateResults09
                IStabilityIntermediateResults09)
        {
            mIStabilityIntermediateResults09 = IStabilityIntermediateResults09;
        }
        #region IStabilityIntermediateResults09 Members
        /// <summary>
        /// This is an explicit interface implementation: Mfr and the getters after it can be
        /// reached only through an IStabilityIntermediateResults09 reference.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IStabilityIntermediateResults09.Mfr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mIStabilityIntermediateResults09.Mfr;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList IStabilityIntermediateResults09.Mft
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mIStabilityIntermediateResults09.Mft;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList IStabilityIntermediateResults09.U2r
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mIStabilityIntermediateResults09.U2r;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        WrapperSteelDesign.IIntermediateResultList IStabilityIntermediateResults09.U2t
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mIStabilityIntermediateResults09.U2t;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        /// <summary>
        /// The name StoryHeigth must match both the wrapper interface member and the library member
        /// exactly. Changing it in one place only stops this code from compiling.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList IStabilityIntermediateResults09.StoryHeigth
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList =
                    mIStabilityIntermediateResults09.StoryHeigth;
                if (mIIntermediateResultList != null) return new CIIntermediateResultList(mIIntermediateResultList);
                return null;
            }
        }
        #endregion
        #region ITypeCast Members
        /// <summary>
        /// Returns the stored library reference itself, not a wrapper, so callers get the library's
        /// own typed view of the object; it is hidden from COM.
        /// </summary>
        [ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.Results.IStabilityIntermediateResults09
            GetInterface()
        {
            return mIStabilityIntermediateResults09;
        }
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIStabilityIntermediateResults09;
        }
        #endregion
    }
}
