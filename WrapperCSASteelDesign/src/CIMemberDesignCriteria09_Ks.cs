/*
 * Gives INullableDouble access to the criteria object's nullable Ks without keeping a copy, so
 * edits by other holders of that object show up here.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIMemberDesignCriteria09_Ks : INullableDouble
    {
        private CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 mOriginal;
        public CIMemberDesignCriteria09_Ks(CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 Original) { mOriginal = Original; }
        public double Value
        {
            // Throws when Ks is null.
            get { if (mOriginal.Ks != null) return (double)mOriginal.Ks; else throw new Exception("Doesn't have value"); }
            set { mOriginal.Ks = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.Ks != null; }
        }
        public void Clear()
        {
            mOriginal.Ks = null;
        }
    }
}
