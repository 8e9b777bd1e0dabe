/*
 * Computes a member's factored axial compression resistances for flexural buckling about x and
 * about y, and for flexural-torsional buckling, and records each intermediate value through an
 * IResultCalculator. Calculate stores its inputs in fields, then passes small getter methods to
 * the result calculator as DResultFunction delegates. Each getter reads fields set by earlier
 * steps, so the order of steps inside Calculate must be kept. The x and y blocks each run only
 * when their slenderness ratio getter returns a value, and the torsional block also needs the
 * member's own check. Callers read the results afterwards through the public properties.
 */
using SteelDesignLibrary;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;

namespace CSASteelDesignLibrary.CSA_S16_09.Designer
{
    class CAxialCompressionCapacitiesCalculator
    {
        /// <summary>
        /// All section properties and formulas come from this member; every getter reaches it
        /// through GetMember.
        /// </summary>
        private readonly CMember09 mMemberDesign;
        private readonly IDesignCode09 mDesignCode;
        /// <summary>
        /// Calls each getter and returns the IIntermediateResult or ICapacity objects held in the
        /// fields below.
        /// </summary>
        private readonly IResultCalculator mResultCalculator;

        //Input data
        private double mPsCompression;
        /// <summary>
        /// A null effective length factor switches off the matching block in Calculate; Kz is read
        /// only by the torsional block.
        /// </summary>
        private double? mKx;
        private double? mKy;
        private double? mKz;
        /// <summary>
        /// When set, it replaces the lambda the member would compute, for all three buckling modes
        /// alike.
        /// </summary>
        private double? mLambda;
        /// <summary>
        /// Passed unchanged to the member's lambda and resistance formulas.
        /// </summary>
        private bool mConsiderProbableYieldStress;

        //Results
        private ICapacity mCrFlexuralBucklingx;
        private ICapacity mCrFlexuralBucklingy;
        private ICapacity mCrFlexuralTorsionalBuckling;

        /// <summary>
        /// The resistance getters test this object against null, not its value; a null result sends
        /// 0 as the area.
        /// </summary>
        private IIntermediateResult mAe;

        /// <summary>
        /// The x and y flexural blocks share this n; the torsional block records its own n from the
        /// design code.
        /// </summary>
        private IIntermediateResult mnFlexuralBuckling;

        private IIntermediateResult mlambdaFlexuralBucklingx;
        private IIntermediateResult mFex;
        private IIntermediateResult mEffectiveFactorKx;
        private IIntermediateResult mLx;
        private IIntermediateResult mSlendernessRatiox;

        private IIntermediateResult mlambdaFlexuralBucklingy;
        private IIntermediateResult mFey;
        private IIntermediateResult mEffectiveFactorKy;
        private IIntermediateResult mLy;
        private IIntermediateResult mSlendernessRatioy;

        private IIntermediateResult mnFlexuralTorsionalBuckling;

        private IIntermediateResult mlambdaFlexuralTorsionalBuckling;
        private IIntermediateResult mFeFlexuralTorsionalBuckling;
        private IIntermediateResult mFez;
        private IIntermediateResult mEffectiveFactorKz;
        private IIntermediateResult mLz;

        private bool mValidValues;

        private CMember09 GetMember()
        {
            return mMemberDesign;
        }

        /// <summary>
        /// Only stores collaborators; nothing is computed until Calculate.
        /// </summary>
        public CAxialCompressionCapacitiesCalculator(CMember09 MemberDesign, IDesignCode09 DesignCode, IResultCalculator ResultCalculator)
        {
            mMemberDesign = MemberDesign;
            mDesignCode = DesignCode;
            mResultCalculator = ResultCalculator;
            mValidValues = false;
        }

        private double? GetAe()
        {
            return GetMember().EffectiveArea();
        }

        private double? GetnFlexuralBuckling()
        {
            return GetMember().ParameterForCompressiveResistance();
        }

        private double? GetKx()
        {
            return mKx;
        }

        private double? GetLx()
        {
            return GetMember().Lr;
        }

        /// <summary>
        /// Returns null when Kx is missing, and Calculate uses that as the switch for the whole x
        /// block.
        /// </summary>
        private double? GetSlendernessRatiox()
        {
            if (mKx.HasValue)
                return GetMember().SlendernessRatiox(mKx.Value);
            else
                return null;
        }

        /// <summary>
        /// Reads the recorded slenderness ratio, so it must run after mSlendernessRatiox is
        /// assigned in the x block.
        /// </summary>
        private double? GetFex()
        {
            return GetMember().Fe(mSlendernessRatiox.Value);
        }

        /// <summary>
        /// A supplied Lambda wins; otherwise lambda comes from the recorded Fex, so this step
        /// follows GetFex.
        /// </summary>
        private double? GetLambdaFlexuralBucklingx()
        {
            if (mLambda.HasValue)
                return mLambda;
            else
                return GetMember().lambda(mFex.Value, mConsiderProbableYieldStress);
        }

