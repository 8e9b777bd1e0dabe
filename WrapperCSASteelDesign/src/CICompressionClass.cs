/*
 * Exposes a library compression-class result through the wrapper interface, reading both values
 * from the wrapped object on every access and caching nothing.
 */
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CICompressionClass : ICompressionClass, ITypeCast
    {
        private CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.ICompressionClass mICompressionClass;
        public CICompressionClass(CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.ICompressionClass ICompressionClass)
        {
            mICompressionClass = ICompressionClass;
        }
        public double Ratio
        {
            get { return mICompressionClass.Ratio; }
        }
        /// <summary>
        /// Only reachable through an ICompressionClass reference, unlike the public Ratio. The cast
        /// maps the library enum by numeric value, so both enums must keep the same numbering.
        /// </summary>
        ESectionClass ICompressionClass.SectionClass
        {
            get { return (ESectionClass)mICompressionClass.SectionClass; }
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.ICompressionClass GetInterface()
        {
            return mICompressionClass;
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public object GetOriginalObject()
        {
            return mICompressionClass;
        }
    }
}
