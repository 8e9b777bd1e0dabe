using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// To create variability in how the rebar is divided by a program, duplicate RebarDesignSpec copies and
    /// place them in different positions in the design groups available to the DesignController.
    /// The calculating functions that convert CrossSectionForces to RebarSection outputs
    /// will then be encouraged to divide arrangements by the wells that are established.
    /// As such, the calculating functions must behave reasonably when these wells are zero length, and one
    /// visible to across the calculator from another, as some code will rightly assume that if there is
    /// one bar there, there cannot be another nearby, for these samples of work's are so close to
    /// each other.
    /// </summary>
    public interface IRebarDesignSpec<RebDesData,       // CrossSectionDesignData
                                      RebSectComp,      // RebarSectionComponent
                                      IndRebSect,       // IndividualRebarSection
                                      Crits,          // Criteria
                                      SSCType>          // StressStrainCurve type
    {

        /////////////////////////////////////////////////////////////////////
        // LifeCycle
        BarPosition BarPosition { get; }

        /// <summary>
        /// Builds components on one geometric line from required developed and raw areas, between
        /// start and end fractions of the line, respecting the maximum bar centre spacing.
        /// </summary>
        List<RebSectComp> CreateRebarSectionComponent(double AsDevTension, Crits criteriaDevTension,
                                                      double AsRaw, Crits criteriaRaw, double geometricStartFraction,
                                                      double geometricEndFraction, double maxAllowableBarCenterSpacing,
                                                      RebDesData designData, bool designable);

        /// <summary>
        /// Builds components from lists given per ratio; the lists are read together, one entry per
        /// ratio.
        /// </summary>
        List<RebSectComp> CreateRebarSectionComponent(List<double> AsDevTension,
                                                      List<Crits> criteriaDevTension, List<double> AsRaw,
                                                      List<Crits> criteriaRaw, List<double> ratios,
                                                      List<double> maxAllowableBarCenterSpacing, RebDesData designData);

        // Create section using predefined number and distribution of bars and one rebar mark per rebar group
        List<RebSectComp> CreateRebarSectionComponent(double AsDevTension, Crits criteriaDevTension,
                                                      double AsRaw, Crits criteriaRaw, double geometricStartFraction,
                                                      double geometricEndFraction, RebDesData designData);

        // Create section using predefined number and distribution of bars and one rebar mark per rebar group
        List<RebSectComp> CreateRebarSectionComponent(double AsDevTension, Crits criteriaDevTension,
                                                      double AsRaw, Crits criteriaRaw, RebDesData designData);

        /// <summary>
        /// Lines along which bars would be laid out between the fractions.
        /// </summary>
        List<ICurve2D> CurrentLayoutGeometricLines(double geometricStartFraction, double geometricEndFraction,
                                                   RebDesData designData);

        /// <summary>
        /// Number of bar sizes; valid BarType indexes run from 0 to this count minus one.
        /// </summary>
        int BarTypeCount { get; }

        /// <summary>
        /// Bar size at the index.
        /// </summary>
        IndRebSect BarType(int barIndex);

        // number of layers of bars this object can make in a grouping, less than zero is infinite
        int MaxNumLayers { get; }

        // groupingIndex used in case two orientations are free to go to the same grouping - i know, use case
        int DesignGroup { get; }
        /// <summary>
        /// Options allowed when more steel is needed.
        /// </summary>
        List<DesignOption> DesignOptions { get; }

        /// <summary>
        /// Minimum and maximum centre spacing for the given bar size.
        /// </summary>
        double MinCenterSpacing(int barSectionIndex);

        double MaxCenterSpacing(int barSectionIndex);

        // natural geometry of the measured water mark (e.g., for slab, centerline of slab thickness, zero to zero)
        ICurve2D ReinforcedGeometric { get; }

        // optional hard set locations, two kinds - center ratios and end ratios
        List<double> FixedBarLocationRatios { get; }

        // minimum number of bars permitted, numbers less than 1 are not permitted or are ignored.
        // ignored if FixedBarLocationRatios scheme is used
        int MinimumNumBars { get; }

        // skip a bar at start of geometric line
        bool SkipStartBar { get; }

        // skip a bar at end of geometric line
        bool SkipEndBar { get; }

    }
}
