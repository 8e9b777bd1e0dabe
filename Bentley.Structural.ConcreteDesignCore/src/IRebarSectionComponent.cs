using Bentley.Structural.GeometryApi1;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Rebar can be Designed along a continuous geometric line, lines or points
    ///
    /// When used in a finctor setting this object will act as an iterator giving multiple results
    ///
    /// Distinction: Rebar Design != Rebar Placement.  As such, no rebarmark label is needed for rebar in this context
    /// </summary>
    /// <typeparam name="RebSectComp">Rebar Section Component</typeparam>
    /// <typeparam name="RebDesSpec">Rebar Design Specification</typeparam>
    /// <typeparam name="IndRebSect">Individual Rebar Section</typeparam>
    /// <typeparam name="Crit">Criteria</typeparam>
    /// <typeparam name="BarPos">Bar Position. Top, Left, Bottom or Right</typeparam>
    public interface IRebarSectionComponent<RebSectComp,    // RebarSectionComponent
                                            RebDesSpec,     // RebarDesignSpec
                                            IndRebSect,     // IndividualRebarSection
                                            BarPos,         // BarPosition
                                            Crits>        // Criteria
    {
        /// <summary>
        /// Builds a component along a line; bars are set either by a minimum count or by a maximum
        /// spacing, or at fixed ratios.
        /// </summary>
        RebSectComp NewRebarSectionComponent( // calculator, future integration functions
           ICurve2D reinforcedGeometric, double AsDevTension, Crits criteriaDevTension,
           double AsRaw, Crits criteriaRaw, IndRebSect rebarType, BarPos barPosition,
           RebDesSpec designSpec, int minNumBars, double maxAllowableBarSpacing, // two options: min # bars and max space between
                                                                                 // NOTE: no rebar marks here, for creating that, BarPlacement caller will come in,
                                                                                 // calculate locations, duplicate rebar curves, then make new rebar compoents from that geometry
           bool skipStartBar, bool skipEndBar,                                   // for initialization, default: skipStartBar = skipEndBar = false
           IEnumerable<double> fixedBarLocationRatios);                           // for anglepoints, set to null, otherwise line

        /// <summary>
        /// Builds a component from explicit bar points, each paired with its developed and raw
        /// area.
        /// </summary>
        RebSectComp NewRebarSectionComponent(
           IEnumerable<IPoint2D> barLocations, IEnumerable<double> AsDev, Crits criteriaDevTension,
           IEnumerable<double> AsRaw, Crits criteriaRaw, IndRebSect rebarType, BarPos barPosition,
           RebDesSpec designSpec);

        /// <summary>
        /// Total area counted as developed in tension.
        /// </summary>
        double AsDevTension { get; }

        /// <summary>
        /// Total raw area.
        /// </summary>
        double AsRaw { get; }

        /// <summary>
        /// Criteria tied to each kind of area.
        /// </summary>
        Crits CriteriaDevTension { get; }

        Crits CriteriaRaw { get; }

        // copy locations but reset As and CriteriaRaw/Tension, used by looksLikeYourThis
        RebSectComp Scaled(double scaleFactor, Crits addedCriteria);

        /// <summary>
        /// Sets the area of the chosen development type.
        /// </summary>
        void SetAs(double As, DevelopmentType development);

        /// <summary>
        /// Sets the criteria of the chosen development type.
        /// </summary>
        void SetCriteria(Crits criteria, DevelopmentType development);

        /// <summary>
        /// Returns the area of the chosen development type.
        /// </summary>
        double As(DevelopmentType development);
        /// <summary>
        /// Copy with normalized areas and the developed tension area cleared.
        /// </summary>
        RebSectComp WithNormalizedAndClearedAsDev();

        // for future integration calculators
        BarPos BarPosition { get; }

        /// <summary>
        /// Spec this component was made from.
        /// </summary>
        RebDesSpec DesignSpec { get; }

        // in frame though shear and other unifying factors in environment (i.e., the engineer's budget) has skewed As to global min/max om legs. slightly less accurate, but allows solver to solve.
        double AsAtLocation(int index, DevelopmentType development);

        /// <summary>
        /// Area of the bars whose locations fall between the two geometric ratios.
        /// </summary>
        double AsWithinRegion(double geometricStartRatio, double geometricEndRatio, DevelopmentType development);
        /// <summary>
        /// Count of bar locations between the two ratios.
        /// </summary>
        int NumBarLocationsWithinRegion(double geometricStartRatio, double geometricEndRatio);

        // provides a mathematical unity for determining locations in future integration functions without actually evaluating all the configurations.
        double MaxCenterSpacing();
        /// <summary>
        /// Spacing limit given when the component was built.
        /// </summary>
        double MaxAllowableSpacing { get; }
        /// <summary>
        /// Smallest spacing between bar centres.
        /// </summary>
        double MinCenterSpacing();
        /// <summary>
        /// Bar size used for every bar.
        /// </summary>
        IndRebSect RebarType { get; }                 // bar geometric form, hooked or not
        /// <summary>
        /// Line that the bars follow.
        /// </summary>
        ICurve2D ReinforcedGeometric { get; }              // claimed region of design
        /// <summary>
        /// Centroid of the area of the chosen development type.
        /// </summary>
        IPoint2D ReinforcementCentroid(DevelopmentType devType);
        /// <summary>
        /// Bar points in layout order.
        /// </summary>
        IReadOnlyList<IPoint2D> BarLocations();            // describing locations
        /// <summary>
        /// Closes building; FullyBuilt shows whether setup completed.
        /// </summary>
        void FinishedBuilding();                      // parameter locations will sometimes be sloppy, and tweeners in the model wells. it is their responsibility and our freedom


        /// <summary>
        /// This member function will be called to confirm that an object was properly setup.
        /// For example, a bug might invalidate the bar geometry or the geometric function, and the partial input will be invalid, this, and instead of
        /// throwing the request will be invalidated.
        /// </summary>
        bool FullyBuilt { get; }
    }
}
