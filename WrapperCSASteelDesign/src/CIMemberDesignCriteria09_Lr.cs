/*
 * Exposes the criteria object's nullable Lr through INullableDouble, each member acting directly
 * on that object.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIMemberDesignCriteria09_Lr : INullableDouble
    {
        private CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 mOriginal;
        public CIMemberDesignCriteria09_Lr(CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 Original) { mOriginal = Original; }
        public double Value
        {
            // Example: set 3.5 and this returns 3.5; Clear, then read, and it throws while
            // HasValue reports false.
            get { if (mOriginal.Lr != null) return (double)mOriginal.Lr; else throw new Exception("Doesn't have value"); }
            set { mOriginal.Lr = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.Lr != null; }
        }
        public void Clear()
        {
            mOriginal.Lr = null;
        }
    }
}
