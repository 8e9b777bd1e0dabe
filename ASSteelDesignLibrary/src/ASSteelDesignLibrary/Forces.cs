/*
 * Holds the design inputs for one load case in CForce and collects them in CForces, which reuses
 * the generic force list with CForce as its item type. CForce adds per-direction moments, delta
 * values, sums, transverse load kinds and optional factors to the base force, all stored as given
 * with no checks. Only the two stress distribution properties compute anything, and they read the
 * inherited moments Mr and Mt. Nullable fields stay null until set, so callers can tell an
 * unsupplied value from zero; plain numbers start at 0 and IsUplift starts false.
 */
namespace ASSteelDesignLibrary
{
    /// <summary>
    /// Stores a single Force, used in the design of members.
    /// </summary>
    internal class CForce : 
        SteelDesignLibrary.CForceBase,
        IForce
    {
        /// <summary>
        /// Null until assigned, unlike the non-nullable doubles below, which default to 0, so any
        /// reader has to handle null here.
        /// </summary>
        private double? mDeltaCtr;
        private double? mDeltaCwr;
        private double? mDeltaCtt;
        private double? mDeltaCwt;
        /// <summary>
        /// Only some moments have both variants: M2r, M3r and M4r have no t counterparts, and M1t
        /// and M5t are the only t moments.
        /// </summary>
        private double mM1r;
        private double mM1t;
        private double mM2r;
        private double mM3r;
        private double mM4r;
        private double mM5r;
        private double mM5t;
        private double mMmax;
        private bool mIsUplift;
        private double mDeltaSr;
        private double mDeltaSt;
        private double mSumN;
        private double mSumVt;
        private double mSumVr;
        private double mLambdacr;
        private double mLambdact;
        /// <summary>
        /// Optional like the delta fields. Null leaves the factor unspecified rather than zero.
        /// </summary>
        private double? mBetamForMomentAmplificationr;
        private double? mBetamForMomentAmplificationt;
        private double? mAlpham;
        /// <summary>
        /// Both directions default to WithoutTransverseLoad, so a new force reports that value
        /// until a caller sets another.
        /// </summary>
        private ETransverseLoad mTransverseLoadr = ETransverseLoad.WithoutTransverseLoad;
        private ETransverseLoad mTransverseLoadt = ETransverseLoad.WithoutTransverseLoad;

        /// <summary>
        /// Leaves every field at its declared default: nulls, zeros, false and
        /// WithoutTransverseLoad.
        /// </summary>
        public CForce()
        {
        }

        /// <summary>
        /// Depends only on the inherited Mr. Any Mr that MathEx.IsZero accepts as zero gives
        /// Uniform and anything else gives Gradient, so setting M1r through M5r or Mmax never
        /// changes the result.
        /// </summary>
        public EStressDistribution VerticalStressDistribution
        {
            get
            {
                if (!MathExtensions.MathEx.IsZero(this.Mr))
                {
                    return EStressDistribution.Gradient;
                }
                return EStressDistribution.Uniform;
            }
        }

        /// <summary>
        /// Follows the same rule for the horizontal direction, driven only by the inherited Mt.
        /// </summary>
        public EStressDistribution HorizontalStressDistribution
        {
            get
            {
                if (!MathExtensions.MathEx.IsZero(this.Mt))
                {
                    return EStressDistribution.Gradient;
                }
                return EStressDistribution.Uniform;
            }
        }

        public ETransverseLoad TransverseLoadr
        {
            get
            {
                return mTransverseLoadr;
            }
            set
            {
                mTransverseLoadr = value;
            }
        }

        public ETransverseLoad TransverseLoadt
        {
            get
            {
                return mTransverseLoadt;
            }
            set
            {
                mTransverseLoadt = value;
            }
        }

        public double M1r
        {
            get
            {
                return mM1r;
            }
            set
            {
                mM1r = value;
            }
        }

        public double M1t
        {
            get
            {
                return mM1t;
            }
            set
            {
                mM1t = value;
            }
        }

        public double M2r
        {
            get
            {
                return mM2r;
            }
            set
            {
                mM2r = value;
            }
        }

        public double M3r
        {
            get
            {
                return mM3r;
            }
            set
            {
                mM3r = value;
            }
        }

        public double M4r
        {
            get
            {
                return mM4r;
            }
            set
            {
                mM4r = value;
            }
        }

        public double M5r
        {
            get
            {
                return mM5r;
            }
            set
            {
                mM5r = value;
            }
        }
        
        public double M5t
        {
            get
            {
                return mM5t;
            }
            set
            {
                mM5t = value;
            }
        }

        public double Mmax
        {
            get
            {
                return mMmax;
            }
            set
            {
                mMmax = value;
            }
        }

        /// <summary>
        /// A plain flag that has no effect inside this class. It starts false.
        /// </summary>
        public bool IsUplift
        {
            get
            {
                return mIsUplift;
            }
            set
            {
                mIsUplift = value;
            }
        }

        /// <summary>
        /// The setters store the value as given, including null, so a previously set value is
        /// cleared by assigning null.
        /// </summary>
        public double? DeltaCtr
        {
            get
            {
                return mDeltaCtr;
            }
            set
            {
                mDeltaCtr = value;
            }
        }

        public double? DeltaCtt
        {
            get
            {
                return mDeltaCtt;
            }
            set
            {
                mDeltaCtt = value;
            }
        }

        public double? DeltaCwr
        {
            get
            {
                return mDeltaCwr;
            }
            set
            {
                mDeltaCwr = value;
            }
        }

        public double? DeltaCwt
        {
            get
            {
                return mDeltaCwt;
            }
            set
            {
                mDeltaCwt = value;
            }
        }

        public double DeltaSr
        {
            get
            {
                return mDeltaSr;
            }
            set
            {
                mDeltaSr = value;
            }
        }

        public double DeltaSt
        {
            get
            {
                return mDeltaSt;
            }
            set
            {
                mDeltaSt = value;
            }
        }

        /// <summary>
        /// Stored exactly as assigned. Nothing here keeps SumN, SumVr or SumVt in step with the
        /// base force's own values.
        /// </summary>
        public double SumN
        {
            get
            {
                return mSumN;
            }
            set
            {
                mSumN = value;
            }
        }

        public double SumVt
        {
            get
            {
                return mSumVt;
            }
            set
            {
                mSumVt = value;
            }
        }

        public double SumVr
        {
            get
            {
                return mSumVr;
            }
            set
            {
                mSumVr = value;
            }
        }

        public double Lambdacr
        {
            get
            {
                return mLambdacr;
            }
            set
            {
                mLambdacr = value;
            }
        }

        public double Lambdact
        {
            get
            {
                return mLambdact;
            }
            set
            {
                mLambdact = value;
            }
        }
        
        /// <summary>
        /// Null means no value was supplied. A number, including 0, is kept as that number.
        /// </summary>
        public double? BetamForMomentAmplificationr
        {
            get
            {
                return mBetamForMomentAmplificationr;
            }
            set
            {
                mBetamForMomentAmplificationr = value;
            }
        }

        public double? BetamForMomentAmplificationt
        {
            get
            {
                return mBetamForMomentAmplificationt;
            }
            set
            {
                mBetamForMomentAmplificationt = value;
            }
        }

        public double? Alpham
        {
            get
            {
                return mAlpham;
            }
            set
            {
                mAlpham = value;
            }
        }
    }

    /// <summary>
    /// Stores a list of Forces, these Forces are used in the design of members.
    /// </summary>
    internal class CForces : 
        SteelDesignLibrary.CForces<CForce, IForce, IForces>,
        IForces
    {
        /// <summary>
        /// Adds nothing to the generic base, so all list behaviour comes from
        /// SteelDesignLibrary.CForces.
        /// </summary>
        public CForces()
        {
        }
    }
}
