/*
 * Carries a rebar section with its errors and warnings, and combines two designs into a new one.
 * Each combining method copies this design's errors and warnings, appends the other design's, and
 * merges the rebar by incorporating, adding, or scaling then adding. None of them changes the
 * lists of either input.
 */
using System.Collections.Generic;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
   {
    #region NbrCrossSectionDesign

   internal class NbrCrossSectionDesign : CrossSectionDesign<NbrCrossSectionDesign, NbrRebarSection, NbrRebarSectionComponent, NbrCrossSectionDesignSpec, NbrTempCrossSectionDesignSpecData,
                                                             IInternalNbrRebarDesignSpec, NbrTempRebarDesignSpecData, NbrIndividualRebarSection, NbrRebarMaterial, NbrCriteria, BarPosition, NbrError, NbrWarning, StressStrainCurveType>, INbrCrossSectionDesign
      {
      public NbrCrossSectionDesign ()
         :
         base ()
         {
         }

      /// <summary>
      /// With no errors or warnings given, both lists start empty.
      /// </summary>
      public NbrCrossSectionDesign (NbrRebarSection rebar)
         :
         base (rebar, new List<NbrError> (), new List<NbrWarning> ())
         {
         }

      public NbrCrossSectionDesign (NbrRebarSection rebar, IEnumerable<NbrError> errors, IEnumerable<NbrWarning> warnings)
         :
         base (rebar, errors, warnings)
         {
         }

      #region INbrCrossSectionDesign

      public INbrRebarSection Rebar
         {
         get
            {
            return base.Rebar;
            }
         }
      #endregion

      /// <summary>
      /// Incorporating and adding differ only in the rebar merge: WithOtherRebarIncorporated versus
      /// WithOtherRebarAdded. Both return this instance unchanged when otherDesign is null.
      /// </summary>
      public override NbrCrossSectionDesign WithDesignIncorporated (NbrCrossSectionDesign otherDesign)
         {
         if (otherDesign == null)
            {
            return this;
            }

         var errors = new List<NbrError> (Errors);
         var warnings = new List<NbrWarning> (Warnings);

         errors.AddRange (otherDesign.Errors);
         warnings.AddRange (otherDesign.Warnings);

         var rebar = this.Rebar.WithOtherRebarIncorporated (otherDesign.Rebar).Cast ();

         return new NbrCrossSectionDesign (rebar, errors, warnings);
         }

      public override NbrCrossSectionDesign WithDesignAdded (NbrCrossSectionDesign otherDesign)
         {
         if (otherDesign == null)
            {
            return this;
            }

         var errors = new List<NbrError> (Errors);
         var warnings = new List<NbrWarning> (Warnings);

         errors.AddRange (otherDesign.Errors);
         warnings.AddRange (otherDesign.Warnings);

         var rebar = Rebar.WithOtherRebarAdded (otherDesign.Rebar).Cast ();

         return new NbrCrossSectionDesign (rebar, errors, warnings);
         }

      /// <summary>
      /// Blends two designs by weight, and fractions outside 0 to 1 throw. With 0.25, this rebar is
      /// scaled by 0.25 and the other by 0.75, and the two are added. The errors and warnings of
      /// both designs are kept, this design's first.
      /// </summary>
      public override NbrCrossSectionDesign WithDesignInterpolated (NbrCrossSectionDesign otherDesign, double thisDesignInterpolationFraction)
         {
         if (thisDesignInterpolationFraction < 0.0 || thisDesignInterpolationFraction > 1.0)
            {
            throw new System.Exception ("Invalid interpolation fraction passed into CsaCrossSectionDesign.WithDesignInterpolated()");
            }

         var thisDesignReinterpolated = Rebar.Cast ();
         // Each Scaled call receives a new, empty NbrCriteria.
         thisDesignReinterpolated = thisDesignReinterpolated.Scaled (thisDesignInterpolationFraction, new NbrCriteria ());
         var otherDesignReinterpolated = otherDesign.Rebar.Cast ();
         otherDesignReinterpolated = otherDesignReinterpolated.Scaled (1.0 - thisDesignInterpolationFraction, new NbrCriteria ());

         var errors = new List<NbrError> ();
         var warnings = new List<NbrWarning> ();

         errors.AddRange (Errors);
         errors.AddRange (otherDesign.Errors);

         warnings.AddRange (Warnings);
         warnings.AddRange (otherDesign.Warnings);

         return new NbrCrossSectionDesign (thisDesignReinterpolated.WithOtherRebarAdded (otherDesignReinterpolated).Cast (), errors, warnings);
         }
      }

    #endregion
   }
