/*
 * Computes demand-to-capacity ratios for one member over a collection of design forces. Each
 * Calculate method scores a single force, and IterateThroughForces runs one of them over every
 * force, keeping the largest ratio with its force UID and equation label. Before each call the
 * force is made current on the design criteria, and the previous current force is pushed and
 * popped around the loop, so code reading the current force sees the force under test. Getters
 * that also return interaction terms run the loop first, then re-evaluate the winning force alone.
 * GetStrengthRatio gathers the largest ratio across all checks through the nested CGetMaxRatio.
 */
using System;
using SteelCollection;
using AISCSteelDesign.AISC360_05.DesignCode;
using MathExtensions;

namespace AISCSteelDesign.AISC360_05
{
    class CAISC360MemberDesignResults : IAISC360MemberDesignResults
    {
        protected IAISCDesignForces mForces;
        protected IReportLog mReportLog;
        protected CAISC360MemberCapacities mCapacities;
        protected ISteelSection mSection;
        /// <summary>
        /// Used only to push, set and pop the current force around evaluations.
        /// </summary>
        CAISC360DesignCriteria mDesignCriteria;

        public CAISC360MemberDesignResults(CAISC360DesignCriteria DesignCriteria, CAISC360MemberCapacities Capacities, ISteelSection Section, IAISCDesignForces Forces, IReportLog ReportLog)
        {
            mCapacities = Capacities;
            mForces = Forces;
            mReportLog = ReportLog;
            mDesignCriteria = DesignCriteria;
            mSection = Section;
        }

        /// <summary>
        /// The signature shared by every per-force check, so any of them can be passed to
        /// IterateThroughForces.
        /// </summary>
        protected delegate void DIterator(IAISCDesignForce Force, out String Eqn, out double Ratio);

        /// <summary>
        /// With no forces it returns UID -1, ratio 0 and an empty equation; callers test for a
        /// negative UID before using the result.
        /// </summary>
        protected void IterateThroughForces(DIterator Iterator, out int CriticalForceUID, out String Eqn, out Double Ratio)
        {
            // Null rather than 0, so the first force is always accepted even with a negative
            // ratio.
            double? lMaxRatio = null;
            int lCriticalForceUID = -1;
            Eqn = "";
            // Saves the criteria's current force; the finally block restores it even if a check
            // throws.
            mDesignCriteria.PushCurrentForce();
            try
            {
                for (int i = 0; i < mForces.Count; i++)
                {
                    // Set before the check runs so that anything reading the criteria's current
                    // force evaluates this force.
                    mDesignCriteria.CurrentForce = mForces[i];
                    double lThisRatio;
                    string lThisEqn;
                    Iterator(mForces[i], out lThisEqn, out lThisRatio);
                    // Only a strictly larger ratio wins, so ties keep the earlier force: ratios
                    // 0.5, 0.8, 0.8 report 0.8 with the second force's UID. A NaN ratio after the
                    // first force never replaces the maximum.
                    if (lMaxRatio.HasValue && !(lThisRatio > lMaxRatio)) continue;
                    lMaxRatio = lThisRatio;
                    lCriticalForceUID = mForces[i].UID;
                    Eqn = lThisEqn;
                }
            }
            finally
            {
                mDesignCriteria.PopCurrentForce();
            }

            // Example: ratios of -0.2 then -0.1 report -0.1, not 0, because the first force is
            // always taken.
            Ratio = lMaxRatio ?? 0.0;
            CriticalForceUID = lCriticalForceUID;
        }

        /// <summary>
        /// Compression uses the larger of the two KL/r values, tension uses the tension
        /// slenderness, and any other state gives 0.
        /// </summary>
        void CalculateAxialSlenderness(IAISCDesignForce Force, out String Eqn, out double Ratio)
        {
            Eqn = "";
            switch (Force.PsState)
            {
                case EAxialState.eCompression:
                    Ratio = Math.Max(mCapacities.IntermediateResults.KL_rr, mCapacities.IntermediateResults.KL_rt);
                    break;
                case EAxialState.eTension:
                    Ratio = mCapacities.IntermediateResults.TensionSlenderness;
                    break;
                default:
                    Ratio = 0;
                    break;
            }
        }

        /// <summary>
        /// Any state other than compression or tension falls back to the compression value.
        /// GetAxialDesignStrength uses the same fallback, so demand and capacity stay paired.
        /// </summary>
        double GetAxialRequiredStrength(IAISCDesignForce Force)
        {
            switch (Force.PsState)
            {
                // The absolute value is taken only for compression; PsTension is used as given.
                case EAxialState.eCompression: return Math.Abs(Force.PsCompression);
                case EAxialState.eTension: return Force.PsTension;
            }
            
            return Math.Abs(Force.PsCompression);
        }

