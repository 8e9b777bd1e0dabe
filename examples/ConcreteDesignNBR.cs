using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Bentley.Structural.Geometry;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.Nbr6118_07;
using Bentley.Structural.UnitsApi1;

namespace Examples
{
  internal static partial class ConcreteDesign
  {
    /// <summary>
    /// NBR 6118:2007: reads one rectangular member from a plain input file (format in the README), designs
    /// its rebar (a column or beam section, or a beam span) or checks given rebar through INbrCalculator,
    /// and prints the rebar, the governing ratios and the errors and warnings.
    /// </summary>
    static int NBR(string[] args)
    {
      if (args.Length < 1)
      {
        Console.Error.WriteLine("usage: Examples concrete nbr <input file>");
        return 2;
      }
      GeometryService.InstallForApi1();
      INbrCalculator calc = NbrCalculations.Calculator();
      var units = new UnitSystemSpec { Angle = AngleUnit.Radian, Force = ForceUnit.Newton, Length = LengthUnit.Millimeter, Mass = MassUnit.Kilogram,
        TemperatureAbsolute = TemperatureAbsoluteUnit.Celcius, TemperatureChange = TemperatureChangeUnit.Celcius, Time = TimeUnit.Second };
      INbrConcreteMaterial concrete = null;
      INbrRebarMaterial steel = null;
      var bars = new List<KeyValuePair<string, INbrIndividualRebarSection>>();
      INbrIndividualRebarSection stirrup = null;
      string kind = "column", job = "design";
      double b = 0, h = 0, length = 0, cover = 0, stirrupSpacing = 0, minSpacing = 0, maxSpacing = 0;
      ExposureType exposure = ExposureType.ClassI;
      var criteria = new List<NbrCriterion>();
      var forces = new List<Dictionary<string, string>>();
      var rows = new List<string[]>();
      foreach (string line in File.ReadAllLines(args[0]))
      {
        string[] w = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) continue;
        Dictionary<string, string> named = Nbr.Named(w.Skip(1));
        switch (w[0])
        {
          case "units":
            units.Force = (ForceUnit)Enum.Parse(typeof(ForceUnit), w[1]);
            units.Length = (LengthUnit)Enum.Parse(typeof(LengthUnit), w[2]);
            calc.SetCurrentUnitSystem(units);
            break;
          case "concrete":
            concrete = named.ContainsKey("Ec")
              ? calc.CreateConcreteMaterial(Nbr.Number(named["fck"]), Nbr.Number(named["Ec"]), Nbr.Number(named["Wc"]), Nbr.Number(named["agg"]))
              : calc.CreateConcreteMaterial(Nbr.Number(named["fck"]), Nbr.Number(named["Wc"]), Nbr.Number(named["agg"]));
            break;
          case "steel": steel = calc.CreateRebarMaterial(Nbr.Number(named["fy"]), Nbr.Number(named["Es"])); break;
          case "bar": bars.Add(new KeyValuePair<string, INbrIndividualRebarSection>(w[1], calc.CreateRebarType(Nbr.Number(w[2]), steel, BarCoating.None, RebarSurfaceType.Deformed))); break;
          case "stirrup":
            stirrup = calc.CreateRebarType(Nbr.Number(w[2]), steel, BarCoating.None, RebarSurfaceType.Deformed);
            stirrupSpacing = named.ContainsKey("spacing") ? Nbr.Number(named["spacing"]) : 0;
            break;
          case "member":
            kind = w[1]; b = Nbr.Number(w[2]); h = Nbr.Number(w[3]); length = Nbr.Number(w[4]);
            cover = Nbr.Number(named["cover"]);
            exposure = (ExposureType)Enum.Parse(typeof(ExposureType), named["exposure"]);
            break;
          case "spacing": minSpacing = Nbr.Number(named["min"]); maxSpacing = Nbr.Number(named["max"]); break;
          case "criteria":
            foreach (string clause in w.Skip(1))
              criteria.Add(Enum.GetValues(typeof(NbrCriterion)).Cast<NbrCriterion>().First(c => c.ToUserString() == clause));
            break;
          case "force": named["name"] = w[1]; forces.Add(named); break;
          case "rebar": rows.Add(w.Skip(1).ToArray()); job = "check"; break;
          case "span": job = "span"; break;
          default: throw new InvalidDataException("unknown line: " + line);
        }
      }

