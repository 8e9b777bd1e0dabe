/*
 * Adapts a library combined-action intermediate-results object to the wrapper interface. The
 * constructor stores the library object. Each of the five explicitly implemented properties reads
 * the matching library list and wraps it in a new WrapperSteelDesign.CIIntermediateResultList, or
 * returns null when the library returns null. GetInterface and GetOriginalObject return the stored
 * object unchanged, one typed and one as object, so other wrapper code can reach the library
 * instance behind this adapter.
 */
using System.Runtime.InteropServices;
namespace WrapperASSteelDesign
{
    /// <summary>
    /// ComVisible(false) hides this class itself from COM type information.
    /// </summary>
    [ComVisible(false)]
    public class CICombinedActionIntermediateResults : ITypeCast<AS4100_98.ICombinedActionIntermediateResults>,
                                                   ICombinedActionIntermediateResults
    {
        /// <summary>
        /// Every property reads this library object. Only the constructor assigns it, so each
        /// wrapper list handed out comes from the same instance.
        /// </summary>
        private AS4100_98.ICombinedActionIntermediateResults mICombinedActionIntermediateResults;

        /// <summary>
        /// There is no null check: a null argument is stored, and the first property read then
        /// throws NullReferenceException.
        /// </summary>
        public CICombinedActionIntermediateResults(AS4100_98.ICombinedActionIntermediateResults ICombinedActionIntermediateResults)
        {
            mICombinedActionIntermediateResults = ICombinedActionIntermediateResults;
        }

        #region ICombinedActionIntermediateResults Members

        /// <summary>
        /// This is an explicit implementation, so it can only be called through an
        /// ICombinedActionIntermediateResults reference. Each read builds a new wrapper, so two
        /// reads return different objects over the same library list. Compare contents, not
        /// references.
        /// </summary>
        WrapperSteelDesign.IIntermediateResultList ICombinedActionIntermediateResults.PhiMcr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList res = mICombinedActionIntermediateResults.PhiMcr;
                // A null library list is returned as null rather than wrapped. Callers of this and
                // the four properties below must test the returned reference before using it.
                if (null == res)
                    return (null);
                return (new WrapperSteelDesign.CIIntermediateResultList(res)); ;
            }
        }

        WrapperSteelDesign.IIntermediateResultList ICombinedActionIntermediateResults.PhiMtr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList res = mICombinedActionIntermediateResults.PhiMtr;
                if (null == res)
                    return (null);
                return (new WrapperSteelDesign.CIIntermediateResultList(res)); ;
            }
        }

        WrapperSteelDesign.IIntermediateResultList ICombinedActionIntermediateResults.Alphabc
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList res = mICombinedActionIntermediateResults.Alphabc;
                if (null == res)
                    return (null);
                return (new WrapperSteelDesign.CIIntermediateResultList(res)); ;
            }
        }

        WrapperSteelDesign.IIntermediateResultList ICombinedActionIntermediateResults.Gamma
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList res = mICombinedActionIntermediateResults.Gamma;
                if (null == res)
                    return (null);
                return (new WrapperSteelDesign.CIIntermediateResultList(res)); ;
            }
        }

        WrapperSteelDesign.IIntermediateResultList ICombinedActionIntermediateResults.PhiNos
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList res = mICombinedActionIntermediateResults.PhiNos;
                if (null == res)
                    return (null);
                return (new WrapperSteelDesign.CIIntermediateResultList(res)); ;
            }
        }
        #endregion

        #region ITypeCast Members

        /// <summary>
        /// Returns the stored library object with its typed interface, for code that needs the
        /// library API directly.
        /// </summary>
        [ComVisible(false)]
        public AS4100_98.ICombinedActionIntermediateResults GetInterface()
        {
            return this.mICombinedActionIntermediateResults;
        }

        /// <summary>
        /// Returns the same reference as GetInterface, typed as object.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return this.mICombinedActionIntermediateResults;
        }
        #endregion
    }
}
