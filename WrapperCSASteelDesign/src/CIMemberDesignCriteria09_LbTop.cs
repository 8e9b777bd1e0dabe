/*
 * Wraps LbTop, a nullable value on the member design criteria object, as an INullableDouble that
 * stores nothing of its own.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIMemberDesignCriteria09_LbTop : INullableDouble
    {
        private CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 mOriginal;
        public CIMemberDesignCriteria09_LbTop(CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 Original) { mOriginal = Original; }
        public double Value
        {
            // Reading before any value is set, or after Clear, throws a plain Exception.
            get { if (mOriginal.LbTop != null) return (double)mOriginal.LbTop; else throw new Exception("Doesn't have value"); }
            set { mOriginal.LbTop = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.LbTop != null; }
        }
        public void Clear()
        {
            mOriginal.LbTop = null;
        }
    }
}
