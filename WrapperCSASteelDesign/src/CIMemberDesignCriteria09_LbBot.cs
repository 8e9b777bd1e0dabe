/*
 * Maps the criteria object's nullable LbBot onto INullableDouble: Value reads or writes it,
 * HasValue tests it for null, and Clear nulls it.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIMemberDesignCriteria09_LbBot : INullableDouble
    {
        private CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 mOriginal;
        public CIMemberDesignCriteria09_LbBot(CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 Original) { mOriginal = Original; }
        public double Value
        {
            // No fallback value: an unset LbBot throws.
            get { if (mOriginal.LbBot != null) return (double)mOriginal.LbBot; else throw new Exception("Doesn't have value"); }
            set { mOriginal.LbBot = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.LbBot != null; }
        }
        public void Clear()
        {
            mOriginal.LbBot = null;
        }
    }
}
