/*
 * Sizes and checks the transverse reinforcement for one section. Both methods find a confinement
 * spacing from the smallest transverse bar diameter and the smallest longitudinal bar diameter,
 * and require two bar areas per that spacing in each direction. Only transverse bars whose type
 * ranks above CrossTie count toward that requirement. InternalDesign returns just the shortfall as
 * new transverse rebar. InternalAnalyze reports the provided density against the required density,
 * and the actual spacing against the confinement spacing.
 */
namespace Bentley.Structural.CsaA23_3_10
{
  using System;
  using System.Collections.Generic;



  internal class Csa_7_6_5_2_SectionDesigner : CsaCrossSectionDesigner
  {

    public Csa_7_6_5_2_SectionDesigner() : base(CsaCriterion.c7_6_5_2, 1, DesignRule.MinimumDesign)
    {
    }


    /// <summary>
    /// Combines the fixed rebar with the current working design, subtracts what those already
    /// provide, and returns only the missing density.
    /// </summary>
    protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign, IList<CsaCrossSectionForce> forces, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio)
    {
      // Starts from an empty section, so a null fixedRebar or null workingDesign simply adds
      // nothing.
      CsaRebarSection combinedRebarX = new CsaRebarSection();
      if ((fixedRebar != null))
      {
        combinedRebarX = (CsaRebarSection)(combinedRebarX.WithOtherRebarAdded((ICsaRebarSection)fixedRebar));
      }
      if ((workingDesign != null))
      {
        combinedRebarX = (CsaRebarSection)(combinedRebarX.WithOtherRebarAdded((ICsaRebarSection)workingDesign.Rebar));
      }

      double s = combinedRebarX.MinLongitudinalBarDiameter;
      double x = designSpec.TransverseRebarMaterialX.Diameter;
      // Existing transverse bars can only lower the diameter used. For example, a spec diameter of
      // 10 and existing bars of 8 give x = 8.
      if (combinedRebarX.HasTransverseRebar)
      {
        x = Math.Min(x, combinedRebarX.TransverseRebarMaterialX.Diameter);
      }

      double y = designSpec.TransverseRebarMaterialY.Diameter;
      if (combinedRebarX.HasTransverseRebar)
      {
        y = Math.Min(y, combinedRebarX.TransverseRebarMaterialY.Diameter);
      }

      double bsConfinement = Math.Min(x, y);
      double spacingConfinement = CsaCode.MaxTieSpacingForColumns(concreteSection, bsConfinement, s);
      // Two legs of unit area per spacing give a density. For example, UnitAs 100 and spacing 300
      // give 2*100/300 ≈ 0.667.
      double atotalCongX = 2 * designSpec.TransverseRebarMaterialX.UnitAs / spacingConfinement;
      double atotalCongY = 2 * designSpec.TransverseRebarMaterialY.UnitAs / spacingConfinement;
      double acongAlreadyProvidedX = 0;
      double acongAlreadyProvidedY = 0;

      for (int i = 0; i < combinedRebarX.TransverseBarTypeX.Count; i++)
      {
        // Compares the integer values of the enum, so the result depends on the declaration order
        // of TransverseRebarType. CrossTie and any lower types are ignored.
        if ((int)combinedRebarX.TransverseBarTypeX[i] > (int)TransverseRebarType.CrossTie)
        {
          acongAlreadyProvidedX += combinedRebarX.AsvDensityX[i];
        }
      }

      for (int i = 0; i < combinedRebarX.TransverseBarTypeY.Count; i++)
      {
        if ((int)combinedRebarX.TransverseBarTypeY[i] > (int)TransverseRebarType.CrossTie)
        {
          acongAlreadyProvidedY += combinedRebarX.AsvDensityY[i];
        }
      }

      double acongRequiredX = atotalCongX - acongAlreadyProvidedX;
      // Clamps at zero, so a surplus of existing bars yields no new density instead of a negative
      // one.
      acongRequiredX = Math.Max(acongRequiredX, 0);
      double acongRequiredY = atotalCongY - acongAlreadyProvidedY;
      acongRequiredY = Math.Max(acongRequiredY, 0);

      double[] densityListX = new double[] { acongRequiredX };
      double[] densityListY = new double[] { acongRequiredY };

      TransverseRebarType typeX = TransverseRebarType.Hoop;
      // A spec type value of 4 selects Spiral; any other value gives Hoop.
      if (designSpec.TransverseBarType == 4)
        typeX = TransverseRebarType.Spiral;
      var transverseTypes = new int [ ] { (int)typeX };
      // Has no longitudinal components, uses the same spacing in both directions, and shares one
      // type array between X and Y.
      CsaRebarSection designRebar = new CsaRebarSection(
        new List<CsaRebarSectionComponent>(), designSpec.TransverseRebarMaterialX, designSpec.TransverseRebarMaterialY, densityListX, densityListY,
        spacingConfinement, spacingConfinement, transverseTypes, transverseTypes);

      var design = new CsaCrossSectionDesign(designRebar);
      return design;
    }