      // One rectangle b (along x) by h (along y) centred on the origin; the bars lie on the lines at
      // cover + stirrup from each face.
      MemberType memberType = kind == "beam" ? MemberType.Beam : MemberType.Column;
      INbrSpanSegmentData ssd = calc.CreateSpanSegmentData(memberType, exposure);
      INbrSpanData sd = calc.CreateSpanData(length, true, true, 0, 0, 0, 0, true, true);
      INbrFrameData fd = calc.CreateFrameData();
      ISurface2D shape = Create.Polygon2D(new[] { -b / 2, b / 2, b / 2, -b / 2 }, new[] { -h / 2, -h / 2, h / 2, h / 2 });
      INbrConcreteSection section = calc.CreateConcreteSection(shape, concrete, true, true, true, cover, cover, cover, cover, ssd, sd, fd, NbrShapeType.General);
      double e = cover + stirrup.Diameter;
      var faces = new Dictionary<BarPosition, ICurve2D>
      {
        { BarPosition.Bottom, Create.LineSegment2D(-b / 2 + e, -h / 2 + e, b / 2 - e, -h / 2 + e) },
        { BarPosition.Top, Create.LineSegment2D(b / 2 - e, h / 2 - e, -b / 2 + e, h / 2 - e) },
        { BarPosition.Right, Create.LineSegment2D(b / 2 - e, -h / 2 + e, b / 2 - e, h / 2 - e) },
        { BarPosition.Left, Create.LineSegment2D(-b / 2 + e, h / 2 - e, -b / 2 + e, -h / 2 + e) },
      };
      var designRules = new[] { DesignRule.MinimumDesign, DesignRule.ServiceDesign, DesignRule.StrengthDesign, DesignRule.DuctilityDesign };
      Console.WriteLine("NBR 6118:2007, {0} {1} x {2}, length {3}, cover {4}", kind, b, h, length, cover);
      Console.WriteLine("criteria: " + string.Join(" ", criteria.Select(c => c.ToUserString())));

      if (job == "span")
      {
        // A beam span: top and bottom rows, forces at span ratios, designed and checked along the span.
        INbrSpan span = calc.CreatePrismaticSpan(section, 0, 1, 4, ssd, sd);
        INbrFrame frame = calc.CreateFrame(new[] { span }, fd);
        var specs = new List<INbrRebarDesignSpec> { Nbr.Spec(calc, section, faces, BarPosition.Top, bars, minSpacing, maxSpacing, 2, 0), Nbr.Spec(calc, section, faces, BarPosition.Bottom, bars, minSpacing, maxSpacing, 2, 1) };
        INbrCrossSectionDesignSpec sectionSpec = calc.CreateCrossSectionDesignSpec(specs, stirrup, stirrup, TransverseRebarType.Closed);
        INbrFrameDesignSpec frameSpec = calc.CreateFrameDesignSpec(frame, new[] { calc.CreateSpanDesignSpec(span, sectionSpec) });
        var frameForces = forces.GroupBy(f => f["name"]).Select(g => calc.CreateFrameForce(g.Key, true, new[] {
          calc.CreateSpanForce(g.Key, true, g.Select(f => Nbr.Force(calc, f)), g.Select(f => Nbr.Number(f["at"]))) })).ToList();
        var forceSets = new[] { calc.CreateFrameForceSet("forces", frameForces, designRules) };
        INbrFrameDesign design = calc.Design(criteria, frame, null, forceSets, frameSpec);
        INbrFrameAnalysis analysis = calc.Analyze(criteria, frame, design, forceSets, false);
        INbrSpanDesign spanDesign = design.SpanDesigns[0];
        for (int i = 0; i < spanDesign.SpanRatios.Count; i++)
        {
          Console.WriteLine("at span ratio {0}:", spanDesign.SpanRatios[i]);
          Nbr.PrintRebar(spanDesign.SectionDesigns[i].Rebar);
          Nbr.PrintRatios(analysis.SpanAnalyses[0].SectionAnalyses[i], designRules);
        }
        Nbr.PrintMessages(spanDesign.Errors.Concat(analysis.Errors), spanDesign.Warnings.Concat(analysis.Warnings));
        return 0;
      }

