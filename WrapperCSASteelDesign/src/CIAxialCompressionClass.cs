/*
 * Adapts a library axial-compression classification result to the wrapper's IAxialCompressionClass
 * and ICompressionClass interfaces. Limit and ReductionArea are read straight from the wrapped
 * object, while Ratio and SectionClass go through its base compression-class interface; nothing is
 * stored apart from the wrapped reference.
 */
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;

namespace WrapperCSASteelDesign
{
    [ComVisible(false)]
    public class CIAxialCompressionClass : ITypeCast, IAxialCompressionClass, ICompressionClass
    {
        private CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IAxialCompressionClass mIAxialCompressionClass;

        public CIAxialCompressionClass(CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IAxialCompressionClass IAxialCompressionClass)
        {
            mIAxialCompressionClass = IAxialCompressionClass;
        }

        public double Limit
        {
            get { return mIAxialCompressionClass.Limit; }
        }
        public double ReductionArea
        {
            get { return mIAxialCompressionClass.ReductionArea; }
        }
        public double Ratio
        {
            // The cast to the base interface always succeeds, since the explicit GetInterface
            // below returns the field as that interface without a cast.
            get { return ((CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.ICompressionClass)mIAxialCompressionClass).Ratio; }
        }
        ESectionClass ICompressionClass.SectionClass
        {
            // Converts between the two section-class enums by numeric value, so the wrapper enum
            // must use the same numbers as the library one.
            get { return (ESectionClass)((CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.ICompressionClass)mIAxialCompressionClass).SectionClass; }
        }
        [ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IAxialCompressionClass GetInterface()
        {
            return mIAxialCompressionClass;
        }
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.ICompressionClass ICompressionClass.GetInterface()
        {
            return mIAxialCompressionClass;
        }
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIAxialCompressionClass;
        }
    }
}
