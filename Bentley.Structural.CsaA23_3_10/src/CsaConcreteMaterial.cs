/*
 * Builds the CSA concrete material from unit weight, strength, modulus and aggregate size. It
 * registers two PCA stress-strain curves, a Service curve with fc and Ec unscaled and a Strength
 * curve with both multiplied by 0.65. Stress returns the value from the curve of the requested
 * type.
 */
using System;
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
  {
  internal class CsaConcreteMaterial : ConcreteMaterial<StressStrainCurveType>, ICsaConcreteMaterial
    {
    private CsaConcreteMaterial()
      {
      }

    public CsaConcreteMaterial(double Wc, double fc, double Ec, double maxAggregateSize)
      : base(Wc, fc, Ec, maxAggregateSize)
      {
      // alpha1 drops by 0.0015 per MPa of fc and is floored at 0.67: fc = 30 MPa gives 0.805, and
      // the floor applies from 120 MPa upward.
      double alpha1 = 0.85 - 0.0015 * fc * CsaUnits.ToMPa;
      alpha1 = Math.Max(alpha1, 0.67);

      // Service stress strain curve is not factored
      AddStressStrainCurve(StressStrainCurveType.Service, new PCAConcreteStressStrainCurve(fc, Ec, alpha1));

      AddStressStrainCurve(StressStrainCurveType.Strength, new PCAConcreteStressStrainCurve(fc * 0.65, Ec * 0.65, alpha1));

      // Called after both curves are added; it completes construction of the material.
      FinishedBuilding();
      }

    public double Stress(double strain, StressStrainCurveType stressStrainCurveType)
      {
      return GetStressStrainCurve(stressStrainCurveType).Stress(strain);
      }
    }
  }
