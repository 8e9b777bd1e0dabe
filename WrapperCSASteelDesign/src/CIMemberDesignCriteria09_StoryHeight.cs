/*
 * Wraps the nullable StoryHeight of a member design criteria object as an INullableDouble, reading
 * and writing the object's property on each call so no stale copy can build up.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIMemberDesignCriteria09_StoryHeight : INullableDouble
    {
        private CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 mOriginal;
        public CIMemberDesignCriteria09_StoryHeight(CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 Original) { mOriginal = Original; }
        public double Value
        {
            get { if (mOriginal.StoryHeight != null) return (double)mOriginal.StoryHeight; else throw new Exception("Doesn't have value"); }
            set { mOriginal.StoryHeight = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.StoryHeight != null; }
        }
        public void Clear()
        {
            // Clear stores null on the criteria object itself.
            mOriginal.StoryHeight = null;
        }
    }
}
