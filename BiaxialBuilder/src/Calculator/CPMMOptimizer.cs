/*
 * Searches the bar list for a bar that, assigned to every rebar of the section, gives an
 * interaction surface that all given loads fit inside (critical ratio below 1). Each trial
 * rebuilds the surface through the calculator, applies the design code's reduction factor and
 * compression limit, then evaluates the loads. The search narrows between II, the last index that
 * failed, and FI, the last index that passed, in a bisection-like way. The section's rebars are
 * changed in place.
 */
using BiaxialInteraction.DesignCode;
using BiaxialInteraction.Materials;
using BiaxialInteraction.Section;
using BiaxialInteraction.Surface;
using MathExtensions;
using System;

namespace BiaxialInteraction.Calculator
{
    internal class CPMMOptimizer
    {
        readonly CPMMCalculator mCalculator;
        readonly IBars mBars;
        readonly IBiaxialSection mSection;
        readonly IConcreteMaterial mConcreteMaterial;
        readonly ISteelMaterial mSteelMaterial;
        readonly IDesignCode mDesignCode;

        protected IBar GetBars(int Index)
        {
            return this.mBars[Index];
        }

        /// <summary>
        /// Assigns the same bar object to every rebar of the section.
        /// </summary>
        protected virtual void ModifyRebars(int Index)
        {
            for (int i = 0; i < this.mSection.Rebars.Count; i++)
            {
                this.mSection.Rebars[i].Bar = this.GetBars(Index);
            }
        }

        public CPMMOptimizer(CPMMCalculator Calculator, IBars Bars, IBiaxialSection Section, IConcreteMaterial ConcreteMaterial, ISteelMaterial SteelMaterial, IDesignCode DesignCode)
        {
            this.mCalculator = Calculator;
            this.mBars = Bars;
            this.mSection = Section;
            this.mConcreteMaterial = ConcreteMaterial;
            this.mSteelMaterial = SteelMaterial;
            this.mDesignCode = DesignCode;
        }

        public bool Optimize(ICurveForcesData Forces, int ThetaSteps)
        {
            // FI starts one past the last index, meaning no bar has passed yet.
            int FI = this.mBars.Count;
            int II = 0;
            int Index = this.mBars.Count / 2;
            IInteractionSurface InteractionSurface;
            ICurveForcesResult Result;
            double MinRatio;

            try
            {
                // At most one trial per bar in the list.
                for (int i = 0; i < this.mBars.Count; i++)
                {
                    this.ModifyRebars(Index);

                    InteractionSurface = this.mCalculator.CalculateInteractionSurface(
                        this.mSection, this.mSteelMaterial, this.mConcreteMaterial, ThetaSteps);
                    InteractionSurface = this.mDesignCode.EnforceReductionFactor(InteractionSurface);
                    InteractionSurface = this.mDesignCode.EnforceCompressionLimit(InteractionSurface);
                    Result = InteractionSurface.Calculate(Forces);
                    MinRatio = Result.CriticalRatio.Ratio;

                    // A pass moves down halfway toward II, and a fail moves up halfway toward FI,
                    // always by at least one step. For example, with 8 bars starting at index 4:
                    // pass → 2, fail → 3, pass → 2, fail → 3. At that point index 3 equals FI and
                    // the method returns true.
                    if (MinRatio < 1)
                    {
                        FI = Index;
                        Index = Math.Max(0, Index - Math.Max(1, (Index - II) / 2));
                    }
                    else
                    {
                        II = Index;
                        Index = Math.Min(this.mBars.Count - 1, Index + Math.Max(1, (FI - Index) / 2));
                    }
                    // On a true return, Index equals FI, the smallest index seen to pass.
                    if (Index == FI)
                        return true;
                }

                return false;
            }
            finally
            {
                // Runs on every exit, including exceptions, so the section is left holding the bar
                // at the final Index.
                this.ModifyRebars(Index);
            }
        }
    }
}
