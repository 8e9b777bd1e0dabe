/*
 * Lays out longitudinal bars along a closed curve for CSA design, turning required steel areas
 * into CsaRebarSectionComponent objects for one region or for a chain of regions bounded by
 * fractions along the curve. Each call fetches the layout curve for the fraction range from
 * designData and derives spacing and minimum bar count from the base spec. It then maps the spec's
 * fixed bar positions onto that curve and builds the components. Design options are then checked
 * in their listed order. When a check fails and designData can step up the bar size or layer
 * count, the whole call is repeated with that changed shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.CsaA23_3_10
{
	/// <summary>
	/// Closed-curve rebar spec for CSA; the base class holds the geometry, bar types, spacings,
	/// skip flags and design options, and this class only builds the section components.
	/// </summary>
	internal class CsaClosedCurveRebarDesignSpec
        : ClosedCurveRebarDesignSpec<IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial,
                                     CsaCriteria, BarPosition, StressStrainCurveType>, IInternalCsaRebarDesignSpec
	{
		/// <summary>
		/// With this constructor private, outside code can only create an instance through the full
		/// constructor below.
		/// </summary>
		private CsaClosedCurveRebarDesignSpec()
		{
		}

		/// <summary>
		/// Forwards every argument to the base; lateral offset, bar position and design options are
		/// first converted to the core types with SC.Cast.
		/// </summary>
		public CsaClosedCurveRebarDesignSpec(ICurve2D closedGeometric, IEnumerable<double> fixedBarLocationRatios, LateralOffset lateralOffset, BarPosition barPosition,
			IEnumerable<CsaIndividualRebarSection> rebarTypes, IEnumerable<double> minCenterSpacings, IEnumerable<double> maxCenterSpacings,
			int minNumBars, IEnumerable<DesignOption> designOptions, int designGroup)
			: base(closedGeometric, fixedBarLocationRatios, SC.Cast(lateralOffset), SC.Cast(barPosition), rebarTypes, minCenterSpacings, maxCenterSpacings,
			       minNumBars, SC.Cast(designOptions.ToList()), designGroup)
		{
		}

        /// <summary>
        /// Designs a single region from geometricStartFraction to geometricEndFraction and always
        /// returns a list holding exactly one component, built on the first layout curve.
        /// </summary>
        public override List<CsaRebarSectionComponent> CreateRebarSectionComponent(double AsDevTension, CsaCriteria criteriaDevTension, double AsRaw,
                                                                                  CsaCriteria criteriaRaw, double geometricStartFraction,
                                                                                  double geometricEndFraction, double maxAllowableBarCenterSpacing,
                                                                                  CsaTempRebarDesignSpecData designData, bool designable)
		{
			List<ICurve2D> geometrics = CurrentLayoutGeometricLines(geometricStartFraction, geometricEndFraction, designData);
			// The tighter of the caller's spacing limit and the spec's maximum for the bar
			// currently chosen in designData.
			double maxCenterSpace = Math.Min(maxAllowableBarCenterSpacing, base.MaxCenterSpacing(designData.CurrentBarIndex));
			double geoLength = geometricEndFraction - geometricStartFraction;
			// The minimum bar count is scaled by the region's share of the curve, rounding up;
			// with MinimumNumBars 6 and a region from 0.25 to 0.75, ceil(0.5 * 6) gives 3.
			int minNumBars = (int)Math.Ceiling(geoLength * base.MinimumNumBars);
			ICurve2D closedCurve = geometrics[0];
			// The spec's skip flags apply only where the region touches the curve's own start (0)
			// or end (1).
			bool skipStartBar = base.SkipStartBar && geometricStartFraction == 0;
			bool skipEndBar = base.SkipEndBar && geometricEndFraction == 1;
			// Override base defined bar location if partial region of the closed curve is to be reinforced, since
			//   the base defined bar location is related to the whole closed curve
			List<double> intFixedRatios = new List<double>();
			if (geometricStartFraction > 0 || geometricEndFraction < 1)
			{
				intFixedRatios = new List<double>();
				for (int i = 0; i < base.FixedBarLocationRatios.Count; i++)
				{
					// Each fixed ratio refers to the whole reinforced geometry, so its point is
					// projected onto the region curve, and only ratios landing inside 0 to 1 are
					// kept.
					double ratio = closedCurve.FractionUnbounded(base.ReinforcedGeometric.PointAtFraction(base.FixedBarLocationRatios[i]));
					if (ratio >= 0 && ratio <= 1)
						intFixedRatios.Add(ratio);
				}
			}
			else
			{
				// For the whole curve, both curves are turned into polylines with a tolerance of
				// 1% of the layout curve's length, and the fixed fractions are carried across from
				// the reinforced geometry to the offset curve.
				double tol = closedCurve.Length() * 0.01;
				intFixedRatios = GeometryHelper.CalcOffsetPolylineFractions(
					base.ReinforcedGeometric.ToPolyline(tol), base.FixedBarLocationRatios, closedCurve.ToPolyline(tol)).ToList();
			}
			CsaRebarSectionComponent rebarSection = new CsaRebarSectionComponent(closedCurve, AsDevTension, criteriaDevTension, AsRaw, criteriaRaw,
			                                                                     base.BarType(designData.CurrentBarIndex), SC.Cast(base.BarPosition),
			                                                                     this, minNumBars, maxCenterSpace, skipStartBar, skipEndBar,
			                                                                     intFixedRatios, designable);
			
			// If designed spacing is less than designed minn, apply design options
			// Note: when barPosition is User, the spacing is also caculated as actual spacint not conventional
			double minSpacing = rebarSection.MinCenterSpacing();
			// Bars actually placed, divided by the larger of the fixed-position count and the
			// minimum count; with 6 bars, 4 fixed positions and a minimum of 3 this is 6 / 4 =
			// 1.5, so bar size or layer options may apply.
			double activeNumBarsRatio = (double)rebarSection.BarLocations().Count / Math.Max(FixedBarLocationRatios.Count, minNumBars);

			List<CsaRebarSectionComponent> rebarSections = new List<CsaRebarSectionComponent>(1) { rebarSection };
			int designOptionsCount = this.DesignOptions.Count;
			// Options run in list order. IncreaseNumBars stops the loop once the smallest spacing
			// meets the spec minimum, and any other result falls through to the next option. The
			// size and layer options stop it when the ratio is at most 1.
			for (int i = 0; i < designOptionsCount; i++)
			{
				DesignOption designOption = SC.Cast(this.DesignOptions[i]);
				if (designOption == DesignOption.IncreaseNumBars)
				{
					if (minSpacing >= base.MinCenterSpacing(designData.CurrentBarIndex))
						break;
				}
				else if (designOption == DesignOption.IncreaseBarSize)
				{
					if (activeNumBarsRatio <= 1)
						break;
					// If designData advances to the next bar size, the region is redesigned from
					// scratch with the same inputs; if it cannot advance, the loop goes on to the
					// next option.
					if (designData.IncrementBarSize())
						return this.CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, geometricStartFraction, geometricEndFraction,
						                                        maxAllowableBarCenterSpacing, designData, designable);
				}
				else if (designOption == DesignOption.IncreaseBarLayers)
				{
					if (activeNumBarsRatio <= 1)
						break;
					if (designData.IncrementNumLayers())
						return this.CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, geometricStartFraction, geometricEndFraction,
						                                        maxAllowableBarCenterSpacing, designData, designable);
				}
			}
            return rebarSections;
		}

		/// <summary>
		/// Designs consecutive regions: ratios holds one more entry than AsDevTension, and region i
		/// spans ratios[i] to ratios[i + 1]. A restart from a design option discards the components
		/// already built for earlier regions.
		/// </summary>
		public override List<CsaRebarSectionComponent> CreateRebarSectionComponent(List<double> AsDevTension, List<CsaCriteria> criteriaDevTension, List<double> AsRaw,
                                                                                  List<CsaCriteria> criteriaRaw, List<double> ratios,
                                                                                  List<double> maxAllowableBarCenterSpacing,
                                                                                  CsaTempRebarDesignSpecData designData)
		{
			List<CsaRebarSectionComponent> rebarSections = new List<CsaRebarSectionComponent>(2);

			for (int i = 0; i < AsDevTension.Count; i++)
			{
				double geometricStartFraction = ratios[i];
				// The layout curve is fetched per region, and only its first curve is used below.
				double geometricEndFraction = ratios[i + 1];
				List<ICurve2D> geometrics = CurrentLayoutGeometricLines(geometricStartFraction, geometricEndFraction, designData);

                // Guard against any error, should not happen
				double maxCenterSpace = Math.Min(maxAllowableBarCenterSpacing[i], base.MaxCenterSpacing(designData.CurrentBarIndex));
				double geoLength = geometricEndFraction - geometricStartFraction;
				int minNumBars = (int)Math.Ceiling(geoLength * base.MinimumNumBars);
				ICurve2D closedCurve = geometrics[0];
				bool skipStartBar = base.SkipStartBar && geometricStartFraction == 0;
				bool skipEndBar = base.SkipEndBar && geometricEndFraction == 1;

                // The area for each region is split evenly over the current layers; for example,
                // 1200 over 2 layers gives 600 per layer.
                double barSectionAsDevTension = AsDevTension[i] / designData.CurrentNumLayers;
                double barSectionAsRaw = AsRaw[i] / designData.CurrentNumLayers;
                // A region with no required area in either list gets no component, and its
                // neighbours treat it as unreinforced.
                if (barSectionAsDevTension != 0 || barSectionAsRaw != 0)
                {
                    // if there is no bar section in the previous region, then the current bar needs to provide skipStartBar
                    if (i > 0)
                    {
                        double prevLength = geometricStartFraction - ratios[i - 1];
                        bool prevAsDevTension = AsDevTension[i - 1] > 0 || AsRaw[i - 1] > 0;
                        // current region is closed region, previous region is OPEN region and must < than closed region
                        if (prevLength <= geoLength || (geoLength.ToleranceEquals(prevLength, 0.001)))
                        {
                            if (prevAsDevTension)
                                skipStartBar = true;
                        }
                    }
                    // if there is no bar section in the next region, then the current bar needs to provide skipEndBar
                    if (i < AsDevTension.Count - 1)
                    {
                        double nextLength = ratios[i + 2] - geometricEndFraction;
                        bool nextAsDevTension = AsDevTension[i + 1] > 0 || AsRaw[i + 1] > 0;
                        // current region is closed region, next region is OPEN region and must < than closed region
                        if (nextLength < geoLength && !(geoLength.ToleranceEquals(nextLength, 0.001)))
                        {
                            if (nextAsDevTension)
                                skipEndBar = true;
                        }
                    }
                    // When a region keeps both end bars and other regions exist, it must have at
                    // least 2 bars so that both ends are covered.
                    if (!skipStartBar && !skipEndBar && AsDevTension.Count > 1)
                        minNumBars = Math.Max(minNumBars, 2);

                    // Unlike the single-region overload, fixed positions are always projected onto
                    // the region curve, even if it spans the whole curve.
                    List<double> intFixedRatios = new List<double>(this.FixedBarLocationRatios.Count);
					for (int iFixedRatio = 0; iFixedRatio < this.FixedBarLocationRatios.Count; iFixedRatio++)
					{
						double ratio = closedCurve.FractionUnbounded(this.ReinforcedGeometric.PointAtFraction(this.FixedBarLocationRatios[iFixedRatio]));
						if (ratio >= 0 && ratio <= 1)
							intFixedRatios.Add(ratio);
					}

					// Components built here are created with designable set to false.
					CsaRebarSectionComponent rebarSection = new CsaRebarSectionComponent(closedCurve, barSectionAsDevTension,
																						 criteriaDevTension[i], barSectionAsRaw,
                                                                                         criteriaRaw[i], base.BarType(designData.CurrentBarIndex),
                                                                                         SC.Cast(base.BarPosition), this, minNumBars, maxCenterSpace, 
                                                                                         skipStartBar, skipEndBar, intFixedRatios, false);

                    // If designed spacing is less than designed minn, apply design options
                    // Note: when barPosition is User, the spacing is also caculated as actual spacint not conventional
                    double minSpacing = rebarSection.MinCenterSpacing();
                    double activeNumBarsRatio = (double) rebarSection.BarLocations().Count / Math.Max(this.FixedBarLocationRatios.Count, minNumBars);

                    // The component is added before the option checks, so it stays in the result
                    // whenever no option triggers a redesign.
                    rebarSections.Add(rebarSection);

                    int designOptionsCount = this.DesignOptions.Count;
                    for (int k = 0; k < designOptionsCount; k++)
                    {
                        DesignOption designOption = SC.Cast(DesignOptions[k]);
                        if (designOption == DesignOption.IncreaseNumBars)
                        {
                            if (minSpacing >= base.MinCenterSpacing(designData.CurrentBarIndex))
                                break;
                        }
                        else if (designOption == DesignOption.IncreaseBarSize)
                        {
                            if (activeNumBarsRatio <= 1)
                                break;
                            // A successful step in bar size or layers reruns every region with the
                            // new designData, because all regions share the same bar index and
                            // layer count.
                            if (designData.IncrementBarSize())
                                return this.CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw,
                                                                        ratios, maxAllowableBarCenterSpacing, designData);
                        }
                        else if (designOption == DesignOption.IncreaseBarLayers)
                        {
                            if (activeNumBarsRatio <= 1)
                                break;
                            if (designData.IncrementNumLayers())
                                return this.CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw,
                                                                        ratios, maxAllowableBarCenterSpacing, designData);
                        }
                    }
                }
			}
            // Holds one component for each region that had required area.
            return rebarSections;
		}
	}
}
