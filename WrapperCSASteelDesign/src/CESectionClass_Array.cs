/*
 * Wraps an array of the library's section-class enum so callers can read and write it as the
 * wrapper's own ESectionClass enum. Each element is cast by its numeric value, so both enums must
 * keep matching numbers; the wrapped array is shared, not copied, and GetInterface hands back that
 * same array.
 */
using System.Runtime.InteropServices;

namespace WrapperCSASteelDesign
{
    [ComVisible(false)]
    public class CESectionClass_Array : ESectionClass_Array
    {
        private CSASteelDesignLibrary.CSA_S16_09.DesignCode.ESectionClass[] mArray;
         
        public CESectionClass_Array(int Length)
        {
            mArray = new CSASteelDesignLibrary.CSA_S16_09.DesignCode.ESectionClass[Length];
        }
        
        public CESectionClass_Array(CSASteelDesignLibrary.CSA_S16_09.DesignCode.ESectionClass[] Array)
        {
            mArray = Array;
        }

        public ESectionClass this[int Index]
        {
            get { return (ESectionClass)mArray[Index]; }
            set { mArray[Index] = (CSASteelDesignLibrary.CSA_S16_09.DesignCode.ESectionClass)value; }
        }
        public int Length
        {
            get { return mArray.Length; }
        }
        public CSASteelDesignLibrary.CSA_S16_09.DesignCode.ESectionClass[] GetInterface()
        {
            return mArray;
        }
    }
}
