/*
 * Forwards configuration reads and writes straight to the wrapped library configuration, so any
 * setting changed here is seen by every holder of that same library object.
 */
using UnitConversions;
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CIConfiguration : IConfiguration, ITypeCast
    {
        private CSASteelDesignLibrary.IConfiguration mIConfiguration;
        public CIConfiguration(CSASteelDesignLibrary.IConfiguration IConfiguration)
        {
            mIConfiguration = IConfiguration;
        }
        public double Version
        {
            get { return mIConfiguration.Version; }
        }
        EUnits IConfiguration.CurrentUnits
        {
            // EUnits is the same UnitConversions type on both sides, so the value passes through
            // with no cast or conversion. This property is only visible through an IConfiguration
            // reference.
            get { return mIConfiguration.CurrentUnits; }
            set { mIConfiguration.CurrentUnits = value; }
        }
        public bool IncludeSeismicDesign
        {
            get { return mIConfiguration.IncludeSeismicDesign; }
            set { mIConfiguration.IncludeSeismicDesign = value; }
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public CSASteelDesignLibrary.IConfiguration GetInterface()
        {
            return mIConfiguration;
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIConfiguration;
        }
    }
}
