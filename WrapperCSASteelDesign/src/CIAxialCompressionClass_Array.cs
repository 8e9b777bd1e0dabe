/*
 * Presents an array of library axial-compression classification objects as an indexable wrapper
 * collection. The array is held by reference, so writes through the indexer change the caller's
 * array and GetInterface returns that same array.
 */
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;

namespace WrapperCSASteelDesign
{
    [ComVisible(false)]
    public class CIAxialCompressionClass_Array : IAxialCompressionClass_Array
    {
        private CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IAxialCompressionClass[] mArray;

        public CIAxialCompressionClass_Array(int Length)
        {
            mArray = new CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IAxialCompressionClass[Length];
        }
        
        public CIAxialCompressionClass_Array(CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IAxialCompressionClass[] Array)
        {
            mArray = Array;
        }

        /// <summary>
        /// Reading wraps the element in a new CIAxialCompressionClass each time, keeping null slots
        /// null; writing unwraps through GetInterface, so the array holds library objects, not
        /// wrappers.
        /// </summary>
        public IAxialCompressionClass this[int Index]
        {
            get
            {
                if (mArray[Index] == null)
                    return null;
                else
                    return new CIAxialCompressionClass(mArray[Index]);
            }
            set { mArray[Index] = value.GetInterface(); }
        }
        public int Length
        {
            get { return mArray.Length; }
        }
        public CSASteelDesignLibrary.CSA_S16_09.SectionClassifier.IAxialCompressionClass[] GetInterface()
        {
            return mArray;
        }
    }
}
