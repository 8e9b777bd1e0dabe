using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Bentley.Structural.CsaA23_3_10;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.UnitsApi1;

namespace Examples
{
  internal static partial class ConcreteDesign
  {
    /// <summary>
    /// CSA A23.3-10: reads one column or beam span from a plain input file (format in the README; MPa, mm,
    /// kN, kN·m, kg/m³), designs it through ICsaCalculator, checks the design, details the bars, prints
    /// the rebar, the governing ratios with their clauses, errors and warnings, and saves the frame design
    /// to XML and reads it back.
    /// </summary>
    static int CSA(string[] args)
    {
      if (args.Length < 1)
      {
        Console.Error.WriteLine("usage: Examples concrete csa <input file>");
        return 2;
      }
      Bentley.Structural.Geometry.GeometryService.InstallForApi1();
      ICsaCalculator calc = CsaCalculations.Calculator();
      calc.SetCurrentUnitSystem(new UnitSystemSpec
      {
        Angle = AngleUnit.Degree, Force = ForceUnit.Newton, Length = LengthUnit.Millimeter, Mass = MassUnit.Kilogram,
        TemperatureAbsolute = TemperatureAbsoluteUnit.Celcius, TemperatureChange = TemperatureChangeUnit.Celcius, Time = TimeUnit.Second
      });

      MemberType memberType = MemberType.Column;
      string shape = "rectangle";
      double width = 0, depth = 0, cover = 40, span = 3000, fc = 30, wc = 2400, aggregate = 20, fy = 400, es = 200000;
      var barAreas = new List<double>();
      double tieArea = 100;
      var criteria = new List<CsaCriterion>();
      var forces = new Dictionary<string, List<Tuple<double, double[]>>>();
      string save = Path.Combine(Path.GetTempPath(), "csa-frame-design.xml");
      foreach (string line in File.ReadAllLines(args[0]))
      {
        string[] w = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) continue;
        double[] n = w.Skip(1).Select(v => double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out double x) ? x : double.NaN).ToArray();
        switch (w[0])
        {
          case "member": memberType = (MemberType)Enum.Parse(typeof(MemberType), w[1], true); break;
          case "section": shape = w[1]; width = n[1]; depth = n.Length > 2 ? n[2] : n[1]; break;
          case "cover": cover = n[0]; break;
          case "span": span = n[0]; break;
          case "concrete": fc = n[0]; wc = n[1]; aggregate = n[2]; break;
          case "rebar": fy = n[0]; es = n[1]; break;
          case "bars": barAreas.AddRange(n); break;
          case "ties": tieArea = n[0]; break;
          case "criteria": criteria.AddRange(w.Skip(1).SelectMany(c => Criteria(c, memberType))); break;
          case "force":
            if (!forces.ContainsKey(w[1])) forces.Add(w[1], new List<Tuple<double, double[]>>());
            forces[w[1]].Add(Tuple.Create(n[1], n.Skip(2).ToArray()));
            break;
          case "save": save = w[1]; break;
          default: throw new InvalidDataException("unknown line: " + line);
        }
      }

      // Materials and bar sizes
      ICsaConcreteMaterial concrete = calc.CreateConcreteMaterial(fc, wc * 1e-9, aggregate);
      ICsaRebarMaterial steel = calc.CreateRebarMaterial(fy, es);
      List<ICsaIndividualRebarSection> bars = barAreas.Select(a => calc.CreateIndividualRebarSection(a, steel)).ToList();
      ICsaIndividualRebarSection tie = calc.CreateIndividualRebarSection(tieArea, steel);

      // Section, span and frame
      ICsaSpanSegmentData segment = calc.CreateSpanSegmentData(memberType, ExposureType.Interior);
      ICsaSpanData spanData = memberType == MemberType.Beam
        ? calc.CreateSpanData(span, true, true, 0, 0, 0, 0, true, true)
        : calc.CreateSpanData(span, false, false, 0, 0, 0, 0, true, true);
      IShape2D outline;
      CsaShapeType shapeType;
      if (shape == "circle")
      {
        outline = Create.Circle2D(0, 0, width / 2);
        shapeType = CsaShapeType.Round;
      }
      else
      {
        outline = Create.Polygon2D(new[] { Create.Point2D(-width / 2, -depth / 2), Create.Point2D(width / 2, -depth / 2), Create.Point2D(width / 2, depth / 2), Create.Point2D(-width / 2, depth / 2) });
        shapeType = CsaShapeType.Rectangle;
      }
      ICsaConcreteSectionComponent component = calc.CreateConcreteSectionComponent(outline, concrete, true, true, true);
      ICsaConcreteSection section = calc.CreateConcreteSection(new[] { component }, shapeType, cover, cover, cover, cover, segment, spanData, null);
      ICsaSpan csaSpan = calc.CreateSpan(section, segment, spanData, 2);
      ICsaFrame frame = calc.CreateFrame(new[] { csaSpan }, null);

