/*
 * Lets INullableDouble callers read, set and clear the nullable Lt on a member design criteria
 * object.
 */
using System;
using WrapperSystem;

namespace WrapperCSASteelDesign
{
    class CIMemberDesignCriteria09_Lt : INullableDouble
    {
        private CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 mOriginal;
        public CIMemberDesignCriteria09_Lt(CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 Original) { mOriginal = Original; }
        public double Value
        {
            // Only a set Lt is returned; unset raises a plain Exception, so check HasValue first.
            get { if (mOriginal.Lt != null) return (double)mOriginal.Lt; else throw new Exception("Doesn't have value"); }
            set { mOriginal.Lt = value; }
        }
        public bool HasValue
        {
            get { return mOriginal.Lt != null; }
        }
        public void Clear()
        {
            mOriginal.Lt = null;
        }
    }
}
