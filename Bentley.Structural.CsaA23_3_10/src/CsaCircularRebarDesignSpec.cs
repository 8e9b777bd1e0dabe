/*
 * Lays out circular-arc rebar for the CSA design path by turning required steel areas into
 * CsaRebarSectionComponent objects along all or part of the arc. Both overloads take their
 * geometry from CurrentLayoutGeometricLines and read bar size and layer count from the shared
 * CsaTempRebarDesignSpecData. Each then walks DesignOptions in order. When an option raises the
 * bar size or layer count in that data object, the method calls itself again and rebuilds the
 * layout from scratch. The single-range overload returns one component, and the multi-range
 * overload returns one component per reinforced range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.CsaA23_3_10
  {
  internal class CsaCircularRebarDesignSpec : CircularRebarDesignSpec<IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial, CsaCriteria, StressStrainCurveType>, IInternalCsaRebarDesignSpec
    {
    private CsaCircularRebarDesignSpec()
      {
      }

    public CsaCircularRebarDesignSpec(IPoint2D center, double radius, double startAngle, double sweepAngle,
              IEnumerable<double> fixedBarLocationRatios, Offset offset,
              bool skipStartBar, bool skipEndBar, BarPosition barPosition, IEnumerable<CsaIndividualRebarSection> rebarTypes,
              IEnumerable<double> minCenterSpacings, IEnumerable<double> maxCenterSpacings, int minNumBars,
              IEnumerable<DesignOption> designOptions, int designGroup)
      : base(center, radius, startAngle, sweepAngle, fixedBarLocationRatios, SC.Cast(offset), skipStartBar, skipEndBar,
          SC.Cast(barPosition), rebarTypes, minCenterSpacings, maxCenterSpacings, minNumBars, SC.Cast(designOptions.ToList()), designGroup)
    {
    }

    /// <summary>
    /// Lays out one component over the arc range [geometricStartFraction, geometricEndFraction];
    /// only the first geometric line is used, and designData must already point at the bar size and
    /// layer count to try.
    /// </summary>
    public override List<CsaRebarSectionComponent> CreateRebarSectionComponent(double AsDevTension, CsaCriteria criteriaDevTension, double AsRaw, CsaCriteria criteriaRaw,
                double geometricStartFraction, double geometricEndFraction, double maxAllowableBarCenterSpacing, CsaTempRebarDesignSpecData designData, bool designable)
      {
      List<ICurve2D> geometricLines = CurrentLayoutGeometricLines(geometricStartFraction, geometricEndFraction, designData);
      // The tighter of the caller's spacing limit and the spec's limit for the current bar size
      // governs this range.
      double sectionMaxCenterSpacing = Math.Min(maxAllowableBarCenterSpacing, MaxCenterSpacing(designData.CurrentBarIndex));
      double fractionalGeometricLength = geometricEndFraction - geometricStartFraction;
      // The spec-wide minimum bar count is scaled by the share of the arc covered and rounded up;
      // a quarter-arc range with MinimumNumBars 10 gives ceil(2.5) = 3.
      int sectionMinimumNumBars = (int)Math.Ceiling(fractionalGeometricLength * MinimumNumBars);
      ICurve2D geometricLine = geometricLines[0];
      // A skipped start or end bar is kept only where the range reaches that end of the full arc;
      // an interior range keeps both of its end bars.
      bool sectionSkipStartBar = SkipStartBar ? geometricStartFraction == 0.0 : false;
      bool sectionSkipEndBar = SkipEndBar ? geometricEndFraction == 1.0 : false;
      List<double> barLocationRatios = FixedBarLocationRatios;
      // For a partial range, each fixed bar ratio on the full arc is mapped to a point and
      // re-expressed as a fraction of this range's line; points that fall outside 0..1 are
      // dropped, so barLocationRatios can be shorter than FixedBarLocationRatios.
      if (geometricStartFraction > 0.0 || geometricEndFraction < 1.0)
        {
        barLocationRatios = new List<double>();
        for (int i = 0; i < FixedBarLocationRatios.Count; ++i)
          {
          double curveSectionFraction = geometricLine.FractionUnbounded(ReinforcedGeometric.PointAtFraction(FixedBarLocationRatios[i]));
          if (curveSectionFraction >= 0.0 && curveSectionFraction <= 1.0)
            barLocationRatios.Add(curveSectionFraction);
          }
        }
      CsaRebarSectionComponent circularComponentSection = new CsaRebarSectionComponent(geometricLine, AsDevTension, criteriaDevTension, AsRaw, criteriaRaw,
                                                                BarType(designData.CurrentBarIndex), SC.Cast(BarPosition), this, sectionMinimumNumBars, sectionMaxCenterSpacing,
                                                                sectionSkipStartBar, sectionSkipEndBar, barLocationRatios, designable);
      double barCenterSpacing = circularComponentSection.MinCenterSpacing();
      // Compares the bars actually placed with the larger of the fixed-location count and the
      // minimum count; 6 placed against a minimum of 3 gives 2.0, which still leaves room to trade
      // bars for a larger size or more layers.
      double numBarsRatioToMin = circularComponentSection.BarLocations().Count / Math.Max((double)barLocationRatios.Count, (double)sectionMinimumNumBars);
      var tempList = new List<CsaRebarSectionComponent>(1);
      tempList.Add(circularComponentSection);
      // Options are tried in list order: a break keeps the current layout, an increment that
      // succeeds restarts with the changed designData, and an increment that fails falls through
      // to the next option.
      for (int i = 0, designOptionsCount = DesignOptions.Count; i < designOptionsCount; ++i)
        {
        DesignOption option = SC.Cast(DesignOptions[i]);
        // IncreaseNumBars ends the search unless the bars are packed closer than the minimum
        // spacing allowed for the current bar size.
        if ((option == DesignOption.IncreaseNumBars) && !(barCenterSpacing < MinCenterSpacing(designData.CurrentBarIndex)))
          break;

        if ((option == DesignOption.IncreaseBarSize) && (numBarsRatioToMin <= 1.0))
          break;

        // IncrementBarSize changes designData, so the recursive call lays out again with the new
        // bar type; recursion stops once the ratio drops to 1.0 or less or no larger size can be
        // taken.
        if ((option == DesignOption.IncreaseBarSize) && designData.IncrementBarSize())
          return CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, geometricStartFraction, geometricEndFraction, maxAllowableBarCenterSpacing, designData, designable);

        if ((option == DesignOption.IncreaseBarLayers) && (numBarsRatioToMin <= 1.0))
          break;

        if ((option == DesignOption.IncreaseBarLayers) && designData.IncrementNumLayers())
          return CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, geometricStartFraction, geometricEndFraction, maxAllowableBarCenterSpacing, designData, designable);
        }
      // Reached when an option breaks or all options are used up; the list always holds exactly
      // the one component built above.
      return tempList;
      }

    /// <summary>
    /// Lays out adjacent ranges whose boundaries are in ratios, which needs one more entry than
    /// AsDevTension because range i runs from ratios[i] to ratios[i + 1]. All the per-range lists
    /// are indexed in step with AsDevTension.
    /// </summary>
    public override List<CsaRebarSectionComponent> CreateRebarSectionComponent(List<double> AsDevTension, List<CsaCriteria> criteriaDevTension, List<double> AsRaw, List<CsaCriteria> criteriaRaw,
                          List<double> ratios, List<double> maxAllowableBarCenterSpacing, CsaTempRebarDesignSpecData designData)
      {
      var retList = new List<CsaRebarSectionComponent>(2);
      for (int i = 0; i < AsDevTension.Count; ++i)
        {
        double geometricStartFraction = ratios[i];
        double geometricEndFraction = ratios[i + 1];
        List<ICurve2D> geometricLines = CurrentLayoutGeometricLines(geometricStartFraction, geometricEndFraction, designData);
        double sectionMaxCenterSpacing = Math.Min(maxAllowableBarCenterSpacing[i], MaxCenterSpacing(designData.CurrentBarIndex));
        double fractionalGeometricLength = geometricEndFraction - geometricStartFraction;
        int sectionMinimumNumBars = (int)Math.Ceiling(fractionalGeometricLength * MinimumNumBars);
        ICurve2D geometricLine = geometricLines[0];
        bool sectionSkipStartBar = SkipStartBar ? geometricStartFraction == 0.0 : false;
        bool sectionSkipEndBar = SkipEndBar ? geometricEndFraction == 1.0 : false;
        // Required areas are given for the whole range and split evenly across the current number
        // of layers; when the layer count is raised, the recursive call splits them again.
        double AsDevTensionLayer = AsDevTension[i] / designData.CurrentNumLayers;
        double AsRawLayer = AsRaw[i] / designData.CurrentNumLayers;
        // A range that needs no steel gets no component, so the returned list can have fewer
        // entries than there are ranges, and a zero-area range never triggers the design options.
        if (AsDevTensionLayer == 0.0 && AsRawLayer == 0.0)
          continue;

        // A bar on a shared boundary goes to the shorter of two reinforced neighbours, and to the
        // earlier one on a tie. With lengths 0.3 and 0.3, range 1 skips its start bar (0.3 <= 0.3)
        // while range 0 keeps its end bar. With 0.5 then 0.3, range 0 skips its end bar (0.3 <
        // 0.5) and range 1 keeps its start bar.
        if (i > 0)
          {
          double previousBarFractionLengthOfAffect = geometricStartFraction - ratios[i - 1];
          bool lastBarGeomIsReinforced = AsDevTension[i - 1] > 0.0 || AsRaw[i - 1] > 0.0;
          if (previousBarFractionLengthOfAffect <= fractionalGeometricLength || DoubleExtensions.ToleranceEquals(fractionalGeometricLength, previousBarFractionLengthOfAffect, .001))
            {
            if (lastBarGeomIsReinforced)
              sectionSkipStartBar = true;
            }
          }
        // The strict less-than with a tolerance check here mirrors the less-or-equal above, so
        // equal-length neighbours never both drop the shared bar.
        if (i < AsDevTension.Count - 1)
          {
          double nextBarFractionLengthOfAffect = ratios[i + 2] - geometricEndFraction;
          bool nextBarGeomIsReinforced = AsDevTension[i + 1] > 0.0 || AsRaw[i + 1] > 0.0;
          if (nextBarFractionLengthOfAffect < fractionalGeometricLength && !DoubleExtensions.ToleranceEquals(fractionalGeometricLength, nextBarFractionLengthOfAffect, .001))
            {
            if (nextBarGeomIsReinforced)
              sectionSkipEndBar = true;
            }
          }
        // When there are several ranges and this one keeps both end bars, it must hold at least
        // those two bars.
        if (!sectionSkipStartBar && !sectionSkipEndBar && AsDevTension.Count > 1)
          sectionMinimumNumBars = Math.Max(sectionMinimumNumBars, 2);

        // Unlike the single-range overload, the fixed ratios are always re-expressed along this
        // range's line, even when a range spans the whole arc.
        List<double> barLocationRatios = new List<double>(FixedBarLocationRatios.Count);
        for (int j = 0; j < FixedBarLocationRatios.Count; ++j)
          {
          double curveSectionFraction = geometricLine.FractionUnbounded(ReinforcedGeometric.PointAtFraction(FixedBarLocationRatios[j]));
          if (curveSectionFraction >= 0.0 && curveSectionFraction <= 1.0)
            barLocationRatios.Add(curveSectionFraction);
          }
        // Components from this overload are always built with designable set to false.
        CsaRebarSectionComponent circularComponentSection = new CsaRebarSectionComponent(geometricLine, AsDevTensionLayer, criteriaDevTension[i], AsRawLayer, criteriaRaw[i],
                                                                  BarType(designData.CurrentBarIndex), SC.Cast(BarPosition), this, sectionMinimumNumBars, sectionMaxCenterSpacing,
                                                                  sectionSkipStartBar, sectionSkipEndBar, barLocationRatios, false);
        double barCenterSpacing = circularComponentSection.MinCenterSpacing();
        double numBarsRatioToMin = circularComponentSection.BarLocations().Count / Math.Max((double)barLocationRatios.Count, (double)sectionMinimumNumBars);
        retList.Add(circularComponentSection);
        // A successful increment throws away every component built so far and redoes all ranges
        // with the changed designData, so all ranges end up sharing one bar size and layer count.
        for (int j = 0, designOptionsCount = DesignOptions.Count; j < designOptionsCount; ++j)
          {
          DesignOption option = SC.Cast(DesignOptions[j]);
          if ((option == DesignOption.IncreaseNumBars) && !(barCenterSpacing < MinCenterSpacing(designData.CurrentBarIndex)))
            break;

          if ((option == DesignOption.IncreaseBarSize) && (numBarsRatioToMin <= 1.0))
            break;

          if ((option == DesignOption.IncreaseBarSize) && designData.IncrementBarSize())
            return CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, ratios, maxAllowableBarCenterSpacing, designData);

          if ((option == DesignOption.IncreaseBarLayers) && (numBarsRatioToMin <= 1.0))
            break;

          if ((option == DesignOption.IncreaseBarLayers) && designData.IncrementNumLayers())
            return CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, ratios, maxAllowableBarCenterSpacing, designData);
          }
        }
      // Holds one component for each range that needs steel, in range order, once no option calls
      // for another pass.
      return retList;
      }
    }
  }