        double GetAxialDesignStrength(IAISCDesignForce Force)
        {
            switch (Force.PsState)
            {
                case EAxialState.eCompression: return mCapacities.CompressivePc;
                case EAxialState.eTension: return mCapacities.TensilePc;
            }

            return mCapacities.CompressivePc;
        }

        /// <summary>
        /// Reads the tension component whatever the force's PsState.
        /// </summary>
        protected void CalculateTensionAxialStrengthRatio(IAISCDesignForce Force, out String Eqn, out double Ratio)
        {
            Eqn = "(Sec. D)";
            Ratio = Math.Abs(Force.PsTension / mCapacities.TensilePc);
        }

        /// <summary>
        /// Reads the compression component whatever the force's PsState.
        /// </summary>
        protected void CalculateCompressionAxialStrengthRatio(IAISCDesignForce Force, out String Eqn, out double Ratio)
        {
            Eqn = "(Sec. E)";
            Ratio = Math.Abs(Force.PsCompression / mCapacities.CompressivePc);
        }

        protected void CalculateAxialStrengthRatio(IAISCDesignForce Force, out String Eqn, out double Ratio)
        {
            Eqn = "(Sec. E)";
            // Example: a compression force of 300 against a CompressivePc of 600 gives 0.5; in
            // tension, PsTension is paired with TensilePc instead.
            Ratio = GetAxialRequiredStrength(Force) / GetAxialDesignStrength(Force);
        }

        void CalculateTorsionStrengthRatio(IAISCDesignForce Force, out String Eqn, out double Ratio)
        {
            Eqn = "";
            Ratio = 0;
            // Stays 0 unless the torsional capacity is nonzero and the section is rectangular HSS,
            // round HSS or pipe; the zero test also keeps the division defined.
            if (!MathExtensions.MathEx.IsZero(mCapacities.Mcs) && IsValidSectionForTorsionCheck())
            {
                Ratio = Math.Abs(Force.Ms / mCapacities.Mcs);
                Eqn = "(Sec. H3)";
            }
        }

        void CalculateMttStrengthRatio(IAISCDesignForce Force, out String Eqn, out double Ratio)
        {
            Eqn = "(Sec. F)";
            // Both flexure checks pass the same moments and capacities; they differ only in which
            // capacities method they call.
            mCapacities.WeakAxisFlexureRatio(Force.Mr, Force.Mt, mCapacities.Mcr, mCapacities.Mct, out Ratio);
        }

        void CalculateMrrStrengthRatio(IAISCDesignForce Force, out String Eqn, out double Ratio)
        {
            Eqn = "(Sec. F)";
            mCapacities.StrongAxisFlexureRatio(Force.Mr, Force.Mt, mCapacities.Mcr, mCapacities.Mct, out Ratio);
        }

        void CalculateCombinedAxialBendingRatio(IAISCDesignForce Force, out String Eqn, out double Ratio)
        {
            Double lTerm1, lTerm2, lTerm3;
            CombinedAxialBendingRatio(Force, out lTerm1, out lTerm2, out lTerm3, out Eqn);
            // The three terms come from the capacities' interaction method, which also supplies
            // the equation label.
            Ratio = lTerm1 + lTerm2 + lTerm3;
        }

        void CombinedAxialBendingRatio(IAISCDesignForce Force, out Double Term1, out Double Term2, out Double Term3, out String Eqn)
        {
            mCapacities.AxialAndFlexureInteraction(Force.Mr, Force.Mt, mCapacities.Mcr, mCapacities.Mct, GetAxialRequiredStrength(Force), GetAxialDesignStrength(Force), out Term1, out Term2, out Term3, out Eqn);
        }

        void CalculateVtShearStrengthRatio(IAISCDesignForce Force, out String Eqn, out double Ratio)
        {
            Eqn = "(Sec. G)";
            Ratio = 0;
            // A zero capacity gives a ratio of 0 instead of a division by zero; the other shear
            // direction uses the same guard.
            if (!MathExtensions.MathEx.IsZero(mCapacities.Vct))
            {
                Ratio = Math.Abs(Force.Vt / mCapacities.Vct);
            }
        }

        void CalculateVrShearStrengthRatio(IAISCDesignForce Force, out String Eqn, out double Ratio)
        {
            Eqn = "(Sec. G)";
            Ratio = 0;
            if (!MathExtensions.MathEx.IsZero(mCapacities.Vcr))
            {
                Ratio = Math.Abs(Force.Vr / mCapacities.Vcr);
            }
        }

