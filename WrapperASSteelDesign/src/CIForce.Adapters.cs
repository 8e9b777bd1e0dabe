/*
 * Seven COM-visible adapters each expose one nullable double of an ASSteelDesignLibrary.IForce
 * through WrapperSystem.INullableDouble. The adapted values are DeltaCtr, DeltaCtt, DeltaCwr,
 * DeltaCwt, the two BetamForMomentAmplification values and Alpham. Value reads and writes the
 * force property directly on every access, so an adapter holds no copy and stays in step with any
 * other code that changes the same force. HasValue reads the property afresh. Through ITypeCast,
 * each adapter hands back the wrapped force, both typed and as object, for managed callers that
 * unwrap it. Values pass through unchanged, with no unit conversion.
 */
using System.Runtime.InteropServices;
using UnitConversions;
namespace WrapperASSteelDesign
{
    #region CIForce_DeltaCtr
    /// <summary>
    /// Adapts IForce.DeltaCtr. COM clients see only the INullableDouble view, because the ITypeCast
    /// members below are hidden from COM.
    /// </summary>
    [ComVisible(true)]
    public class CIForce_DeltaCtr : ITypeCast<ASSteelDesignLibrary.IForce>, WrapperSystem.INullableDouble
    {
        /// <summary>
        /// The adapter's only state. Every read and write goes to this object, so changes made
        /// through the adapter land on the caller's force.
        /// </summary>
        private ASSteelDesignLibrary.IForce mIForce;
        /// <summary>
        /// The force is stored as given, without a check. A null argument therefore surfaces only
        /// at the first Value or HasValue access, as a NullReferenceException.
        /// </summary>
        public CIForce_DeltaCtr(ASSteelDesignLibrary.IForce IForce)
        {
            mIForce = IForce;
        }
        #region INullableDouble Members
        /// <summary>
        /// An explicit interface implementation, so Value can be reached only through an
        /// INullableDouble reference, never through the class type.
        /// </summary>
        double? WrapperSystem.INullableDouble.Value
        {
            get
            {
                return mIForce.DeltaCtr;
            }
            set
            {
                // The incoming double? is forwarded as is, so assigning null passes null to the
                // force property just as a number is passed.
                mIForce.DeltaCtr = value;
            }
        }

        bool WrapperSystem.INullableDouble.HasValue
        {
            // Derived from the live property rather than cached, so it reflects any change made to
            // the force after this adapter was built.
            get { return mIForce.DeltaCtr.HasValue; }
        }
        #endregion

        #region ITypeCast Members

        /// <summary>
        /// Hidden from COM, so these members serve managed code that needs the wrapped force back
        /// from an adapter.
        /// </summary>
        [ComVisible(false)]
        public ASSteelDesignLibrary.IForce GetInterface()
        {
            return this.mIForce;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return this.mIForce;
        }
        #endregion

    }
    #endregion
    #region CIForce_DeltaCtt
    /// <summary>
    /// Same pattern as the DeltaCtr adapter, bound to IForce.DeltaCtt. Reads and writes go straight
    /// to that property.
    /// </summary>
    [ComVisible(true)]
    public class CIForce_DeltaCtt : ITypeCast<ASSteelDesignLibrary.IForce>, WrapperSystem.INullableDouble
    {
        private ASSteelDesignLibrary.IForce mIForce;
        public CIForce_DeltaCtt(ASSteelDesignLibrary.IForce IForce)
        {
            mIForce = IForce;
        }
        #region INullableDouble Members
        double? WrapperSystem.INullableDouble.Value
        {
            get
            {
                return mIForce.DeltaCtt;
            }
            set
            {
                // Null and numbers alike are forwarded to DeltaCtt.
                mIForce.DeltaCtt = value;
            }
        }

        bool WrapperSystem.INullableDouble.HasValue
        {
            get { return mIForce.DeltaCtt.HasValue; }
        }
        #endregion

        #region ITypeCast Members

        [ComVisible(false)]
        public ASSteelDesignLibrary.IForce GetInterface()
        {
            return this.mIForce;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return this.mIForce;
        }
        #endregion

    }
    #endregion
    #region CIForce_DeltaCwr
    /// <summary>
    /// Binds INullableDouble to IForce.DeltaCwr, with no caching and no conversion.
    /// </summary>
    [ComVisible(true)]
    public class CIForce_DeltaCwr : ITypeCast<ASSteelDesignLibrary.IForce>, WrapperSystem.INullableDouble
    {
        private ASSteelDesignLibrary.IForce mIForce;
        public CIForce_DeltaCwr(ASSteelDesignLibrary.IForce IForce)
        {
            mIForce = IForce;
        }
        #region INullableDouble Members
        double? WrapperSystem.INullableDouble.Value
        {
            get
            {
                return mIForce.DeltaCwr;
            }
            set
            {
                mIForce.DeltaCwr = value;
            }
        }

        bool WrapperSystem.INullableDouble.HasValue
        {
            // Reports whether DeltaCwr currently holds a value on the wrapped force.
            get { return mIForce.DeltaCwr.HasValue; }
        }
        #endregion

        #region ITypeCast Members

