/*
 * Wraps a CSASteelDesignLibrary shear-capacities object so it can be read two ways. As
 * IShearCapacities09 it gives Vrr and Vrt; as the generic WrapperSteelDesign.ICapacities it gives
 * Critical and CriticalPerForce, both taken from the library's SteelDesignLibrary.ICapacities view
 * of the same object. Each getter wraps a non-null library result in a new CICapacityList or
 * CICriticalCapacityPerForce and returns null otherwise.
 */
using System.Runtime.InteropServices;
using WrapperSteelDesign;
namespace WrapperCSASteelDesign
{
    [ComVisible(false)]
    public class CIShearCapacities09 : ITypeCast, IShearCapacities09, WrapperSteelDesign.ICapacities
    {
        private CSASteelDesignLibrary.CSA_S16_09.Results.IShearCapacities09 mIShearCapacities09;
        public CIShearCapacities09(CSASteelDesignLibrary.CSA_S16_09.Results.IShearCapacities09 IShearCapacities09)
        {
            mIShearCapacities09 = IShearCapacities09;
        }
        #region IShearCapacities09 Members
        ICapacityList IShearCapacities09.Vrr
        {
            get
            {
                SteelDesignLibrary.ICapacityList mICapacityList = mIShearCapacities09.Vrr;
                if (mICapacityList != null) return new CICapacityList(mICapacityList);
                return null;
            }
        }
        ICapacityList IShearCapacities09.Vrt
        {
            get
            {
                SteelDesignLibrary.ICapacityList mICapacityList = mIShearCapacities09.Vrt;
                if (mICapacityList != null) return new CICapacityList(mICapacityList);
                return null;
            }
        }

        WrapperSteelDesign.ICapacityList WrapperSteelDesign.ICapacities.Critical
        {
            get
            {
                // The cast picks the SteelDesignLibrary.ICapacities member. The explicit
                // GetInterface below returns the same object as that interface without any cast,
                // so for a non-null object this cast cannot fail.
                SteelDesignLibrary.ICapacityList mICapacityList = ((SteelDesignLibrary.ICapacities)mIShearCapacities09).Critical;
                if (mICapacityList != null) return new CICapacityList(mICapacityList);
                return null;
            }
        }
        WrapperSteelDesign.ICriticalCapacityPerForce WrapperSteelDesign.ICapacities.CriticalPerForce
        {
            get
            {
                SteelDesignLibrary.ICriticalCapacityPerForce mICriticalCapacityPerForce = ((SteelDesignLibrary.ICapacities)mIShearCapacities09).CriticalPerForce;
                if (mICriticalCapacityPerForce != null) return new CICriticalCapacityPerForce(mICriticalCapacityPerForce);
                return null;
            }
        }
        #endregion
        #region ITypeCast Members
        [ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.Results.IShearCapacities09 GetInterface()
        {
            return mIShearCapacities09;
        }
        [ComVisible(false)]
        SteelDesignLibrary.ICapacities WrapperSteelDesign.ICapacities.GetInterface()
        {
            return mIShearCapacities09;
        }
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIShearCapacities09;
        }
        #endregion
    }
}