    /// <summary>
    /// Repeats the design calculation on the given rebar alone, using that rebar's own materials
    /// rather than a design spec.
    /// </summary>
    protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar, IList<CsaCrossSectionForce> forces, double spanRatio, bool includeEquations)
    {
      double s = rebar.MinLongitudinalBarDiameter;
      double x = rebar.TransverseRebarMaterialX.Diameter;
      double y = rebar.TransverseRebarMaterialY.Diameter;
      double bsConfinement = Math.Min(x, y);
      double spacingConfinement = CsaCode.MaxTieSpacingForColumns(concreteSection, bsConfinement, s);
      double atotalCongX = 2 * rebar.TransverseRebarMaterialX.UnitAs / spacingConfinement;
      double atotalCongY = 2 * rebar.TransverseRebarMaterialY.UnitAs / spacingConfinement;

      double acongAlreadyProvidedX = 0;
      double acongAlreadyProvidedY = 0;

      for (int i = 0; i < rebar.TransverseBarTypeX.Count; i++)
      {
        if ((int)rebar.TransverseBarTypeX[i] > (int)TransverseRebarType.CrossTie)
        {
          acongAlreadyProvidedX += rebar.AsvDensityX[i];
        }
      }

      for (int i = 0; i < rebar.TransverseBarTypeY.Count; i++)
      {
        if ((int)rebar.TransverseBarTypeY[i] > (int)TransverseRebarType.CrossTie)
        {
          acongAlreadyProvidedY += rebar.AsvDensityY[i];
        }
      }

      CsaCrossSectionDesignRuleAnalysis analysis = new CsaCrossSectionDesignRuleAnalysis();
      // Provided density is paired with the required total and an infinite third bound, so only
      // the lower side limits it.
      CsaAnalysisResult atkResultX = new CsaAnalysisResult(acongAlreadyProvidedX, atotalCongX, double.PositiveInfinity, this.Criterion, null);
      CsaAnalysisResult atkResultY = new CsaAnalysisResult(acongAlreadyProvidedY, atotalCongY, double.PositiveInfinity, this.Criterion, null);
      analysis.AddResult(CsaResultName.AsvTorsionDensityX, atkResultX);
      analysis.AddResult(CsaResultName.AsvTorsionDensityY, atkResultY);

      // The spacing checks are the reverse: the actual spacing is paired with 0 and the
      // confinement spacing, which serves as its upper bound.
      CsaAnalysisResult maxSpacingResultX = new CsaAnalysisResult(rebar.ShearMaxSpacingX, 0, spacingConfinement, this.Criterion, null);
      CsaAnalysisResult maxSpacingResultY = new CsaAnalysisResult(rebar.ShearMaxSpacingY, 0, spacingConfinement, this.Criterion, null);
      analysis.AddResult(CsaResultName.MaxStirrupSpacingX, maxSpacingResultX);
      analysis.AddResult(CsaResultName.MaxStirrupSpacingY, maxSpacingResultY);

      // Called only after all four results have been added.
      analysis.FinishedBuilding();
      return analysis;
    }


  }
}
