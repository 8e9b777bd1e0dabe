/*
 * Builds a concrete material holding four stress-strain curves, one per curve type, each made from
 * fck and the GammaC value NbrCode returns. The service curve uses the service-design value for
 * transient loading. The three ULS curves use strength-design values for persistent, transient and
 * accidental loading.
 */
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
   {
    #region NbrConcreteMaterial

   internal class NbrConcreteMaterial : ConcreteMaterial<StressStrainCurveType>, INbrConcreteMaterial
      {
      public NbrConcreteMaterial (double Wc, double fck, double Ec, double maxAggregateSize) : base (Wc, fck, Ec, maxAggregateSize)
         {
         AddStressStrainCurve (StressStrainCurveType.Service, new NBRConcreteStressStrainCurve (fck, NbrCode.GammaC (DesignRule.ServiceDesign, LoadingType.Transient)));
         AddStressStrainCurve (StressStrainCurveType.ULSWithPersistentActions, new NBRConcreteStressStrainCurve (fck, NbrCode.GammaC (DesignRule.StrengthDesign, LoadingType.Persistent)));
         AddStressStrainCurve (StressStrainCurveType.ULSWithTransientActions, new NBRConcreteStressStrainCurve (fck, NbrCode.GammaC (DesignRule.StrengthDesign, LoadingType.Transient)));
         AddStressStrainCurve (StressStrainCurveType.ULSWithAccidentalActions, new NBRConcreteStressStrainCurve (fck, NbrCode.GammaC (DesignRule.StrengthDesign, LoadingType.Accidental)));
         FinishedBuilding ();
         }

      /// <summary>
      /// Looks up the stored curve for the given type, so only these four types have a curve.
      /// </summary>
      public double Stress (double strain, StressStrainCurveType stressStrainCurveType)
         {
         return GetStressStrainCurve (stressStrainCurveType).Stress (strain);
         }
      }

    #endregion
   }
