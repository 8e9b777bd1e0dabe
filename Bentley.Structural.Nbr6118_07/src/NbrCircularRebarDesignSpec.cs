/*
 * Lays out reinforcing bars along a circular arc so they carry requested steel areas, then adjusts
 * the layout using the spec's design options. Each overload trims the arc to a fraction range and
 * maps the shared fixed bar ratios onto that sub-curve. It builds an NbrRebarSectionComponent for
 * each range, then walks DesignOptions in order to either accept the layout or step up the bar
 * size or layer count. When IncrementBarSize or IncrementNumLayers returns true, the method calls
 * itself again, so the whole layout is rebuilt with the new bar index or layer count. designData
 * is therefore mutable state that the recursion both reads and changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.Nbr6118_07
   {
    #region NbrCircularRebarDesignSpec

   internal class NbrCircularRebarDesignSpec : CircularRebarDesignSpec<IInternalNbrRebarDesignSpec, NbrTempRebarDesignSpecData, NbrRebarSectionComponent, NbrIndividualRebarSection, NbrRebarMaterial, NbrCriteria, StressStrainCurveType>, IInternalNbrRebarDesignSpec
      {
      private NbrCircularRebarDesignSpec ()
         :
         base ()
         {
         }

      public NbrCircularRebarDesignSpec (IPoint2D center, double radius, double startAngle, double sweepAngle, IEnumerable<double> fixedBarLocationRatios, Offset offset, bool skipStartBar, bool skipEndBar, BarPosition barPosition, IEnumerable<NbrIndividualRebarSection> rebarTypes, IEnumerable<double> minCenterSpacings, IEnumerable<double> maxCenterSpacings, int minNumBars, IEnumerable<DesignOption> designOptions, int designGroup)
         :
         base (center, radius, startAngle, sweepAngle, fixedBarLocationRatios, offset.Cast (), skipStartBar, skipEndBar, barPosition.Cast (), rebarTypes, minCenterSpacings, maxCenterSpacings, minNumBars, designOptions.ToList ().Cast (), designGroup)
         {
         }

      /// <summary>
      /// Lays out one component over the arc between geometricStartFraction and
      /// geometricEndFraction. Only the first curve returned by CurrentLayoutGeometricLines is used
      /// as the bar center line.
      /// </summary>
      public override List<NbrRebarSectionComponent> CreateRebarSectionComponent (double AsDevTension, NbrCriteria criteriaDevTension, double AsRaw, NbrCriteria criteriaRaw, double geometricStartFraction, double geometricEndFraction, double maxAllowableBarCenterSpacing, NbrTempRebarDesignSpecData designData, bool designable)
         {
         // Find the concrete cover based on bar centers:
         var barCenters = CurrentLayoutGeometricLines (geometricStartFraction, geometricEndFraction, designData);
         // The spacing limit is the tighter of the caller's limit and the spec's maximum for the
         // current bar index, so it follows bar size changes made during recursion.
         var maxAllowableBarCenterSpacingToUse = Math.Min (maxAllowableBarCenterSpacing, MaxCenterSpacing (designData.CurrentBarIndex));
         var geometricFraction = geometricEndFraction - geometricStartFraction;
         // The minimum bar count scales with the share of the arc and is rounded up: a 0.25 range
         // with MinimumNumBars 6 gives ceil(1.5) = 2.
         var minNumBars = (int)Math.Ceiling (geometricFraction * MinimumNumBars);
         var barCentersCurve = barCenters [0];

         // End bars are skipped only at the true ends of the arc; a range that starts or ends
         // inside the arc keeps that end bar here.
         bool skipStart = SkipStartBar && geometricStartFraction == 0;
         bool skipEnd = SkipEndBar && geometricEndFraction == 1;
         var fixedBarLocationRatiosToUse = FixedBarLocationRatios;

         // Over the full arc the fixed ratios already refer to this curve. For a partial range,
         // each ratio becomes a point on the reinforced geometry and then a fraction of the
         // sub-curve, and fractions outside 0 to 1 are dropped.
         if (geometricStartFraction > 0 || geometricEndFraction < 1)
            {
            fixedBarLocationRatiosToUse = new List<double> ();

            for (int i = 0; i < FixedBarLocationRatios.Count; i++)
               {
               var testFr = barCentersCurve.FractionUnbounded (ReinforcedGeometric.PointAtFraction (FixedBarLocationRatios [i]));

               if (testFr >= 0.0 && testFr <= 1.0)
                  {
                  fixedBarLocationRatiosToUse.Add (testFr);
                  }
               }
            }

         var rebarSectionComponent = new NbrRebarSectionComponent (barCentersCurve, AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, this.BarType (designData.CurrentBarIndex), BarPosition.Cast (), this, minNumBars, maxAllowableBarCenterSpacingToUse, skipStart, skipEnd, fixedBarLocationRatiosToUse, designable);

         var minCenterSpacing = rebarSectionComponent.MinCenterSpacing ();
         // numBarRatio compares the bars actually placed with the count demanded. For example, 6
         // bars against max(2 fixed, 3 minimum) gives 2, meaning the area requirement forced extra
         // bars.
         var numBarRatio = rebarSectionComponent.BarLocations ().Count / Math.Max ((double)fixedBarLocationRatiosToUse.Count, minNumBars);
         var rebarSectionComponents = new List<NbrRebarSectionComponent> (1);

         rebarSectionComponents.Add (rebarSectionComponent);

         // Options are tried in list order. IncreaseNumBars accepts the layout when spacing meets
         // the minimum for the bar size, and otherwise falls through to the next option.
         // IncreaseBarSize and IncreaseBarLayers accept the layout when numBarRatio is at most 1;
         // otherwise they ask designData to step up and restart on success. A refused step moves
         // on to the next option, and when the options run out the current layout is returned.
         var designOptionsCount = DesignOptions.Count;
         for (int i = 0; i < designOptionsCount; i++)
            {
            var designOption = DesignOptions [i].Cast ();

            if (designOption == DesignOption.IncreaseNumBars)
               {
               if (minCenterSpacing >= MinCenterSpacing (designData.CurrentBarIndex))
                  {
                  break;
                  }
               }
            else
               {
               if (designOption == DesignOption.IncreaseBarSize)
                  {
                  if (numBarRatio <= 1)
                     {
                     break;
                     }

                  if (designData.IncrementBarSize ())
                     {
                     return CreateRebarSectionComponent (AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, geometricStartFraction, geometricEndFraction, maxAllowableBarCenterSpacing, designData, designable);
                     }
                  }
               else
                  {
                  if (designOption == DesignOption.IncreaseBarLayers)
                     {
                     if (numBarRatio <= 1)
                        {
                        break;
                        }

                     if (designData.IncrementNumLayers ())
                        {
                        return CreateRebarSectionComponent (AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, geometricStartFraction, geometricEndFraction, maxAllowableBarCenterSpacing, designData, designable);
                        }
                     }
                  }
               }
            }

         return rebarSectionComponents;
         }

      /// <summary>
      /// Lays out one component per range between consecutive entries of ratios, so ratios needs
      /// one more entry than AsDevTension. The criteria, AsRaw and spacing lists are read by the
      /// same index.
      /// </summary>
      public override List<NbrRebarSectionComponent> CreateRebarSectionComponent (List<double> AsDevTension, List<NbrCriteria> criteriaDevTension, List<double> AsRaw, List<NbrCriteria> criteriaRaw, List<double> ratios, List<double> maxAllowableBarCenterSpacing,
                                                                                  NbrTempRebarDesignSpecData designData)
         {
         var rebarSectionComponents = new List<NbrRebarSectionComponent> (2);

         for (int i = 0; i < AsDevTension.Count; i++)
            {
            var startFraction = ratios [i];
            var endFraction = ratios [i + 1];

            // Find the concrete cover based on bar centers:
            var barCenters = CurrentLayoutGeometricLines (startFraction, endFraction, designData);
            var maxAllowableBarCenterSpacingToUse = Math.Min (maxAllowableBarCenterSpacing [i], MaxCenterSpacing (designData.CurrentBarIndex));
            var geometricFraction = endFraction - startFraction;
            var minNumBars = (int)Math.Ceiling (geometricFraction * MinimumNumBars);
            var barCentersCurve = barCenters [0];
            bool skipStart = SkipStartBar && startFraction == 0;
            bool skipEnd = SkipEndBar && endFraction == 1.0;
            // Requested areas are per layer: 1200 over two layers gives 600 for each component.
            var asDevTensionToUse = AsDevTension [i] / designData.CurrentNumLayers;
            var asRawToUse = AsRaw [i] / designData.CurrentNumLayers;

            // Where two ranges meet, the bar on the shared boundary is kept by only one of them. A
            // range skips its start when the previous range has bars and is no longer than it,
            // with equal judged within 1e-3. It skips its end only when the next range has bars
            // and is strictly shorter. With ratios 0, 0.5, 1 and bars in both ranges, the second
            // range skips its start and the first keeps its end.
            if (i > 0)
               {
               var betweenFractionLength = startFraction - ratios [i - 1];
               var firstCurveHasBars = AsDevTension [i - 1] > 0 || AsRaw [i - 1] > 0;
     
               if (betweenFractionLength <= geometricFraction || DoubleExtensions.ToleranceEquals (geometricFraction, betweenFractionLength, 1e-3))
                  {
                  if (firstCurveHasBars)
                     {
                     skipStart = true;
                     }
                  }
               }

            if (i < AsDevTension.Count - 1)
               {
               var betweenFractionLength = ratios [i + 2] - endFraction;
               var secondCurveHasBars = AsDevTension [i + 1] > 0 || AsRaw [i + 1] > 0;

               if (betweenFractionLength < geometricFraction && !DoubleExtensions.ToleranceEquals (geometricFraction, betweenFractionLength, 1e-3))
                  {
                  if (secondCurveHasBars)
                     {
                     skipEnd = true;
                     }
                  }
               }

            // When there are several ranges, a range that keeps both end bars needs at least two
            // bars.
            if (!skipStart && !skipEnd && AsDevTension.Count > 1)
               {
               minNumBars = Math.Max (minNumBars, 2);
               }

            // Unlike the single-range overload, this one always remaps the fixed ratios, even for
            // a range that spans the whole arc.
            var fixedBarLocationRatiosToUse = new List<double> (FixedBarLocationRatios.Count);

            for (int j = 0; j < FixedBarLocationRatios.Count; j++)
               {
               var testFr = barCentersCurve.FractionUnbounded (ReinforcedGeometric.PointAtFraction (FixedBarLocationRatios [j]));

               if (testFr >= 0.0 && testFr <= 1.0)
                  {
                  fixedBarLocationRatiosToUse.Add (testFr);
                  }
               }

            // Components built by this overload are always created with designable set to false.
            var rebarSectionComponent = new NbrRebarSectionComponent (barCentersCurve,
                                                                      asDevTensionToUse, criteriaDevTension [i],
                                                                      asRawToUse, criteriaRaw [i],
                                                                      BarType (designData.CurrentBarIndex), BarPosition.Cast (), this,
                                                                      minNumBars, maxAllowableBarCenterSpacingToUse,
                                                                      skipStart, skipEnd, fixedBarLocationRatiosToUse, designable: false);

            var minCenterSpacing = rebarSectionComponent.MinCenterSpacing ();
            var numBarRatio = rebarSectionComponent.BarLocations ().Count / Math.Max ((double)fixedBarLocationRatiosToUse.Count, minNumBars);

            rebarSectionComponents.Add (rebarSectionComponent);

            var designOptionsCount = DesignOptions.Count;
            for (int j = 0; j < designOptionsCount; ++j)
               {
               var designOption = DesignOptions [j].Cast ();

               if (designOption == DesignOption.IncreaseNumBars)
                  {
                  if (minCenterSpacing >= MinCenterSpacing (designData.CurrentBarIndex))
                     {
                     break;
                     }
                  }
               else if (designOption == DesignOption.IncreaseBarSize)
                  {
                  if (numBarRatio <= 1)
                     {
                     break;
                     }

                  // A successful step rebuilds every range from scratch, discarding the components
                  // already added to the list.
                  if (designData.IncrementBarSize ())
                     {
                     return CreateRebarSectionComponent (AsDevTension, criteriaDevTension,
                                                         AsRaw, criteriaRaw, ratios, maxAllowableBarCenterSpacing, designData);
                     }
                  }
               else if (designOption == DesignOption.IncreaseBarLayers)
                  {
                  if (numBarRatio <= 1)
                     {
                     break;
                     }

                  if (designData.IncrementNumLayers ())
                     {
                     return CreateRebarSectionComponent (AsDevTension, criteriaDevTension,
                                                         AsRaw, criteriaRaw, ratios, maxAllowableBarCenterSpacing, designData);
                     }
                  }
               }
            }

         return rebarSectionComponents;
         }
      }

    #endregion
   }