      // How the bars may be laid: on the tie line (cover + tie), bars inside it
      IList<double> minSpacings = calc.CodeMinBarCenterSpacings(aggregate, bars);
      IList<double> maxSpacings = calc.CodeMaxBarCenterSpacings(memberType, bars);
      var options = new[] { DesignOption.IncreaseNumBars, DesignOption.IncreaseBarSize };
      double tieDiameter = Math.Sqrt(4 * tieArea / Math.PI);
      var specs = new List<ICsaRebarDesignSpec>();
      if (shape == "circle")
      {
        double radius = width / 2 - cover - tieDiameter;
        specs.Add(calc.CreateCircularRebarDesignSpec(Create.Point2D(0, 0), radius, 0, 360, BarPosition.None, bars, minSpacings, maxSpacings, options, 0, Offset.In, 6, false, true));
      }
      else
      {
        double x = width / 2 - cover - tieDiameter, y = depth / 2 - cover - tieDiameter;
        int top = memberType == MemberType.Beam ? 1 : 0;
        specs.Add(calc.CreateLinearRebarDesignSpec(Create.Point2D(-x, -y), Create.Point2D(x, -y), BarPosition.Bottom, bars, minSpacings, maxSpacings, options, 0, LateralOffset.Left));
        specs.Add(calc.CreateLinearRebarDesignSpec(Create.Point2D(x, y), Create.Point2D(-x, y), BarPosition.Top, bars, minSpacings, maxSpacings, options, top, LateralOffset.Left));
        if (memberType == MemberType.Column)
        {
          specs.Add(calc.CreateLinearRebarDesignSpec(Create.Point2D(x, -y), Create.Point2D(x, y), BarPosition.Right, bars, minSpacings, maxSpacings, options, 0, LateralOffset.Left, 1, 1, true, true));
          specs.Add(calc.CreateLinearRebarDesignSpec(Create.Point2D(-x, y), Create.Point2D(-x, -y), BarPosition.Left, bars, minSpacings, maxSpacings, options, 0, LateralOffset.Left, 1, 1, true, true));
        }
      }
      ICsaCrossSectionDesignSpec sectionSpec = calc.CreateCrossSectionDesignSpec(specs, tie, tie, shape == "circle" ? TransverseRebarType.Spiral : TransverseRebarType.Closed);
      ICsaFrameDesignSpec frameSpec = calc.CreateFrameDesignSpec(frame, new[] { calc.CreateSpanDesignSpec(csaSpan, sectionSpec) });

      // Loads: one span force per load case, forces at the section centroid
      IPoint2D centroid = section.SectionProperties.Centroid;
      var frameForces = forces.Select(f => calc.CreateFrameForce(f.Key, true, new[] { calc.CreateSpanForce(f.Key, true,
        f.Value.Select(s => calc.CreateSectionForce(f.Key, centroid, s.Item2[0] * 1e3, s.Item2[1] * 1e6, Value(s.Item2, 3) * 1e3, s.Item2[2] * 1e6, Value(s.Item2, 4) * 1e3, Value(s.Item2, 5) * 1e6)),
        f.Value.Select(s => s.Item1)) })).ToList();
      var forceSets = new[] { calc.CreateFrameForceSet("loads", frameForces, new[] { DesignRule.MinimumDesign, DesignRule.ServiceDesign, DesignRule.StrengthDesign, DesignRule.DuctilityDesign }) };

      Console.WriteLine("CSA A23.3-10 {0}, {1} {2} x {3} mm, f'c {4} MPa, fy {5} MPa; criteria: {6}", memberType, shape, width, depth, fc, fy,
        string.Join(", ", criteria.Select(c => c.ToUserString())));