        void CalculateCombinedTorsionShearFlexureAndAxialStrengthRatio(IAISCDesignForce Force, out String Eqn, out double Ratio)
        {
            Ratio = 0;
            Eqn = "";
            if (!IsValidSectionForTorsionCheck()) return;
            // When torsion is at or below 20% of the torsional capacity, the combined check is
            // skipped with a ratio of 0.
            if (MathEx.IsLessOrEqualThan(Math.Abs(Force.Ms), 0.2 * mCapacities.Mcs)) return;
            Double lTerm1, lTerm2, lTerm3, lTerm4;
            TorsionShearFlexureAndAxialStrengthRatio(Force, out lTerm1, out lTerm2, out lTerm3, out lTerm4);
            // Axial and flexure add linearly, while shear and torsion are summed and then squared.
            // Example: terms 0.3, 0.4, 0.2 and 0.3 give 0.3 + 0.4 + 0.5² = 0.95.
            Ratio = lTerm1 + lTerm2 + MathEx.Sqr((lTerm3 + lTerm4));
            Eqn = "(H3-6)";
        }

        void CalculateRequiredAxialBraceStrength(IAISCDesignForce Force, out String Eqn, out double Strength)
        {
            Eqn = "(AP-6)";
            // Ignores the force argument and reports the intermediate result read while that force
            // is current; the stiffness check below works the same way.
            Strength = mCapacities.IntermediateResults.RequiredAxialBraceStrength;
        }

        void CalculateRequiredBraceStiffness(IAISCDesignForce Force, out String Eqn, out double Stiffness)
        {
            Eqn = "(AP-6)";
            Stiffness = mCapacities.IntermediateResults.RequiredBraceStiffness;
        }

        /// <summary>
        /// Term1 is the axial ratio, Term2 the larger flexure ratio, Term3 the larger shear ratio
        /// and Term4 the torsion ratio; equation labels are discarded.
        /// </summary>
        void TorsionShearFlexureAndAxialStrengthRatio(IAISCDesignForce Force, out Double Term1, out Double Term2, out Double Term3, out Double Term4)
        {
            String lIgnored;
            CalculateAxialStrengthRatio(Force, out lIgnored, out Term1);
            Double lTempTerm;
            CalculateMrrStrengthRatio(Force, out lIgnored, out lTempTerm);
            Double lTemp2;
            CalculateMttStrengthRatio(Force, out lIgnored, out lTemp2);
            Term2 = Math.Max(lTempTerm, lTemp2);
            // lTempTerm and lTemp2 are reused for the shear pair after the flexure maximum has
            // been taken.
            CalculateVtShearStrengthRatio(Force, out lIgnored, out lTempTerm);
            CalculateVrShearStrengthRatio(Force, out lIgnored, out lTemp2);
            Term3 = Math.Max(lTempTerm, lTemp2);
            CalculateTorsionStrengthRatio(Force, out lIgnored, out Term4);
        }

        Boolean IsValidSectionForTorsionCheck()
        {
            return (mSection.Shape == ESteelSectionShape.eRectangularHSS
                || mSection.Shape == ESteelSectionShape.eRoundHSS
                || mSection.Shape == ESteelSectionShape.ePipe);
        }

        /// <summary>
        /// Finds the force with the largest slenderness, then reads both KL/r values with that
        /// force current. The suggested limit is 200 in compression, 300 in tension and 0
        /// otherwise; with no forces every output is 0.
        /// </summary>
        public void GetMaxSlendernessRatio(out int ForceUID, out double KL_rrp, out double KL_rtp, out double MaxSuggestedKL_r)
        {
            String Eqn;
            double lRatio;
            IterateThroughForces(CalculateAxialSlenderness, out ForceUID, out Eqn, out lRatio);
            if (ForceUID < 0)
            {
                KL_rrp = KL_rtp = MaxSuggestedKL_r = 0;
                return;
            }
            mDesignCriteria.PushCurrentForce();
            try
            {
                mDesignCriteria.CurrentForce = mForces[ForceUID];
                switch (mForces[ForceUID].PsState)
                {
                    case EAxialState.eCompression:
                        KL_rrp = mCapacities.IntermediateResults.KL_rr;
                        KL_rtp = mCapacities.IntermediateResults.KL_rt;
                        Eqn = KL_rrp > KL_rtp ? mCapacities.IntermediateResults.KL_rrEqn : mCapacities.IntermediateResults.KL_rtEqn;
                        MaxSuggestedKL_r = 200;
                        break;
                    case EAxialState.eTension:
                        KL_rtp = mCapacities.IntermediateResults.TensionSlenderness;
                        KL_rrp = mCapacities.IntermediateResults.TensionSlenderness;
                        Eqn = "D1";
                        MaxSuggestedKL_r = 300;
                        break;
                    default:
                        KL_rtp = 0;
                        KL_rrp = 0;
                        MaxSuggestedKL_r = 0;
                        break;
                }
            }
            finally
            {
                mDesignCriteria.PopCurrentForce();
            }
        }

