/*
 * Bridges the nullable omega3 of a library force object to INullableDouble by reading and writing
 * that property on every call.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIForce_omega3 : INullableDouble
    {
        private CSASteelDesignLibrary.IForce mOriginal;
        public CIForce_omega3(CSASteelDesignLibrary.IForce Original) { mOriginal = Original; }
        public double Value
        {
            get { if (mOriginal.omega3 != null) return (double)mOriginal.omega3; else throw new Exception("Doesn't have value"); }
            set { mOriginal.omega3 = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.omega3 != null; }
        }
        public void Clear()
        {
            // Clearing stores null on the force object itself, so HasValue turns false for every
            // wrapper over it.
            mOriginal.omega3 = null;
        }
    }
}
