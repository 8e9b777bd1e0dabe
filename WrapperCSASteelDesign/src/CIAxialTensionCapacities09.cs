/*
 * Adapts a CSA S16-09 axial tension capacities result from the library to the wrapper's
 * interfaces, turning each library capacity list into a new CICapacityList on every read. It
 * offers two views of the same wrapped object: the tension-specific one (TrYielding, TrRupture)
 * and the shared ICapacities one (Critical, CriticalPerForce). The object is stored once for the
 * wrapper's life and can be recovered unwrapped through either GetInterface or GetOriginalObject.
 */
namespace WrapperCSASteelDesign {
    using CSASteelDesignLibrary.CSA_S16_09.Results;
    using System.Runtime.InteropServices;
    using WrapperSteelDesign;

    [ComVisible(false)]
    public class CIAxialTensionCapacities09 : ITypeCast, IAxialTensionCapacities09, ICapacities {
        private CSASteelDesignLibrary.CSA_S16_09.Results.IAxialTensionCapacities09 mIAxialTensionCapacities09;

        public CIAxialTensionCapacities09(CSASteelDesignLibrary.CSA_S16_09.Results.IAxialTensionCapacities09 IAxialTensionCapacities09) {
            // The reference is stored as given with no null check, so a null argument only fails
            // with NullReferenceException at the first property read.
            mIAxialTensionCapacities09 = IAxialTensionCapacities09;
        }
        ICapacityList IAxialTensionCapacities09.TrYielding {
            get { if (mIAxialTensionCapacities09.TrYielding == null) return null; return new CICapacityList(mIAxialTensionCapacities09.TrYielding); }
        }

        ICapacityList IAxialTensionCapacities09.TrRupture {
            get { if (mIAxialTensionCapacities09.TrRupture == null) return null; return new CICapacityList(mIAxialTensionCapacities09.TrRupture); }
        }
        ICapacityList ICapacities.Critical {
            // The cast selects the SteelDesignLibrary.ICapacities members, and it cannot fail on a
            // non-null field. ICapacities.GetInterface returns the same field without a cast,
            // which compiles only because the library interface extends that one.
            get { if (((SteelDesignLibrary.ICapacities)mIAxialTensionCapacities09).Critical == null) return null; return new CICapacityList(((SteelDesignLibrary.ICapacities)mIAxialTensionCapacities09).Critical); }
        }

        ICriticalCapacityPerForce ICapacities.CriticalPerForce {
            get { if (((SteelDesignLibrary.ICapacities)mIAxialTensionCapacities09).CriticalPerForce == null) return null; return new CICriticalCapacityPerForce(((SteelDesignLibrary.ICapacities)mIAxialTensionCapacities09).CriticalPerForce); }
        }

        [ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.Results.IAxialTensionCapacities09 GetInterface() {
            return mIAxialTensionCapacities09;
        }

        [ComVisible(false)]
        SteelDesignLibrary.ICapacities ICapacities.GetInterface() {
            return mIAxialTensionCapacities09;
        }

        [ComVisible(false)]
        public object GetOriginalObject() {
            return mIAxialTensionCapacities09;
        }
    }
}