        /// <summary>
        /// Collects the governing ratio across the axial, flexure, shear, torsion and both combined
        /// checks; all the work happens in the constructor.
        /// </summary>
        class CGetMaxRatio
        {
            double mMaxRatio;
            int mMaxForceID = -1;
            String mMaxEquation = "";
            CAISC360MemberDesignResults mMemberDesignResults;

            public CGetMaxRatio(CAISC360MemberDesignResults MemberDesignResults)
            {
                mMemberDesignResults = MemberDesignResults;
                CalculateMaxRatio();
            }

            void CheckMaxRatio(double Ratio, int ForceID, String Equation)
            {
                // Strictly greater only, so a tie keeps the check found earlier and NaN never
                // replaces the maximum.
                if (!(Ratio > mMaxRatio)) return;
                mMaxRatio = Ratio;
                mMaxForceID = ForceID;
                mMaxEquation = Equation;
            }

            void CalculateMaxRatio()
            {
                String Eqn;
                int lForceID;
                // Seeds the maximum with the axial check. That method is virtual, so a derived
                // override sets the starting point, and the order of the later checks decides
                // ties.
                mMemberDesignResults.GetAxialStrengthRatio(out mMaxForceID, out mMaxEquation, out mMaxRatio);
                Double lRatio;
                mMemberDesignResults.GetMttStrengthRatio(out lForceID, out Eqn, out lRatio);
                CheckMaxRatio(lRatio, lForceID, Eqn);
                mMemberDesignResults.GetMrrStrengthRatio(out lForceID, out Eqn, out lRatio);
                CheckMaxRatio(lRatio, lForceID, Eqn);
                mMemberDesignResults.GetVrShearStrengthRatio(out lForceID, out Eqn, out lRatio);
                CheckMaxRatio(lRatio, lForceID, Eqn);
                mMemberDesignResults.GetVtShearStrengthRatio(out lForceID, out Eqn, out lRatio);
                CheckMaxRatio(lRatio, lForceID, Eqn);
                mMemberDesignResults.GetTorsionStrengthRatio(out lForceID, out Eqn, out lRatio);
                CheckMaxRatio(lRatio, lForceID, Eqn);
                Double lTerm1, lTerm2, lTerm3;
                mMemberDesignResults.GetCombinedFlexureAndAxialStrengthRatio(out lForceID, out lTerm1, out lTerm2, out lTerm3, out Eqn, out lRatio);
                CheckMaxRatio(lRatio, lForceID, Eqn);
                Double lTerm4;
                mMemberDesignResults.GetCombinedTorsionShearFlexureAndAxialStrengthRatio(out lForceID, out lTerm1, out lTerm2, out lTerm3, out lTerm4, out Eqn, out lRatio);
                CheckMaxRatio(lRatio, lForceID, Eqn);
            }

            public double Ratio
            {
                get { return mMaxRatio; }
            }
            public int ForceID
            {
                get { return mMaxForceID; }
            }

            public String Equation
            {
                get { return mMaxEquation; }
            }
        }

        /// <summary>
        /// Example: an axial ratio of 0.6, an Mtt ratio of 0.9 and a combined ratio of 0.9 report
        /// 0.9 with the Mtt check's force and equation.
        /// </summary>
        public void GetStrengthRatio(out int ForceUID, out String Eqn, out double StrengthRatio)
        {
            var lResult = new CGetMaxRatio(this);
            StrengthRatio = lResult.Ratio;
            ForceUID = lResult.ForceID;
            Eqn = lResult.Equation;
        }

        public virtual void GetTensionAxialStrengthRatio(out int ForceUID, out String eqn, out double AxialStrengthRatio)
        {
            IterateThroughForces(CalculateTensionAxialStrengthRatio, out ForceUID, out eqn, out AxialStrengthRatio);
        }

