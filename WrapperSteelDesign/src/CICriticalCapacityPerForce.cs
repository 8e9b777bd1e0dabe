/*
 * Wraps a library ICriticalCapacityPerForce, whose indexer yields one capacity list per integer
 * index. The wrapper indexer is read-only: each read fetches the library list at that index and
 * wraps it in a new CICapacityList, passing null through. Writes made through that returned list
 * go straight into the library list.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CICriticalCapacityPerForce : ITypeCast, ICriticalCapacityPerForce
    {
        SteelDesignLibrary.ICriticalCapacityPerForce mICriticalCapacityPerForce;

        public CICriticalCapacityPerForce(SteelDesignLibrary.ICriticalCapacityPerForce ICriticalCapacityPerForce)
        {
            mICriticalCapacityPerForce = ICriticalCapacityPerForce;
        }
        #region WrappedIndexProperty

        /// <summary>
        /// Any index check or exception comes from the library indexer; the wrapper adds none.
        /// </summary>
        ICapacityList WrappedIndexPropertyMethodRead(int Index)
        {
            SteelDesignLibrary.ICapacityList _ = mICriticalCapacityPerForce[Index];
            return _ == null ? null : new CICapacityList(_);
        }

        #endregion WrappedIndexProperty
        [ComVisible(false)]
        public SteelDesignLibrary.ICriticalCapacityPerForce GetInterface()
        {
            return mICriticalCapacityPerForce;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mICriticalCapacityPerForce;
        }

        #region InterfaceProperty

        ICapacityList ICriticalCapacityPerForce.this[int Index]
        {
            get { return WrappedIndexPropertyMethodRead(Index); }
        }
        #endregion InterfaceProperty

    }
}
