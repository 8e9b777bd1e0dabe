/*
 * Presents the nullable Ls of a member design criteria object as INullableDouble; the class is
 * internal, so only this assembly creates it.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIMemberDesignCriteria09_Ls : INullableDouble
    {
        private CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 mOriginal;
        public CIMemberDesignCriteria09_Ls(CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 Original) { mOriginal = Original; }
        public double Value
        {
            // Throws when Ls is null instead of returning a default.
            get { if (mOriginal.Ls != null) return (double)mOriginal.Ls; else throw new Exception("Doesn't have value"); }
            set { mOriginal.Ls = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.Ls != null; }
        }
        public void Clear()
        {
            mOriginal.Ls = null;
        }
    }
}
