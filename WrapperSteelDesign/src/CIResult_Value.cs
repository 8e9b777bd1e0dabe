/*
 * Presents a library IResult's nullable Value as a read-only WrapperSystem.INullableDouble. It
 * reads the library on every access instead of keeping a copy. The setter and Clear always throw,
 * and reading Value while HasValue is false also throws, so callers must check HasValue first.
 */
using System;

namespace WrapperSteelDesign
{
    class CIResult_Value : WrapperSystem.INullableDouble
    {
        SteelDesignLibrary.IResult mOriginal;

        public CIResult_Value(SteelDesignLibrary.IResult Original)
        {
            mOriginal = Original;
        }

        public double Value
        {
            get
            {
                double? Double = mOriginal.Value;
                if (Double.HasValue == true)
                {
                    return mOriginal.Value.Value;
                }
                else
                {
                    throw new System.Exception("Doesn't have value");
                }
            }
            set
            {
                throw new System.Exception("It's readonly");
            }
        }


        public bool HasValue
        {
            get
            {
                return mOriginal.Value.HasValue;
            }
        }

        public void Clear()
        {
            throw new System.Exception("It's readonly");
        }
    }
}
