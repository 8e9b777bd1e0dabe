/*
 * Wraps a library ICapacityList for the wrapper ICapacityList interface. Reading an index fetches
 * the library item and wraps it in a new CICapacity. Writing unwraps the given wrapper through
 * GetInterface and stores that library object, so the library list only ever receives library
 * objects.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CICapacityList : ITypeCast, ICapacityList
    {
        SteelDesignLibrary.ICapacityList mICapacityList;

        public CICapacityList(SteelDesignLibrary.ICapacityList ICapacityList)
        {
            mICapacityList = ICapacityList;
        }
        #region WrappedProperty
        public int CriticalForce
        {
            get { return mICapacityList.CriticalForce; }
        }
        #endregion WrappedProperty

        #region WrappedIndexProperty

        private ICapacity WrappedIndexPropertyMethodRead(int Index)
        {
            SteelDesignLibrary.ICapacity _ = mICapacityList[Index];
            return _ == null ? null : new CICapacity(_);
        }

        private void WrappedIndexPropertyMethodWrite(int Index, ICapacity Value)
        {
            // A null Value throws NullReferenceException here before anything is stored; this
            // wrapper makes no range check of its own on Index.
            mICapacityList[Index] = Value.GetInterface();
        }


        #endregion WrappedIndexProperty
        [ComVisible(false)]
        public SteelDesignLibrary.ICapacityList GetInterface()
        {
            return mICapacityList;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mICapacityList;
        }

        #region InterfaceProperty

        ICapacity ICapacityList.this[int Index]
        {
            get { return WrappedIndexPropertyMethodRead(Index); }
            set { WrappedIndexPropertyMethodWrite(Index, value); }
        }
        #endregion InterfaceProperty

    }
}
