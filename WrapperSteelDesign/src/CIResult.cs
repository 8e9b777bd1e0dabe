/*
 * Wraps a library IResult, whose Value is a nullable double, for the wrapper IResult interface.
 * The constructor builds one CIResult_Value over the same library object and returns that object
 * from every Value read, so it shows later changes to the library value. References can be read
 * and written: a read wraps the library's references object, and a write unwraps the given wrapper
 * through GetInterface.
 */
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CIResult : ITypeCast, IResult
    {
        SteelDesignLibrary.IResult mIResult;
        CIResult_Value mValue;
        public CIResult(SteelDesignLibrary.IResult IResult)
        {
            mIResult = IResult;
            mValue = new CIResult_Value(IResult);
        }
        #region WrappedProperty

        public WrapperSystem.INullableDouble Value
        {
            get { return mValue; }
        }

        private IReferences WrappedReferencesProperty
        {
            get
            {
                SteelDesignLibrary.References.IReferences _ = mIResult.References;
                return _ == null ? null : new CIReferences(_);
            }
            set
            {
                // A null value throws NullReferenceException before the library is changed.
                mIResult.References = value.GetInterface();
            }
        }
        #endregion WrappedProperty


        [ComVisible(false)]
        public SteelDesignLibrary.IResult GetInterface()
        {
            return mIResult;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIResult;
        }

        #region InterfaceProperty

        IReferences IResult.References
        {
            get { return WrappedReferencesProperty; }
            set { WrappedReferencesProperty = value; }
        }
        #endregion InterfaceProperty

    }
}
