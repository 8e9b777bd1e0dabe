/*
 * Exposes the nullable Mserr value of a library force object through INullableDouble, reading and
 * writing the force directly with no copy kept.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIForce_Mserr : INullableDouble
    {
        private CSASteelDesignLibrary.IForce mOriginal;
        public CIForce_Mserr(CSASteelDesignLibrary.IForce Original) { mOriginal = Original; }
        public double Value
        {
            // Throws a plain Exception when Mserr is null, so callers should check HasValue first.
            get { if (mOriginal.Mserr != null) return (double)mOriginal.Mserr; else throw new Exception("Doesn't have value"); }
            set { mOriginal.Mserr = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.Mserr != null; }
        }
        public void Clear()
        {
            mOriginal.Mserr = null;
        }
    }
}
