/*
 * Drives NBR 6118 design and check through the calculator interface in N and mm. The constructor
 * installs the geometry service, creates the calculator, sets its unit system and makes a steel
 * with fy 500 and Es 210000, with three bar types and a stirrup. Rectangle builds a centred
 * section with its span, segment and frame data, plus four bar lines set in from the faces by the
 * cover plus the stirrup. Spec and Rebar turn those lines into a design spec or a fixed layout,
 * and Forces wraps forces in one set under four design rules. Tests design a column and a beam
 * span, then check minimum steel, strength, material factors and ductility with Analyze.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.Geometry;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.Nbr6118_07;
using Bentley.Structural.UnitsApi1;
using Xunit;

namespace Tests.ConcreteNBR
{
  /// <summary>
  /// NBR 6118:2007 design and check through INbrCalculator, as the concrete-design host calls it (N, mm):
  /// a rectangle b x h centred on the origin, bars on lines at cover + stirrup from the faces.
  /// </summary>
  public class ConcreteNbrTests
  {
    private readonly INbrCalculator calc;
    private readonly INbrRebarMaterial steel;
    private readonly INbrIndividualRebarSection bar10, bar16, bar20, stirrup;

    public ConcreteNbrTests()
    {
      // The geometry service is installed before any Create call or calculator use.
      GeometryService.InstallForApi1();
      calc = NbrCalculations.Calculator();
      calc.SetCurrentUnitSystem(new UnitSystemSpec { Angle = AngleUnit.Radian, Force = ForceUnit.Newton, Length = LengthUnit.Millimeter,
        Mass = MassUnit.Kilogram, TemperatureAbsolute = TemperatureAbsoluteUnit.Celcius, TemperatureChange = TemperatureChangeUnit.Celcius, Time = TimeUnit.Second });
      steel = calc.CreateRebarMaterial(500, 210000);
      // The first argument is the bar's area in mm²; TotalAs and the As assertions multiply it by
      // bar counts.
      bar10 = calc.CreateRebarType(78.5, steel, BarCoating.None, RebarSurfaceType.Deformed);
      bar16 = calc.CreateRebarType(201.1, steel, BarCoating.None, RebarSurfaceType.Deformed);
      bar20 = calc.CreateRebarType(314.2, steel, BarCoating.None, RebarSurfaceType.Deformed);
      stirrup = calc.CreateRebarType(31.2, steel, BarCoating.None, RebarSurfaceType.Deformed);
    }

    /// <summary>
    /// Member holds one section together with the data objects it was built from, and keys each
    /// face's bar line by position.
    /// </summary>
    private class Member
    {
      public INbrConcreteSection Section;
      public INbrSpanSegmentData Ssd;
      public INbrSpanData Sd;
      public INbrFrameData Fd;
      public Dictionary<BarPosition, ICurve2D> Faces;
    }

    private Member Rectangle(MemberType type, double b, double h, double fck)
    {
      var m = new Member();
      m.Ssd = calc.CreateSpanSegmentData(type, ExposureType.ClassIIandIII);
      m.Sd = calc.CreateSpanData(3000, true, true, 0, 0, 0, 0, true, true);
      m.Fd = calc.CreateFrameData();
      INbrConcreteMaterial concrete = calc.CreateConcreteMaterial(fck, 2.5e-5, 19);
      // The vertices run counterclockwise from the bottom-left corner.
      ISurface2D shape = Create.Polygon2D(new[] { -b / 2, b / 2, b / 2, -b / 2 }, new[] { -h / 2, -h / 2, h / 2, h / 2 });
      m.Section = calc.CreateConcreteSection(shape, concrete, true, true, true, 30, 30, 30, 30, m.Ssd, m.Sd, m.Fd, NbrShapeType.General);
      // e is how far each bar line sits in from its face: the cover of 30 plus the stirrup
      // diameter.
      double e = 30 + stirrup.Diameter;
      // The lines run counterclockwise (bottom left to right, right bottom to top, top right to
      // left, left top to bottom), and bar ratios along a face count from its StartPoint.
      m.Faces = new Dictionary<BarPosition, ICurve2D>
      {
        { BarPosition.Bottom, Create.LineSegment2D(-b / 2 + e, -h / 2 + e, b / 2 - e, -h / 2 + e) },
        { BarPosition.Top, Create.LineSegment2D(b / 2 - e, h / 2 - e, -b / 2 + e, h / 2 - e) },
        { BarPosition.Right, Create.LineSegment2D(b / 2 - e, -h / 2 + e, b / 2 - e, h / 2 - e) },
        { BarPosition.Left, Create.LineSegment2D(-b / 2 + e, h / 2 - e, -b / 2 + e, -h / 2 + e) },
      };
      return m;
    }

    private INbrRebarDesignSpec Spec(Member m, BarPosition position, int minBars, int group)
    {
      ICurve2D face = m.Faces[position];
      // Only left and right lines set the two side flags.
      bool side = position == BarPosition.Left || position == BarPosition.Right;
      // The same three candidate sizes are offered on every face, each with the values 40 and 300.
      // The design may add bars before trying a larger size.
      var types = new List<INbrIndividualRebarSection> { bar10, bar16, bar20 };
      return calc.CreateLinearRebarDesignSpec(m.Section, face.StartPoint, face.EndPoint, new List<double>(), LateralOffset.Center, Offset.Center, 1, side, side,
        position, types, types.Select(t => 40.0).ToList(), types.Select(t => 300.0).ToList(), minBars,
        new List<DesignOption> { DesignOption.IncreaseNumBars, DesignOption.IncreaseBarSize }, group);
    }

    private INbrRebarSection Rebar(Member m, params Tuple<BarPosition, int, INbrIndividualRebarSection>[] rows)
    {
      var components = new List<INbrRebarSectionComponent>();
      foreach (var row in rows)
      {
        int n = row.Item2;
        // n bars are spread evenly from 0 to 1 along the face, and a single bar goes to the
        // midpoint: n = 3 gives 0, 0.5 and 1.
        var ratios = Enumerable.Range(0, n).Select(i => n == 1 ? 0.5 : (double)i / (n - 1)).ToList();
        // Both area arguments are n x UnitAs; three "20" bars give 942.6 mm².
        components.Add(calc.CreateRebarSectionComponent(m.Faces[row.Item1], ratios, n * row.Item3.UnitAs, n * row.Item3.UnitAs, row.Item3, row.Item1));
      }
      return calc.CreateRebarSection(components, stirrup, stirrup, new List<double> { 0.4 }, new List<double> { 0.4 }, 150, 150,
        new List<TransverseRebarType> { TransverseRebarType.Closed }, new List<TransverseRebarType> { TransverseRebarType.Closed });
    }

    private static Tuple<BarPosition, int, INbrIndividualRebarSection> Row(BarPosition p, int n, INbrIndividualRebarSection bar)
    {
      return Tuple.Create(p, n, bar);
    }

    /// <summary>
    /// Every force set asks for all four rules, so each rule's results are available to the
    /// assertions.
    /// </summary>
    private static readonly DesignRule[] Rules = { DesignRule.MinimumDesign, DesignRule.ServiceDesign, DesignRule.StrengthDesign, DesignRule.DuctilityDesign };

    private IEnumerable<INbrCrossSectionForceSet> Forces(params INbrCrossSectionForce[] forces)
    {
      return new[] { calc.CreateSectionForceSet("forces", forces, Rules) };
    }

    private INbrCrossSectionForce Force(string name, double pz, double mx, double my, LoadingType loading)
    {
      // Forces act at the section origin; Pz < 0 is compression, and the arguments in between are
      // zero.
      return calc.CreateBiaxialSectionForce(name, Create.Point2D(0, 0), pz, mx, 0, my, 0, loading);
    }

    private static INbrAnalysisResult Result(INbrCrossSectionAnalysis analysis, DesignRule rule, NbrResultName name)
    {
      return analysis.DesignRuleAnalysis(rule).GetAnalysisResult(name, Envelope.Critical);
    }

    private static double TotalAs(INbrRebarSection rebar)
    {
      // Adds up, for each longitudinal component, its bar count times its bar area.
      return rebar.LongitudinalBars.Sum(c => c.BarLocations().Count * c.IndividualRebarSection.UnitAs);
    }

    private static readonly NbrCriterion[] ColumnCriteria = { NbrCriterion.c17_2_2, NbrCriterion.c17_3_5_3, NbrCriterion.c17_3_5_2_4, NbrCriterion.c18_4_2_2 };

    [Fact]
    public void DesignsRectangularColumnUnderBiaxialPersistentLoads()
    {
      Member m = Rectangle(MemberType.Column, 350, 600, 30);
      // Top and bottom faces need at least 2 bars and the sides none; all four specs share group
      // 0.
      var specs = new[] { BarPosition.Bottom, BarPosition.Top, BarPosition.Right, BarPosition.Left }
        .Select(p => Spec(m, p, p == BarPosition.Top || p == BarPosition.Bottom ? 2 : 0, 0)).ToList();
      INbrCrossSectionDesignSpec spec = calc.CreateCrossSectionDesignSpec(specs, stirrup, stirrup, TransverseRebarType.Closed);
      // ELU3: 17.3.5.3 asks 0.15 Nd / fyd = 1035 mm² (above 0.4 % of Ac), fyd from the bars the design lays
      var forces = Forces(Force("ELU1", -2200e3, 250e6, 60e6, LoadingType.Persistent), Force("ELU2", -1200e3, 300e6, 30e6, LoadingType.Persistent),
        Force("ELU3", -3000e3, 80e6, 80e6, LoadingType.Persistent));

      // Rebar with no rows gives an empty starting layout for the design to fill.
      INbrCrossSectionDesign design = calc.Design(ColumnCriteria, m.Section, Rebar(m), forces, spec, 0.5);

      Assert.Empty(design.Errors);
      // ELU3 gives 0.15 x 3000e3 / 434.78 ≈ 1035 mm², so the laid steel must meet at least that.
      Assert.True(TotalAs(design.Rebar) >= 0.15 * 3000e3 / (500 / 1.15));
      INbrCrossSectionAnalysis check = calc.Analyze(ColumnCriteria, m.Section, design.Rebar, forces, 0.5, false);
      // The upper bound 1.001 leaves room for rounding.
      Assert.InRange(Result(check, DesignRule.StrengthDesign, NbrResultName.FlexureStrength).DemandCapacityRatio, 0.5, 1.001);
      Assert.InRange(Result(check, DesignRule.MinimumDesign, NbrResultName.As).DemandCapacityRatio, 0, 1.001);
    }

    [Fact]
    public void DesignsBeamSpanWithTopBarsAtSupportsAndBottomBarsAtMidspan()
    {
      Member m = Rectangle(MemberType.Beam, 200, 500, 25);
      INbrSpan span = calc.CreatePrismaticSpan(m.Section, 0, 1, 2, m.Ssd, m.Sd);
      INbrFrame frame = calc.CreateFrame(new[] { span }, m.Fd);
      var sectionSpec = calc.CreateCrossSectionDesignSpec(new List<INbrRebarDesignSpec> { Spec(m, BarPosition.Top, 2, 0), Spec(m, BarPosition.Bottom, 2, 1) },
        stirrup, stirrup, TransverseRebarType.Closed);
      INbrFrameDesignSpec frameSpec = calc.CreateFrameDesignSpec(frame, new[] { calc.CreateSpanDesignSpec(span, sectionSpec) });
      // Mx is -90 kN·m at the start, +60 at mid-span and -60 at the end, at span ratios 0, 0.5 and
      // 1. The assertions below treat negative Mx as needing top bars and positive Mx as needing
      // bottom bars.
      var sectionForces = new[] { -90e6, 60e6, -60e6 }.Select(mx => Force("ELU1", 0, mx, 0, LoadingType.Persistent));
      var spanForce = calc.CreateSpanForce("ELU1", true, sectionForces, new[] { 0.0, 0.5, 1.0 });
      var forceSets = new[] { calc.CreateFrameForceSet("forces", new[] { calc.CreateFrameForce("ELU1", true, new[] { spanForce }) }, Rules) };
      var criteria = new[] { NbrCriterion.c17_2_2, NbrCriterion.c14_6_4_3, NbrCriterion.c17_3_5_2_1 };

      // null lets the design start from no bars at all.
      INbrFrameDesign design = calc.Design(criteria, frame, null, forceSets, frameSpec);
      INbrFrameAnalysis analysis = calc.Analyze(criteria, frame, design, forceSets, false);

      INbrSpanDesign spanDesign = design.SpanDesigns[0];
      Assert.Equal(new[] { 0.0, 0.5, 1.0 }, spanDesign.SpanRatios);
      Assert.NotEmpty(spanDesign.SectionDesignAtSpanRatio(0.0).Rebar.RebarAtPosition(BarPosition.Top));
      Assert.Empty(spanDesign.SectionDesignAtSpanRatio(0.5).Rebar.RebarAtPosition(BarPosition.Top));
      Assert.NotEmpty(spanDesign.SectionDesignAtSpanRatio(0.5).Rebar.RebarAtPosition(BarPosition.Bottom));
      foreach (INbrCrossSectionAnalysis section in analysis.SpanAnalyses[0].SectionAnalyses)
      {
        Assert.InRange(Result(section, DesignRule.StrengthDesign, NbrResultName.FlexureStrength).DemandCapacityRatio, 0.5, 1.001);
        Assert.InRange(Result(section, DesignRule.DuctilityDesign, NbrResultName.NeutralAxisDepthRatio).DemandCapacityRatio, 0, 1);
      }

      // Detailing lays the mid-span design's bars from end to end of the span, and at each end 1/4 of that
      // support's top steel (both support moments exceed half the span moment)
      INbrSpanDesign detailed = calc.Detail(frame, design, forceSets[0].FrameForces, frameSpec).SpanDesigns[0];
      Assert.Equal(new[] { 0.0, 1.0 }, detailed.SpanRatios);
      Func<INbrRebarSection, int> bottomBars = r => r.RebarAtPosition(BarPosition.Bottom).Sum(c => c.BarLocations().Count);
      Assert.All(detailed.SectionDesigns, d => Assert.Equal(bottomBars(spanDesign.SectionDesignAtSpanRatio(0.5).Rebar), bottomBars(d.Rebar)));
      Func<INbrRebarSection, double> topAs = r => r.RebarAtPosition(BarPosition.Top).Sum(c => c.AsRaw);
      // At each end the detailed top area is a quarter of the designed one; for example, 400 mm²
      // designed gives 100 mm² detailed.
      Assert.All(new[] { 0.0, 1.0 }, x => Assert.Equal(topAs(spanDesign.SectionDesignAtSpanRatio(x).Rebar) / 4, topAs(detailed.SectionDesignAtSpanRatio(x).Rebar), 6));
    }

    [Fact]
    public void BeamMinimumSteelReachesTheLargerOfMinimumMomentAndMinimumArea()
    {
      // 17.3.5.2.1: the minimum moment (22 kN·m here) asks less steel than 0.15 % of Ac (150 mm²), so the area governs.
      Member m = Rectangle(MemberType.Beam, 200, 500, 25);
      var spec = calc.CreateCrossSectionDesignSpec(new List<INbrRebarDesignSpec> { Spec(m, BarPosition.Bottom, 2, 0), Spec(m, BarPosition.Top, 2, 1) },
        stirrup, stirrup, TransverseRebarType.Closed);
      var criteria = new[] { NbrCriterion.c17_3_5_2_1 };
      var forces = Forces(Force("ELU1", 0, 5e6, 0, LoadingType.Persistent));

      INbrCrossSectionDesign design = calc.Design(criteria, m.Section, Rebar(m), forces, spec, 0.5);

      INbrCrossSectionAnalysis check = calc.Analyze(criteria, m.Section, design.Rebar, forces, 0.5, false);
      // A ratio between 0.99 and 1.001 shows the design laid no more than the minimum area.
      Assert.InRange(Result(check, DesignRule.MinimumDesign, NbrResultName.As).DemandCapacityRatio, 0.99, 1.001);
    }

    [Fact]
    public void AnalysesGivenRebar()
    {
      Member m = Rectangle(MemberType.Column, 300, 500, 30);
      INbrRebarSection rebar = Rebar(m, Row(BarPosition.Top, 3, bar20), Row(BarPosition.Bottom, 3, bar20), Row(BarPosition.Left, 1, bar16), Row(BarPosition.Right, 1, bar16));

      INbrCrossSectionAnalysis check = calc.Analyze(ColumnCriteria, m.Section, rebar, Forces(Force("ELU1", -1500e3, 120e6, 40e6, LoadingType.Persistent)), 0.5, false);

      // 6 x 314.2 + 2 x 201.1 = 1885.2 + 402.2 = 2287.4 mm².
      Assert.Equal(6 * 314.2 + 2 * 201.1, Result(check, DesignRule.MinimumDesign, NbrResultName.As).Actual, 6);
      Assert.InRange(Result(check, DesignRule.StrengthDesign, NbrResultName.FlexureStrength).DemandCapacityRatio, 0.1, 1);
      // The side bars stand 427 apart along h = 500, more than the 400 that 18.4.2.2 allows.
      Assert.True(Result(check, DesignRule.MinimumDesign, NbrResultName.BarCenterSpacing).DemandCapacityRatio > 1);
    }

    [Fact]
    public void AxialOverloadWithoutMomentIsReportedAsFailing()
    {
      // 5000 kN of compression exceeds the 3631 kN the section resists; the moment demand and its range are both zero.
      Member m = Rectangle(MemberType.Column, 300, 500, 30);
      INbrRebarSection rebar = Rebar(m, Row(BarPosition.Top, 3, bar20), Row(BarPosition.Bottom, 3, bar20), Row(BarPosition.Left, 1, bar16), Row(BarPosition.Right, 1, bar16));

      INbrCrossSectionAnalysis check = calc.Analyze(new[] { NbrCriterion.c17_2_2 }, m.Section, rebar, Forces(Force("ELU1", -5000e3, 0, 0, LoadingType.Persistent)), 0.5, false);

      Assert.True(Result(check, DesignRule.StrengthDesign, NbrResultName.AxialStrength).DemandCapacityRatio > 1);
    }

    [Fact]
    public void ColumnMinimumSteelFollowsTheCompressionForce()
    {
      // 17.3.5.3: As,min = 0.15 Nd / fyd, at least 0.4 % of Ac (600 here); Pz < 0 is compression.
      Member m = Rectangle(MemberType.Column, 300, 500, 30);
      INbrRebarSection rebar = Rebar(m, Row(BarPosition.Top, 3, bar20), Row(BarPosition.Bottom, 3, bar20));
      Func<double, double> minimum = pz => Result(calc.Analyze(new[] { NbrCriterion.c17_3_5_3 }, m.Section, rebar,
        Forces(Force("ELU1", pz, 0, 0, LoadingType.Persistent)), 0.5, false), DesignRule.MinimumDesign, NbrResultName.As).MinLimit;

      // At 3000 kN, 0.15 x 3000e3 / 434.78 ≈ 1035 mm² exceeds 600. At 1000 kN the formula gives
      // 345, so the 600 floor (0.4 % of 150000) governs; tension gives the floor as well.
      Assert.Equal(0.15 * 3000e3 / (500 / 1.15), minimum(-3000e3), 6);
      Assert.Equal(600, minimum(-1000e3), 6);
      Assert.Equal(600, minimum(3000e3), 6);
    }

    [Fact]
    public void StrengthUsesParabolaRectangleConcreteAndElastoPlasticSteel()
    {
      // Under pure compression the concrete stands at 0.85 fcd and the steel at the strain 0.002
      // (420 with Es 210000); in pure tension the steel yields at fyd = fy / 1.15.
      Member m = Rectangle(MemberType.Column, 300, 500, 30);
      INbrRebarSection rebar = Rebar(m, Row(BarPosition.Top, 2, bar20), Row(BarPosition.Bottom, 2, bar20));
      double As = 4 * 314.2, fcd = 30 / 1.4;

      INbrCrossSectionAnalysis check = calc.Analyze(new[] { NbrCriterion.c17_2_2 }, m.Section, rebar, Forces(Force("ELU1", -1000e3, 0, 0, LoadingType.Persistent)), 0.5, false);

      INbrAnalysisResult axial = Result(check, DesignRule.StrengthDesign, NbrResultName.AxialStrength);
      // MaxLimit is the tensile capacity: 1256.8 x 434.78 ≈ 546435 N.
      Assert.Equal(As * 500 / 1.15, axial.MaxLimit, 0);
      // MinLimit is negative, so its magnitude is compared with 18.21 x 148743.2 + 420 x 1256.8 ≈
      // 3236900 N.
      Assert.InRange(-axial.MinLimit / (0.85 * fcd * (300 * 500 - As) + 420 * As), 0.99, 1.0);
    }

    [Fact]
    public void LoadingTypeSetsTheMaterialFactors()
    {
      // Persistent: gamma c 1.4, gamma s 1.15; transient: 1.2, 1.15; accidental: 1.2, 1.0.
      Member m = Rectangle(MemberType.Column, 300, 500, 30);
      INbrRebarSection rebar = Rebar(m, Row(BarPosition.Top, 2, bar20), Row(BarPosition.Bottom, 2, bar20));
      Func<LoadingType, INbrAnalysisResult> axial = loading => Result(calc.Analyze(new[] { NbrCriterion.c17_2_2 }, m.Section, rebar,
        Forces(Force("ELU1", -1000e3, 0, 0, loading)), 0.5, false), DesignRule.StrengthDesign, NbrResultName.AxialStrength);

      INbrAnalysisResult persistent = axial(LoadingType.Persistent), transient = axial(LoadingType.Transient), accidental = axial(LoadingType.Accidental);

      double As = 4 * 314.2;
      // Transient keeps gamma s at 1.15, so its tensile capacity equals the persistent one;
      // accidental with 1.0 gives 628400 N.
      Assert.Equal(As * 500 / 1.15, transient.MaxLimit, 0);
      Assert.Equal(As * 500 / 1.0, accidental.MaxLimit, 0);
      // With the bars' 420 x As removed, the concrete share scales as 1 / gamma c, so persistent
      // to transient is 1.2 / 1.4.
      Assert.Equal(1.4 / 1.2, (-transient.MinLimit - 420 * As) / (-persistent.MinLimit - 420 * As), 2);
      // The same 1000 kN set against a smaller persistent capacity gives the larger ratio.
      Assert.True(persistent.DemandCapacityRatio > transient.DemandCapacityRatio);
    }

    [Fact]
    public void DuctilityLimitOfNeutralAxisDepthFallsAboveFck35()
    {
      // A fresh member is built for each fck, and only the limit on neutral-axis depth ratio is
      // returned.
      Func<double, double> limit = fck =>
      {
        Member m = Rectangle(MemberType.Beam, 200, 500, fck);
        INbrRebarSection rebar = Rebar(m, Row(BarPosition.Bottom, 3, bar16), Row(BarPosition.Top, 2, bar10));
        var check = calc.Analyze(new[] { NbrCriterion.c14_6_4_3 }, m.Section, rebar, Forces(Force("ELU1", 0, 80e6, 0, LoadingType.Persistent)), 0.5, false);
        return Result(check, DesignRule.DuctilityDesign, NbrResultName.NeutralAxisDepthRatio).MaxLimit;
      };
      // Exact values are expected: 0.5 at fck 30 and 0.4 at fck 40.
      Assert.Equal(0.5, limit(30));
      Assert.Equal(0.4, limit(40));
    }

    [Fact]
    public void CriteriaWithoutDesignerAreSkipped()
    {
      Member m = Rectangle(MemberType.Column, 300, 500, 30);
      INbrRebarSection rebar = Rebar(m, Row(BarPosition.Top, 3, bar20), Row(BarPosition.Bottom, 3, bar20));
      var forces = Forces(Force("ELU1", -1500e3, 120e6, 40e6, LoadingType.Persistent));

      INbrCrossSectionAnalysis check = calc.Analyze(new[] { NbrCriterion.c7_4_1_1, NbrCriterion.c17_2_2 }, m.Section, rebar, forces, 0.5, false);

      // Both lists are sorted, so the comparison ignores result order; only 17.2.2's two strength
      // results appear.
      Assert.Equal(new[] { NbrResultName.FlexureStrength, NbrResultName.AxialStrength }.OrderBy(x => x),
        check.DesignRuleAnalysis(DesignRule.StrengthDesign).AvailableResults.OrderBy(x => x));
    }

    [Fact]
    public void ShearModelsIAndIIEndInTheMesherLicenceRefusal()
    {
      // Both shear models need the cracked section, which needs the mesher; its licence check stays in force.
      Member m = Rectangle(MemberType.Beam, 200, 500, 25);
      INbrRebarSection rebar = Rebar(m, Row(BarPosition.Bottom, 3, bar16), Row(BarPosition.Top, 2, bar10));
      var forces = Forces(calc.CreateSectionForce("ELU1", Create.Point2D(0, 0), 0, 80e6, 100e3, 0, 0, 0, LoadingType.Persistent));
      // Each shear criterion is analysed on its own, and ThrowsAny accepts any exception type,
      // derived ones included.
      foreach (NbrCriterion shear in new[] { NbrCriterion.c17_4_2_2_and_5, NbrCriterion.c17_4_2_3_and_5 })
        Assert.ThrowsAny<Exception>(() => calc.Analyze(new[] { shear }, m.Section, rebar, forces, 0.5, false));
    }
  }
}