        [ComVisible(false)]
        public ASSteelDesignLibrary.IForce GetInterface()
        {
            return this.mIForce;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return this.mIForce;
        }
        #endregion

    }
    #endregion
    #region CIForce_DeltaCwt
    /// <summary>
    /// Binds INullableDouble to IForce.DeltaCwt. Any number of adapters may wrap one force and all
    /// of them see the same value.
    /// </summary>
    [ComVisible(true)]
    public class CIForce_DeltaCwt : ITypeCast<ASSteelDesignLibrary.IForce>, WrapperSystem.INullableDouble
    {
        private ASSteelDesignLibrary.IForce mIForce;
        public CIForce_DeltaCwt(ASSteelDesignLibrary.IForce IForce)
        {
            mIForce = IForce;
        }
        #region INullableDouble Members
        double? WrapperSystem.INullableDouble.Value
        {
            get
            {
                return mIForce.DeltaCwt;
            }
            set
            {
                mIForce.DeltaCwt = value;
            }
        }

        bool WrapperSystem.INullableDouble.HasValue
        {
            get { return mIForce.DeltaCwt.HasValue; }
        }
        #endregion

        #region ITypeCast Members

        [ComVisible(false)]
        public ASSteelDesignLibrary.IForce GetInterface()
        {
            return this.mIForce;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return this.mIForce;
        }
        #endregion

    }
    #endregion
    #region CIForce_BetamForMomentAmplificationr
    /// <summary>
    /// Binds INullableDouble to IForce.BetamForMomentAmplificationr, the member named with the r
    /// suffix.
    /// </summary>
    [ComVisible(true)]
    public class CIForce_BetamForMomentAmplificationr : ITypeCast<ASSteelDesignLibrary.IForce>, WrapperSystem.INullableDouble
    {
        private ASSteelDesignLibrary.IForce mIForce;
        public CIForce_BetamForMomentAmplificationr(ASSteelDesignLibrary.IForce IForce)
        {
            mIForce = IForce;
        }
        #region INullableDouble Members
        double? WrapperSystem.INullableDouble.Value
        {
            get
            {
                return mIForce.BetamForMomentAmplificationr;
            }
            set
            {
                mIForce.BetamForMomentAmplificationr = value;
            }
        }

        bool WrapperSystem.INullableDouble.HasValue
        {
            get { return mIForce.BetamForMomentAmplificationr.HasValue; }
        }
        #endregion

        #region ITypeCast Members

        [ComVisible(false)]
        public ASSteelDesignLibrary.IForce GetInterface()
        {
            return this.mIForce;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return this.mIForce;
        }
        #endregion

    }
    #endregion
    #region CIForce_BetamForMomentAmplificationt
    /// <summary>
    /// Binds INullableDouble to IForce.BetamForMomentAmplificationt, the t-suffixed counterpart of
    /// the class above.
    /// </summary>
    [ComVisible(true)]
    public class CIForce_BetamForMomentAmplificationt : ITypeCast<ASSteelDesignLibrary.IForce>, WrapperSystem.INullableDouble
    {
        private ASSteelDesignLibrary.IForce mIForce;
        public CIForce_BetamForMomentAmplificationt(ASSteelDesignLibrary.IForce IForce)
        {
            mIForce = IForce;
        }
        #region INullableDouble Members
        double? WrapperSystem.INullableDouble.Value
        {
            get
            {
                return mIForce.BetamForMomentAmplificationt;
            }
            set
            {
                // Writes straight to BetamForMomentAmplificationt on the wrapped force.
                mIForce.BetamForMomentAmplificationt = value;
            }
        }

        bool WrapperSystem.INullableDouble.HasValue
        {
            get { return mIForce.BetamForMomentAmplificationt.HasValue; }
        }
        #endregion

        #region ITypeCast Members

        [ComVisible(false)]
        public ASSteelDesignLibrary.IForce GetInterface()
        {
            return this.mIForce;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return this.mIForce;
        }
        #endregion

    }
    #endregion
    #region CIForce_Alpham
    /// <summary>
    /// Binds INullableDouble to IForce.Alpham, the last of the seven adapters.
    /// </summary>
    [ComVisible(true)]
    public class CIForce_Alpham : ITypeCast<ASSteelDesignLibrary.IForce>, WrapperSystem.INullableDouble
    {
        private ASSteelDesignLibrary.IForce mIForce;
        public CIForce_Alpham(ASSteelDesignLibrary.IForce IForce)
        {
            mIForce = IForce;
        }
        #region INullableDouble Members
        double? WrapperSystem.INullableDouble.Value
        {
            get
            {
                return mIForce.Alpham;
            }
            set
            {
                mIForce.Alpham = value;
            }
        }

        bool WrapperSystem.INullableDouble.HasValue
        {
            get { return mIForce.Alpham.HasValue; }
        }
        #endregion

        #region ITypeCast Members

        [ComVisible(false)]
        public ASSteelDesignLibrary.IForce GetInterface()
        {
            return this.mIForce;
        }

        [ComVisible(false)]
        public object GetOriginalObject()
        {
            // Unwrapping any adapter yields the IForce it was built with, not a copy.
            return this.mIForce;
        }
        #endregion

    }
    #endregion
}
