/*
 * Exposes a CSA S16-09 axial tension intermediate results object from the library through the
 * wrapper interface of the same name, wrapping its SlendernessRatio and Ane lists as
 * CIIntermediateResultList.
 */
namespace WrapperCSASteelDesign {
    using CSASteelDesignLibrary.CSA_S16_09.Results;
    using System.Runtime.InteropServices;
    using WrapperSteelDesign;

    [ComVisible(false)]
    public class CIAxialTensionIntermediateResults09 : ITypeCast, IAxialTensionIntermediateResults09 {
        private CSASteelDesignLibrary.CSA_S16_09.Results.IAxialTensionIntermediateResults09 mIAxialTensionIntermediateResults09;

        public CIAxialTensionIntermediateResults09(CSASteelDesignLibrary.CSA_S16_09.Results.IAxialTensionIntermediateResults09 IAxialTensionIntermediateResults09) {
            mIAxialTensionIntermediateResults09 = IAxialTensionIntermediateResults09;
        }
        /// <summary>
        /// A null library list stays null. Otherwise a fresh wrapper is built on every read, so two
        /// reads give two distinct wrapper objects.
        /// </summary>
        IIntermediateResultList IAxialTensionIntermediateResults09.SlendernessRatio {
            get { if (mIAxialTensionIntermediateResults09.SlendernessRatio == null) return null; return new CIIntermediateResultList(mIAxialTensionIntermediateResults09.SlendernessRatio); }
        }

        IIntermediateResultList IAxialTensionIntermediateResults09.Ane {
            get { if (mIAxialTensionIntermediateResults09.Ane == null) return null; return new CIIntermediateResultList(mIAxialTensionIntermediateResults09.Ane); }
        }

        /// <summary>
        /// Hands back the stored library object itself, typed as the library interface, with no
        /// wrapping or copying.
        /// </summary>
        [ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.Results.IAxialTensionIntermediateResults09 GetInterface() {
            return mIAxialTensionIntermediateResults09;
        }

        [ComVisible(false)]
        public object GetOriginalObject() {
            return mIAxialTensionIntermediateResults09;
        }
    }
}
