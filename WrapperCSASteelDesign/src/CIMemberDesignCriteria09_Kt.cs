/*
 * Adapts the nullable Kt of a member design criteria object to INullableDouble, with Clear setting
 * it back to null.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIMemberDesignCriteria09_Kt : INullableDouble
    {
        private CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 mOriginal;
        public CIMemberDesignCriteria09_Kt(CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 Original) { mOriginal = Original; }
        public double Value
        {
            // Callers must test HasValue first, as an unset Kt raises a plain Exception.
            get { if (mOriginal.Kt != null) return (double)mOriginal.Kt; else throw new Exception("Doesn't have value"); }
            set { mOriginal.Kt = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.Kt != null; }
        }
        public void Clear()
        {
            mOriginal.Kt = null;
        }
    }
}