        /// <summary>
        /// Combines the member's compression section class with the x lambda and the shared n.
        /// Calculate then passes the result to CalculateCapacity along with mPsCompression.
        /// </summary>
        private double? GetFactoredFlexuralBucklingResistancex()
        {
            if (mAe != null)
                return GetMember().FactoredAxialCompressionResistance(GetMember().GetCompressionClass().SectionClass, mlambdaFlexuralBucklingx.Value, mnFlexuralBuckling.Value, mAe.Value, mConsiderProbableYieldStress);
            else
                return GetMember().FactoredAxialCompressionResistance(GetMember().GetCompressionClass().SectionClass, mlambdaFlexuralBucklingx.Value, mnFlexuralBuckling.Value, 0, mConsiderProbableYieldStress);
        }

        private double? GetKy()
        {
            return mKy;
        }

        private double? GetLy()
        {
            return GetMember().Lt;
        }

        /// <summary>
        /// Same switch as the x version, driven by Ky.
        /// </summary>
        private double? GetSlendernessRatioy()
        {
            if (mKy.HasValue)
                return GetMember().SlendernessRatioy(mKy.Value);
            else
                return null;
        }

        private double? GetFey()
        {
            return GetMember().Fe(mSlendernessRatioy.Value);
        }

        /// <summary>
        /// A supplied Lambda wins; otherwise lambda comes from the recorded Fey.
        /// </summary>
        private double? GetLambdaFlexuralBucklingy()
        {
            if (mLambda.HasValue)
                return mLambda;
            else
                return GetMember().lambda(mFey.Value, mConsiderProbableYieldStress);
        }

        /// <summary>
        /// Same as the x resistance, but uses the y lambda.
        /// </summary>
        private double? GetFactoredFlexuralBucklingResistancey()
        {
            if (mAe != null)
                return GetMember().FactoredAxialCompressionResistance(GetMember().GetCompressionClass().SectionClass, mlambdaFlexuralBucklingy.Value, mnFlexuralBuckling.Value, mAe.Value, mConsiderProbableYieldStress);
            else
                return GetMember().FactoredAxialCompressionResistance(GetMember().GetCompressionClass().SectionClass, mlambdaFlexuralBucklingy.Value, mnFlexuralBuckling.Value, 0, mConsiderProbableYieldStress);
        }

        /// <summary>
        /// Torsional n is the design code's hot-rolled value, not the member's value used for
        /// flexural buckling.
        /// </summary>
        private double? GetnFlexuralTorsionalBuckling()
        {
            return mDesignCode.ParameterForCompressiveResistanceForHotRolled();
        }

        private double? GetKz()
        {
            return mKz;
        }

        private double? GetLz()
        {
            return GetMember().Ls;
        }

        /// <summary>
        /// Reads mEffectiveFactorKz, so Kz must be recorded before this step.
        /// </summary>
        private double? GetFez()
        {
            return GetMember().Fez(mEffectiveFactorKz.Value);
        }

        private double? GetFeFlexuralTorsionalBuckling()
        {
            // Needs Fex and Fey from the x and y blocks of Calculate, which only runs this step
            // when both slenderness ratios are available.
            return GetMember().FeFlexuralTorsionalBuckling(mFex.Value, mFey.Value, mFez.Value);
        }

        /// <summary>
        /// Uses the combined torsional elastic stress unless Lambda overrides it.
        /// </summary>
        private double? GetLambdaFlexuralTorsionalbuckling()
        {
            if (mLambda.HasValue)
                return mLambda;
            else
                return GetMember().lambda(mFeFlexuralTorsionalBuckling.Value, mConsiderProbableYieldStress);
        }

        /// <summary>
        /// Same as the flexural resistances, but with the torsional lambda and torsional n.
        /// </summary>
        private double? GetFactoredFlexuralTorsionalBucklingResistance()
        {
            if (mAe != null)
                return GetMember().FactoredAxialCompressionResistance(GetMember().GetCompressionClass().SectionClass, mlambdaFlexuralTorsionalBuckling.Value, mnFlexuralTorsionalBuckling.Value, mAe.Value, mConsiderProbableYieldStress);
            else
                return GetMember().FactoredAxialCompressionResistance(GetMember().GetCompressionClass().SectionClass, mlambdaFlexuralTorsionalBuckling.Value, mnFlexuralTorsionalBuckling.Value, 0, mConsiderProbableYieldStress);
        }

        /// <summary>
        /// Passes a null Lambda, so each mode computes its own.
        /// </summary>
        public void Calculate(double PsCompression, double? Kx, double? Ky, double? Kz, bool ConsiderProbableYieldStress)
        {
            Calculate(PsCompression, Kx, Ky, Kz, null, ConsiderProbableYieldStress);
        }

        /// <summary>
        /// Each call overwrites the inputs of the previous one. For example, with Kx = 1.0 and Ky =
        /// null only the x block runs, so on a new instance the y and torsional properties stay
        /// null.
        /// </summary>
        public void Calculate(double PsCompression, double? Kx, double? Ky, double? Kz, double? Lambda, bool ConsiderProbableYieldStress)
        {
            mValidValues = true;

            mPsCompression = PsCompression;

            mKx = Kx;
            mKy = Ky;
            mKz = Kz;
            mLambda = Lambda;

            mConsiderProbableYieldStress = ConsiderProbableYieldStress;

            // Recorded before any block, since all three resistance getters read mAe.
            mAe = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetAe), true);

