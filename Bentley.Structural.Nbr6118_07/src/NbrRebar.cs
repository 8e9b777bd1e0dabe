/*
 * Binds the generic rebar layout and design types of the concrete design core to this code's own
 * bar, hook, criteria and enum types, converting enums across with SC.Cast. Most classes only
 * forward their arguments to the base constructors. The real work is in NbrLinearRebarDesignSpec:
 * it builds one NbrRebarSectionComponent per geometric line of the current layout, then checks the
 * result against the design options in order. When a line needs too many bars, it asks the shared
 * NbrTempRebarDesignSpecData for a larger bar or another layer and rebuilds everything by calling
 * itself. That data object is changed in place, so callers see the final bar index and layer
 * count.
 */
#pragma warning disable 1591 // missed comments

using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.Nbr6118_07
{
	/// <summary>
	/// Ties a set of bar geometries to one bar section, position and design spec; the bar position
	/// is cast to the core enum for the base.
	/// </summary>
	internal class NbrIndividualRebarGroup : IndividualRebarGroup<NbrIndividualRebarGroup, NbrIndividualRebarGeometry, NbrTransverseRebarZone,
		NbrIndividualRebarSection, IInternalNbrRebarDesignSpec, HookType>
	{
		public NbrIndividualRebarGroup(IEnumerable<NbrIndividualRebarGeometry> rebarGeometry, NbrIndividualRebarSection rebarType, BarPosition barPosition, IInternalNbrRebarDesignSpec rebarDesignSpec)
			: base(rebarGeometry, rebarType, SC.Cast(barPosition), rebarDesignSpec)
		{}
	}

	/// <summary>
	/// Holds a bar location, its start and end ratios and the hook type at each end, all forwarded
	/// unchanged to the base.
	/// </summary>
	internal class NbrIndividualRebarGeometry : IndividualRebarGeometry<NbrIndividualRebarGeometry, HookType>
	{
		public NbrIndividualRebarGeometry(IPoint2D location, double startRatio, double endRatio, HookType startHookType, HookType endHookType)
			: base(location, startRatio, endRatio, startHookType, endHookType)
		{}
	}

	/// <summary>
	/// Describes a zone between two ratios, with transverse densities in X and Y, transverse types,
	/// a spacing cap and the bar section used, all forwarded to the base.
	/// </summary>
	internal class NbrTransverseRebarZone : TransverseRebarZone<NbrTransverseRebarZone, NbrIndividualRebarSection>
	{
		public NbrTransverseRebarZone(double startRatio, double endRatio, IEnumerable<double> AsvDensityX, IEnumerable<double> AsvDensityY, IEnumerable<int> transverseType, double maxSpacing, NbrIndividualRebarSection rebarMaterial)
			: base(startRatio, endRatio, AsvDensityX, AsvDensityY, transverseType, maxSpacing, rebarMaterial)
		{}
	}

	/// <summary>
	/// Adds the bar surface type to the core bar section and re-exposes the material through the
	/// NBR material interface.
	/// </summary>
	internal class NbrIndividualRebarSection : IndividualRebarSection<NbrRebarMaterial, StressStrainCurveType>, INbrIndividualRebarSection
	{
		private readonly RebarSurfaceType m_barType;

		public NbrIndividualRebarSection(double unitAs, NbrRebarMaterial rebar, BarCoating barCoating, RebarSurfaceType barType)
			: base(unitAs, rebar, SC.Cast(barCoating))
		{
			m_barType = barType;
		}

		/// <summary>
		/// Hides the base Material behind the NBR interface type; it returns the same object.
		/// </summary>
		public INbrRebarMaterial Material
		{
			get { return base.Material; }
		}

		public RebarSurfaceType barType
		{
			get { return m_barType; }
		}
	}

	internal class NbrLinearRebarDesignSpec : LinearRebarDesignSpec<IInternalNbrRebarDesignSpec, NbrTempRebarDesignSpecData, NbrRebarSectionComponent,
		NbrIndividualRebarSection, NbrRebarMaterial, NbrCriteria, BarPosition, StressStrainCurveType>, IInternalNbrRebarDesignSpec,
		IRebarDesignSpec<NbrTempRebarDesignSpecData, NbrRebarSectionComponent, NbrIndividualRebarSection, NbrCriteria, StressStrainCurveType>, INbrRebarDesignSpec
	{
		private NbrLinearRebarDesignSpec()
		{}

		public NbrLinearRebarDesignSpec(IPoint2D startPoint, IPoint2D endPoint, IEnumerable<double> fixedBarLocationRatios, LateralOffset lateralOffset, Offset endOffset,
			int maxNumLayers, bool skipStartBar, bool skipEndBar, BarPosition barPosition, IEnumerable<NbrIndividualRebarSection> rebarTypes,
			IEnumerable<double> minCenterSpacings, IEnumerable<double> maxCenterSpacings, int minNumBars, IEnumerable<DesignOption> designOptions, int designGroup)
			: base(startPoint, endPoint, fixedBarLocationRatios, SC.Cast(lateralOffset), SC.Cast(endOffset), maxNumLayers, skipStartBar, skipEndBar,
				SC.Cast(barPosition), rebarTypes, minCenterSpacings, maxCenterSpacings, minNumBars, SC.Cast(designOptions.ToList()), designGroup)
		{}

		public override List<NbrRebarSectionComponent> CreateRebarSectionComponent(double AsDevTension, NbrCriteria criteriaDevTension, double AsRaw, NbrCriteria criteriaRaw,
			double geometricStartFraction, double geometricEndFraction, double maxAllowableBarCenterSpacing, NbrTempRebarDesignSpecData designData, bool designable)
		{
			var lines = CurrentLayoutGeometricLines(geometricStartFraction, geometricEndFraction, designData);
			// Takes the tighter of the caller's limit and the spec's limit for the current bar.
			var maxSpacing = Math.Min(maxAllowableBarCenterSpacing, MaxCenterSpacing(designData.CurrentBarIndex));
			var lengthFraction = geometricEndFraction - geometricStartFraction;
			// The minimum bar count scales with the share of the spec covered: fraction 0.4 with
			// MinimumNumBars 4 gives ceil(1.6) = 2.
			var minNumBars = (int)Math.Ceiling(lengthFraction * MinimumNumBars);
			var components = new List<NbrRebarSectionComponent>(2);
			var asDevPerLayer = AsDevTension / designData.CurrentNumLayers;
			var asRawPerLayer = AsRaw / designData.CurrentNumLayers;
			var minSpacing = double.PositiveInfinity;
			var maxBarRatio = 0.0;

			foreach (var line in lines)
			{
				// End bars are dropped only when this range reaches the spec's own ends, compared
				// exactly against 0.0 and 1.0.
				bool skipStart = SkipStartBar && geometricStartFraction == 0.0;
				bool skipEnd = SkipEndBar && geometricEndFraction == 1.0;
				var fixedRatios = FixedBarLocationRatios;
				// On a partial range the spec-level fixed ratios no longer match each line's own
				// fractions, so they are remapped and filtered per line.
				if (geometricStartFraction > 0.0 || geometricEndFraction < 1.0)
				{
					fixedRatios = FixedRatiosOnLine(line);
				}

				var component = new NbrRebarSectionComponent(line, asDevPerLayer, criteriaDevTension, asRawPerLayer, criteriaRaw, BarType(designData.CurrentBarIndex),
					SC.Cast(BarPosition), this, minNumBars, maxSpacing, skipStart, skipEnd, fixedRatios, designable);
				minSpacing = Math.Min(minSpacing, component.MinCenterSpacing());
				// Measures how far the bar count overshoots the larger of the fixed-bar count and
				// the minimum: 6 bars against 2 fixed and a minimum of 3 gives 2.0. The int count
				// divided by a double gives a real ratio.
				maxBarRatio = Math.Max(maxBarRatio, component.BarLocations().Count / Math.Max((double)FixedBarLocationRatios.Count, minNumBars));
				components.Add(component);
			}

			// Options are checked in their configured order. IncreaseNumBars passes control to the
			// next option only when bars sit closer than the minimum spacing, and otherwise ends
			// the loop. The size and layer options end the loop when no line overshoots; if their
			// increment is refused, they fall through to the next option.
			foreach (var coreOption in DesignOptions)
			{
				DesignOption option = SC.Cast(coreOption);
				if (option == DesignOption.IncreaseNumBars)
				{
					// A minimum spacing of infinity, left when there are no lines, also ends the
					// loop here.
					if (!(minSpacing < MinCenterSpacing(designData.CurrentBarIndex)))
					{
						break;
					}
				}
				else if (option == DesignOption.IncreaseBarSize)
				{
					if (maxBarRatio <= 1.0)
					{
						break;
					}
					// IncrementBarSize changes designData in place; on success the whole range is
					// rebuilt with the new bar, and the components made so far are discarded.
					if (designData.IncrementBarSize())
					{
						return CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, geometricStartFraction, geometricEndFraction,
							maxAllowableBarCenterSpacing, designData, designable);
					}
				}
				else if (option == DesignOption.IncreaseBarLayers)
				{
					if (maxBarRatio <= 1.0)
					{
						break;
					}
					// Works like the bar size step but adds a layer instead, which also lowers the
					// area each layer must carry.
					if (designData.IncrementNumLayers())
					{
						return CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, geometricStartFraction, geometricEndFraction,
							maxAllowableBarCenterSpacing, designData, designable);
					}
				}
			}

			// Reached when an option ends the loop or every increment was refused.
			return components;
		}

		/// <summary>
		/// Multi-range overload: ratios holds the boundaries, one more than the area lists, so
		/// range i runs from ratios[i] to ratios[i + 1]. All ranges add to one list, and none of
		/// their components is designable. An escalation in any range restarts the call from range
		/// 0, so every range ends with the same bar and layer count.
		/// </summary>
		public override List<NbrRebarSectionComponent> CreateRebarSectionComponent(List<double> AsDevTension, List<NbrCriteria> criteriaDevTension, List<double> AsRaw,
			List<NbrCriteria> criteriaRaw, List<double> ratios, List<double> maxAllowableBarCenterSpacing, NbrTempRebarDesignSpecData designData)
		{
			var components = new List<NbrRebarSectionComponent>(2);
			for (int i = 0; i < AsDevTension.Count; i++)
			{
				var startRatio = ratios[i];
				var endRatio = ratios[i + 1];
				var lines = CurrentLayoutGeometricLines(startRatio, endRatio, designData);
				var maxSpacing = Math.Min(maxAllowableBarCenterSpacing[i], MaxCenterSpacing(designData.CurrentBarIndex));
				var length = endRatio - startRatio;
				var minNumBars = (int)Math.Ceiling(length * MinimumNumBars);
				bool skipStart = SkipStartBar && startRatio == 0.0;
				bool skipEnd = SkipEndBar && endRatio == 1.0;
				var asDevPerLayer = AsDevTension[i] / designData.CurrentNumLayers;
				var asRawPerLayer = AsRaw[i] / designData.CurrentNumLayers;

				// A bar on a boundary shared with a reinforced neighbour is placed by only one
				// side: the shorter range owns it, and on a tie within 0.001 the earlier range
				// does. Here the current range drops its start bar when the previous range is no
				// longer than it.
				if (i > 0)
				{
					var previousLength = startRatio - ratios[i - 1];
					bool previousReinforced = AsDevTension[i - 1] > 0.0 || AsRaw[i - 1] > 0.0;
					if (previousLength <= length || DoubleExtensions.ToleranceEquals(length, previousLength, 0.001))
					{
						if (previousReinforced)
						{
							skipStart = true;
						}
					}
				}

				// Mirrors the start test but is strict: the end bar is dropped only when the next
				// range is clearly shorter. For lengths 0.3 then 0.3, range 0 keeps its end bar
				// and range 1 skips its start bar.
				if (i < AsDevTension.Count - 1)
				{
					var nextLength = ratios[i + 2] - endRatio;
					bool nextReinforced = AsDevTension[i + 1] > 0.0 || AsRaw[i + 1] > 0.0;
					if (nextLength < length && !DoubleExtensions.ToleranceEquals(length, nextLength, 0.001))
					{
						if (nextReinforced)
						{
							skipEnd = true;
						}
					}
				}

				// A range that keeps both end bars in a multi-range layout needs at least two
				// bars, even when its share of MinimumNumBars rounds to one.
				if (!skipStart && !skipEnd && AsDevTension.Count > 1)
				{
					minNumBars = Math.Max(minNumBars, 2);
				}

				var minSpacing = double.PositiveInfinity;
				var maxBarRatio = 0.0;
				foreach (var line in lines)
				{
					// Unlike the single-range overload, fixed ratios are remapped here even for a
					// range that spans the whole spec.
					var fixedRatios = FixedRatiosOnLine(line);
					var component = new NbrRebarSectionComponent(line, asDevPerLayer, criteriaDevTension[i], asRawPerLayer, criteriaRaw[i], BarType(designData.CurrentBarIndex),
						SC.Cast(BarPosition), this, minNumBars, maxSpacing, skipStart, skipEnd, fixedRatios, false);
					minSpacing = Math.Min(minSpacing, component.MinCenterSpacing());
					maxBarRatio = Math.Max(maxBarRatio, component.BarLocations().Count / Math.Max((double)FixedBarLocationRatios.Count, minNumBars));
					components.Add(component);
				}

				foreach (var coreOption in DesignOptions)
				{
					DesignOption option = SC.Cast(coreOption);
					if (option == DesignOption.IncreaseNumBars)
					{
						if (!(minSpacing < MinCenterSpacing(designData.CurrentBarIndex)))
						{
							break;
						}
					}
					else if (option == DesignOption.IncreaseBarSize)
					{
						if (maxBarRatio <= 1.0)
						{
							break;
						}
						if (designData.IncrementBarSize())
						{
							return CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, ratios, maxAllowableBarCenterSpacing, designData);
						}
					}
					else if (option == DesignOption.IncreaseBarLayers)
					{
						if (maxBarRatio <= 1.0)
						{
							break;
						}
						if (designData.IncrementNumLayers())
						{
							return CreateRebarSectionComponent(AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, ratios, maxAllowableBarCenterSpacing, designData);
						}
					}
				}
			}

			return components;
		}

		/// <summary>
		/// Maps each spec-level fixed ratio to a point on the spec's reinforced geometry, then to
		/// its unbounded fraction on the given line, keeping only fractions from 0 to 1. For a
		/// straight geometry and a line over its middle half (0.25 to 0.75), ratio 0.5 maps to 0.5,
		/// while 0.9 maps to 1.3 and is dropped.
		/// </summary>
		private List<double> FixedRatiosOnLine(ICurve2D line)
		{
			var fixedRatios = new List<double>(FixedBarLocationRatios.Count);
			foreach (var fixedRatio in FixedBarLocationRatios)
			{
				var ratioOnLine = line.FractionUnbounded(ReinforcedGeometric.PointAtFraction(fixedRatio));
				if (ratioOnLine >= 0.0 && ratioOnLine <= 1.0)
				{
					fixedRatios.Add(ratioOnLine);
				}
			}
			return fixedRatios;
		}
	}

	/// <summary>
	/// Built either from a curve with required areas and layout limits or from explicit bar
	/// locations with area lists; both forms go to the base.
	/// </summary>
	internal class NbrRebarSectionComponent : RebarSectionComponent<NbrRebarSectionComponent, IInternalNbrRebarDesignSpec, NbrTempRebarDesignSpecData,
		NbrIndividualRebarSection, NbrRebarMaterial, BarPosition, NbrCriteria, NbrCriterion, StressStrainCurveType>, INbrRebarSectionComponent
	{
		public NbrRebarSectionComponent(ICurve2D reinforcedGeometric, double AsDevTension, NbrCriteria criteriaDevTension, double AsRaw, NbrCriteria criteriaRaw,
			NbrIndividualRebarSection rebarType, BarPosition barPosition, IInternalNbrRebarDesignSpec designSpec, int minNumBars = 0,
			double maxAllowableBarSpacing = double.PositiveInfinity, bool skipStartBar = false, bool skipEndBar = false,
			IEnumerable<double> fixedBarLocationRatios = null, bool designable = false)
			: base(reinforcedGeometric, AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, rebarType, barPosition, designSpec, minNumBars, maxAllowableBarSpacing,
				skipStartBar, skipEndBar, fixedBarLocationRatios, designable)
		{}

		public NbrRebarSectionComponent(IEnumerable<IPoint2D> barLocations, IEnumerable<double> AsDev, NbrCriteria criteriaDevTension, IEnumerable<double> AsRaw,
			NbrCriteria criteriaRaw, NbrIndividualRebarSection rebarType, BarPosition barPosition, IInternalNbrRebarDesignSpec designSpec)
			: base(barLocations, AsDev, criteriaDevTension, AsRaw, criteriaRaw, rebarType, barPosition, designSpec)
		{}

		public NbrRebarSectionComponent()
		{}

		/// <summary>
		/// The base uses this factory to create NBR components. Designable is not passed on, so
		/// components made here take the default false.
		/// </summary>
		public override NbrRebarSectionComponent NewRebarSectionComponent(ICurve2D reinforcedGeometric, double AsDevTension, NbrCriteria criteriaDevTension, double AsRaw,
			NbrCriteria criteriaRaw, NbrIndividualRebarSection rebarType, BarPosition barPosition, IInternalNbrRebarDesignSpec designSpec, int minNumBars,
			double maxAllowableSpacing, bool skipStartBar, bool skipEndBar, IEnumerable<double> fixedBarLocationRatios)
		{
			return new NbrRebarSectionComponent(reinforcedGeometric, AsDevTension, criteriaDevTension, AsRaw, criteriaRaw, rebarType, barPosition, designSpec,
				minNumBars, maxAllowableSpacing, skipStartBar, skipEndBar, fixedBarLocationRatios);
		}

		public override NbrRebarSectionComponent NewRebarSectionComponent(IEnumerable<IPoint2D> barLocations, IEnumerable<double> AsDev, NbrCriteria criteriaDevTension,
			IEnumerable<double> AsRaw, NbrCriteria criteriaRaw, NbrIndividualRebarSection rebarType, BarPosition barPosition, IInternalNbrRebarDesignSpec designSpec)
		{
			return new NbrRebarSectionComponent(barLocations, AsDev, criteriaDevTension, AsRaw, criteriaRaw, rebarType, barPosition, designSpec);
		}

		/// <summary>
		/// Converts the NBR development type to the core enum before asking the base for the area
		/// at that bar index.
		/// </summary>
		public double AsAtLocation(int index, DevelopmentType development)
		{
			return base.AsAtLocation(index, SC.Cast(development));
		}

		public INbrIndividualRebarSection IndividualRebarSection
		{
			get { return base.RebarType; }
		}

		public INbrCriteria CriteriaDevTension
		{
			get { return base.CriteriaDevTension; }
		}

		public INbrCriteria CriteriaRaw
		{
			get { return base.CriteriaRaw; }
		}
	}
	#pragma warning restore 1591 // missed comments
}
