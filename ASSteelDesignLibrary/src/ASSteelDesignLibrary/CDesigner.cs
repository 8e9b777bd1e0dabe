/*
 * Serves as the base for this design code's member designers. It keeps the design code and the
 * force, hands the member and force to the shared generic base, and exposes each force quantity to
 * subclasses through protected getters. Derived designers override Design to compute results and
 * AssignResults to store them in an indexed slot. Most getters return the stored force value as
 * is, while the two Betam getters compute a fallback through the design code when the force
 * carries none.
 */
using System;

namespace ASSteelDesignLibrary
{
    internal abstract class CDesigner<M> : SteelDesignLibrary.CDesigner<M, IForce,
      AS4100_98.IMemberDesignResults> where M : AS4100_98.CMember
    {
        /// <summary>
        /// In the shown code this is read only by the two Betam fallbacks.
        /// </summary>
        private readonly AS4100_98.IDesignCode mDesignCode;
        private readonly IForce mForce;

        /// <summary>
        /// Re-declared abstract here so that every concrete designer must supply both Design and
        /// AssignResults.
        /// </summary>
        public abstract override void Design();

        public abstract override void AssignResults(AS4100_98.IMemberDesignResults Results, int Index);

        protected double GetForceMr()
        {
            return mForce.Mr;
        }

        protected double GetForceMt()
        {
            return mForce.Mt;
        }

        protected double GetForceVr()
        {
            return mForce.Vr;
        }

        /// <summary>
        /// This is the only virtual getter, so a subclass can supply a different Vt value.
        /// </summary>
        protected virtual double GetForceVt()
        {
            return mForce.Vt;
        }

        protected double GetForcePs()
        {
            return mForce.Ps;
        }

        protected double GetForcePsCompression()
        {
            return mForce.PsCompression;
        }

        protected double GetForcePsTension()
        {
            return mForce.PsTension;
        }

        protected EStressDistribution GetForceVerticalStressDistribution()
        {
            return mForce.VerticalStressDistribution;
        }

        protected EStressDistribution GetForceHorizontalStressDistribution()
        {
            return mForce.HorizontalStressDistribution;
        }

        protected ETransverseLoad GetForceTransverseLoadr()
        {
            return mForce.TransverseLoadr;
        }

        protected ETransverseLoad GetForceTransverseLoadt()
        {
            return mForce.TransverseLoadt;
        }

        protected double GetForceM1r()
        {
            return mForce.M1r;
        }

        protected double GetForceM1t()
        {
            return mForce.M1t;
        }

        protected double GetForceM2r()
        {
            return mForce.M2r;
        }

        protected double GetForceM3r()
        {
            return mForce.M3r;
        }

        protected double GetForceM4r()
        {
            return mForce.M4r;
        }

        protected double GetForceM5r()
        {
            return mForce.M5r;
        }

        protected double GetForceM5t()
        {
            return mForce.M5t;
        }

        protected double GetForceMmax()
        {
            return mForce.Mmax;
        }

        protected bool GetForceIsUplift()
        {
            return mForce.IsUplift;
        }

        /// <summary>
        /// The nullable delta values are passed through unchanged; callers, and the Betam
        /// fallbacks, receive null as is.
        /// </summary>
        protected double? GetForceDeltaCtr()
        {
            return mForce.DeltaCtr;
        }

        protected double? GetForceDeltaCtt()
        {
            return mForce.DeltaCtt;
        }

        protected double? GetForceDeltaCwr()
        {
            return mForce.DeltaCwr;
        }

        protected double? GetForceDeltaCwt()
        {
            return mForce.DeltaCwt;
        }

        protected double GetForceDeltaSr()
        {
            return mForce.DeltaSr;
        }

        protected double GetForceDeltaSt()
        {
            return mForce.DeltaSt;
        }

        protected double GetForceSumN()
        {
            return mForce.SumN;
        }

        protected double GetForceSumVr()
        {
            return mForce.SumVr;
        }

        protected double GetForceSumVt()
        {
            return mForce.SumVt;
        }

        /// <summary>
        /// The ?? operator keeps any non-null stored value, including 0, and calls
        /// mDesignCode.Betam only when the stored value is null. For example, a force carrying 0.6
        /// returns 0.6 without consulting the design code.
        /// </summary>
        protected double? GetForceBetamForMomentAmplificationr()
        {
            return mForce.BetamForMomentAmplificationr ??
                mDesignCode.Betam(mForce.TransverseLoadt, mForce.M1r, mForce.M5r, mForce.DeltaCtt, 
                                  mForce.DeltaCwt);
        }

        /// <summary>
        /// Follows the same pattern as the r getter, using the other set of transverse load, moment
        /// and delta values.
        /// </summary>
        protected double? GetForceBetamForMomentAmplificationt()
        {
            return mForce.BetamForMomentAmplificationt ??
                mDesignCode.Betam(mForce.TransverseLoadr, mForce.M1t, mForce.M5t, mForce.DeltaCtr, 
                                  mForce.DeltaCwr);
        }

        protected double? GetForceAlpham()
        {
            return mForce.Alpham;
        }

        /// <summary>
        /// Member and Force go to the generic base, and Force is also kept here so that the getters
        /// can read it directly.
        /// </summary>
        public CDesigner(AS4100_98.IDesignCode DesignCode, M Member, IForce Force) :
          base(Member, Force)
        {
            mDesignCode = DesignCode;
            mForce = Force;
        }
    }
}
