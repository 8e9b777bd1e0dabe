using System;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using MathExtensions;
using SteelDesignLibrary;

namespace CSASteelDesignLibrary.CSA_S16_09.Designer
{
    #region class definition

    /// <summary>
    /// Designs a member with respect to shear.
    /// </summary>
    internal class CDesignerShear09 : CDesigner<CMember09, IMemberDesignResults09>, IShearCapacitiesForCombinedForces09
    {
        #region Fields

        private readonly IForce mForce;  // Force belonging to this designer
        private readonly IDesignCode09 mDesignCode;  // Instance of an S16-09 design code
        private readonly IResultCalculator mResultCalculator;  // Instance of a result calculator

        private ICapacity mVrr;  // Factored shear resistance about the weak axis
        private ICapacity mVrt;  // Factored shear resistance about the strong axis

        // Vrt related results
        private IIntermediateResult mFst;
        private IIntermediateResult mkvt;
        private IIntermediateResult mkat;
        private IIntermediateResult mFcrit;
        private IIntermediateResult mFcret;
        private IIntermediateResult mCvt;

        // Vrr related results
        private IIntermediateResult mCvr;
        private IIntermediateResult mkvr;

        #endregion

        #region Methods

        #region Calculation methods

        #region kvt related calculation methods

        /// <summary>
        /// Retrieves <see cref="CMember09.kvt"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="CMember09.kvt"/>.</returns>
        private double? Getkvt()
        {
            return GetMember().kvt();
        }

        /// <summary>
        /// Retrieves <see cref="CMember09.kat"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="CMember09.kat"/>.</returns>
        private double? Getkat()
        {
            return GetMember().kat();
        }

        /// <summary>
        /// Retrieves <see cref="CMember09.Fcrit"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="CMember09.Fcrit"/>.</returns>
        private double? GetFcrit()
        {
            // Reads mkvt directly, so Design must compute kvt before Fcrit; on the stiffened path
            // it always does.
            return GetMember().Fcrit(mkvt.Value);
        }

        /// <summary>
        /// Retrieves <see cref="CMember09.Fcret"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="CMember09.Fcret"/>.</returns>
        private double? GetFcret()
        {
            // Same ordering rule as Fcrit: mkvt must already hold a value when this runs.
            return GetMember().Fcret(mkvt.Value);
        }

        /// <summary>
        /// Retrieves <see cref="CMember09.FsStiffenedt"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="CMember09.FsStiffenedt"/>.</returns>
        private double? GetFstStiffened()
        {
            // Needs kvt, kat, Fcrit and Fcret, so it must stay last in the stiffened sequence in
            // Design.
            return GetMember().FsStiffenedt(mkvt.Value, mkat.Value, mFcrit.Value, mFcret.Value);
        }

        /// <summary>
        /// Retrieves <see cref="CMember09.FsUnstiffenedt"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="CMember09.FsUnstiffenedt"/>.</returns>
        private double? GetFstUnstiffened()
        {
            return GetMember().FsUnstiffenedt();
        }

        /// <summary>
        /// Retrieves <see cref="CMember09.Cvt"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="CMember09.Cvt"/>.</returns>
        private double? GetCvt()
        {
            // Converts through IntermediateResultToNullable, so kvt may be absent or null here,
            // unlike the stiffened getters that read mkvt.Value.
            return GetMember().Cvt(IntermediateResultToNullable(mkvt));
        }

        #endregion

        #region kvr related calculation methods

        /// <summary>
        /// Retrieves <see cref="CMember09.kvr"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="CMember09.kvr"/>.</returns>
        private double? Getkvr()
        {
            return GetMember().kvr();
        }

        /// <summary>
        /// Retrieves <see cref="CMember09.Cvr"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="CMember09.Cvr"/>.</returns>
        private double? GetCvr()
        {
            return GetMember().Cvr(IntermediateResultToNullable(mkvr));
        }

        #endregion

