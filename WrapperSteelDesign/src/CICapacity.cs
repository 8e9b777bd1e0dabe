/*
 * Wraps a library ICapacity so it serves both the wrapper ICapacity and its base
 * IIntermediateResult. Demand, Ratio and Value read straight through to the library object on
 * every access. References wraps whatever references object the library returns at that moment in
 * a new CIReferences, or gives null.
 */
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CICapacity : ITypeCast, ICapacity, IIntermediateResult
    {
        SteelDesignLibrary.ICapacity mICapacity;

        public CICapacity(SteelDesignLibrary.ICapacity ICapacity)
        {
            mICapacity = ICapacity;
        }
        public double Demand
        {

            get { return mICapacity.Demand; }
        }

        public double Ratio
        {

            get { return mICapacity.Ratio; }
        }
        #region WrappedProperty

        public double Value
        {
            get { return mICapacity.Value; }
        }

        private IReferences WrappedReferencesProperty
        {
            get
            {
                SteelDesignLibrary.References.IReferences _ = mICapacity.References;
                return _ == null ? null : new CIReferences(_);
            }
        }
        #endregion WrappedProperty


        [ComVisible(false)]
        public SteelDesignLibrary.ICapacity GetInterface()
        {
            return mICapacity;
        }

        /// <summary>
        /// The library ICapacity converts to the library IIntermediateResult without a cast, so the
        /// same held object answers both GetInterface calls: the public one for ICapacity, this
        /// explicit one for the base interface.
        /// </summary>
        [ComVisible(false)]
        SteelDesignLibrary.IIntermediateResult IIntermediateResult.GetInterface()
        {
            return mICapacity;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mICapacity;
        }

        #region InterfaceProperty

        IReferences IIntermediateResult.References
        {
            get { return WrappedReferencesProperty; }
        }
        #endregion InterfaceProperty

    }
}
