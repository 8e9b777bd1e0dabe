/*
 * Adapts the force object's nullable omega2 to INullableDouble; no value is cached, so HasValue
 * and Value always reflect the force object's current omega2.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIForce_omega2 : INullableDouble
    {
        private CSASteelDesignLibrary.IForce mOriginal;
        public CIForce_omega2(CSASteelDesignLibrary.IForce Original) { mOriginal = Original; }
        public double Value
        {
            // Throws instead of returning a default when omega2 is null.
            get { if (mOriginal.omega2 != null) return (double)mOriginal.omega2; else throw new Exception("Doesn't have value"); }
            set { mOriginal.omega2 = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.omega2 != null; }
        }
        public void Clear()
        {
            mOriginal.omega2 = null;
        }
    }
}
