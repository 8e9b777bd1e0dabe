namespace Bentley.Structural.ConcreteDesignCore {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Bentley.Structural.GeometryApi1;

  /// <summary>
  /// This class defines a rebar design problem for a type of rebar which follows a closed curve such as a spiral or
  /// a hoop.
  /// </summary>
  public abstract class ClosedCurveRebarDesignSpec<RebDesSpec, RebDesData, RebSectComp, IndRebSect, RebMat, Crits, BarPos, SSCType> :
    RebarDesignSpec<RebDesData, RebSectComp, IndRebSect, RebMat, Crits, SSCType>
    where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
    where RebDesData : TempRebarDesignSpecData<RebDesData, RebDesSpec, RebSectComp, IndRebSect, Crits, SSCType>
    where IndRebSect : IIndividualRebarSection<RebMat>
    where RebMat : IRebarMaterial<SSCType>
    where Crits : new() {

    /// <summary>
    /// Side of the reinforced curve on which bar centerlines are placed; Center leaves the layout
    /// line on the curve itself.
    /// </summary>
    protected readonly LateralOffset m_lateralOffset;

    protected ClosedCurveRebarDesignSpec() { }

    /// <summary>
    /// Construct from reinforced geometric curve and a collection of possible rebar sections for design.
    /// </summary>
    /// <param name="geometric">curve along which rebar lies</param>
    /// <param name="fixedBarLocationRatios">ratios dividing the curve into portions for rebars</param>
    /// <param name="lateralOffset">direction to move rebars relative to geometric</param>
    /// <param name="barPosition">how far rebars are moved transverse to geometric to lateralOffset</param>
    /// <param name="rebarTypes">set of bar sizes which can be considered</param>
    /// <param name="minCenterSpacings">min spacing per bar size, should match collection rebarTypes</param>
    /// <param name="maxCenterSpacings">max spacing per bar size, should match collection rebarTypes, length=0 or Double.MaxValue for no max</param>
    /// <param name="minNumBars">min bars desired total for the reinforced geometric</param>
    public ClosedCurveRebarDesignSpec(ICurve2D geometric, IEnumerable<double> fixedBarLocationRatios,
                                        LateralOffset lateralOffset, BarPosition barPosition,
                                        IEnumerable<IndRebSect> rebarTypes,
                                        IEnumerable<double> minCenterSpacings, IEnumerable<double> maxCenterSpacings, 
                                        int minNumBars, IEnumerable<DesignOption> designOptions, int designGroup)
      : base(geometric, fixedBarLocationRatios, false, true, barPosition,
                   rebarTypes, minCenterSpacings, maxCenterSpacings, minNumBars, 1, designOptions, designGroup) {
      m_lateralOffset = lateralOffset;
      // The closure tolerance is 0.1% of the curve length, so a curve 2000 long may have ends up
      // to 2 apart and still count as closed.
      if (!geometric.IsClosed(0.0, geometric.Length() * 0.001)) {
        throw new Exception("geometric used in ClosedCurveRebarDesignSpec must be closed");
      }
    }

    /// <summary>
    /// Returns a single layout line for the given fraction range, moved sideways by half the
    /// diameter of the current bar size.
    /// </summary>
    public override List<ICurve2D> CurrentLayoutGeometricLines(double geometricStartFraction, double geometricEndFraction, RebDesData designData) {
      List<ICurve2D> lines = new List<ICurve2D>(2);
      IndRebSect individualSection = BarType(designData.CurrentBarIndex);
      ICurve2D result = ReinforcedGeometric.Portion(geometricStartFraction, geometricEndFraction);

      // offset geometric if lateralOffset is not center
      if (m_lateralOffset != LateralOffset.Center) {
        double polylineError = result.Length() * 0.01; // we want fairly precise offsets, so make polylineError a small fraction of total geometric length
        // The whole curve is converted, not just the requested portion, because the offset must be
        // taken on the closed shape.
        IPolyline2D geometricPolyline = ReinforcedGeometric.ToPolyline(polylineError);
        List<IPoint2D> points = new List<IPoint2D>();
        // The last polyline point repeats the first on a closed curve, so it is dropped before
        // building the closed polyline.
        for (int pIndex = 0; pIndex < geometricPolyline.PointCount - 1; pIndex++) {
          points.Add(geometricPolyline.Point(pIndex));
        }
        IPolyline2D closedGeometric = Create.ClosedPolyline2D(points.ToArray());

        // offset the polyline offsetDistance so that it's outside the concrete shape or inside the concrete shape, either on left or right side
        IShape2D surface = Create.Surface2D(closedGeometric);
        double offsetDistance = individualSection.Diameter / 2.0;
        // On a counterclockwise loop the left side is the interior, and on a clockwise loop the
        // right side is, so a negative offset shrinks the surface toward the inside.
        bool plusOffsetGoesInside = closedGeometric.IsCcw() && m_lateralOffset == LateralOffset.Left || !closedGeometric.IsCcw() && m_lateralOffset == LateralOffset.Right;
        double distance = plusOffsetGoesInside ? -offsetDistance : offsetDistance;
        surface = surface.Offset(distance);
        // Shrinking a shape narrower than one bar diameter can leave no surface, and a pinched
        // shape can split into several; neither gives one layout line.
        if (surface.SurfaceCount < 1) {
          throw new Exception("offset geometric has no length left after offsetting");
        } else if (surface.SurfaceCount > 1) {
          throw new Exception("geometric too complex in GeometricLayoutLines");
        }
        IPolyline2D offsetGeometric = surface.Surface(0).Perimeter.ToPolyline(polylineError);
        // Aligning matches the offset perimeter to the original polyline so fractions taken on it
        // correspond to the requested portion.
        offsetGeometric = GeometryHelper.AlignedPolyline(geometricPolyline, offsetGeometric);

        // create a portion of the polyline that is the bar location
        double fraction1 = 0.0;
        double fraction2 = 1.0;
        // A closed portion keeps the full loop; otherwise its ends are projected onto the offset
        // perimeter to find the matching fractions.
        if (!result.IsClosed(0.01, 0)) {
          fraction1 = offsetGeometric.FractionUnbounded(offsetGeometric.ClosestPointBounded(result.StartPoint));
          fraction2 = offsetGeometric.FractionUnbounded(offsetGeometric.ClosestPointBounded(result.EndPoint));
        }
        result = offsetGeometric.Portion(fraction1, fraction2);
      }
      lines.Add(result);
      return lines;
    }

  }
}
