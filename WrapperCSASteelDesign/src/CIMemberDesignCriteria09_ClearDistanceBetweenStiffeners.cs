/*
 * Exposes the criteria object's nullable ClearDistanceBetweenStiffeners as an INullableDouble;
 * setting Value stores the number, Clear stores null, and nothing is held apart from the criteria
 * reference.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIMemberDesignCriteria09_ClearDistanceBetweenStiffeners : INullableDouble
    {
        private CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 mOriginal;
        public CIMemberDesignCriteria09_ClearDistanceBetweenStiffeners(CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 Original) { mOriginal = Original; }
        public double Value
        {
            // Reading while unset throws rather than returning zero, so an unset value cannot be
            // mistaken for a zero one.
            get { if (mOriginal.ClearDistanceBetweenStiffeners != null) return (double)mOriginal.ClearDistanceBetweenStiffeners; else throw new Exception("Doesn't have value"); }
            set { mOriginal.ClearDistanceBetweenStiffeners = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.ClearDistanceBetweenStiffeners != null; }
        }
        public void Clear()
        {
            mOriginal.ClearDistanceBetweenStiffeners = null;
        }
    }
}
