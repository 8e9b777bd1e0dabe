/*
 * Designs and checks longitudinal reinforcement against the crack width limits of NBR 6118
 * 17.3.3.2. The designer passes a nested design function to the generic helper routines:
 * InternalDesign builds rebar force by force, and InternalAnalyze runs a single check. For each
 * bar location, the function solves a cracked-section strain state under service curves. It then
 * bounds a concrete area around the bar by 7.5 diameters, the neutral axis, half the distance to
 * neighbouring tensioned bars, and the cover. From that area and the bar stress it computes two
 * crack width estimates, keeps the smaller per bar and the largest over all bars, and compares
 * that value with a limit set by the exposure class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.Nbr6118_07
{
   /// <summary>
   /// Crack width inspection according to <em>ABNT NBR 6118:2007, section 17.3.3.2.</em>
   /// </summary>
   internal class Nbr_17_3_3_2_SectionDesigner : NbrCrossSectionDesigner
   {
      /// <summary>
      /// Constructor.
      /// </summary>
      public Nbr_17_3_3_2_SectionDesigner()
         : base(
            NbrCriterion.c17_3_3_2,
            0,
            DesignRule.ServiceDesign
            )
      {
      }
      /// <summary>
      /// Combines the fixed rebar with any earlier working design, then designs one force at a
      /// time. Each pass starts from the rebar already accumulated in the design plus the working
      /// rebar, so the result for a force builds on what earlier forces required. If the combined
      /// rebar is not an NbrRebarSection, an empty design is returned.
      /// </summary>
      protected override NbrCrossSectionDesign InternalDesign(
         NbrConcreteSection concreteSection,
         NbrRebarSection fixedRebar,
         NbrCrossSectionDesign workingDesign,
         IList<NbrCrossSectionForce> forces,
         NbrCrossSectionDesignSpec designSpec,
         NbrTempCrossSectionDesignSpecData designData,
         double spanRatio)
      {
         var designFunction = new Nbr_17_3_3_2_DesignFunction();

         // get the working rebar
         NbrRebarSection workingRebar;
         if (workingDesign == null)
         {
            workingRebar = fixedRebar;
         }
         else
         {
            // The cast with as yields null when the combined section is another type, which the
            // check below turns into an empty design.
            workingRebar = workingDesign.Rebar.WithOtherRebarAdded(fixedRebar) as NbrRebarSection;
         }

         var design = new NbrCrossSectionDesign();
         if (workingRebar == null)
         {
            return design;
         }

         foreach (var force in forces)
         {
            // Recomputed on every pass because design is replaced at the end of each iteration
            // with the design for the latest force added.
            var allRebar =
               design.Rebar.WithOtherRebarAdded(workingRebar) as
               NbrRebarSection;
            // GenericDesign receives a one-element list so that each force produces its own
            // designed rebar, errors and warnings.
            var sectionForces = new List<NbrCrossSectionForce>(1) { force };
            NbrRebarSection designedRebar;
            IList<NbrError> errors;
            IList<NbrWarning> warnings;

            NbrDesignerHelper.GenericDesign(
               concreteSection,
               allRebar,
               sectionForces,
               designSpec,
               designData,
               designFunction,
               out designedRebar,
               out errors,
               out warnings
               );

            var thisDesign = new NbrCrossSectionDesign(
               designedRebar,
               errors,
               warnings
               );
            // WithDesignAdded returns a new design, so the reassignment is what carries results
            // into the next iteration.
            design = design.WithDesignAdded(thisDesign);
         }

         return design;
      }

      /// <summary>
      /// Checks the given rebar against all forces at once through GenericCheck with the same
      /// design function used for design.
      /// </summary>
      protected override NbrCrossSectionDesignRuleAnalysis InternalAnalyze(
         NbrConcreteSection concreteSection,
         NbrRebarSection rebar,
         IList<NbrCrossSectionForce> forces,
         double spanRatio,
         bool includeEquations)
      {
         var designFunction = new Nbr_17_3_3_2_DesignFunction();

         return NbrDesignerHelper.GenericCheck(
            concreteSection,
            rebar,
            forces,
            designFunction,
            includeEquations
            );
      }

      /// <summary>
      /// Supplies the per-force crack width measures used by the generic design and check helpers.
      /// DesignRatio uses linear elastic bar stress, while DesignCheck reads stress from the
      /// service stress-strain curve.
      /// </summary>
      internal class Nbr_17_3_3_2_DesignFunction :
         INbrDesignFunction,
         IDesignFunction<
            NbrConcreteSection,
            NbrRebarSection,
            NbrCrossSectionDesignRuleAnalysis,
            NbrCriterion,
            NbrCrossSectionForce,
            StressStrainCurveType>
      {
         #region Forces
         /// <inheritdoc/>
         public double DesignRatio(
            NbrConcreteSection concreteSection,
            NbrRebarSection rebarSection,
            IList<NbrCrossSectionForce> sectionForces
            )
         {
            // the design is governed by the largest result
            double min = double.NegativeInfinity;
            // An empty force list returns negative infinity. A section without rebar gives
            // positive infinity from the single-force overload, which is returned at once.
            foreach (var sectionForce in sectionForces)
            {
               var design = DesignRatio(concreteSection, rebarSection, sectionForce);
               if (design == double.PositiveInfinity)
               {
                  return design;
               }
               else
               {
                  min = Math.Max(min, design);
               }
            }

            return min;
         }

         /// <inheritdoc/>
         public NbrCrossSectionDesignRuleAnalysis DesignCheck(
            NbrConcreteSection concreteSection,
            NbrRebarSection rebarSection,
            IList<NbrCrossSectionForce> sectionForces,
            bool includeEquations
            )
         {
            var analysis = new NbrCrossSectionDesignRuleAnalysis();
            // Each force is checked separately, and its analysis is merged with
            // WithAnalysisIncorporated, which returns a new analysis to reassign.
            foreach (var force in sectionForces)
            {
               var thisAnalysis = DesignCheck(
                  concreteSection,
                  rebarSection,
                  force,
                  includeEquations
                  );
               analysis = analysis.WithAnalysisIncorporated(thisAnalysis);
            }
            return analysis;
         }
         #endregion

         #region Helpers

         /// <summary>
         /// Limits are 0.4 mm for ClassI, 0.3 mm for ClassIIandIII and 0.2 mm for ClassIV. Any
         /// other value also falls back to 0.2 mm.
         /// </summary>
         private double AllowableCrackWidth(ExposureType exposureType)
         {
            switch (exposureType)
            {
               case ExposureType.ClassI:
                  return 0.4 * NbrUnits.Millimeter;
               case ExposureType.ClassIIandIII:
                  return 0.3 * NbrUnits.Millimeter;
               case ExposureType.ClassIV:
                  return 0.2 * NbrUnits.Millimeter;
               default:
                  return 0.2 * NbrUnits.Millimeter;
            }
         }

         /// <summary>
         /// Computes, for the bar at rebarLocation, the concrete area acri, the ratio rhoi, the bar
         /// stress and the two crack widths. A bar whose equilibrium strain is negative leaves
         /// every output at zero, so it never governs. With designing true the stress is Es times
         /// strain; otherwise it comes from the service curve.
         /// </summary>
         private void calcSingleBarParameters(
            IPoint2D rebarLocation,
            NbrConcreteSection concreteSection,
            NbrRebarSection rebarSection,
            NbrCrossSectionForce sectionForce,
            out double wk1,
            out double wk2,
            out double acri,
            out double rebarStressi,
            out double rhoi,
            bool designing
            )
         {
            acri = 0;
            rebarStressi = 0;
            rhoi = 0;
            wk1 = 0;
            wk2 = 0;

            // iterate to equilibrium to get a cracked cross-section strain
            var strains = NbrDesignerHelper.CrackedEquilibriumStrain(concreteSection, rebarSection, sectionForce, CurveType);
            // A negative strain means the bar is in compression, so there is no crack width to
            // compute; all outputs stay zero.
            double rebarStrain = strains.Strain(rebarLocation);
            if (rebarStrain < 0)
            {
               return;
            }
            // make a list of all components for easier access later
            var rebarComponents = rebarSection.LongitudinalBars.Select(c => SC.Cast(c)).ToList();

            double areaBar = 0;
            // These defaults stay in force only if no component has a bar location equal to
            // rebarLocation.
            double eta1 = 1.0;
            double diameter = 0;
            double rebarEs = 210000 * NbrUnits.MPa;

            NbrRebarSectionComponent myComp = null;
            int myTag = 0;

            // The flexural tension strength comes from the minimum concrete strength of the
            // section and is used only in wk1.
            double FctmFlex = NbrCode.MeanFlexuralTensionStrength(concreteSection.SectionProperties.FcMin);

            // Scans every component for the location equal to rebarLocation, recording its
            // component and index and reading the bar's coefficient, area, diameter and modulus.
            // The inner break leaves only the current component; later components are still
            // scanned.
            foreach (var comp in rebarComponents)
            {
               var curve = SC.Cast(comp.RebarType.Material).GetStressStrainCurve(CurveType);
               var locations = comp.BarLocations();
               for (var i = 0; i < locations.Count; ++i)
               {
                  var loc = locations[i];
                  if (Equals(loc, rebarLocation))
                  {
                     myComp = comp;
                     myTag = i;
                     var rmat = comp.RebarType.Material;
                     eta1 = NbrCode.BarTypeCoefficient(comp.RebarType.barType);
                     areaBar = comp.RebarType.UnitAs;
                     diameter = comp.RebarType.Diameter;
                     rebarEs = rmat.Es;

                     if (designing)
                     {
                        // we don't iterate the design rerification strains
                        rebarStressi = rmat.Es * rebarStrain;
                     }
                     else
                     {
                        rebarStressi = curve.Stress(rebarStrain);
                     }
                     break;
                  }
               }
            }

            #region Find dimensions (7.3.2.3.IV)
            // read Figure 17.1 in conjunction with (IV)
            double SqrLargestPositiveX = 7.5 * diameter;
            // Each half-extent starts at 7.5 bar diameters on either side. For a 10 mm bar that is
            // 75 mm each way, a 150 by 150 mm square before any limits apply.
            double SqrLargestPositiveY = 7.5 * diameter;
            double SqrLargestNegativeX = -7.5 * diameter;
            double SqrLargestNegativeY = -7.5 * diameter;


            var neutralAxis = strains.NeutralAxisLine;
            // This segment spans the section height at the bar's x, so crossing it with the
            // neutral axis gives the vertical offset to the axis; yDir does the same horizontally.
            var xDir = Create.LineSegment2D(
               rebarLocation.X,
               concreteSection.SectionProperties.MaxY,
               rebarLocation.X,
               concreteSection.SectionProperties.MinY
               );
            var yDir = Create.LineSegment2D(
               concreteSection.SectionProperties.MaxX,
               rebarLocation.Y,
               concreteSection.SectionProperties.MinX,
               rebarLocation.Y
               );


            var intersectionPoint = neutralAxis.IntersectionPoints(xDir);
            double xInt = double.PositiveInfinity;
            double yInt = double.PositiveInfinity;
            // Unless there is exactly one intersection, the offset stays positive infinity. It
            // then takes the positive branch, where Math.Min leaves 7.5 diameters unchanged.
            if (intersectionPoint != null && intersectionPoint.Count == 1)
            {
               yInt = intersectionPoint[0].Y - rebarLocation.Y;
            }
            intersectionPoint = neutralAxis.IntersectionPoints(yDir);
            if (intersectionPoint != null && intersectionPoint.Count == 1)
            {
               xInt = intersectionPoint[0].X - rebarLocation.X;
            }

            // Set dimesion for x-direction
            if (xInt > 0)
            {
               SqrLargestPositiveX = Math.Min(SqrLargestPositiveX, xInt);
            }
            else
            {
               // An offset of exactly zero falls here, so Math.Max sets the negative extent to
               // zero.
               SqrLargestNegativeX = Math.Max(SqrLargestNegativeX, xInt);
            }

            // Set dimesion for y-direction
            if (yInt > 0)
            {
               SqrLargestPositiveY = Math.Min(SqrLargestPositiveY, yInt);
            }
            else
            {
               SqrLargestNegativeY = Math.Max(SqrLargestNegativeY, yInt);
            }


            // Check for other rebar bars
            foreach (var comp in rebarComponents)
            {
               var locations = comp.BarLocations();
               for (var i = 0; i < locations.Count; ++i)
               {
                  var loc = locations[i];
                  var locStrain = strains.Strain(loc);
                  // The bar itself and any bar without tensile strain are ignored as neighbours.
                  if (Equals(loc, rebarLocation) ||
                     locStrain <= 0)
                  {
                     // do not analyze the same point
                     continue;
                  }

                  var xDif = loc.X - rebarLocation.X;
                  var yDif = loc.Y - rebarLocation.Y;

                  // A neighbour limits just one side, the one along the axis where its offset is
                  // larger. Half its offset on that axis caps that extent.
                  if (Math.Abs(xDif) > Math.Abs(yDif))
                  {
                     // the bar is mostly in the x-direction
                     if (xDif > 0)
                     {
                        // Example: a tensioned bar 100 mm to the right and 20 mm up caps the
                        // positive x extent at 50 mm and leaves y untouched.
                        SqrLargestPositiveX = Math.Min(SqrLargestPositiveX, xDif / 2.0);
                     }
                     else
                     {
                        SqrLargestNegativeX = Math.Max(SqrLargestNegativeX, xDif / 2.0);
                     }
                  }
                  else
                  {
                     // the bar is mostly in the y-direction
                     if (yDif > 0)
                     {
                        SqrLargestPositiveY = Math.Min(SqrLargestPositiveY, yDif / 2.0);
                     }
                     else
                     {
                        SqrLargestNegativeY = Math.Max(SqrLargestNegativeY, yDif / 2.0);
                     }
                  }
               }
            }
            // Fetches the location again from the component and index found in the earlier scan,
            // so the cover lookups use that component's own point.
            var myLoc = myComp.BarLocations()[myTag];

            // get dimension hcr (below Eq 78 in NBR 17 Ed 3)
            double rebarCover = NbrDesignerHelper.ConcreteCoverToBarCenter(
               concreteSection,
               myLoc,
               SC.Cast(BarPosition.Top),
               false);
            double zCover = NbrDesignerHelper.ConcreteCoverToBarCenter(
               concreteSection,
               myLoc,
               SC.Cast(BarPosition.Bottom),
               false);
            double yCover = NbrDesignerHelper.ConcreteCoverToBarCenter(
               concreteSection,
               myLoc,
               SC.Cast(BarPosition.Left),
               false);
            double xCover = NbrDesignerHelper.ConcreteCoverToBarCenter(
               concreteSection,
               myLoc,
               SC.Cast(BarPosition.Right),
               false);

            // 17.bag1
            SqrLargestPositiveX = Math.Min(SqrLargestPositiveX, xCover);
            SqrLargestPositiveY = Math.Min(SqrLargestPositiveY, rebarCover);
            // The negative extents are negated here, so all four values become non-negative
            // lengths. Example: -75 and a 40 mm left cover give 40.
            SqrLargestNegativeX = Math.Min(-SqrLargestNegativeX, yCover);
            SqrLargestNegativeY = Math.Min(-SqrLargestNegativeY, zCover);

            #endregion

            // eq. .bae1 acri_max
            acri =
               (SqrLargestPositiveX + SqrLargestNegativeX) *
               (SqrLargestPositiveY + SqrLargestNegativeY);

            // eq. .bag1 rho
            rhoi = areaBar / acri;

            // bag2c
            wk1 = diameter * rebarStressi * 3.0 * rebarStressi /
               (12.5 * eta1 * rebarEs * FctmFlex);

            // bag.2b
            wk2 = diameter * rebarStressi * (4.0 / rhoi + 45.0) /
                  (12.5 * eta1 * rebarEs);
         }
            #endregion Helpers

            /// <inheritdoc/>
         public double DesignRatio(
            NbrConcreteSection concreteSection,
            NbrRebarSection rebarSection,
            NbrCrossSectionForce sectionForce)
         {
            // Without rebar the ratio is positive infinity, which the list overload returns at
            // once.
            if (!rebarSection.HasRebar)
            {
               return double.PositiveInfinity;
            }

            double wmax = 0;   // the maximum crack width, min(wk1, wk2) of all the bars

            var rebarComponents = rebarSection.LongitudinalBars.ToList();

            // Every location of every longitudinal bar is evaluated. Compressed bars return zero
            // widths and cannot raise wmax.
            foreach (var comp in rebarComponents)
            {
               var locations = comp.BarLocations();
               for (var i = 0; i < locations.Count; ++i)
               {
                  var loc = locations[i];
                  double wk1;
                  double wk2;
                  double acri;
                  double rebarStressi;
                  double rhoi;
                  calcSingleBarParameters(
                     loc,
                     concreteSection,
                     rebarSection,
                     sectionForce,
                     out wk1,
                     out wk2,
                     out acri,
                     out rebarStressi,
                     out rhoi,
                     true);

                  double wki = Math.Min(wk1, wk2);

                  if (wki > wmax)
                  {
                     wmax = wki;
                  }
               }
            }

            // the allowed maximum crack width for this section
            double wlim = AllowableCrackWidth(concreteSection.SpanSegmentData.Exposure);
            // The difference is expressed in units of 0.01 mm. Example: wmax 0.35 mm against the
            // 0.4 mm ClassI limit gives (0.35 - 0.4) / 0.01 = -5. Zero means wmax equals the
            // limit.
            double wprec = 0.01 * NbrUnits.Millimeter;

            return (wmax - wlim) / wprec;
         }

         /// <inheritdoc/>
         public NbrCrossSectionDesignRuleAnalysis DesignCheck(
            NbrConcreteSection concreteSection,
            NbrRebarSection rebarSection,
            NbrCrossSectionForce sectionForce,
            bool includeEquations
            )
         {
            NbrCrossSectionDesignRuleAnalysis analysis =
               new NbrCrossSectionDesignRuleAnalysis();

            // the maximum crack width, min(wk1, wk2) of all the bars; infinite without rebar
            double wmax = rebarSection.HasRebar ? 0 : double.PositiveInfinity;

            var rebarComponents = rebarSection.LongitudinalBars.ToList();

            foreach (var comp in rebarComponents)
            {
               var locations = comp.BarLocations();
               for (var i = 0; i < locations.Count; ++i)
               {
                  var loc = locations[i];

                  double wk1;
                  double wk2;
                  double acri;
                  double rebarStressi;
                  double rhoi;
                  // Passing false makes the bar stress come from the service stress-strain curve
                  // rather than the linear elastic product used in DesignRatio.
                  calcSingleBarParameters(
                     loc,
                     concreteSection,
                     rebarSection,
                     sectionForce,
                     out wk1,
                     out wk2,
                     out acri,
                     out rebarStressi,
                     out rhoi,
                     false);

                  double wki = Math.Min(wk1, wk2);

                  if (wki > wmax)
                  {
                     wmax = wki;
                  }
               }
            }

            // the allowed maximum crack width for this section
            double wlim = AllowableCrackWidth(concreteSection.SpanSegmentData.Exposure);

            // The result carries wmax, negative infinity and wlim, in that order, tagged with this
            // criterion and the force name, and is stored under CrackWidth.
            var analysisResult = new NbrAnalysisResult(
               wmax,
               double.NegativeInfinity,
               wlim,
               NbrCriterion.c17_3_3_2,
               sectionForce.Name);
            analysis.AddResult(NbrResultName.CrackWidth, analysisResult);

            return analysis;
         }

         /// <inheritdoc/>
         public NbrCriterion CriteriaType
         {
            get
            {
               return NbrCriterion.c17_3_3_2;
            }
         }

         /// <inheritdoc/>
         public StressStrainCurveType CurveType
         {
            // The service curve type drives both the cracked equilibrium strain solution and the
            // curve-based bar stresses in calcSingleBarParameters.
            get
            {
               return StressStrainCurveType.Service;
            }
         }
      }
   }
}
