/*
 * Wraps a single library reference and exposes only its integer Value, read through on every
 * access. CIReferences creates these wrappers, either by index or from HigherReferenceItem.
 * GetOriginalObject returns the held library reference for TypeCasting.
 */
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CIReference : ITypeCast, IReference
    {
        SteelDesignLibrary.References.IReference mIReference;

        public CIReference(SteelDesignLibrary.References.IReference IReference)
        {
            mIReference = IReference;
        }
        #region WrappedProperty
        public int Value
        {
            get { return mIReference.Value; }
        }
        #endregion WrappedProperty


        [ComVisible(false)]
        public SteelDesignLibrary.References.IReference GetInterface()
        {
            return mIReference;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIReference;
        }

        #region InterfaceProperty
        #endregion InterfaceProperty

    }
}