      var sectionForces = new[] { calc.CreateSectionForceSet("forces", forces.Select(f => Nbr.Force(calc, f)), designRules) };
      INbrRebarSection rebar;
      var errors = new List<NbrError>();
      var warnings = new List<NbrWarning>();
      if (job == "check")
      {
        // Given rebar: rebar <face> <number of bars> <bar name>; the bars are spread evenly along the face.
        var components = new List<INbrRebarSectionComponent>();
        foreach (string[] row in rows)
        {
          var position = (BarPosition)Enum.Parse(typeof(BarPosition), row[0], true);
          int n = int.Parse(row[1]);
          INbrIndividualRebarSection bar = bars.First(x => x.Key == row[2]).Value;
          var ratios = Enumerable.Range(0, n).Select(i => n == 1 ? 0.5 : (double)i / (n - 1)).ToList();
          components.Add(calc.CreateRebarSectionComponent(faces[position], ratios, n * bar.UnitAs, n * bar.UnitAs, bar, position));
        }
        rebar = calc.CreateRebarSection(components, stirrup, stirrup, new List<double> { 2 * stirrup.UnitAs / stirrupSpacing }, new List<double> { 2 * stirrup.UnitAs / stirrupSpacing },
          stirrupSpacing, stirrupSpacing, new List<TransverseRebarType> { TransverseRebarType.Closed }, new List<TransverseRebarType> { TransverseRebarType.Closed });
      }
      else
      {
        // Design: rows on the four faces; the side rows leave out the corner bars the top and bottom rows hold.
        var specs = new List<INbrRebarDesignSpec>();
        foreach (BarPosition position in faces.Keys)
          specs.Add(Nbr.Spec(calc, section, faces, position, bars, minSpacing, maxSpacing, position == BarPosition.Top || position == BarPosition.Bottom ? 2 : 0, 0));
        INbrCrossSectionDesignSpec spec = calc.CreateCrossSectionDesignSpec(specs, stirrup, stirrup, TransverseRebarType.Closed);
        // No fixed bars: an empty rebar section that the design adds to.
        INbrRebarSection none = calc.CreateRebarSection(new List<INbrRebarSectionComponent>(), stirrup, stirrup, new List<double>(), new List<double>(), 0, 0,
          new List<TransverseRebarType>(), new List<TransverseRebarType>());
        INbrCrossSectionDesign design = calc.Design(criteria, section, none, sectionForces, spec, 0.5);
        rebar = design.Rebar;
        errors.AddRange(design.Errors);
        warnings.AddRange(design.Warnings);
        Console.WriteLine("designed rebar:");
      }
      Nbr.PrintRebar(rebar);
      INbrCrossSectionAnalysis check = calc.Analyze(criteria, section, rebar, sectionForces, 0.5, false);
      Nbr.PrintRatios(check, designRules);
      foreach (DesignRule rule in designRules)
      {
        INbrCrossSectionDesignRuleAnalysis ruleAnalysis = check.DesignRuleAnalysis(rule);
        if (ruleAnalysis == null) continue;
        errors.AddRange(ruleAnalysis.Errors);
        warnings.AddRange(ruleAnalysis.Warnings);
      }
      Nbr.PrintMessages(errors, warnings);
      return 0;
    }

  }

  /// <summary>Helpers of the NBR part of the concrete-design host.</summary>
  internal static class Nbr
  {
    // A row of bars along one face: at least minBars, more bars or a larger size as the design needs.
    public static INbrRebarDesignSpec Spec(INbrCalculator calc, INbrConcreteSection section, Dictionary<BarPosition, ICurve2D> faces, BarPosition position,
      List<KeyValuePair<string, INbrIndividualRebarSection>> bars, double minSpacing, double maxSpacing, int minBars, int group)
    {
      ICurve2D face = faces[position];
      bool side = position == BarPosition.Left || position == BarPosition.Right;
      var types = bars.Select(x => x.Value).ToList();
      return calc.CreateLinearRebarDesignSpec(section, face.StartPoint, face.EndPoint, new List<double>(), LateralOffset.Center, Offset.Center, 1, side, side, position,
        types, types.Select(t => minSpacing).ToList(), types.Select(t => maxSpacing).ToList(), minBars,
        new List<DesignOption> { DesignOption.IncreaseNumBars, DesignOption.IncreaseBarSize }, group);
    }

    public static INbrCrossSectionForce Force(INbrCalculator calc, Dictionary<string, string> f)
    {
      Func<string, double> v = k => f.ContainsKey(k) ? Number(f[k]) : 0;
      LoadingType loading = f.ContainsKey("loading") ? (LoadingType)Enum.Parse(typeof(LoadingType), f["loading"]) : LoadingType.Persistent;
      return calc.CreateSectionForce(f["name"], Create.Point2D(0, 0), v("Pz"), v("Mx"), v("Vy"), v("My"), v("Vx"), v("Tz"), loading);
    }

    public static void PrintRebar(INbrRebarSection rebar)
    {
      double total = 0;
      foreach (INbrRebarSectionComponent c in rebar.LongitudinalBars)
      {
        int n = c.BarLocations().Count;
        total += n * c.IndividualRebarSection.UnitAs;
        Console.WriteLine("  {0,-6} {1} bars of diameter {2:F1} (As {3:F0})", c.BarPosition, n, c.IndividualRebarSection.Diameter, n * c.IndividualRebarSection.UnitAs);
      }
      Console.WriteLine("  total As {0:F0}", total);
    }

    public static void PrintRatios(INbrCrossSectionAnalysis analysis, DesignRule[] rules)
    {
      foreach (DesignRule rule in rules)
      {
        INbrCrossSectionDesignRuleAnalysis ruleAnalysis = analysis.DesignRuleAnalysis(rule);
        if (ruleAnalysis == null) continue;
        foreach (NbrResultName name in ruleAnalysis.AvailableResults)
        {
          INbrAnalysisResult r = ruleAnalysis.GetAnalysisResult(name, Envelope.Critical);
          Console.WriteLine("  {0,-15} {1,-10} {2,-22} actual {3,12:G5}  limits [{4:G5}, {5:G5}]  ratio {6:F3}  ({7})",
            rule, r.Criterion.ToUserString(), name, r.Actual, r.MinLimit, r.MaxLimit, r.DemandCapacityRatio, r.ForceName);
        }
      }
    }

    public static void PrintMessages(IEnumerable<NbrError> errors, IEnumerable<NbrWarning> warnings)
    {
      Console.WriteLine("errors: " + (errors.Any() ? string.Join(", ", errors.Distinct()) : "none"));
      Console.WriteLine("warnings: " + (warnings.Any() ? string.Join(", ", warnings.Distinct()) : "none"));
    }

    public static Dictionary<string, string> Named(IEnumerable<string> words)
    {
      return words.Where(x => x.Contains('=')).ToDictionary(x => x.Substring(0, x.IndexOf('=')), x => x.Substring(x.IndexOf('=') + 1));
    }

    public static double Number(string text) { return double.Parse(text, CultureInfo.InvariantCulture); }
  }
}
