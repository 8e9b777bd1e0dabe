/*
 * Runs an NBR 6118:2007 check or design of one rectangular member from a text file, keeping the
 * parsed values in local variables. Criteria words are stored and resolved only after the whole
 * file is read, against a segment built from the final member type and exposure, so line order
 * does not matter for them. If any place line is present, the given bars are checked at a single
 * section and the method returns. Otherwise bottom and top rows, plus side rows for a column, are
 * designed along the span, analysed and then detailed. The Nbr class supplies criteria parsing,
 * row specs and printing to both paths.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.Nbr6118_07;
using Bentley.Structural.UnitsApi1;

namespace Examples
{
  internal static partial class ConcreteDesign
  {
    /// <summary>
    /// NBR 6118:2007: reads one rectangular column or beam span from a plain input file (format in the
    /// README; MPa, mm, kN, kN·m, kg/m³), designs its rebar along the span through INbrCalculator and checks
    /// the design, or checks given rebar at the section, and prints the rebar, the governing ratios with
    /// their clauses, errors and warnings, and after a design the detailed bars.
    /// </summary>
    static int NBR(string[] args)
    {
      if (args.Length < 1)
      {
        Console.Error.WriteLine("usage: Examples concrete nbr <input file>");
        return 2;
      }
      Bentley.Structural.Geometry.GeometryService.InstallForApi1();
      INbrCalculator calc = NbrCalculations.Calculator();
      calc.SetCurrentUnitSystem(new UnitSystemSpec
      {
        Angle = AngleUnit.Degree, Force = ForceUnit.Newton, Length = LengthUnit.Millimeter, Mass = MassUnit.Kilogram,
        TemperatureAbsolute = TemperatureAbsoluteUnit.Celcius, TemperatureChange = TemperatureChangeUnit.Celcius, Time = TimeUnit.Second
      });

      MemberType memberType = MemberType.Column;
      ExposureType exposure = ExposureType.ClassI;
      // Defaults used when the file leaves a value out. width and depth stay 0 without a section
      // line.
      double width = 0, depth = 0, cover = 30, span = 3000, fck = 25, wc = 2500, aggregate = 19, fy = 500, es = 210000, tieArea = 31.2, tieSpacing = 150;
      var barAreas = new List<double>();
      var criteria = new List<NbrCriterion>();
      var criteriaWords = new List<string>();
      var forces = new List<Tuple<string, double, double[], LoadingType>>();
      var placed = new List<Tuple<BarPosition, int, double>>();
      foreach (string line in File.ReadAllLines(args[0]))
      {
        string[] w = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) continue;
        double[] n = w.Skip(1).Select(v => double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out double x) ? x : double.NaN).ToArray();
        switch (w[0])
        {
          case "member": memberType = (MemberType)Enum.Parse(typeof(MemberType), w[1], true); break;
          // The shape word in w[1] is ignored because only rectangles are built. n[0] is its NaN,
          // so both sizes must follow it.
          case "section": width = n[1]; depth = n[2]; break;
          case "cover": cover = n[0]; break;
          case "span": span = n[0]; break;
          case "exposure": exposure = (ExposureType)Enum.Parse(typeof(ExposureType), w[1], true); break;
          case "concrete": fck = n[0]; wc = n[1]; aggregate = n[2]; break;
          case "rebar": fy = n[0]; es = n[1]; break;
          case "bars": barAreas.AddRange(n); break;
          // The optional second value sets the tie spacing used only by the given-rebar check.
          case "ties": tieArea = n[0]; if (n.Length > 1) tieSpacing = n[1]; break;
          case "criteria": criteriaWords.AddRange(w.Skip(1)); break;
          case "force":
            // force <load case> <span ratio> <Pz> <Mx> <My> [<Vy> <Vx> <Tz>] [persistent|transient|accidental]
            LoadingType loading = w.Skip(3).Any(v => char.IsLetter(v[0])) ? (LoadingType)Enum.Parse(typeof(LoadingType), w.Skip(3).First(v => char.IsLetter(v[0])), true) : LoadingType.Persistent;
            // NaN entries, including the one from the loading word, are dropped, so the remaining
            // values keep the order Pz, Mx, My, Vy, Vx, Tz.
            forces.Add(Tuple.Create(w[1], n[1], n.Skip(2).Where(v => !double.IsNaN(v)).ToArray(), loading));
            break;
          // For example, "place bottom 3 201" means three bars of 201 mm² on the bottom face.
          case "place": placed.Add(Tuple.Create((BarPosition)Enum.Parse(typeof(BarPosition), w[1], true), (int)n[1], n[2])); break;
          default: throw new InvalidDataException("unknown line: " + line);
        }
      }

      // Materials and bar sizes
      INbrConcreteMaterial concrete = calc.CreateConcreteMaterial(fck, wc * 1e-9, aggregate);
      INbrRebarMaterial steel = calc.CreateRebarMaterial(fy, es);
      List<INbrIndividualRebarSection> bars = barAreas.Select(a => calc.CreateRebarType(a, steel, BarCoating.None, RebarSurfaceType.Deformed)).ToList();
      INbrIndividualRebarSection tie = calc.CreateRebarType(tieArea, steel, BarCoating.None, RebarSurfaceType.Deformed);

      // Section, span and frame: a rectangle centred on the origin
      INbrSpanSegmentData segment = calc.CreateSpanSegmentData(memberType, exposure);
      foreach (string c in criteriaWords)
        criteria.AddRange(Nbr.Criteria(c, segment));
      INbrSpanData spanData = calc.CreateSpanData(span, true, true, 0, 0, 0, 0, true, true);
      INbrFrameData frameData = calc.CreateFrameData();
      IShape2D outline = Create.Polygon2D(new[] { -width / 2, width / 2, width / 2, -width / 2 }, new[] { -depth / 2, -depth / 2, depth / 2, depth / 2 });
      INbrConcreteSection section = calc.CreateConcreteSection(outline, concrete, true, true, true, cover, cover, cover, cover, segment, spanData, frameData, NbrShapeType.General);

      // Lines at cover + tie + the given distance from each face, running counter-clockwise
      // (placed bars are centred on the line half their diameter in; designed rows lie inside the line)
      Func<double, Dictionary<BarPosition, ICurve2D>> faces = diameter =>
      {
        // With diameter 0 this is the tie line used for design. A placed bar's line moves half its
        // diameter further in, so a 20 mm bar sits 10 mm inside it.
        double x = width / 2 - cover - tie.Diameter - diameter / 2, y = depth / 2 - cover - tie.Diameter - diameter / 2;
        return new Dictionary<BarPosition, ICurve2D>
        {
          { BarPosition.Bottom, Create.LineSegment2D(-x, -y, x, -y) },
          { BarPosition.Top, Create.LineSegment2D(x, y, -x, y) },
          { BarPosition.Right, Create.LineSegment2D(x, -y, x, y) },
          { BarPosition.Left, Create.LineSegment2D(-x, y, -x, -y) },
        };
      };
      var rules = new[] { DesignRule.MinimumDesign, DesignRule.ServiceDesign, DesignRule.StrengthDesign, DesignRule.DuctilityDesign };
      // Forces act at the origin, which is the centroid of the rectangle. kN and kN·m become N and
      // N·mm, and the interleaved order matches the CSA path: P, Mx, Vy, My, Vx, Tz.
      Func<Tuple<string, double, double[], LoadingType>, INbrCrossSectionForce> force = f => calc.CreateSectionForce(f.Item1, Create.Point2D(0, 0),
        f.Item3[0] * 1e3, f.Item3[1] * 1e6, ConcreteDesign.Value(f.Item3, 3) * 1e3, f.Item3[2] * 1e6, ConcreteDesign.Value(f.Item3, 4) * 1e3, ConcreteDesign.Value(f.Item3, 5) * 1e6, f.Item4);

      Console.WriteLine("NBR 6118:2007 {0}, rectangle {1} x {2} mm, fck {3} MPa, fy {4} MPa, {5}; criteria: {6}", memberType, width, depth, fck, fy, exposure,
        string.Join(", ", criteria.Select(c => c.ToUserString())));

      if (placed.Count > 0)
      {
        // Check given rebar: place <face> <number of bars> <bar area>, spread evenly along the face
        var components = placed.Select(p =>
        {
          INbrIndividualRebarSection bar = calc.CreateRebarType(p.Item3, steel, BarCoating.None, RebarSurfaceType.Deformed);
          // Bars are spread evenly along the face. One bar sits at mid-face (0.5), and three bars
          // sit at 0, 0.5 and 1.
          var ratios = Enumerable.Range(0, p.Item2).Select(i => p.Item2 == 1 ? 0.5 : (double)i / (p.Item2 - 1)).ToList();
          return calc.CreateRebarSectionComponent(faces(bar.Diameter)[p.Item1], ratios, p.Item2 * p.Item3, p.Item2 * p.Item3, bar, p.Item1);
        }).ToList();
        // Transverse area per unit length from the two legs of a closed tie. For example, 31.2 mm²
        // at 150 mm gives 0.416 mm²/mm.
        double asv = 2 * tieArea / tieSpacing;
        INbrRebarSection rebar = calc.CreateRebarSection(components, tie, tie, new List<double> { asv }, new List<double> { asv }, tieSpacing, tieSpacing,
          new List<TransverseRebarType> { TransverseRebarType.Closed }, new List<TransverseRebarType> { TransverseRebarType.Closed });
        Console.WriteLine("given rebar:");
        Nbr.PrintRebar(rebar);
        var sectionForces = new[] { calc.CreateSectionForceSet("loads", forces.Select(force), rules) };
        INbrCrossSectionAnalysis check = calc.Analyze(criteria, section, rebar, sectionForces, 0.5, true);
        Console.WriteLine("governing ratios:");
        Nbr.PrintRatios(check, rules);
        // A rule with no analysis at this section returns null and is skipped.
        Nbr.PrintMessages(rules.Select(r => check.DesignRuleAnalysis(r)).Where(r => r != null).SelectMany(r => r.Errors),
          rules.Select(r => check.DesignRuleAnalysis(r)).Where(r => r != null).SelectMany(r => r.Warnings));
        return 0;
      }

      // Design along the span: bottom and top rows; a column also has side rows without the corner bars
      INbrSpan nbrSpan = calc.CreatePrismaticSpan(section, 0, 1, 2, segment, spanData);
      INbrFrame frame = calc.CreateFrame(new[] { nbrSpan }, frameData);
      int top = memberType == MemberType.Beam ? 1 : 0;
      var lines = faces(0);
      // Bottom and top rows need at least two bars each. Side rows need none and skip their end
      // points, because the corner bars belong to the bottom and top rows.
      var specs = new List<INbrRebarDesignSpec> { Nbr.Spec(calc, section, lines[BarPosition.Bottom], BarPosition.Bottom, bars, aggregate, 2, 0, false),
        Nbr.Spec(calc, section, lines[BarPosition.Top], BarPosition.Top, bars, aggregate, 2, top, false) };
      if (memberType == MemberType.Column)
      {
        specs.Add(Nbr.Spec(calc, section, lines[BarPosition.Right], BarPosition.Right, bars, aggregate, 0, 0, true));
        specs.Add(Nbr.Spec(calc, section, lines[BarPosition.Left], BarPosition.Left, bars, aggregate, 0, 0, true));
      }
      INbrCrossSectionDesignSpec sectionSpec = calc.CreateCrossSectionDesignSpec(specs, tie, tie, TransverseRebarType.Closed);
      INbrFrameDesignSpec frameSpec = calc.CreateFrameDesignSpec(frame, new[] { calc.CreateSpanDesignSpec(nbrSpan, sectionSpec) });

      // Loads: one span force per load case
      var frameForces = forces.GroupBy(f => f.Item1).Select(g => calc.CreateFrameForce(g.Key, true, new[] {
        calc.CreateSpanForce(g.Key, true, g.Select(force), g.Select(f => f.Item2)) })).ToList();
      var forceSets = new[] { calc.CreateFrameForceSet("loads", frameForces, rules) };

      INbrFrameDesign design = calc.Design(criteria, frame, null, forceSets, frameSpec);
      INbrSpanDesign spanDesign = design.SpanDesigns[0];
      INbrFrameAnalysis analysis = calc.Analyze(criteria, frame, design, forceSets, true);
      for (int i = 0; i < spanDesign.SpanRatios.Count; i++)
      {
        Console.WriteLine("at span ratio {0:0.##}:", spanDesign.SpanRatios[i]);
        Nbr.PrintRebar(spanDesign.SectionDesigns[i].Rebar);
        Console.WriteLine("  governing ratios:");
        // Section analyses are assumed to line up with the design's span ratios, so index i names
        // the same section in both.
        Nbr.PrintRatios(analysis.SpanAnalyses[0].SectionAnalyses[i], rules);
      }
      // Design and check messages are merged here. PrintMessages then drops duplicates.
      Nbr.PrintMessages(spanDesign.Errors.Concat(analysis.Errors), spanDesign.Warnings.Concat(analysis.Warnings));

      // The detailer lays one rebar section at each end of the span (one span: span ratios are frame ratios; NBR details no hooks)
      INbrSpanDesign detailed = calc.Detail(frame, design, frameForces, frameSpec).SpanDesigns[0];
      for (int i = 0; i < detailed.SpanRatios.Count; i++)
      {
        Console.WriteLine("detailed bars at frame ratio {0:0.###}:", detailed.SpanRatios[i]);
        Nbr.PrintRebar(detailed.SectionDesigns[i].Rebar);
      }
      return 0;
    }
  }

  /// <summary>Helpers of the NBR part of the concrete-design host.</summary>
  internal static class Nbr
  {
    // Presets from NbrCriteriaHelper or single clauses by their enum name (c17_2_2 ...)
    public static IEnumerable<NbrCriterion> Criteria(string word, INbrSpanSegmentData segment)
    {
      switch (word.ToLowerInvariant())
      {
        case "minimum": return NbrCriteriaHelper.NbrMinimumCriteria(segment);
        case "service": return NbrCriteriaHelper.NbrServiceCriteria(segment);
        case "strength": return NbrCriteriaHelper.NbrStrengthCriteria(segment);
        case "ductility": return NbrCriteriaHelper.NbrDuctilityCriteria(segment);
        case "standard": return NbrCriteriaHelper.NbrStandardCriteria(segment);
        default: return new[] { (NbrCriterion)Enum.Parse(typeof(NbrCriterion), word) };
      }
    }

    // A row of bars inside one line: at least minBars, more bars or a larger size as the design needs;
    // centre spacing from max(20 mm, bar, 1.2 aggregate) + bar up to 400 mm (18.3.2.2, 18.4.2.2)
    public static INbrRebarDesignSpec Spec(INbrCalculator calc, INbrConcreteSection section, ICurve2D line, BarPosition position,
      List<INbrIndividualRebarSection> bars, double aggregate, int minBars, int group, bool skipEnds)
    {
      // For example, a 16 mm bar with 19 mm aggregate gives max(20, 16, 22.8) + 16 = 38.8 mm.
      var minSpacings = bars.Select(b => Math.Max(Math.Max(20, b.Diameter), 1.2 * aggregate) + b.Diameter).ToList();
      var maxSpacings = bars.Select(b => 400.0).ToList();
      // The list of fixed positions is empty, so the design chooses every bar location along the
      // line.
      return calc.CreateLinearRebarDesignSpec(section, line.StartPoint, line.EndPoint, new List<double>(), LateralOffset.Left, Offset.In, 1, skipEnds, skipEnds,
        position, bars, minSpacings, maxSpacings, minBars, new List<DesignOption> { DesignOption.IncreaseNumBars, DesignOption.IncreaseBarSize }, group);
    }

    public static void PrintRebar(INbrRebarSection rebar)
    {
      foreach (INbrRebarSectionComponent c in rebar.LongitudinalBars)
      {
        int count = c.BarLocations().Count;
        // The area is counted as bars × unit area of one bar. The total below uses the same rule.
        Console.WriteLine("  {0,-6} {1} bars of {2:0.#} mm (As {3:0} mm²)", c.BarPosition, count, c.IndividualRebarSection.Diameter, count * c.IndividualRebarSection.UnitAs);
      }
      Console.WriteLine("  total As {0:0} mm²", rebar.LongitudinalBars.Sum(c => c.BarLocations().Count * c.IndividualRebarSection.UnitAs));
    }

    // The critical result of each rule and result name, with its clause and load case
    public static void PrintRatios(INbrCrossSectionAnalysis analysis, IEnumerable<DesignRule> rules)
    {
      foreach (DesignRule rule in rules)
      {
        INbrCrossSectionDesignRuleAnalysis ruleAnalysis = analysis.DesignRuleAnalysis(rule);
        // Rules this analysis did not evaluate are skipped.
        if (ruleAnalysis == null) continue;
        foreach (NbrResultName name in ruleAnalysis.AvailableResults)
        {
          INbrAnalysisResult r = ruleAnalysis.GetAnalysisResult(name, Envelope.Critical);
          Console.WriteLine("  {0,-10} {1,-22} {2,-16} ratio {3:0.000}  actual {4:G4} in [{5:G4}, {6:G4}]  {7}",
            r.Criterion.ToUserString(), name, rule, r.DemandCapacityRatio, r.Actual, r.MinLimit, r.MaxLimit, r.ForceName);
        }
      }
    }

    public static void PrintMessages(IEnumerable<NbrError> errors, IEnumerable<NbrWarning> warnings)
    {
      // Each distinct error or warning prints once, and "none" prints for an empty list.
      Console.WriteLine("errors: " + (errors.Any() ? string.Join(", ", errors.Distinct()) : "none"));
      Console.WriteLine("warnings: " + (warnings.Any() ? string.Join(", ", warnings.Distinct()) : "none"));
    }
  }
}
