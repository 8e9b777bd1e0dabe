/*
 * Wraps the nullable omega1t of a library force object as an INullableDouble, holding only the
 * force reference.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIForce_omega1t : INullableDouble
    {
        private CSASteelDesignLibrary.IForce mOriginal;
        public CIForce_omega1t(CSASteelDesignLibrary.IForce Original) { mOriginal = Original; }
        public double Value
        {
            // Example: after Clear, HasValue is false and this getter throws; after setting 1.0 it
            // returns 1.0.
            get { if (mOriginal.omega1t != null) return (double)mOriginal.omega1t; else throw new Exception("Doesn't have value"); }
            set { mOriginal.omega1t = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.omega1t != null; }
        }
        public void Clear()
        {
            mOriginal.omega1t = null;
        }
    }
}
