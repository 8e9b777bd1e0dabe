using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
  {
  internal class CsaCrossSectionDesign : CrossSectionDesign<CsaCrossSectionDesign, CsaRebarSection, CsaRebarSectionComponent, CsaCrossSectionDesignSpec,
                                            CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, CsaIndividualRebarSection,
                                            CsaRebarMaterial, CsaCriteria, BarPosition, CsaError, CsaWarning, StressStrainCurveType>,
                                            ICsaCrossSectionDesign
    {
    public CsaCrossSectionDesign()
      {
      }

    public CsaCrossSectionDesign(CsaRebarSection rebar)
      : base(rebar, new List<CsaError>(), new List<CsaWarning>())
      {
      }

    public CsaCrossSectionDesign(CsaRebarSection rebar, IEnumerable<CsaError> errors, IEnumerable<CsaWarning> warnings)
      : base(rebar, errors, warnings)
      {
      }

    public new ICsaRebarSection Rebar
      {
      get { return base.Rebar; }
      }

    // Create a new design based on THIS design incorporating the design from the otherDesign
    // The rebarIncorporated should be the greatest of these designs
    public override CsaCrossSectionDesign WithDesignIncorporated(CsaCrossSectionDesign otherDesign)
      {
      // With a null other design, this same instance is returned unchanged.
      if (otherDesign == null)
        return this;
      // Errors and warnings from both designs are joined, and duplicates are kept.
      List<CsaError> errors = new List<CsaError>(Errors);
      List<CsaWarning> warnings = new List<CsaWarning>(Warnings);
      errors.AddRange(otherDesign.Errors);
      warnings.AddRange(otherDesign.Warnings);
      CsaRebarSection rebar = SC.Cast(Rebar.WithOtherRebarIncorporated(otherDesign.Rebar));
      return new CsaCrossSectionDesign(rebar, errors, warnings);
      }

    // Create a new design based on THIS design adding the design from the otherDesign
    // The rebarAdded should be the sum of these designs
    public override CsaCrossSectionDesign WithDesignAdded(CsaCrossSectionDesign otherDesign)
      {
      if (otherDesign == null)
        return this;
      List<CsaError> errors = new List<CsaError>(Errors);
      List<CsaWarning> warnings = new List<CsaWarning>(Warnings);
      errors.AddRange(otherDesign.Errors);
      warnings.AddRange(otherDesign.Warnings);
      CsaRebarSection rebar = SC.Cast(Rebar.WithOtherRebarAdded(otherDesign.Rebar));
      return new CsaCrossSectionDesign(rebar, errors, warnings);
      }

    // This method returns a design with which is a linear interpolation of THIS design and the parameter otherDesign
    // thisDesignInterpolationFraction should be between 0 and 1.0.  When 0 return otherDesign, when 1 return THIS design.
    public override CsaCrossSectionDesign WithDesignInterpolated(CsaCrossSectionDesign otherDesign, double thisDesignInterpolationFraction)
      {
      // Fractions outside the range 0 to 1 throw. There is no null check here, so a null
      // otherDesign fails when its rebar is read.
      if (thisDesignInterpolationFraction < 0.0 || thisDesignInterpolationFraction > 1.0)
        throw new Exception("Invalid interpolation fraction passed into CsaCrossSectionDesign.WithDesignInterpolated()");
      CsaRebarSection thisRebar = SC.Cast(Rebar);
      // Each rebar is scaled by its weight and then the two are summed. For example, with a
      // fraction of 0.25, the result is 0.25 of this design plus 0.75 of the other. The scaled
      // rebar gets empty criteria.
      thisRebar = thisRebar.Scaled(thisDesignInterpolationFraction, new CsaCriteria());
      CsaRebarSection otherRebar = SC.Cast(otherDesign.Rebar);
      otherRebar = otherRebar.Scaled(1.0 - thisDesignInterpolationFraction, new CsaCriteria());
      List<CsaError> errors = new List<CsaError>();
      List<CsaWarning> warnings = new List<CsaWarning>();
      errors.AddRange(Errors);
      errors.AddRange(otherDesign.Errors);
      warnings.AddRange(Warnings);
      warnings.AddRange(otherDesign.Warnings);
      return new CsaCrossSectionDesign(SC.Cast(thisRebar.WithOtherRebarAdded((ICsaRebarSection)otherRebar)), errors, warnings);
      }
    }
  }
