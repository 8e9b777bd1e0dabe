/*
 * One line or arc of bars, made of a curve, a bar type, a position, the bar locations and spacing
 * limits. It carries two areas, AsDevTension and AsRaw, each with its own criteria. AsAtLocation
 * takes a bar index and a DevelopmentType, whose Raw and Tension members match those two areas.
 */
using System.Collections.Generic;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// A line or arc of rebar in a rebar section.
    /// </summary>
    public interface INbrRebarSectionComponent
    {
        double AsDevTension { get; }

        double AsRaw { get; }

        BarPosition BarPosition { get; }

        double AsAtLocation(int index, DevelopmentType development);

        double MaxCenterSpacing();

        double MinCenterSpacing();

        INbrIndividualRebarSection IndividualRebarSection { get; }

        ICurve2D ReinforcedGeometric { get; }

        IReadOnlyList<IPoint2D> BarLocations();

        INbrCriteria CriteriaDevTension { get; }

        INbrCriteria CriteriaRaw { get; }
    }
}
