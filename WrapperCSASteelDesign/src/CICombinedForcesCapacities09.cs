/*
 * Exposes a CSA S16-09 combined-forces capacities result through the wrapper's
 * ICombinedForcesCapacities09 and ICapacities interfaces. It covers eight interaction checks:
 * compression or tension with bending, biaxial bending, shear with bending, and bending with
 * torsion. Each check is returned as a new CICapacityList over the library list, or null when the
 * library has none. The ICapacities members read the same stored object through a cast to
 * SteelDesignLibrary.ICapacities, and three accessors return that object unwrapped.
 */
namespace WrapperCSASteelDesign {
    using CSASteelDesignLibrary.CSA_S16_09.Results;
    using System.Runtime.InteropServices;
    using WrapperSteelDesign;

    [ComVisible(false)]
    public class CICombinedForcesCapacities09 : ITypeCast, ICombinedForcesCapacities09, ICapacities {
        private CSASteelDesignLibrary.CSA_S16_09.Results.ICombinedForcesCapacities09 mICombinedForcesCapacities09;

        /// <summary>
        /// This only stores the reference; nothing is computed or validated until a getter runs.
        /// </summary>
        public CICombinedForcesCapacities09(CSASteelDesignLibrary.CSA_S16_09.Results.ICombinedForcesCapacities09 ICombinedForcesCapacities09) {
            mICombinedForcesCapacities09 = ICombinedForcesCapacities09;
        }
        /// <summary>
        /// For example, if the library returns null here the caller gets null, and if it returns a
        /// list the caller gets a new CICapacityList around it on each read.
        /// </summary>
        ICapacityList ICombinedForcesCapacities09.AxialCompressionAndBendingCrossSectional {
            get { if (mICombinedForcesCapacities09.AxialCompressionAndBendingCrossSectional == null) return null; return new CICapacityList(mICombinedForcesCapacities09.AxialCompressionAndBendingCrossSectional); }
        }

        ICapacityList ICombinedForcesCapacities09.AxialCompressionAndBendingMember {
            get { if (mICombinedForcesCapacities09.AxialCompressionAndBendingMember == null) return null; return new CICapacityList(mICombinedForcesCapacities09.AxialCompressionAndBendingMember); }
        }

        ICapacityList ICombinedForcesCapacities09.AxialCompressionAndBendingLTB {
            get { if (mICombinedForcesCapacities09.AxialCompressionAndBendingLTB == null) return null; return new CICapacityList(mICombinedForcesCapacities09.AxialCompressionAndBendingLTB); }
        }

        ICapacityList ICombinedForcesCapacities09.BiaxialBending {
            get { if (mICombinedForcesCapacities09.BiaxialBending == null) return null; return new CICapacityList(mICombinedForcesCapacities09.BiaxialBending); }
        }

        /// <summary>
        /// This member is spelled CrossSection, unlike CrossSectional on the compression member,
        /// because explicit implementations must match the interface names exactly.
        /// </summary>
        ICapacityList ICombinedForcesCapacities09.AxialTensionAndBendingCrossSection {
            get { if (mICombinedForcesCapacities09.AxialTensionAndBendingCrossSection == null) return null; return new CICapacityList(mICombinedForcesCapacities09.AxialTensionAndBendingCrossSection); }
        }

        ICapacityList ICombinedForcesCapacities09.AxialTensionAndBendingMember {
            get { if (mICombinedForcesCapacities09.AxialTensionAndBendingMember == null) return null; return new CICapacityList(mICombinedForcesCapacities09.AxialTensionAndBendingMember); }
        }

        ICapacityList ICombinedForcesCapacities09.ShearAndBending {
            get { if (mICombinedForcesCapacities09.ShearAndBending == null) return null; return new CICapacityList(mICombinedForcesCapacities09.ShearAndBending); }
        }

        ICapacityList ICombinedForcesCapacities09.BendingAndTorsionNormalStressStrength {
            get { if (mICombinedForcesCapacities09.BendingAndTorsionNormalStressStrength == null) return null; return new CICapacityList(mICombinedForcesCapacities09.BendingAndTorsionNormalStressStrength); }
        }
        ICapacityList ICapacities.Critical {
            // The cast is repeated for the null test and for the wrap, so the library Critical
            // property is read twice.
            get { if (((SteelDesignLibrary.ICapacities)mICombinedForcesCapacities09).Critical == null) return null; return new CICapacityList(((SteelDesignLibrary.ICapacities)mICombinedForcesCapacities09).Critical); }
        }

        ICriticalCapacityPerForce ICapacities.CriticalPerForce {
            // CriticalPerForce uses its own wrapper type, CICriticalCapacityPerForce, rather than
            // CICapacityList.
            get { if (((SteelDesignLibrary.ICapacities)mICombinedForcesCapacities09).CriticalPerForce == null) return null; return new CICriticalCapacityPerForce(((SteelDesignLibrary.ICapacities)mICombinedForcesCapacities09).CriticalPerForce); }
        }

        [ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.Results.ICombinedForcesCapacities09 GetInterface() {
            return mICombinedForcesCapacities09;
        }

        /// <summary>
        /// Returns the same stored object as the public GetInterface, but typed as
        /// SteelDesignLibrary.ICapacities. It compiles without a cast because the library interface
        /// extends that one.
        /// </summary>
        [ComVisible(false)]
        SteelDesignLibrary.ICapacities ICapacities.GetInterface() {
            return mICombinedForcesCapacities09;
        }

        /// <summary>
        /// Returns the same reference again, as plain object.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject() {
            return mICombinedForcesCapacities09;
        }
    }
}