        public virtual void GetCompressionAxialStrengthRatio(out int ForceUID, out String eqn, out double AxialStrengthRatio)
        {
            IterateThroughForces(CalculateCompressionAxialStrengthRatio, out ForceUID, out eqn, out AxialStrengthRatio);
        }

        public virtual void GetAxialStrengthRatio(out int ForceUID, out String Eqn, out double AxialStrengthRatio)
        {
            IterateThroughForces(CalculateAxialStrengthRatio, out ForceUID, out Eqn, out AxialStrengthRatio);
        }

        public virtual void GetRequiredAxialBraceStrength(out int ForceUID, out double RequiredAxialBraceStrength)
        {
            string eqn;
            IterateThroughForces(CalculateRequiredAxialBraceStrength, out ForceUID, out eqn, out RequiredAxialBraceStrength);
        }

        public virtual void GetRequiredBraceStiffness(out int ForceUID, out double RequiredBraceStiffness)
        {
            string eqn;
            IterateThroughForces(CalculateRequiredBraceStiffness, out ForceUID, out eqn, out RequiredBraceStiffness);
        }

        public void GetTorsionStrengthRatio(out int ForceUID, out String eqn, out double TorsionStrengthRatio)
        {
            IterateThroughForces(CalculateTorsionStrengthRatio, out ForceUID, out eqn, out TorsionStrengthRatio);
        }

        public void GetMttStrengthRatio(out int ForceUID, out String eqn, out double MajorAxisBendingStrengthRatio)
        {
            IterateThroughForces(CalculateMttStrengthRatio, out ForceUID, out eqn, out MajorAxisBendingStrengthRatio);
        }

        public void GetMrrStrengthRatio(out int ForceUID, out String eqn, out double MinorAxisBendingStrengthRatio)
        {
            IterateThroughForces(CalculateMrrStrengthRatio, out ForceUID, out eqn, out MinorAxisBendingStrengthRatio);
        }

        public void GetCombinedFlexureAndAxialStrengthRatio(out int ForceUID, out Double Term1, out Double Term2, out Double Term3, out String Eqn, out double FlexureAndAxialStrengthRatio)
        {
            IterateThroughForces(CalculateCombinedAxialBendingRatio, out ForceUID, out Eqn, out FlexureAndAxialStrengthRatio);
            // The loop keeps only the summed ratio, so the three terms and the equation are
            // recomputed for the winning force with that force made current again.
            if (ForceUID < 0)
            {
                Term1 = Term2 = Term3 = 0;
                return;
            }
            mDesignCriteria.PushCurrentForce();
            try
            {
                mDesignCriteria.CurrentForce = mForces[ForceUID];
                CombinedAxialBendingRatio(mForces[ForceUID], out Term1, out Term2, out Term3, out Eqn);
            }
            finally
            {
                mDesignCriteria.PopCurrentForce();
            }
        }

        public void GetVrShearStrengthRatio(out int ForceUID, out String eqn, out double MinorAxisShearStrengthRatio)
        {
            IterateThroughForces(CalculateVrShearStrengthRatio, out ForceUID, out eqn, out MinorAxisShearStrengthRatio);
        }

        public void GetVtShearStrengthRatio(out int ForceUID, out String eqn, out double MajorAxisShearStrengthRatio)
        {
            IterateThroughForces(CalculateVtShearStrengthRatio, out ForceUID, out eqn, out MajorAxisShearStrengthRatio);
        }

        public void GetCombinedTorsionShearFlexureAndAxialStrengthRatio(out int ForceUID, out Double Term1, out Double Term2, out Double Term3, out Double Term4, out String Eqn, out double CombinedTorsionShearFlexureAndAxialStrengthRatio)
        {
            IterateThroughForces(CalculateCombinedTorsionShearFlexureAndAxialStrengthRatio, out ForceUID, out Eqn, out CombinedTorsionShearFlexureAndAxialStrengthRatio);
            // The four terms are re-evaluated the same way; the equation stays as the loop found
            // it.
            if (ForceUID < 0)
            {
                Term1 = Term2 = Term3 = Term4 = 0;
                return;
            }
            mDesignCriteria.PushCurrentForce();
            try
            {
                mDesignCriteria.CurrentForce = mForces[ForceUID];
                TorsionShearFlexureAndAxialStrengthRatio(mForces[ForceUID], out Term1, out Term2, out Term3, out Term4);
            }
            finally
            {
                mDesignCriteria.PopCurrentForce();
            }
        }

        public IAISCDesignForces Forces
        {
            get { return mForces; }
        }

        public  IReportLog ReportLog
        {
            get { return mReportLog; }
        }


    }
}
