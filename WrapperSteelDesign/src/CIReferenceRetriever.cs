/*
 * Wraps a library IReferenceRetriever for the wrapper interface. Reset, Enable, Disable and
 * AllowDuplicateReferences each forward straight to the library object, and no state is kept here,
 * so any call order they need is the library's rule. References is fetched again on every read and
 * wrapped in a new CIReferences. A caller holding an earlier wrapper therefore keeps whatever
 * library object was returned at that time.
 */
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CIReferenceRetriever : ITypeCast, IReferenceRetriever
    {
        SteelDesignLibrary.References.IReferenceRetriever mIReferenceRetriever;

        public CIReferenceRetriever(SteelDesignLibrary.References.IReferenceRetriever IReferenceRetriever)
        {
            mIReferenceRetriever = IReferenceRetriever;
        }
        #region WrappedProperty

        private IReferences WrappedReferencesProperty
        {
            get
            {
                SteelDesignLibrary.References.IReferences _ = mIReferenceRetriever.References;
                // A null from the library stays null.
                return _ == null ? null : new CIReferences(_);
            }
        }
        #endregion WrappedProperty


        [ComVisible(false)]
        public SteelDesignLibrary.References.IReferenceRetriever GetInterface()
        {
            return mIReferenceRetriever;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIReferenceRetriever;
        }

        #region InterfaceProperty
        IReferences IReferenceRetriever.References
        {
            get { return WrappedReferencesProperty; }
        }
        void IReferenceRetriever.Reset()
        {
            mIReferenceRetriever.Reset();
        }
        void IReferenceRetriever.Enable()
        {
            mIReferenceRetriever.Enable();
        }
        void IReferenceRetriever.Disable()
        {
            mIReferenceRetriever.Disable();
        }
        void IReferenceRetriever.AllowDuplicateReferences()
        {
            mIReferenceRetriever.AllowDuplicateReferences();
        }
        #endregion InterfaceProperty

    }
}
