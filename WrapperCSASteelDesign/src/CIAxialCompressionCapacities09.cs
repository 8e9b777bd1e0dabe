/*
 * Adapts a library axial-compression capacities object to the wrapper interfaces, turning each
 * capacity list it returns into a CICapacityList and the per-force critical result into a
 * CICriticalCapacityPerForce. Nothing is cached: every property read goes back to the wrapped
 * object and builds a new wrapper, so a null from the library stays null and two reads never
 * return the same wrapper instance. The GetInterface and GetOriginalObject members return the
 * wrapped object so other wrappers can unwrap it.
 */
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.Results;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    [ComVisible(false)]
    public class CIAxialCompressionCapacities09 : ITypeCast, IAxialCompressionCapacities09, WrapperSteelDesign.ICapacities
    {
        private CSASteelDesignLibrary.CSA_S16_09.Results.IAxialCompressionCapacities09 mIAxialCompressionCapacities09;

        public CIAxialCompressionCapacities09(CSASteelDesignLibrary.CSA_S16_09.Results.IAxialCompressionCapacities09 IAxialCompressionCapacities09)
        {
            mIAxialCompressionCapacities09 = IAxialCompressionCapacities09;
        }

        /// <summary>
        /// Explicit implementation, reachable only through an IAxialCompressionCapacities09
        /// reference; the same read, null check and wrap steps repeat in the two properties below.
        /// </summary>
        WrapperSteelDesign.ICapacityList IAxialCompressionCapacities09.CrFlexuralBucklingr
        {
            get
            {
                SteelDesignLibrary.ICapacityList CrFlexuralBucklingr = mIAxialCompressionCapacities09.CrFlexuralBucklingr;
                if (CrFlexuralBucklingr == null)
                    return null;
                else
                    return new CICapacityList(CrFlexuralBucklingr);
            }
        }

        WrapperSteelDesign.ICapacityList IAxialCompressionCapacities09.CrFlexuralBucklingt
        {
            get
            {
                SteelDesignLibrary.ICapacityList CrFlexuralBucklingt = mIAxialCompressionCapacities09.CrFlexuralBucklingt;
                if (CrFlexuralBucklingt == null)
                    return null;
                else
                    return new CICapacityList(CrFlexuralBucklingt);
            }
        }

        WrapperSteelDesign.ICapacityList IAxialCompressionCapacities09.CrFlexuralTorsionalBuckling
        {
            get
            {
                SteelDesignLibrary.ICapacityList CrFlexuralTorsionalBuckling = mIAxialCompressionCapacities09.CrFlexuralTorsionalBuckling;
                if (CrFlexuralTorsionalBuckling == null)
                    return null;
                else
                    return new CICapacityList(CrFlexuralTorsionalBuckling);
            }
        }

        WrapperSteelDesign.ICapacityList WrapperSteelDesign.ICapacities.Critical
        {
            get
            {
                // The cast selects the Critical member of the base capacities interface; it cannot
                // fail, because the explicit GetInterface below converts the same field to that
                // interface without a cast.
                SteelDesignLibrary.ICapacityList Critical = ((SteelDesignLibrary.ICapacities)mIAxialCompressionCapacities09).Critical;
                if (Critical == null)
                    return null;
                else
                    return new CICapacityList(Critical);
            }
        }

        WrapperSteelDesign.ICriticalCapacityPerForce WrapperSteelDesign.ICapacities.CriticalPerForce
        {
            get
            {
                // Same base-interface lookup as Critical, but the result is wrapped as a per-force
                // critical capacity rather than as a list.
                SteelDesignLibrary.ICriticalCapacityPerForce CriticalPerForce = ((SteelDesignLibrary.ICapacities)mIAxialCompressionCapacities09).CriticalPerForce;
                if (CriticalPerForce == null)
                    return null;
                else
                    return new CICriticalCapacityPerForce(CriticalPerForce);
            }
        }
        [ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.Results.IAxialCompressionCapacities09 GetInterface()
        {
            return mIAxialCompressionCapacities09;
        }
        [ComVisible(false)]
        SteelDesignLibrary.ICapacities WrapperSteelDesign.ICapacities.GetInterface()
        {
            return mIAxialCompressionCapacities09;
        }
        /// <summary>
        /// ITypeCast member: returns the wrapped library object typed as object.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIAxialCompressionCapacities09;
        }
    }
}
