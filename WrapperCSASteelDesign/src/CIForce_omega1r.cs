/*
 * Lets callers treat the force object's nullable omega1r as an INullableDouble: setting Value
 * stores it, Clear stores null, and HasValue reports whether it is set.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIForce_omega1r : INullableDouble
    {
        private CSASteelDesignLibrary.IForce mOriginal;
        public CIForce_omega1r(CSASteelDesignLibrary.IForce Original) { mOriginal = Original; }
        public double Value
        {
            // Reading while unset throws.
            get { if (mOriginal.omega1r != null) return (double)mOriginal.omega1r; else throw new Exception("Doesn't have value"); }
            set { mOriginal.omega1r = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.omega1r != null; }
        }
        public void Clear()
        {
            mOriginal.omega1r = null;
        }
    }
}