            // Recorded before the blocks because both flexural resistance getters read it.
            mnFlexuralBuckling = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetnFlexuralBuckling));

            // The getter is called directly here, outside the result calculator, only to test for
            // null.
            if (GetSlendernessRatiox() != null)
                {
                    mLx = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetLx));
                    mEffectiveFactorKx = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetKx));
                    mSlendernessRatiox = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetSlendernessRatiox), true);
                    // Fex must follow the recorded slenderness ratio, and lambda must follow Fex,
                    // because each getter reads the field set just before it.
                    mFex = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetFex));
                    mlambdaFlexuralBucklingx = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetLambdaFlexuralBucklingx));
                    mCrFlexuralBucklingx = mResultCalculator.CalculateCapacity(new DResultFunction(GetFactoredFlexuralBucklingResistancex), mPsCompression);
                }
            // The y block repeats the x sequence with Ly, Ky and Fey.
            if (GetSlendernessRatioy() != null)
                {
                    mLy = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetLy));
                    mEffectiveFactorKy = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetKy));
                    mSlendernessRatioy = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetSlendernessRatioy), true);
                    mFey = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetFey));
                    mlambdaFlexuralBucklingy = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetLambdaFlexuralBucklingy));
                    mCrFlexuralBucklingy = mResultCalculator.CalculateCapacity(new DResultFunction(GetFactoredFlexuralBucklingResistancey), mPsCompression);
                }
            // Both slenderness checks are needed because GetFeFlexuralTorsionalBuckling reads mFex
            // and mFey from the two flexural blocks.
            if (GetMember().FlexuralTorsionalBucklingApply() && GetSlendernessRatiox() != null && GetSlendernessRatioy() != null)
                {
                    // Kz is recorded before Fez reads it; Lz is recorded only for output.
                    mEffectiveFactorKz = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetKz));
                    mLz = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetLz));

                    mnFlexuralTorsionalBuckling = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetnFlexuralTorsionalBuckling));

                    mFez = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetFez));

                    // Fe for the torsional mode needs Fez, so it is recorded after it, and lambda
                    // after that.
                    mFeFlexuralTorsionalBuckling = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetFeFlexuralTorsionalBuckling));
                    mlambdaFlexuralTorsionalBuckling = mResultCalculator.CalculateIntermediateResult(new DResultFunction(GetLambdaFlexuralTorsionalbuckling));
                    mCrFlexuralTorsionalBuckling = mResultCalculator.CalculateCapacity(new DResultFunction(GetFactoredFlexuralTorsionalBucklingResistance), mPsCompression);
                }
        }

        /// <summary>
        /// The properties return the recorded objects as they are, including null for a block that
        /// never ran.
        /// </summary>
        public IIntermediateResult Ae
        {
            get { return mAe; }
        }

        public IIntermediateResult nFlexuralBuckling
        {
            get { return mnFlexuralBuckling; }
        }

        public IIntermediateResult Kx
        {
            get { return mEffectiveFactorKx; }
        }

        public IIntermediateResult Lx
        {
            get { return mLx; }
        }

        public IIntermediateResult SlendernessRatiox
        {
            get { return mSlendernessRatiox; }
        }

        public IIntermediateResult Fex
        {
            get { return mFex; }
        }

        public IIntermediateResult LambdaFlexuralBucklingx
        {
            get { return mlambdaFlexuralBucklingx; }
        }

        public ICapacity FactoredFlexuralBucklingResistancex
        {
            get { return mCrFlexuralBucklingx;}
        }

        public IIntermediateResult Ky
        {
            get { return mEffectiveFactorKy; }
        }

        public IIntermediateResult Ly
        {
            get { return mLy; }
        }

        public IIntermediateResult SlendernessRatioy
        {
            get { return mSlendernessRatioy; }
        }

        public IIntermediateResult Fey
        {
            get { return mFey; }
        }

        public IIntermediateResult LambdaFlexuralBucklingy
        {
            get { return mlambdaFlexuralBucklingy; }
        }

        public ICapacity FactoredFlexuralBucklingResistancey
        {
            get { return mCrFlexuralBucklingy; }
        }

        public IIntermediateResult Kz
        {
            get { return mEffectiveFactorKz; }
        }

        public IIntermediateResult Lz
        {
            get { return mLz; }
        }

        public IIntermediateResult nFlexuralTorsionalBuckling
        {
            get { return mnFlexuralTorsionalBuckling; }
        }

        public IIntermediateResult Fez
        {
            get { return mFez; }
        }

        public IIntermediateResult FeFlexuralTorsionalBuckling
        {
            get { return mFeFlexuralTorsionalBuckling; }
        }

        public IIntermediateResult LambdaFlexuralTorsionalbuckling
        {
            get { return mlambdaFlexuralTorsionalBuckling; }
        }

        public ICapacity FactoredFlexuralTorsionalBucklingResistance
        {
            get { return mCrFlexuralTorsionalBuckling; }
        }
    }
}
