/*
 * Adapts a library force object to both the AS wrapper IForce interface and the shared
 * WrapperSteelDesign.IForceBase interface. The constructor stores the library force and builds
 * seven CIForce_ helper objects over that same force. The nullable-double properties return those
 * helpers. Every other property reads or writes the library force directly, the IForceBase ones
 * through a cast to SteelDesignLibrary.IForceBase. Nothing is copied into this wrapper, so each
 * read or write acts on the library object at the moment of the call.
 */
using System.Runtime.InteropServices;
using UnitConversions;
namespace WrapperASSteelDesign
{
    #region CIForce
    /// <summary>
    /// ComVisible(false) hides this class itself from COM type information.
    /// </summary>
    [ComVisible(false)]
    public class CIForce : ITypeCast<ASSteelDesignLibrary.IForce>, WrapperASSteelDesign.IForce, WrapperSteelDesign.IForceBase
    {
        /// <summary>
        /// This is the library force behind every property. Only the constructor assigns it.
        /// </summary>
        private ASSteelDesignLibrary.IForce mIForce;
        /// <summary>
        /// Holds one helper per nullable-double property. Each is created once per CIForce, so
        /// repeated reads of a property return the same instance.
        /// </summary>
        private CIForce_DeltaCtr mDeltaCtr;
        private CIForce_DeltaCtt mDeltaCtt;
        private CIForce_DeltaCwr mDeltaCwr;
        private CIForce_DeltaCwt mDeltaCwt;
        private CIForce_BetamForMomentAmplificationr mBetamForMomentAmplificationr;
        private CIForce_BetamForMomentAmplificationt mBetamForMomentAmplificationt;
        private CIForce_Alpham mAlpham;

        /// <summary>
        /// Every helper is given the same library force that is stored in mIForce, so they and this
        /// wrapper act on one object.
        /// </summary>
        public CIForce(ASSteelDesignLibrary.IForce IForce)
        {
            mIForce = IForce;
            mDeltaCtr = new CIForce_DeltaCtr(IForce);
            mDeltaCtt = new CIForce_DeltaCtt(IForce);
            mDeltaCwr = new CIForce_DeltaCwr(IForce);
            mDeltaCwt = new CIForce_DeltaCwt(IForce);
            mBetamForMomentAmplificationr = new CIForce_BetamForMomentAmplificationr(IForce);
            mBetamForMomentAmplificationt = new CIForce_BetamForMomentAmplificationt(IForce);
            mAlpham = new CIForce_Alpham(IForce);
        }
        #region IForce Members

        /// <summary>
        /// Both stress distributions are read-only here. They are converted from the library type
        /// to the wrapper EStressDistribution by underlying enum number.
        /// </summary>
        EStressDistribution WrapperASSteelDesign.IForce.VerticalStressDistribution
        {
            get { return (WrapperASSteelDesign.EStressDistribution)mIForce.VerticalStressDistribution; }
        }

        EStressDistribution WrapperASSteelDesign.IForce.HorizontalStressDistribution
        {
            get { return (WrapperASSteelDesign.EStressDistribution)mIForce.HorizontalStressDistribution; }
        }

        /// <summary>
        /// Both directions cast by underlying number between the wrapper and ASSteelDesignLibrary
        /// ETransverseLoad. Casting keeps the number both ways, so a set followed by a get returns
        /// the same number even when no member of the other enum carries it.
        /// </summary>
        ETransverseLoad WrapperASSteelDesign.IForce.TransverseLoadr
        {
            get
            {
                return (WrapperASSteelDesign.ETransverseLoad)mIForce.TransverseLoadr;
            }
            set
            {
                mIForce.TransverseLoadr = (ASSteelDesignLibrary.ETransverseLoad)value;
            }
        }

        ETransverseLoad WrapperASSteelDesign.IForce.TransverseLoadt
        {
            get
            {
                return (WrapperASSteelDesign.ETransverseLoad)mIForce.TransverseLoadt;
            }
            set
            {
                mIForce.TransverseLoadt = (ASSteelDesignLibrary.ETransverseLoad)value;
            }
        }

        /// <summary>
        /// This is a plain pass-through, as are the moment, sway and sum properties that follow.
        /// Nothing is stored in the wrapper, so a read always returns the library force's current
        /// value.
        /// </summary>
        public double M1r
        {
            get
            {
                return mIForce.M1r;
            }
            set
            {
                mIForce.M1r = value;
            }
        }

        public double M1t
        {
            get
            {
                return mIForce.M1t;
            }
            set
            {
                mIForce.M1t = value;
            }
        }

        public double M2r
        {
            get
            {
                return mIForce.M2r;
            }
            set
            {
                mIForce.M2r = value;
            }
        }

        public double M3r
        {
            get
            {
                return mIForce.M3r;
            }
            set
            {
                mIForce.M3r = value;
            }
        }

        public double M4r
        {
            get
            {
                return mIForce.M4r;
            }
            set
            {
                mIForce.M4r = value;
            }
        }

        public double M5r
        {
            get
            {
                return mIForce.M5r;
            }
            set
            {
                mIForce.M5r = value;
            }
        }

        public double M5t
        {
            get
            {
                return mIForce.M5t;
            }
            set
            {
                mIForce.M5t = value;
            }
        }

        public double Mmax
        {
            get
            {
                return mIForce.Mmax;
            }
            set
            {
                mIForce.Mmax = value;
            }
        }

