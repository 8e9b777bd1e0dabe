/*
 * Tests the CSA concrete calculator end to end by building one-span members, feeding them load
 * cases, and checking the designs, analyses, bar details, saved files and criteria helpers that
 * come back. The constructor sets up the calculator, N-mm units, steel and three bar sizes for
 * every test. Member then builds the section, frame and design spec, and it must run before Loads,
 * which places its forces at that section's centroid. The As and Critical helpers reduce a result
 * to one number: summed bar area, or the largest demand/capacity ratio along the span.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bentley.Structural.CsaA23_3_10;
using Bentley.Structural.Geometry;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.UnitsApi1;
using Xunit;

namespace Tests.ConcreteCSA
{
  /// <summary>
  /// CSA A23.3-10 design, check, detailing and persistence through ICsaCalculator, set up as the
  /// concrete-design host does (geometry service, N-mm units, a rectangular section on one span).
  /// </summary>
  public class ConcreteCsaTests
  {
    /// <summary>
    /// Set once per test by the constructor, since xUnit builds a new instance for each test;
    /// shared by every helper and test in the class.
    /// </summary>
    private readonly ICsaCalculator mCalc;
    private readonly ICsaRebarMaterial mSteel;
    private readonly List<ICsaIndividualRebarSection> mBars;
    /// <summary>
    /// These three are replaced on every call to Member, so a test that builds two members keeps
    /// its own references to the first member's frame and spec before building the second.
    /// </summary>
    private ICsaFrame mFrame;
    private ICsaConcreteSection mSection;
    private ICsaFrameDesignSpec mSpec;

    public ConcreteCsaTests()
    {
      // Installs the geometry service before any calculator call, so shapes made through Create
      // and section properties can be worked out.
      GeometryService.InstallForApi1();
      mCalc = CsaCalculations.Calculator();
      // Fixes forces in newtons and lengths in millimetres, which is why Loads scales kN by 1e3
      // and kN·m by 1e6, and why section dimensions are given in mm.
      mCalc.SetCurrentUnitSystem(new UnitSystemSpec
      {
        Angle = AngleUnit.Degree, Force = ForceUnit.Newton, Length = LengthUnit.Millimeter, Mass = MassUnit.Kilogram,
        TemperatureAbsolute = TemperatureAbsoluteUnit.Celcius, TemperatureChange = TemperatureChangeUnit.Celcius, Time = TimeUnit.Second
      });
      mSteel = mCalc.CreateRebarMaterial(400, 200000);
      // Three bar sizes built from the values 300, 500 and 700. The list is handed as is to design
      // specs and to the code spacing limits.
      mBars = new[] { 300.0, 500.0, 700.0 }.Select(a => mCalc.CreateIndividualRebarSection(a, mSteel)).ToList();
    }

    // A w x h section on one span of the given length, with bars on the bottom and top faces (and the
    // sides of a column); a beam designs top and bottom bars as separate groups.
    private void Member(MemberType type, double w, double h, double length)
    {
      ICsaConcreteMaterial concrete = mCalc.CreateConcreteMaterial(35, 2400e-9, 20);
      ICsaSpanSegmentData segment = mCalc.CreateSpanSegmentData(type, ExposureType.Interior);
      bool beam = type == MemberType.Beam;
      ICsaSpanData spanData = mCalc.CreateSpanData(length, beam, beam, 0, 0, 0, 0, true, true);
      // The rectangle is centred on the origin with corners listed counter-clockwise, so its
      // centroid is (0, 0).
      IShape2D shape = Create.Polygon2D(new[] { -w / 2, w / 2, w / 2, -w / 2 }, new[] { -h / 2, -h / 2, h / 2, h / 2 });
      mSection = mCalc.CreateConcreteSection(new[] { mCalc.CreateConcreteSectionComponent(shape, concrete, true, true, true) },
        CsaShapeType.Rectangle, 40, 40, 40, 40, segment, spanData, null);
      ICsaSpan span = mCalc.CreateSpan(mSection, segment, spanData, 2);
      mFrame = mCalc.CreateFrame(new[] { span }, null);
      // Minimum and maximum centre spacings come from the code for these bar sizes; all bar lines
      // share the same limits.
      IList<double> min = mCalc.CodeMinBarCenterSpacings(20, mBars), max = mCalc.CodeMaxBarCenterSpacings(type, mBars);
      var options = new[] { DesignOption.IncreaseNumBars, DesignOption.IncreaseBarSize };
      // Bar lines sit 50 mm in from each face. For a 300 x 600 beam, x = 100 and y = 250, so the
      // bottom line runs from (-100, -250) to (100, -250).
      double x = w / 2 - 50, y = h / 2 - 50;
      // The lines run bottom left to right, right side upward, top right to left, and left side
      // downward, so together they go counter-clockwise around the section.
      var specs = new List<ICsaRebarDesignSpec>
      {
        mCalc.CreateLinearRebarDesignSpec(Create.Point2D(-x, -y), Create.Point2D(x, -y), BarPosition.Bottom, mBars, min, max, options, 0, LateralOffset.Left),
        mCalc.CreateLinearRebarDesignSpec(Create.Point2D(x, y), Create.Point2D(-x, y), BarPosition.Top, mBars, min, max, options, beam ? 1 : 0, LateralOffset.Left),
      };
      // Only columns get the two side lines, which close the ring of bars around the section.
      if (!beam)
      {
        specs.Add(mCalc.CreateLinearRebarDesignSpec(Create.Point2D(x, -y), Create.Point2D(x, y), BarPosition.Right, mBars, min, max, options, 0, LateralOffset.Left, 1, 1, true, true));
        specs.Add(mCalc.CreateLinearRebarDesignSpec(Create.Point2D(-x, y), Create.Point2D(-x, -y), BarPosition.Left, mBars, min, max, options, 0, LateralOffset.Left, 1, 1, true, true));
      }
      // One bar section serves as both transverse arguments of the cross-section spec.
      ICsaIndividualRebarSection tie = mCalc.CreateIndividualRebarSection(100, mSteel);
      ICsaCrossSectionDesignSpec sectionSpec = mCalc.CreateCrossSectionDesignSpec(specs, tie, tie, TransverseRebarType.Closed);
      mSpec = mCalc.CreateFrameDesignSpec(mFrame, new[] { mCalc.CreateSpanDesignSpec(span, sectionSpec) });
    }

    // One frame force set of load cases given as (Pz kN, Mx kN·m, My kN·m) at span ratios 0, 0.5 and 1.
    private ICsaFrameForceSet[] Loads(params double[][] cases)
    {
      // Reads mSection, so Member must have run first; otherwise this line throws a
      // NullReferenceException.
      IPoint2D c = mSection.SectionProperties.Centroid;
      // Each case is five numbers: f[0] is Pz, f[1], f[2] and f[3] are Mx at ratios 0, 0.5 and 1,
      // and f[4] is My, the same at all three ratios. For { 0, -80, 250, -80, 0 }, Mx is -80e6
      // N·mm at both ends and 250e6 N·mm at mid-span. Case i is named "L" + i at every level.
      var forces = cases.Select((f, i) => mCalc.CreateFrameForce("L" + i, true, new[] { mCalc.CreateSpanForce("L" + i, true,
        new[] { 0, 1, 2 }.Select(k => mCalc.CreateSectionForce("L" + i, c, f[0] * 1e3, f[1 + k] * 1e6, 0, f[4] * 1e6)), new[] { 0.0, 0.5, 1.0 }) }));
      // All cases go into one set that is checked under the minimum, strength, service and
      // ductility rules.
      return new[] { mCalc.CreateFrameForceSet("loads", forces, new[] { DesignRule.MinimumDesign, DesignRule.StrengthDesign, DesignRule.ServiceDesign, DesignRule.DuctilityDesign }) };
    }

    /// <summary>
    /// With no position given, the area of every longitudinal bar group is summed. Otherwise only
    /// groups at that face are counted.
    /// </summary>
    private static double As(ICsaRebarSection rebar, BarPosition? position = null)
    {
      return rebar.LongitudinalBars.Where(b => position == null || b.BarPosition == position).Sum(b => b.AsRaw);
    }

    /// <summary>
    /// Takes the worst ratio over all sections of the first span. A value at or below 1 means no
    /// section is over capacity.
    /// </summary>
    private static double Critical(ICsaFrameAnalysis analysis, DesignRule rule, CsaResultName name)
    {
      return analysis.SpanAnalyses[0].SectionAnalyses.Max(s => s.DesignRuleAnalysis(rule).GetAnalysisResult(name, Envelope.Critical).DemandCapacityRatio);
    }

    [Fact]
    public void RectangularColumnUnderBiaxialLoadIsDesignedToItsStrength()
    {
      Member(MemberType.Column, 400, 600, 3500);
      // A compressive axial load with bending about both axes, where Mx changes sign along the
      // column.
      var loads = Loads(new[] { -4200, 420, 150, -120, 150.0 });
      var criteria = new[] { CsaCriterion.c10_9_1, CsaCriterion.c10_9_2, CsaCriterion.c10_1 };
      ICsaFrameDesign design = mCalc.Design(criteria, mFrame, loads, mSpec, null);
      double top = As(design.SpanDesigns[0].SectionDesigns[0].Rebar);
      // 1 % of the 400 x 600 gross area is 2400. Strength must push the steel at the first section
      // above that minimum.
      Assert.True(top > 0.01 * 400 * 600, "strength needs more than the 1 % minimum, got " + top);
      // The next section may need less steel, but never less than the minimum (1 mm² tolerance)
      // and never more than the first section.
      Assert.InRange(As(design.SpanDesigns[0].SectionDesigns[1].Rebar), 0.01 * 400 * 600 - 1, top);
      ICsaFrameAnalysis analysis = mCalc.Analyze(criteria, mFrame, design, loads, false);
      double flexure = Critical(analysis, DesignRule.StrengthDesign, CsaResultName.FlexureStrength);
      // A lower bound of 0.95 shows the design is sized close to capacity rather than heavily
      // over-reinforced.
      Assert.InRange(flexure, 0.95, 1.0);
      Assert.Contains(CsaCriterion.c10_1, analysis.Criteria.CriterionList);
    }

    [Fact]
    public void BeamSpanIsDesignedWithBottomBarsForSaggingAndItsBarsDetailed()
    {
      Member(MemberType.Beam, 300, 600, 6000);
      var loads = Loads(new[] { 0, -80, 250, -80, 0.0 });
      var criteria = new[] { CsaCriterion.c10_1, CsaCriterion.c10_5_1_1_10_5_1_3 };
      ICsaFrameDesign design = mCalc.Design(criteria, mFrame, loads, mSpec, null);
      // Mid-span carries the 250 kN·m sagging moment, so it is the section whose bottom steel is
      // checked.
      ICsaRebarSection middle = design.SpanDesigns[0].SectionDesignAtSpanRatio(0.5).Rebar;
      // M = 250 kN·m on d ≈ 550 mm: As ≈ M / (0.85 fy 0.9 d) ≈ 1490 mm² at the bottom
      Assert.InRange(As(middle, BarPosition.Bottom), 1300, 1800);
      // The hogging ends need only light top steel, so the mid-span top bars stay below the bottom
      // bars.
      Assert.True(As(middle, BarPosition.Top) < As(middle, BarPosition.Bottom));
      double flexure = Critical(mCalc.Analyze(criteria, mFrame, design, loads, false), DesignRule.StrengthDesign, CsaResultName.FlexureStrength);
      Assert.InRange(flexure, 0.9, 1.0);
      ICsaIndividualRebarDesign bars = mCalc.BarDetailedDesign(mFrame, design, mSpec);
      Assert.Contains(bars.RebarGroups, g => g.Position == BarPosition.Bottom);
      // Every detailed bar piece runs forward along the span, with its start ratio before its end
      // ratio.
      Assert.All(bars.RebarGroups.SelectMany(g => g.BarGeometry), g => Assert.True(g.StartRatio < g.EndRatio));

      // Span detailing carries a third of the peak mid-span bottom steel of an end span into its supports.
      ICsaFrameDesign detailed = mCalc.Design(criteria.Concat(new[] { CsaCriterion.cSpanDetailing }), mFrame, loads, mSpec, null);
      // Span detailing inserts extra section positions along the span.
      Assert.True(detailed.SpanDesigns[0].SpanRatios.Count > design.SpanDesigns[0].SpanRatios.Count);
      // The 1 mm² tolerance absorbs rounding when the support steel equals exactly a third of the
      // mid-span area.
      Assert.True(As(detailed.SpanDesigns[0].SectionDesignAtSpanRatio(0).Rebar, BarPosition.Bottom) >= As(middle, BarPosition.Bottom) / 3 - 1);
    }

    [Fact]
    public void MembersAreDesignedDetailedAndCheckedTogetherWithProgress()
    {
      Member(MemberType.Column, 400, 600, 3500);
      ICsaFrame column = mFrame;
      ICsaFrameDesignSpec columnSpec = mSpec;
      ICsaFrameForceSet[] columnLoads = Loads(new[] { -4200, 420, 150, -120, 150.0 });
      Member(MemberType.Beam, 300, 600, 6000);
      var frames = new[] { column, mFrame };
      var loads = new IEnumerable<ICsaFrameForceSet>[] { columnLoads, Loads(new[] { 0, -80, 250, -80, 0.0 }) };
      var criteria = new IEnumerable<CsaCriterion>[] { new[] { CsaCriterion.c10_9_1, CsaCriterion.c10_1 }, new[] { CsaCriterion.c10_1 } };
      var reported = new List<int>();
      // Records every value reported and returns true each time.
      Bentley.Structural.Threading.ProgressReport progress = p => { reported.Add(p); return true; };

      // One batch call covers both members. Criteria, frames, loads and specs are matched by
      // index, column first and beam second.
      ICsaIndividualRebarDesign[] bars = mCalc.DesignAndBarDetailAll(criteria, frames, loads, new[] { columnSpec, mSpec }, 0.5, null, progress);
      ICsaFrameAnalysis[] analyses = mCalc.AnalyzeAll(criteria, frames, bars, loads, false, progress);

      // each batch reports from 0 up to 100
      Assert.Equal(new[] { 0, 100, 0, 100 }, reported.Where(p => p == 0 || p == 100));
      Assert.Contains(bars[1].RebarGroups, g => g.Position == BarPosition.Bottom);
      Assert.All(analyses, a => Assert.InRange(Critical(a, DesignRule.StrengthDesign, CsaResultName.FlexureStrength), 0.5, 1.0));
    }

    [Fact]
    public void GivenRebarIsAnalysedAndResultsReadByName()
    {
      Member(MemberType.Column, 400, 400, 3000);
      // Each face gets one component given 1000 and 1000, using the 500 bar size.
      ICsaRebarSectionComponent bottom = mCalc.CreateRebarSectionComponent(Create.LineSegment2D(Create.Point2D(-140, -140), Create.Point2D(140, -140)), 1000, 1000, mBars[1], BarPosition.Bottom, new[] { 0.0, 1.0 });
      ICsaRebarSectionComponent top = mCalc.CreateRebarSectionComponent(Create.LineSegment2D(Create.Point2D(140, 140), Create.Point2D(-140, 140)), 1000, 1000, mBars[1], BarPosition.Top, new[] { 0.0, 1.0 });
      ICsaRebarSection rebar = mCalc.CreateRebarSection(new[] { bottom, top });
      var forces = new[] { mCalc.CreateSectionForceSet("P", new[] { mCalc.CreateSectionForce("P", mSection.SectionProperties.Centroid, -1000e3, 50e6, 0) }, new[] { DesignRule.MinimumDesign, DesignRule.StrengthDesign }) };
      ICsaCrossSectionAnalysis analysis = mCalc.Analyze(new[] { CsaCriterion.c10_9_1, CsaCriterion.c10_9_3, CsaCriterion.c10_1 }, mSection, rebar, forces, 0, true);
      ICsaAnalysisResult area = analysis.DesignRuleAnalysis(DesignRule.MinimumDesign).GetAnalysisResult(CsaResultName.As, Envelope.Critical);
      // Actual steel is 2000, the sum of the two components. The limit of 1600 is 1 % of the 400 x
      // 400 gross area.
      Assert.Equal(2000, area.Actual, 6);
      Assert.Equal(1600, area.MinLimit, 6);
      // The equation text names the clause that set the limit.
      Assert.Contains("10.9.1", area.Equation);
      Assert.Equal(4, analysis.DesignRuleAnalysis(DesignRule.MinimumDesign).GetAnalysisResult(CsaResultName.NumBars, Envelope.Min).Actual);
      Assert.InRange(analysis.DesignRuleAnalysis(DesignRule.StrengthDesign).GetAnalysisResult(CsaResultName.FlexureStrength, Envelope.Critical).DemandCapacityRatio, 0.01, 1.0);
      // Asking for a result the analysis did not produce throws rather than returning an empty
      // result.
      Assert.Throws<ArgumentException>(() => analysis.DesignRuleAnalysis(DesignRule.MinimumDesign).GetAnalysisResult(CsaResultName.ZFactor, Envelope.Critical));
    }

    [Fact]
    public void EachKindOfDataIsSavedAndReadBack()
    {
      Member(MemberType.Beam, 300, 600, 6000);
      var loads = Loads(new[] { 0, -80, 250, -80, 0.0 });
      var criteria = new[] { CsaCriterion.c10_1 };
      ICsaFrameDesign design = mCalc.Design(criteria, mFrame, loads, mSpec, null);
      ICsaFrameAnalysis analysis = mCalc.Analyze(criteria, mFrame, design, loads, true);
      ICsaIndividualRebarDesign bars = mCalc.BarDetailedDesign(mFrame, design, mSpec);
      // One temp file is overwritten by each save in turn. Each read must therefore follow its own
      // save.
      string file = Path.GetTempFileName();
      try
      {
        mCalc.SaveData(file, mFrame);
        mCalc.ReadData(file, out ICsaFrame frame);
        // Section properties are compared rather than the objects, since a read gives new
        // instances.
        Assert.Equal(mSection.SectionProperties.Ac, frame.Spans[0].ConcreteSections[0].SectionProperties.Ac, 6);
        Assert.Equal(mFrame.Spans[0].SectionSpanRatios, frame.Spans[0].SectionSpanRatios);

        mCalc.SaveData(file, design);
        mCalc.ReadData(file, out ICsaFrameDesign readDesign);
        Assert.Equal(As(design.SpanDesigns[0].SectionDesigns[1].Rebar), As(readDesign.SpanDesigns[0].SectionDesigns[1].Rebar), 9);
        Assert.Equal(design.SpanDesigns[0].SectionDesigns[1].Rebar.LongitudinalBars[0].BarLocations()[0].X,
          readDesign.SpanDesigns[0].SectionDesigns[1].Rebar.LongitudinalBars[0].BarLocations()[0].X, 9);

        // Criteria and loads are saved together and come back through two out parameters.
        mCalc.SaveData(file, criteria, loads);
        mCalc.ReadData(file, out IEnumerable<CsaCriterion> readCriteria, out IEnumerable<ICsaFrameForceSet> readLoads);
        Assert.True(criteria.SequenceEqual(readCriteria));
        Assert.Equal(250e6, readLoads.Single().FrameForces[0].SpanForces[0].SectionForces[1].Mx, 6);
        Assert.True(loads[0].DesignRules.SequenceEqual(readLoads.Single().DesignRules));

        mCalc.SaveData(file, mSpec);
        mCalc.ReadData(file, out ICsaFrameDesignSpec readSpec);
        // A spec read back from the file must reproduce the same design when used again.
        Assert.Equal(As(design.SpanDesigns[0].SectionDesigns[1].Rebar), As(mCalc.Design(criteria, mFrame, loads, readSpec, null).SpanDesigns[0].SectionDesigns[1].Rebar), 6);

        mCalc.SaveData(file, analysis);
        mCalc.ReadData(file, out ICsaFrameAnalysis readAnalysis);
        Assert.Equal(Critical(analysis, DesignRule.StrengthDesign, CsaResultName.FlexureStrength), Critical(readAnalysis, DesignRule.StrengthDesign, CsaResultName.FlexureStrength), 12);

        mCalc.SaveData(file, bars);
        mCalc.ReadData(file, out ICsaIndividualRebarDesign readBars);
        Assert.Equal(bars.RebarGroups.Sum(g => g.BarGeometry.Count), readBars.RebarGroups.Sum(g => g.BarGeometry.Count));
        Assert.Equal(bars.RebarGroups[0].BarGeometry[0].EndRatio, readBars.RebarGroups[0].BarGeometry[0].EndRatio, 12);

        // Changing the version attribute makes the file one the reader refuses, so it throws
        // XmlException instead of reading it.
        File.WriteAllText(file, File.ReadAllText(file).Replace("version=\"1\"", "version=\"2\""));
        Assert.Throws<System.Xml.XmlException>(() => mCalc.ReadData(file, out ICsaIndividualRebarDesign unused));
      }
      finally
      {
        // Runs even when an assertion fails, so the temp file is always removed.
        File.Delete(file);
      }
    }

    [Fact]
    public void CriteriaPresetsAndTheirUserStrings()
    {
      List<CsaCriterion> column = CsaCriteriaHelper.CsaStandardCriteria(MemberType.Column);
      List<CsaCriterion> beam = CsaCriteriaHelper.CsaStandardCriteria(MemberType.Beam);
      Assert.Contains(CsaCriterion.c10_9_1, column);
      Assert.DoesNotContain(CsaCriterion.cSpanDetailing, column);
      // Span detailing belongs only to the beam preset, where it comes last.
      Assert.Equal(CsaCriterion.cSpanDetailing, beam.Last());
      Assert.True(new[] { CsaCriterion.c10_6_1 }.SequenceEqual(CsaCriteriaHelper.CsaServiceCriteria(MemberType.Beam)));
      Assert.Empty(CsaCriteriaHelper.CsaDuctilityCriteria(MemberType.Column));
      Assert.Equal("10.9.1", CsaCriterion.c10_9_1.ToUserString());
      Assert.Equal("10.5.1.1/10.5.1.3", CsaCriterion.c10_5_1_1_10_5_1_3.ToUserString());
    }

    [Fact]
    public void EnvelopesKeepTheSmallestLargestAndCriticalResult()
    {
      Member(MemberType.Column, 400, 400, 3000);
      ICsaRebarSection rebar = mCalc.CreateRebarSection(new[]
      {
        mCalc.CreateRebarSectionComponent(Create.LineSegment2D(Create.Point2D(-140, -140), Create.Point2D(140, -140)), 1000, 1000, mBars[1], BarPosition.Bottom, new[] { 0.0, 1.0 }),
        mCalc.CreateRebarSectionComponent(Create.LineSegment2D(Create.Point2D(140, 140), Create.Point2D(-140, 140)), 1000, 1000, mBars[1], BarPosition.Top, new[] { 0.0, 1.0 }),
      });
      IPoint2D c = mSection.SectionProperties.Centroid;
      // Two forces in one set. The "large" one has the bigger axial load and moment.
      var forces = new[] { mCalc.CreateSectionForceSet("P", new[] { mCalc.CreateSectionForce("small", c, -500e3, 20e6, 0), mCalc.CreateSectionForce("large", c, -2000e3, 120e6, 0) }, new[] { DesignRule.StrengthDesign }) };
      ICsaCrossSectionDesignRuleAnalysis strength = mCalc.Analyze(new[] { CsaCriterion.c10_1 }, mSection, rebar, forces, 0, false).DesignRuleAnalysis(DesignRule.StrengthDesign);
      ICsaAnalysisResult min = strength.GetAnalysisResult(CsaResultName.AxialStrength, Envelope.Min);
      ICsaAnalysisResult max = strength.GetAnalysisResult(CsaResultName.AxialStrength, Envelope.Max);
      ICsaAnalysisResult critical = strength.GetAnalysisResult(CsaResultName.AxialStrength, Envelope.Critical);
      Assert.True(min.Actual < max.Actual);
      // The critical envelope keeps whichever of the two results has the larger demand/capacity
      // ratio.
      Assert.Equal(Math.Max(min.DemandCapacityRatio, max.DemandCapacityRatio), critical.DemandCapacityRatio);
      // The critical result also carries the name of the force that produced it.
      Assert.Equal("large", critical.ForceName);
    }

    [Fact]
    public void RebarSectionsAddUpAndDevelopmentGrowsWithTheBar()
    {
      Member(MemberType.Column, 400, 400, 3000);
      // Bottom component of 600 with the smallest bar size, and top component of 1400 with the
      // largest.
      ICsaRebarSectionComponent small = mCalc.CreateRebarSectionComponent(Create.LineSegment2D(Create.Point2D(-140, -140), Create.Point2D(140, -140)), 600, 600, mBars[0], BarPosition.Bottom, new[] { 0.0, 1.0 });
      ICsaRebarSectionComponent large = mCalc.CreateRebarSectionComponent(Create.LineSegment2D(Create.Point2D(140, 140), Create.Point2D(-140, 140)), 1400, 1400, mBars[2], BarPosition.Top, new[] { 0.0, 1.0 });
      ICsaRebarSection one = mCalc.CreateRebarSection(new[] { small }), two = mCalc.CreateRebarSection(new[] { large });
      ICsaRebarSection both = mCalc.AddRebarSections(one, two);
      // Adding the two sections keeps both groups: 600 + 1400 = 2000.
      Assert.Equal(2000, As(both), 9);
      double lSmall = mCalc.TensionDevelopmentLength(HookType.Straight, mSection, both, both.LongitudinalBars.First(b => b.BarPosition == BarPosition.Bottom), 0);
      double lLarge = mCalc.TensionDevelopmentLength(HookType.Straight, mSection, both, both.LongitudinalBars.First(b => b.BarPosition == BarPosition.Top), 0);
      Assert.True(lSmall > 0 && lLarge > lSmall, lSmall + " / " + lLarge);
      // An anchored bar needs no tension development length, so 0 comes back.
      Assert.Equal(0, mCalc.TensionDevelopmentLength(HookType.Anchor, mSection, both, both.LongitudinalBars[0], 0));
    }

    [Fact]
    public void CrackedSectionCriteriaReachTheMesherRefusalWhileOthersRun()
    {
      Member(MemberType.Beam, 300, 600, 6000);
      var loads = Loads(new[] { 0, -80, 250, -80, 0.0 });
      // Designing with c10_6_1 alone throws an ArgumentException.
      Assert.ThrowsAny<ArgumentException>(() => mCalc.Design(new[] { CsaCriterion.c10_6_1 }, mFrame, loads, mSpec, null));
      // The batch call collects each member's failure into an AggregateException; here one frame
      // gives exactly one inner exception.
      var all = Assert.Throws<AggregateException>(() => mCalc.DesignAll(new IEnumerable<CsaCriterion>[] { new[] { CsaCriterion.c11 } }, new[] { mFrame }, new[] { loads }, new[] { mSpec }));
      Assert.IsAssignableFrom<ArgumentException>(all.InnerExceptions.Single());
      // Other criteria on the same frame and loads still design normally after those failures.
      ICsaFrameDesign design = mCalc.Design(new[] { CsaCriterion.c10_1, CsaCriterion.c10_5_2 }, mFrame, loads, mSpec, null);
      Assert.True(As(design.SpanDesigns[0].SectionDesigns[1].Rebar) > 0);
    }

    [Fact]
    public void CriteriaWithoutDesignerGiveNoDesignAndAnEmptyAnalysis()
    {
      Member(MemberType.Column, 400, 400, 3000);
      var loads = Loads(new[] { -1000, 50, 50, 50, 0.0 });
      // cNone produces no design at all, so null comes back rather than an empty design.
      Assert.Null(mCalc.Design(new[] { CsaCriterion.cNone }, mFrame, loads, mSpec, null));
      ICsaFrameAnalysis analysis = mCalc.Analyze(new[] { CsaCriterion.cUser }, mFrame, mCalc.Design(new[] { CsaCriterion.c10_9_1 }, mFrame, loads, mSpec, null), loads, false);
      // Analysis under cUser runs but lists no criteria, even though the design it checks was made
      // under c10_9_1.
      Assert.Empty(analysis.Criteria.CriterionList);
    }
  }
}