      // Design, check, detail
      ICsaFrameDesign design = calc.Design(criteria, frame, forceSets, frameSpec, null);
      ICsaSpanDesign spanDesign = design.SpanDesigns[0];
      for (int i = 0; i < spanDesign.SpanRatios.Count; i++)
      {
        ICsaRebarSection rebar = spanDesign.SectionDesigns[i].Rebar;
        Console.WriteLine("at span ratio {0:0.##}: As = {1:0} mm²", spanDesign.SpanRatios[i], rebar.LongitudinalBars.Sum(b => b.AsRaw));
        foreach (ICsaRebarSectionComponent bar in rebar.LongitudinalBars)
          Console.WriteLine("  {0,-6} {1} bars of {2:0.#} mm (As {3:0} mm²)", bar.BarPosition, bar.BarLocations().Count, bar.IndividualRebarSection.Diameter, bar.AsRaw);
      }
      Messages("design", design.Errors.Select(e => e.ToUserString()), design.Warnings.Select(e => e.ToUserString()));

      ICsaFrameAnalysis analysis = calc.Analyze(criteria, frame, design, forceSets, true);
      Console.WriteLine("governing ratios:");
      ICsaSpanAnalysis spanAnalysis = analysis.SpanAnalyses[0];
      for (int i = 0; i < spanAnalysis.SectionAnalyses.Count; i++)
      {
        ICsaCrossSectionAnalysis sectionAnalysis = spanAnalysis.SectionAnalyses[i];
        Console.WriteLine(" at span ratio {0:0.##}:", spanAnalysis.SpanRatios[i]);
        foreach (DesignRule rule in sectionAnalysis.RuleTypes)
        {
          ICsaCrossSectionDesignRuleAnalysis ruleAnalysis = sectionAnalysis.DesignRuleAnalysis(rule);
          foreach (CsaResultName result in ruleAnalysis.AvailableResults)
          {
            ICsaAnalysisResult critical = ruleAnalysis.GetAnalysisResult(result, Envelope.Critical);
            Console.WriteLine("  {0,-16} {1,-22} ratio {2,6:0.000}  {3}  {4}", rule, result, critical.DemandCapacityRatio, critical.Criterion.ToUserString(), critical.Equation);
          }
        }
      }
      Messages("check", analysis.Errors.Select(e => e.ToUserString()), analysis.Warnings.Select(e => e.ToUserString()));

      ICsaIndividualRebarDesign detailed = calc.BarDetailedDesign(frame, design, frameSpec);
      Console.WriteLine("detailed bars:");
      foreach (ICsaIndividualRebarGroup group in detailed.RebarGroups)
        Console.WriteLine("  {0,-6} {1} bars of {2:0.#} mm from frame ratio {3:0.###} to {4:0.###}, hooks {5}/{6}", group.Position, group.BarGeometry.Count,
          group.IndividualRebarSection.Diameter, group.BarGeometry.Min(g => g.StartRatio), group.BarGeometry.Max(g => g.EndRatio),
          group.BarGeometry[0].StartHookType, group.BarGeometry[0].EndHookType);
      foreach (ICsaTransverseRebarZone zone in calc.TransverseBarDetailedDesign(design))
        Console.WriteLine("  ties from frame ratio {0:0.###} to {1:0.###}, max spacing {2:0} mm", zone.StartRatio, zone.EndRatio, zone.MaxSpacing);

      calc.SaveData(save, design);
      calc.ReadData(save, out ICsaFrameDesign readBack);
      Console.WriteLine("saved the frame design to {0} and read it back: {1} sections, As {2:0} mm² at span ratio 0", save,
        readBack.SpanDesigns[0].SectionDesigns.Count, readBack.SpanDesigns[0].SectionDesigns[0].Rebar.LongitudinalBars.Sum(b => b.AsRaw));
      return 0;
    }

    // A criterion by its enum name (c10_1) or a preset: minimum, service, strength, ductility, standard.
    private static IEnumerable<CsaCriterion> Criteria(string name, MemberType memberType)
    {
      switch (name)
      {
        case "minimum": return CsaCriteriaHelper.CsaMinimumCriteria(memberType);
        case "service": return CsaCriteriaHelper.CsaServiceCriteria(memberType);
        case "strength": return CsaCriteriaHelper.CsaStrengthCriteria(memberType);
        case "ductility": return CsaCriteriaHelper.CsaDuctilityCriteria(memberType);
        case "standard": return CsaCriteriaHelper.CsaStandardCriteria(memberType);
        default: return new[] { (CsaCriterion)Enum.Parse(typeof(CsaCriterion), name) };
      }
    }

    internal static double Value(double[] values, int index)
    {
      return index < values.Length ? values[index] : 0;
    }

    private static void Messages(string stage, IEnumerable<string> errors, IEnumerable<string> warnings)
    {
      foreach (string error in errors) Console.WriteLine("{0} error: {1}", stage, error);
      foreach (string warning in warnings) Console.WriteLine("{0} warning: {1}", stage, warning);
    }
  }
}
