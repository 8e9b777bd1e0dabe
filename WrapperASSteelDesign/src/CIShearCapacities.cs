/*
 * Adapts an AS4100_98.IShearCapacities object to the wrapper-side IShearCapacities and
 * WrapperSteelDesign.ICapacities interfaces. Each capacity property reads the matching value from
 * the held object. A null is returned as null. Anything else is wrapped in a new CICapacityList or
 * CICriticalCapacityPerForce, so two reads give two distinct wrapper objects over the same
 * underlying data. GetInterface and GetOriginalObject return the held object itself, unchanged and
 * unwrapped.
 */
using System.Runtime.InteropServices;
using WrapperSteelDesign;

namespace WrapperASSteelDesign
{
    //Cast interface capacities as
    [ComVisible(false)]
    public class CIShearCapacities : ITypeCast, IShearCapacities, WrapperSteelDesign.ICapacities
    {
        /// <summary>
        /// The wrapped library object, set only in the constructor, so every property reads live
        /// from it. A null argument is not rejected and would make the first property read throw
        /// NullReferenceException.
        /// </summary>
        AS4100_98.IShearCapacities mIShearCapacities;

        public CIShearCapacities(AS4100_98.IShearCapacities IShearCapacities)
        {
            mIShearCapacities = IShearCapacities;
        }

        /// <summary>
        /// This is an explicit implementation, reachable only through a reference typed as
        /// IShearCapacities and not through a CIShearCapacities reference.
        /// </summary>
        WrapperSteelDesign.ICapacityList IShearCapacities.PhiVvr
        {
            get 
            {
                SteelDesignLibrary.ICapacityList CapacityList = mIShearCapacities.PhiVvr;
                if (CapacityList == null) return null;
                else return new CICapacityList(CapacityList);
            }
        }

        WrapperSteelDesign.ICapacityList IShearCapacities.PhiVvt
        {
            get
            {
                SteelDesignLibrary.ICapacityList CapacityList = mIShearCapacities.PhiVvt;
                if (CapacityList == null) return null;
                else return new CICapacityList(CapacityList);
            }
        }
        WrapperSteelDesign.ICapacityList IShearCapacities.PhiVvmr
        {
            get
            {
                SteelDesignLibrary.ICapacityList CapacityList = mIShearCapacities.PhiVvmr;
                if (CapacityList == null) return null;
                else return new CICapacityList(CapacityList);
            }
        }
        WrapperSteelDesign.ICapacityList IShearCapacities.PhiVvmt
        {
            get
            {
                SteelDesignLibrary.ICapacityList CapacityList = mIShearCapacities.PhiVvmt;
                if (CapacityList == null) return null;
                else return new CICapacityList(CapacityList);
            }
        }

        WrapperSteelDesign.ICapacityList WrapperSteelDesign.ICapacities.Critical
        {
            get 
            {
                SteelDesignLibrary.ICapacityList CapacityList = mIShearCapacities.Critical;
                if (CapacityList == null) return null;
                else return new CICapacityList(CapacityList);
            }
        }

        WrapperSteelDesign.ICriticalCapacityPerForce WrapperSteelDesign.ICapacities.CriticalPerForce
        {
            get 
            {
                SteelDesignLibrary.ICriticalCapacityPerForce CriticalCapacityPerForce = mIShearCapacities.CriticalPerForce;
                if (CriticalCapacityPerForce == null) return null;
                else return new CICriticalCapacityPerForce(CriticalCapacityPerForce);
            }
        }

        [ComVisible(false)]
        public AS4100_98.IShearCapacities GetInterface()
        {
            return mIShearCapacities;
        }

        //only public from the dll
        [ComVisible(false)]
        SteelDesignLibrary.ICapacities WrapperSteelDesign.ICapacities.GetInterface()
        {
            return mIShearCapacities;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIShearCapacities;
        }
    }
}
