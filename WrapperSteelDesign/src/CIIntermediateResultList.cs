/*
 * Wraps a library IIntermediateResultList for the wrapper interface. A read wraps the library item
 * at the index in a new CIIntermediateResult. A write accepts any wrapper IIntermediateResult,
 * including a CICapacity, and stores the library object that its GetInterface returns.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CIIntermediateResultList : ITypeCast, IIntermediateResultList
    {
        SteelDesignLibrary.IIntermediateResultList mIIntermediateResultList;

        public CIIntermediateResultList(SteelDesignLibrary.IIntermediateResultList IIntermediateResultList)
        {
            mIIntermediateResultList = IIntermediateResultList;
        }
        #region WrappedIndexProperty

        IIntermediateResult WrappedIndexPropertyMethodRead(int Index)
        {
            SteelDesignLibrary.IIntermediateResult _ = mIIntermediateResultList[Index];
            return _ == null ? null : new CIIntermediateResult(_);
        }

        void WrappedIndexPropertyMethodWrite(int Index, IIntermediateResult Value)
        {
            // Value.GetInterface() binds to the interface method, so for a CICapacity it calls the
            // explicit IIntermediateResult.GetInterface; a null Value throws before the library
            // list is touched.
            mIIntermediateResultList[Index] = Value.GetInterface();
        }


        #endregion WrappedIndexProperty
        [ComVisible(false)]
        public SteelDesignLibrary.IIntermediateResultList GetInterface()
        {
            return mIIntermediateResultList;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIIntermediateResultList;
        }

        #region InterfaceProperty

        IIntermediateResult IIntermediateResultList.this[int Index]
        {
            get { return WrappedIndexPropertyMethodRead(Index); }
            set { WrappedIndexPropertyMethodWrite(Index, value); }
        }
        #endregion InterfaceProperty

    }
}
