/*
 * Wraps a library IForceBase for the wrapper IForceBase interface. Every property forwards to the
 * held library object with no caching or conversion, so setting one of the six writable values
 * (Mr, Mt, Vr, Vt, Ms, Ps) changes the library object at once. A later read of any value,
 * including the read-only PsCompression and PsTension, returns whatever the library object gives
 * at that moment.
 */
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [ComVisible(false)]
    public class CIForceBase : ITypeCast, IForceBase
    {
        SteelDesignLibrary.IForceBase mIForceBase;

        public CIForceBase(SteelDesignLibrary.IForceBase IForceBase)
        {
            mIForceBase = IForceBase;
        }
        #region WrappedProperty
        /// <summary>
        /// There is no setter, so callers cannot change UID through the wrapper.
        /// </summary>
        public int UID
        {
            get { return mIForceBase.UID; }
        }

        public double Mr
        {
            get { return mIForceBase.Mr; }
            set { mIForceBase.Mr = value; }
        }

        public double Mt
        {
            get { return mIForceBase.Mt; }
            set { mIForceBase.Mt = value; }
        }

        public double Vr
        {
            get { return mIForceBase.Vr; }
            set { mIForceBase.Vr = value; }
        }

        public double Vt
        {
            get { return mIForceBase.Vt; }
            set { mIForceBase.Vt = value; }
        }

        public double Ms
        {
            get { return mIForceBase.Ms; }
            set { mIForceBase.Ms = value; }
        }

        public double Ps
        {
            get { return mIForceBase.Ps; }
            set { mIForceBase.Ps = value; }
        }

        /// <summary>
        /// PsCompression and PsTension have no setter here or on the interface; only the library
        /// side can change them.
        /// </summary>
        public double PsCompression
        {
            get { return mIForceBase.PsCompression; }
        }

        public double PsTension
        {
            get { return mIForceBase.PsTension; }
        }
        #endregion WrappedProperty


        [ComVisible(false)]
        public SteelDesignLibrary.IForceBase GetInterface()
        {
            return mIForceBase;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mIForceBase;
        }

        #region InterfaceProperty
        #endregion InterfaceProperty

    }
}
