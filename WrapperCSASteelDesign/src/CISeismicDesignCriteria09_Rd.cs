/*
 * Exposes the nullable Rd of a library seismic design criteria object as an INullableDouble, with
 * Value, HasValue and Clear all acting on that object directly.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CISeismicDesignCriteria09_Rd : INullableDouble
    {
        private CSASteelDesignLibrary.CSA_S16_09.Member.ISeismicDesignCriteria09 mOriginal;
        public CISeismicDesignCriteria09_Rd(CSASteelDesignLibrary.CSA_S16_09.Member.ISeismicDesignCriteria09 Original) { mOriginal = Original; }
        public double Value
        {
            // An unset Rd throws a plain Exception here; HasValue avoids that.
            get { if (mOriginal.Rd != null) return (double)mOriginal.Rd; else throw new Exception("Doesn't have value"); }
            set { mOriginal.Rd = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.Rd != null; }
        }
        public void Clear()
        {
            mOriginal.Rd = null;
        }
    }
}
