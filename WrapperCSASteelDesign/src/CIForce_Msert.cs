/*
 * Gives INullableDouble access to the nullable Msert value of a library force object; every member
 * reads or writes that property live, so changes by other code show at once.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIForce_Msert : INullableDouble
    {
        private CSASteelDesignLibrary.IForce mOriginal;
        public CIForce_Msert(CSASteelDesignLibrary.IForce Original) { mOriginal = Original; }
        public double Value
        {
            // Unset Msert throws here.
            get { if (mOriginal.Msert != null) return (double)mOriginal.Msert; else throw new Exception("Doesn't have value"); }
            set { mOriginal.Msert = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.Msert != null; }
        }
        public void Clear()
        {
            mOriginal.Msert = null;
        }
    }
}