        public bool IsUplift
        {
            get
            {
                return mIForce.IsUplift;
            }
            set
            {
                mIForce.IsUplift = value;
            }
        }

        /// <summary>
        /// Returns the helper built in the constructor. With no setter, the helper reference itself
        /// cannot be replaced through this property.
        /// </summary>
        public WrapperSystem.INullableDouble DeltaCtr
        {
            get { return mDeltaCtr; }
        }

        public WrapperSystem.INullableDouble DeltaCtt
        {
            get { return mDeltaCtt; }
        }

        public WrapperSystem.INullableDouble DeltaCwr
        {
            get { return mDeltaCwr; }
        }

        public WrapperSystem.INullableDouble DeltaCwt
        {
            get { return mDeltaCwt; }
        }

        public double DeltaSr
        {
            get
            {
                return mIForce.DeltaSr;
            }
            set
            {
                mIForce.DeltaSr = value;
            }
        }

        public double DeltaSt
        {
            get
            {
                return mIForce.DeltaSt;
            }
            set
            {
                mIForce.DeltaSt = value;
            }
        }

        public double SumN
        {
            get
            {
                return mIForce.SumN;
            }
            set
            {
                mIForce.SumN = value;
            }
        }

        public double SumVt
        {
            get
            {
                return mIForce.SumVt;
            }
            set
            {
                mIForce.SumVt = value;
            }
        }

        public double SumVr
        {
            get
            {
                return mIForce.SumVr;
            }
            set
            {
                mIForce.SumVr = value;
            }
        }

        /// <summary>
        /// Returns the same helper on every read, like DeltaCtr and its siblings.
        /// </summary>
        public WrapperSystem.INullableDouble BetamForMomentAmplificationr
        {
            get { return mBetamForMomentAmplificationr; }
        }

        public WrapperSystem.INullableDouble BetamForMomentAmplificationt
        {
            get { return mBetamForMomentAmplificationt; }
        }

        /// <summary>
        /// Returns the single Alpham helper built in the constructor.
        /// </summary>
        public WrapperSystem.INullableDouble Alpham
        {
            get { return mAlpham; }
        }
        #endregion

        #region IForce_base Members

        /// <summary>
        /// UID is read-only. Like the other IForceBase members, it is reached by casting the stored
        /// force to SteelDesignLibrary.IForceBase on each access. The IForceBase GetInterface below
        /// returns the field without a cast, so the library force type already converts to that
        /// interface, and the cast cannot fail for a non-null field.
        /// </summary>
        public int UID
        {
            get { return((SteelDesignLibrary.IForceBase)mIForce).UID; }
        }
        /// <summary>
        /// Mr, Mt, Vr, Vt, Ms and Ps read and write the library force through the IForceBase view,
        /// with no conversion of the value.
        /// </summary>
        public double Mr
        {
            get
            {
                return ((SteelDesignLibrary.IForceBase)mIForce).Mr;
            }
            set
            {
                ((SteelDesignLibrary.IForceBase)mIForce).Mr = value;
            }
        }

        public double Mt
        {
            get
            {
                return ((SteelDesignLibrary.IForceBase)mIForce).Mt;
            }
            set
            {
                ((SteelDesignLibrary.IForceBase)mIForce).Mt = value;
            }
        }

        public double Vr
        {
            get
            {
                return ((SteelDesignLibrary.IForceBase)mIForce).Vr;
            }
            set
            {
                ((SteelDesignLibrary.IForceBase)mIForce).Vr = value;
            }
        }

        public double Vt
        {
            get
            {
                return ((SteelDesignLibrary.IForceBase)mIForce).Vt;
            }
            set
            {
                ((SteelDesignLibrary.IForceBase)mIForce).Vt = value;
            }
        }

        public double Ms
        {
            get
            {
                return ((SteelDesignLibrary.IForceBase)mIForce).Ms;
            }
            set
            {
                ((SteelDesignLibrary.IForceBase)mIForce).Ms = value;
            }
        }

        public double Ps
        {
            get
            {
                return ((SteelDesignLibrary.IForceBase)mIForce).Ps;
            }
            set
            {
                ((SteelDesignLibrary.IForceBase)mIForce).Ps = value;
            }
        }

        /// <summary>
        /// Exposes no setter, and neither does PsTension below; each value is read from the library
        /// force at the time of the call.
        /// </summary>
        public double PsCompression
        {
            get { return ((SteelDesignLibrary.IForceBase)mIForce).PsCompression; }
        }

        public double PsTension
        {
            get { return ((SteelDesignLibrary.IForceBase)mIForce).PsTension; }
        }
        #endregion

        #region ITypeCast Members

        /// <summary>
        /// Provides typed access to the AS library force. It is the same reference returned by the
        /// IForceBase GetInterface and by GetOriginalObject.
        /// </summary>
        [ComVisible(false)]
        public ASSteelDesignLibrary.IForce GetInterface()
        {
            return this.mIForce;
        }
        /// <summary>
        /// This is an explicit implementation, so it can exist beside the public GetInterface,
        /// which differs only in return type. It is reached only through a
        /// WrapperSteelDesign.IForceBase reference.
        /// </summary>
        [ComVisible(false)]
        SteelDesignLibrary.IForceBase WrapperSteelDesign.IForceBase.GetInterface()
        {
            return this.mIForce;
        }

        /// <summary>
        /// Returns the same reference as both GetInterface methods, typed as object.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return this.mIForce;
        }
        #endregion

    }
    #endregion
}
