using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.CsaA23_3_10
{
	/// <summary>
    /// CSA specific implementation of Linear Rebar Design Specification
	/// </summary>
    internal class CsaLinearRebarDesignSpec
        : LinearRebarDesignSpec<IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial,
                                           CsaCriteria, BarPosition, StressStrainCurveType>, IInternalCsaRebarDesignSpec
	{
		#region Contructors
		/// <summary>
		/// Parameterless constructor kept private, so outside code must build the spec through the
		/// full constructor.
		/// </summary>
		private CsaLinearRebarDesignSpec()
		{
		}

		public CsaLinearRebarDesignSpec(IPoint2D startPoint, IPoint2D endPoint, IEnumerable<double> fixedBarLocationRatios, LateralOffset lateralOffset,
		                                Offset endOffset, int maxNumLayers, bool skipStartBar, bool skipEndBar, BarPosition barPosition,
		                                IEnumerable<CsaIndividualRebarSection> rebarTypes, IEnumerable<double> minCenterSpacings,
		                                IEnumerable<double> maxCenterSpacings, int minNumBars, IEnumerable<DesignOption> designOptions,
		                                int designGroup)
			: base(startPoint, endPoint, fixedBarLocationRatios, SC.Cast(lateralOffset), SC.Cast(endOffset), maxNumLayers, skipStartBar, skipEndBar,
			       SC.Cast(barPosition), rebarTypes, minCenterSpacings, maxCenterSpacings, minNumBars, SC.Cast(designOptions.ToList()), designGroup)
		{
		}
		#endregion
		public override List<CsaRebarSectionComponent> CreateRebarSectionComponent(double AsDevTension, CsaCriteria criteriaDevTension, double AsRaw, CsaCriteria criteriaRaw,
		                                                                          double geometricStartFraction, double geometricEndFraction,
	                                                                              double maxAllowableBarCenterSpacing, CsaTempRebarDesignSpecData designData,
                                                                                  bool designable)
		{
			List<ICurve2D> geometrics = CurrentLayoutGeometricLines(geometricStartFraction, geometricEndFraction, designData);
			double maxCenterSpace = Math.Min(maxAllowableBarCenterSpacing, base.MaxCenterSpacing(designData.CurrentBarIndex));
			double geoLength = geometricEndFraction - geometricStartFraction;
			// Scales the whole-line minimum bar count by the region fraction and rounds up. For
			// example, 0.25 of a line with a minimum of 6 bars needs 2.
			int minNumBars = (int)Math.Ceiling(geoLength * base.MinimumNumBars);
			List<CsaRebarSectionComponent> rebarSections = new List<CsaRebarSectionComponent>(2);

            // AsDevTension and AsRaw passed in from ReNeRegExe are the SUM of all layers
            // need to update them to PER LAYER value here since it "may" be updated in CreateRebarSectionComponent() if not passing
            //  the design check, and each layer will have its own AsDevTension and AsRaw
            double barSectionAsDevTension = AsDevTension / designData.CurrentNumLayers;
            double barSectionAsRaw = AsRaw / designData.CurrentNumLayers;
			// Starts at infinity and 0 so the first curve sets both values. With no curves, the
			// spacing check passes and both ratio checks stop the search.
			double minSpacing = double.PositiveInfinity;
			double activeNumBarsRatio = 0;
			// Each laid-out curve gets its own section. The worst case over all curves, the
			// smallest spacing and the largest count ratio, drives the design options.
			for (int i = 0; i < geometrics.Count; i++)
			{
				ICurve2D curve = geometrics[i];

				bool skipStartBar = base.SkipStartBar && geometricStartFraction == 0;
				bool skipEndBar = base.SkipEndBar && geometricEndFraction == 1;

				// Over the full line the base ratios are used as given. They are replaced only for
				// a partial region.
				List<double> intFixedRatios = base.FixedBarLocationRatios;
				// Override base defined bar location if partial region of the line is to be reinforced, since
				//   the base defined bar location is related to the whole line
				if (geometricStartFraction > 0 || geometricEndFraction < 1)
				{
					intFixedRatios = new List<double>();
					for (int j = 0; j < base.FixedBarLocationRatios.Count; j++)
					{
						double ratio = curve.FractionUnbounded(base.ReinforcedGeometric.PointAtFraction(base.FixedBarLocationRatios[j]));
						if (ratio >= 0 && ratio <= 1)
							intFixedRatios.Add(ratio);
					}
				}

				// One curve (one direction) has only one CsaRebarSectionComponent
				CsaRebarSectionComponent rebarSection = new CsaRebarSectionComponent(curve, barSectionAsDevTension, criteriaDevTension, barSectionAsRaw, criteriaRaw,
				                                                                                   base.BarType(designData.CurrentBarIndex), 
				                                                                                   SC.Cast(base.BarPosition), this, minNumBars, maxCenterSpace, 
				                                                                                   skipStartBar, skipEndBar, intFixedRatios, designable);

				minSpacing = Math.Min(minSpacing, rebarSection.MinCenterSpacing());
				// A ratio above 1 means spacing, not the fixed or minimum count, set the number of
				// bars on at least one curve.
				activeNumBarsRatio = Math.Max(activeNumBarsRatio, (double)rebarSection.BarLocations().Count / Math.Max(this.FixedBarLocationRatios.Count,minNumBars));

				rebarSections.Add(rebarSection);
			}
			// If designed spacing is less than designed minn, this rebar section fails strength and apply design options
			// Note: when barPosition is User, the spacing is also caculated as actual spacint not conventional
			int designOptionsCount = this.DesignOptions.Count;
			for (int i = 0; i < designOptionsCount; i++)
			{
				DesignOption designOption = SC.Cast(DesignOptions[i]);
				if (designOption == DesignOption.IncreaseNumBars)
				{
					if (minSpacing >= base.MinCenterSpacing(designData.CurrentBarIndex))
						break;
				}
				else if (designOption == DesignOption.IncreaseBarSize)
				{
					if (activeNumBarsRatio <= 1)
						break;
					// The retry is given the original total areas, not the per-layer shares, so a
					// new layer count divides them again.
					if (designData.IncrementBarSize())
						return this.CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, geometricStartFraction, geometricEndFraction,
						                                        maxAllowableBarCenterSpacing, designData, designable);
				}
				else if (designOption == DesignOption.IncreaseBarLayers)
				{
					if (activeNumBarsRatio <= 1)
						break;
					// IncrementNumLayers returning false means no more layers are allowed, so the
					// search moves on to the next option.
					if (designData.IncrementNumLayers())
						return this.CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, geometricStartFraction, geometricEndFraction,
						                                        maxAllowableBarCenterSpacing, designData, designable);
				}
			}
            return rebarSections;
		}

		// Total length of the fuction caller passed in is the reinforced length
		public override List<CsaRebarSectionComponent> CreateRebarSectionComponent(List<double> AsDevTension, List<CsaCriteria> criteriaDevTension, 
		                                                                          List<double> AsRaw, List<CsaCriteria> criteriaRaw, 
                                                                                  List<double> ratios, List<double> maxAllowableBarCenterSpacing, 
                                                                                  CsaTempRebarDesignSpecData designData)
		{
			// Give 2 for initial capacity of common number of sections a linear rebar
			List<CsaRebarSectionComponent> rebarSections = new List<CsaRebarSectionComponent>(2);
			// ratios holds one boundary more than AsDevTension. Region i spans ratios[i] to
			// ratios[i+1].
			for (int i = 0; i < AsDevTension.Count; i++)
			{
				double geometricStartFraction = ratios[i];
				double geometricEndFraction = ratios[i + 1];

				List<ICurve2D> geometrics = CurrentLayoutGeometricLines(geometricStartFraction, geometricEndFraction, designData);

				// Guard against any error, should not happen
				double maxCenterSpace = Math.Min(maxAllowableBarCenterSpacing[i], base.MaxCenterSpacing(designData.CurrentBarIndex));
				double geoLength = geometricEndFraction - geometricStartFraction;
				int minNumBars = (int)Math.Ceiling(geoLength * base.MinimumNumBars);

				bool skipStartBar = base.SkipStartBar && geometricStartFraction == 0;
				bool skipEndBar = base.SkipEndBar && geometricEndFraction == 1;

                // AsDevTension and AsRaw passed in from ReNeRegExe are the SUM of all layers
                // need to update them to PER LAYER value here since it "may" be updated in CreateRebarSectionComponent() if not passing
                //  the design check, and each layer will have its own AsDevTension and AsRaw
                double barSectionAsDevTension = AsDevTension[i] / designData.CurrentNumLayers;
                double barSectionAsRaw = AsRaw[i] / designData.CurrentNumLayers;

                // A region with no required area in either criterion gets no bar sections.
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

                    // With both end bars kept and more than one region, at least 2 bars are needed
                    // to reach both ends.
                    if (!skipStartBar && !skipEndBar && AsDevTension.Count > 1)
                        minNumBars = Math.Max(minNumBars, 2);

                    double minSpacing = double.PositiveInfinity;
                    double activeNumBarsRatio = 0;
                    for (int j = 0; j < geometrics.Count; j++)
                    {
                        ICurve2D curve = geometrics[j];
                        // Fixed ratios are always re-projected onto each curve here, even for the
                        // full line. Those outside the curve are dropped.
                        List<double> intFixedRatios = new List<double>(this.FixedBarLocationRatios.Count);
                        for (int iFixedRatio = 0; iFixedRatio < this.FixedBarLocationRatios.Count; iFixedRatio++)
                        {
                            double ratio = curve.FractionUnbounded(this.ReinforcedGeometric.PointAtFraction(this.FixedBarLocationRatios[iFixedRatio]));
                            if (ratio >= 0 && ratio <= 1)
                                intFixedRatios.Add(ratio);
                        }

                        // One curve (one direction) has only one CsaRebarSectionComponent
                        CsaRebarSectionComponent rebarSection = new CsaRebarSectionComponent(curve, barSectionAsDevTension, criteriaDevTension[i],
                                                                                             barSectionAsRaw, criteriaRaw[i],  base.BarType(designData.CurrentBarIndex), 
                                                                                             SC.Cast(base.BarPosition), this, minNumBars, maxCenterSpace,
                                                                                             skipStartBar, skipEndBar, intFixedRatios, false);

                        minSpacing = Math.Min(minSpacing, rebarSection.MinCenterSpacing());
                        activeNumBarsRatio = Math.Max(activeNumBarsRatio, (double)rebarSection.BarLocations().Count / Math.Max(this.FixedBarLocationRatios.Count, minNumBars));

                        rebarSections.Add(rebarSection);
                    }

                    // If designed spacing is less than designed minn, this rebar section fails strength and apply design options
                    // Note: when barPosition is User, the spacing is also caculated as actual spacint not conventional
                    int designOptionsCount = this.DesignOptions.Count;
                    // Same option order as the single-region design. A successful increment
                    // restarts all regions and discards the sections collected so far.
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
            return rebarSections;
		}
	}
}
