/*
 * Wraps a library IReferenceConversor for the wrapper interface. Its only member, the explicit
 * IReferenceConversor.ToString(int), passes the reference ID straight to the library and returns
 * the library's string unchanged. It is an overload, so object.ToString() keeps its usual
 * behaviour for callers that use the class type.
 */
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CIReferenceConversor : ITypeCast, IReferenceConversor
    {
        SteelDesignLibrary.References.IReferenceConversor mIReferenceConversor;

        public CIReferenceConversor(SteelDesignLibrary.References.IReferenceConversor IReferenceConversor)
        {
            mIReferenceConversor = IReferenceConversor;
        }


        [ComVisible(false)]
        public SteelDesignLibrary.References.IReferenceConversor GetInterface()
        {
            return mIReferenceConversor;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIReferenceConversor;
        }

        #region InterfaceProperty
        string IReferenceConversor.ToString(int ReferenceID)
        {
            return mIReferenceConversor.ToString(ReferenceID);
        }
        #endregion InterfaceProperty

    }
}
