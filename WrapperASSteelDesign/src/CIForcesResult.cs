/*
 * Exposes the force-related result lists of an AS4100_98 design result through the wrapper
 * IForcesResult interface. Each of the three explicit properties reads the matching list from the
 * wrapped object and, unless it is null, returns it inside a fresh CIIntermediateResultList.
 * Nothing is cached, so repeated reads build new wrappers around whatever the inner object returns
 * at that moment.
 */
using AS4100_98;
using WrapperSteelDesign;
using System.Runtime.InteropServices;

namespace WrapperASSteelDesign
{
    [ComVisibleAttribute(false)]
    public class CIForcesResult : ITypeCast, IForcesResult
    {
        private AS4100_98.IForcesResult mIForcesResult;

        public CIForcesResult(AS4100_98.IForcesResult IForcesResult)
        {
            this.mIForcesResult = IForcesResult;
        }

        [ComVisibleAttribute(false)]
        public AS4100_98.IForcesResult GetInterface()
        {
            return this.mIForcesResult;
        }

        WrapperSteelDesign.IIntermediateResultList IForcesResult.BetamForMomentAmplificationr
        {
            get
            {
                // Null is returned as null rather than wrapped, so callers can tell a missing list
                // from an empty one.
                SteelDesignLibrary.IIntermediateResultList t = mIForcesResult.BetamForMomentAmplificationr;

                if (t == null)
                    return null;

                return new CIIntermediateResultList(t);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IForcesResult.BetamForMomentAmplificationt
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList t = mIForcesResult.BetamForMomentAmplificationt;

                if (t == null)
                    return null;

                return new CIIntermediateResultList(t);
            }
        }

        WrapperSteelDesign.IIntermediateResultList IForcesResult.Alpham
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList t = mIForcesResult.Alpham;

                if (t == null)
                    return null;

                return new CIIntermediateResultList(t);
            }
        }

        /// <summary>
        /// Returns the same inner result as GetInterface, typed as object.
        /// </summary>
        [ComVisibleAttribute(false)]
        public object GetOriginalObject()
        {
            return mIForcesResult;
        }
    }
}
