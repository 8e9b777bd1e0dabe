/*
 * Wraps a library IIntermediateResult for the wrapper IIntermediateResult interface. Value is read
 * through on every access, and References wraps the library's current references object in a new
 * CIReferences, or gives null when the library returns none. CICapacity offers the same two
 * members for capacities; this class serves plain intermediate results, such as the items
 * CIIntermediateResultList returns.
 */
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CIIntermediateResult : ITypeCast, IIntermediateResult
    {
        SteelDesignLibrary.IIntermediateResult mIIntermediateResult;

        public CIIntermediateResult(SteelDesignLibrary.IIntermediateResult IIntermediateResult)
        {
            mIIntermediateResult = IIntermediateResult;
        }
        #region WrappedProperty

        public double Value
        {
            get { return mIIntermediateResult.Value; }
        }

        private IReferences WrappedReferencesProperty
        {
            get
            {
                SteelDesignLibrary.References.IReferences _ = mIIntermediateResult.References;
                return _ == null ? null : new CIReferences(_);
            }
        }
        #endregion WrappedProperty


        [ComVisible(false)]
        public SteelDesignLibrary.IIntermediateResult GetInterface()
        {
            return mIIntermediateResult;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIIntermediateResult;
        }

        #region InterfaceProperty
        IReferences IIntermediateResult.References
        {
            get { return WrappedReferencesProperty; }
        }
        #endregion InterfaceProperty

    }
}
