/*
 * Wraps a library IReferenceList for the wrapper interface; through this wrapper a caller can only
 * add references.
 */
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CIReferenceList : ITypeCast, IReferenceList
    {
        SteelDesignLibrary.References.IReferenceList mIReferenceList;

        public CIReferenceList(SteelDesignLibrary.References.IReferenceList IReferenceList)
        {
            mIReferenceList = IReferenceList;
        }

        [ComVisible(false)]
        public SteelDesignLibrary.References.IReferenceList GetInterface()
        {
            return mIReferenceList;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIReferenceList;
        }

        #region InterfaceProperty
        void IReferenceList.AddReference(int Reference, EPriority Priority)
        {
            // The wrapper EPriority is cast to the library enum by its underlying value, so High,
            // Medium and Low pass as 0, 1 and 2, and the library enum must list its members in
            // that order.
            mIReferenceList.AddReference(Reference, (SteelDesignLibrary.References.EPriority)Priority);
        }
        #endregion InterfaceProperty

    }
}
