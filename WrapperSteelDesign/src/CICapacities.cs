/*
 * Adapts a SteelDesignLibrary.ICapacities object to the wrapper ICapacities interface; the class
 * itself is hidden from COM, so callers reach it only through that interface. Each property read
 * asks the library object again and wraps the result in a new CICapacityList or
 * CICriticalCapacityPerForce, so two reads give distinct wrappers over the same library data.
 * GetInterface and GetOriginalObject return the held library object unchanged, for .NET unwrapping
 * and for TypeCasting.
 */
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CICapacities : ITypeCast, ICapacities
    {
        SteelDesignLibrary.ICapacities mICapacities;

        public CICapacities(SteelDesignLibrary.ICapacities ICapacities)
        {
            mICapacities = ICapacities;
        }
        #region WrappedProperty

        private ICapacityList WrappedCriticalProperty
        {
            get
            {
                SteelDesignLibrary.ICapacityList _ = mICapacities.Critical;
                // A null from the library stays null instead of becoming a wrapper around null.
                return _ == null ? null : new CICapacityList(_);
            }
        }

        private ICriticalCapacityPerForce WrappedCriticalPerForceProperty
        {
            get
            {
                SteelDesignLibrary.ICriticalCapacityPerForce _ = mICapacities.CriticalPerForce;
                return _ == null ? null : new CICriticalCapacityPerForce(_);
            }
        }
        #endregion WrappedProperty


        [ComVisible(false)]
        public SteelDesignLibrary.ICapacities GetInterface()
        {
            return mICapacities;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mICapacities;
        }

        #region InterfaceProperty

        ICapacityList ICapacities.Critical
        {
            get { return WrappedCriticalProperty; }
        }
        ICriticalCapacityPerForce ICapacities.CriticalPerForce
        {
            get { return WrappedCriticalPerForceProperty; }
        }
        #endregion InterfaceProperty

    }
}