        /// <summary>
        /// Retrieves <see cref="CMember09.FactoredShearResistancer"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="CMember09.FactoredShearResistancer"/>.</returns>
        private double? GetVrr()
        {
            return GetMember().FactoredShearResistancer(IntermediateResultToNullable(mCvr));
        }

        /// <summary>
        /// Retrieves <see cref="CMember09.FactoredShearResistancet"/> and returns a
        /// nullable.
        /// </summary>
        /// <returns>Value of <see cref="CMember09.FactoredShearResistancet"/>.</returns>
        private double? GetVrt()
        {
            // Fst is only set for two-flange members and Cvt only for others; the unset one
            // reaches the member as a nullable.
            return GetMember().FactoredShearResistancet(IntermediateResultToNullable(mFst), IntermediateResultToNullable(mCvt));
        }

        /// <summary>
        /// Determines if the member is a stiffened web and returns a bool.
        /// </summary>
        /// <returns>True if the member is stiffened, else false.</returns>
        private bool IsStiffenedWeb()
        {
            // A stiffened web is signalled only by a non-null clear stiffener spacing; zero
            // spacing still counts as stiffened.
            return (GetMember().ClearDistanceBetweenStiffeners != null);
        }

        #endregion

        #region Public methods

        public CDesignerShear09(IDesignCode09 DesignCode, IResultCalculator ResultCalculator, CMember09 Member, IForce Force)
            : base(Member, Force)
        {
            this.mDesignCode = DesignCode;
            this.mResultCalculator = ResultCalculator;
            this.mForce = Force;
        }

        /// <summary>
        /// Only Vrr, Vrt and the stiffened-web results are stored; Cvt, Cvr and kvr are computed
        /// but not assigned here.
        /// </summary>
        public override void AssignResults(IMemberDesignResults09 Results, int Index)
        {
            Results.ShearCapacities.Vrr[Index] = mVrr;
            Results.ShearCapacities.Vrt[Index] = mVrt;
            Results.ShearIntermediateResults.Fst[Index] = mFst;
            Results.ShearIntermediateResults.kvt[Index] = mkvt;
            Results.ShearIntermediateResults.kat[Index] = mkat;
            Results.ShearIntermediateResults.Fcrit[Index] = mFcrit;
            Results.ShearIntermediateResults.Fcret[Index] = mFcret;
        }

        public override void Design()
        {
            // Two-flange members take the Fst route, with or without stiffeners; other members use
            // the Cvt route instead.
            if (GetMember().HasTwoFlanges())
            {
                if (IsStiffenedWeb())
                {
                    // Order matters: each later getter reads the fields set by the lines above it.
                    mkvt = mResultCalculator.CalculateIntermediateResult(Getkvt);
                    mkat = mResultCalculator.CalculateIntermediateResult(Getkat);
                    mFcrit = mResultCalculator.CalculateIntermediateResult(GetFcrit);
                    mFcret = mResultCalculator.CalculateIntermediateResult(GetFcret);
                    mFst = mResultCalculator.CalculateIntermediateResult(GetFstStiffened);
                }
                else
                {
                    mFst = mResultCalculator.CalculateIntermediateResult(GetFstUnstiffened);
                }
            }
            else
            {
                mkvt = mResultCalculator.CalculateIntermediateResult(Getkvt);
                mCvt = mResultCalculator.CalculateIntermediateResult(GetCvt);
            }
            
            // Vrt must come after the branch above, since GetVrt reads mFst or mCvt set there.
            mVrt = mResultCalculator.CalculateCapacity(GetVrt, mForce.Vt);

            // kvr, then Cvr, then Vrr: each step reads the field set by the one before.
            mkvr = mResultCalculator.CalculateIntermediateResult(Getkvr);
            mCvr = mResultCalculator.CalculateIntermediateResult(GetCvr);
            mVrr = mResultCalculator.CalculateCapacity(GetVrr, mForce.Vr);
        }

        #endregion

        #endregion

        #region Property definition

        public ICapacity Vrt
        {
            get
            {
                return mVrt;
            }
        }
        #endregion
    }
    #endregion
}
