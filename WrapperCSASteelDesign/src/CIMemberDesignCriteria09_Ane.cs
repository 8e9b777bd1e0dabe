/*
 * Presents the nullable Ane of a library member design criteria object as an INullableDouble,
 * reading and writing it directly on that object.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIMemberDesignCriteria09_Ane : INullableDouble
    {
        private CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 mOriginal;
        public CIMemberDesignCriteria09_Ane(CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 Original) { mOriginal = Original; }
        public double Value
        {
            // Throws a plain Exception if Ane is unset; HasValue is the check to call first.
            get { if (mOriginal.Ane != null) return (double)mOriginal.Ane; else throw new Exception("Doesn't have value"); }
            set { mOriginal.Ane = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.Ane != null; }
        }
        public void Clear()
        {
            mOriginal.Ane = null;
        }
    }
}
