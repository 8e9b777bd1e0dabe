/*
 * Wraps a library IReferences collection for the wrapper interface. Count, ToText,
 * ToTextSeparatedByComma and HigherReferenceToText pass straight through and return the library's
 * values. The indexer and HigherReferenceItem wrap the returned library reference in a new
 * CIReference, or give null when the library returns null. Through this wrapper the collection is
 * read-only: there is no index setter and no add method.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CIReferences : ITypeCast, IReferences
    {
        SteelDesignLibrary.References.IReferences mIReferences;

        public CIReferences(SteelDesignLibrary.References.IReferences IReferences)
        {
            mIReferences = IReferences;
        }
        #region WrappedProperty
        public int Count
        {
            get { return mIReferences.Count; }
        }
        #endregion WrappedProperty

        #region WrappedIndexProperty

        private IReference WrappedIndexPropertyMethodRead(int Index)
        {
            // No range check against Count is made here; what happens on an out-of-range Index is
            // up to the library indexer.
            SteelDesignLibrary.References.IReference _ = mIReferences[Index];
            return _ == null ? null : new CIReference(_);
        }


        #endregion WrappedIndexProperty
        [ComVisible(false)]
        public SteelDesignLibrary.References.IReferences GetInterface()
        {
            return mIReferences;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIReferences;
        }

        #region InterfaceProperty
        string IReferences.ToText(int Index)
        {
            return mIReferences.ToText(Index);
        }
        string IReferences.ToTextSeparatedByComma()
        {
            return mIReferences.ToTextSeparatedByComma();
        }
        string IReferences.HigherReferenceToText()
        {
            return mIReferences.HigherReferenceToText();
        }
        IReference IReferences.HigherReferenceItem()
        {
            // The library reference is wrapped fresh on each call, so two calls give distinct
            // CIReference objects over what the library returns.
            SteelDesignLibrary.References.IReference _ = mIReferences.HigherReferenceItem();
            return _ == null ? null : new CIReference(_);
        }

        IReference IReferences.this[int Index]
        {
            get { return WrappedIndexPropertyMethodRead(Index); }
        }
        #endregion InterfaceProperty

    }
}
