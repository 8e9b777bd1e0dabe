/*
 * Wraps the nullable Kr on a member design criteria object as an INullableDouble whose members act
 * on that object live.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIMemberDesignCriteria09_Kr : INullableDouble
    {
        private CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 mOriginal;
        public CIMemberDesignCriteria09_Kr(CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 Original) { mOriginal = Original; }
        public double Value
        {
            // Example: setting 0.8 makes HasValue true and this getter return 0.8; after Clear it
            // throws.
            get { if (mOriginal.Kr != null) return (double)mOriginal.Kr; else throw new Exception("Doesn't have value"); }
            set { mOriginal.Kr = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.Kr != null; }
        }
        public void Clear()
        {
            mOriginal.Kr = null;
        }
    }
}
