/*
 * Wraps a CSA S16-09 bending capacities result so it can be read through the wrapper's
 * IBendingCapacities09 and ICapacities interfaces. Each getter forwards to the stored library
 * object. A non-null capacity list comes back in a new CICapacityList and a CriticalPerForce
 * result in a new CICriticalCapacityPerForce, while null results pass through as null. Both
 * GetInterface methods and GetOriginalObject return the same object unwrapped.
 */
namespace WrapperCSASteelDesign {
    using CSASteelDesignLibrary.CSA_S16_09.Results;
    using System.Runtime.InteropServices;
    using WrapperSteelDesign;

    [ComVisible(false)]
    public class CIBendingCapacities09 : ITypeCast, IBendingCapacities09, ICapacities {
        private CSASteelDesignLibrary.CSA_S16_09.Results.IBendingCapacities09 mIBendingCapacities09;

        public CIBendingCapacities09(CSASteelDesignLibrary.CSA_S16_09.Results.IBendingCapacities09 IBendingCapacities09) {
            mIBendingCapacities09 = IBendingCapacities09;
        }
        /// <summary>
        /// The members are explicit interface implementations, so they can be reached only through
        /// an IBendingCapacities09 reference, not through a CIBendingCapacities09 variable.
        /// </summary>
        ICapacityList IBendingCapacities09.MrLaterallySupportedr {
            get { if (mIBendingCapacities09.MrLaterallySupportedr == null) return null; return new CICapacityList(mIBendingCapacities09.MrLaterallySupportedr); }
        }

        ICapacityList IBendingCapacities09.MrLaterallySupportedt {
            get { if (mIBendingCapacities09.MrLaterallySupportedt == null) return null; return new CICapacityList(mIBendingCapacities09.MrLaterallySupportedt); }
        }

        ICapacityList IBendingCapacities09.MrLaterallyUnsupported {
            get { if (mIBendingCapacities09.MrLaterallyUnsupported == null) return null; return new CICapacityList(mIBendingCapacities09.MrLaterallyUnsupported); }
        }

        ICapacityList IBendingCapacities09.MrCorrected {
            get { if (mIBendingCapacities09.MrCorrected == null) return null; return new CICapacityList(mIBendingCapacities09.MrCorrected); }
        }
        ICapacityList ICapacities.Critical {
            // The cast picks the SteelDesignLibrary.ICapacities version of Critical. It holds for
            // any non-null field, since ICapacities.GetInterface converts the same field
            // implicitly. The property is read once for the null test and again for the wrap.
            get { if (((SteelDesignLibrary.ICapacities)mIBendingCapacities09).Critical == null) return null; return new CICapacityList(((SteelDesignLibrary.ICapacities)mIBendingCapacities09).Critical); }
        }

        ICriticalCapacityPerForce ICapacities.CriticalPerForce {
            get { if (((SteelDesignLibrary.ICapacities)mIBendingCapacities09).CriticalPerForce == null) return null; return new CICriticalCapacityPerForce(((SteelDesignLibrary.ICapacities)mIBendingCapacities09).CriticalPerForce); }
        }

        [ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.Results.IBendingCapacities09 GetInterface() {
            return mIBendingCapacities09;
        }

        [ComVisible(false)]
        SteelDesignLibrary.ICapacities ICapacities.GetInterface() {
            return mIBendingCapacities09;
        }

        [ComVisible(false)]
        public object GetOriginalObject() {
            return mIBendingCapacities09;
        }
    }
}
