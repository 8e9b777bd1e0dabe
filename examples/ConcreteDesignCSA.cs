/*
 * Runs a CSA A23.3-10 design from a text file. Each line is split into a keyword and its words,
 * and its values are stored in a CsaMember. Once the whole file is read, Build turns each member
 * into a frame, a design spec and one force set, so Build must run before any design call. A
 * single member goes through Design, Analyze and BarDetailedDesign. Several members are passed as
 * parallel arrays in member order to DesignAndBarDetailAll and AnalyzeAll. Print shows every
 * result and writes the frame design to XML. Input is in kN and kN·m but the unit system is N and
 * mm, so forces are scaled by 1e3 and moments by 1e6.
 */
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
    /// to XML and reads it back. A file of several members designs and details them together
    /// (DesignAndBarDetailAll), then checks them together (AnalyzeAll), printing the progress of each.
    /// </summary>
    static int CSA(string[] args)
    {
      // With no input file the method prints usage and returns 2 without touching the calculator.
      if (args.Length < 1)
      {
        Console.Error.WriteLine("usage: Examples concrete csa <input file>");
        return 2;
      }
      Bentley.Structural.Geometry.GeometryService.InstallForApi1();
      ICsaCalculator calc = CsaCalculations.Calculator();
      // All later lengths, stresses and forces are given in this N/mm system, which is why kN,
      // kN·m and kg/m³ from the file are rescaled further down.
      calc.SetCurrentUnitSystem(new UnitSystemSpec
      {
        Angle = AngleUnit.Degree, Force = ForceUnit.Newton, Length = LengthUnit.Millimeter, Mass = MassUnit.Kilogram,
        TemperatureAbsolute = TemperatureAbsoluteUnit.Celcius, TemperatureChange = TemperatureChangeUnit.Celcius, Time = TimeUnit.Second
      });

      // Each `member` line after the first starts another member; the lines before the first belong to the first
      var members = new List<CsaMember> { new CsaMember() };
      // The first member line only sets the type of the member that already exists; every later
      // one appends a new member.
      bool memberSeen = false;
      string save = Path.Combine(Path.GetTempPath(), "csa-frame-design.xml");
      foreach (string line in File.ReadAllLines(args[0]))
      {
        // Text after '#' is a comment. Tabs and spaces both separate words, and a blank or
        // comment-only line is skipped.
        string[] w = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) continue;
        // n is offset by one from w, so n[i] is w[i+1]. A word that is not a number becomes NaN
        // instead of throwing, so keyword arguments such as a shape or load-case name sit in n as
        // NaN.
        double[] n = w.Skip(1).Select(v => double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out double x) ? x : double.NaN).ToArray();
        CsaMember m = members.Last();
        switch (w[0])
        {
          case "member":
            if (memberSeen) members.Add(m = new CsaMember());
            memberSeen = true;
            // Member type names match without regard to case, and an unknown name makes Enum.Parse
            // throw.
            m.MemberType = (MemberType)Enum.Parse(typeof(MemberType), w[1], true);
            break;
          // Because w[1] is the shape word, n[0] is NaN and the sizes start at n[1]. For example,
          // "section rectangle 300 500" gives width 300 and depth 500, while "section circle 400"
          // gives 400 for both.
          case "section": m.Shape = w[1]; m.Width = n[1]; m.Depth = n.Length > 2 ? n[2] : n[1]; break;
          case "cover": m.Cover = n[0]; break;
          case "span": m.Span = n[0]; break;
          case "concrete": m.Fc = n[0]; m.Wc = n[1]; m.Aggregate = n[2]; break;
          case "rebar": m.Fy = n[0]; m.Es = n[1]; break;
          case "bars": m.BarAreas.AddRange(n); break;
          case "ties": m.TieArea = n[0]; break;
          // Presets are expanded using the member type as it stands when this line is read, so a
          // criteria line must follow its member line.
          case "criteria": m.Criteria.AddRange(w.Skip(1).SelectMany(c => Criteria(c, m.MemberType))); break;
          case "force":
            // Lines sharing a load-case name go into one list. n[0] is the NaN from that name,
            // n[1] is the span ratio and the rest are the force values.
            if (!m.Forces.ContainsKey(w[1])) m.Forces.Add(w[1], new List<Tuple<double, double[]>>());
            m.Forces[w[1]].Add(Tuple.Create(n[1], n.Skip(2).ToArray()));
            break;
          case "save": save = w[1]; break;
          // Any keyword not listed here stops the run with the offending line in the message.
          default: throw new InvalidDataException("unknown line: " + line);
        }
      }
      foreach (CsaMember m in members)
        m.Build(calc);

      // A single member has its bars designed and then checked. With several members, the check
      // below runs on the detailed bars instead.
      if (members.Count == 1)
      {
        CsaMember m = members[0];
        m.Header();
        ICsaFrameDesign design = calc.Design(m.Criteria, m.Frame, m.ForceSets, m.Spec, null);
        m.Print(calc, design, calc.Analyze(m.Criteria, m.Frame, design, m.ForceSets, true), calc.BarDetailedDesign(m.Frame, design, m.Spec), save);
        return 0;
      }

      // Several members: designed and detailed together, then the detailed bars checked together
      IEnumerable<CsaCriterion>[] criteria = members.Select(m => m.Criteria).ToArray();
      ICsaFrame[] frames = members.Select(m => m.Frame).ToArray();
      IEnumerable<ICsaFrameForceSet>[] forceSets = members.Select(m => m.ForceSets).ToArray();
      // These arrays line up by index, so detailed[i] and analyses[i] belong to members[i].
      ICsaIndividualRebarDesign[] detailed = calc.DesignAndBarDetailAll(criteria, frames, forceSets, members.Select(m => m.Spec).ToArray(),
        0.5, null, Progress("design and detailing"));
      ICsaFrameAnalysis[] analyses = calc.AnalyzeAll(criteria, frames, detailed, forceSets, true, Progress("check"));
      for (int i = 0; i < members.Count; i++)
      {
        Console.WriteLine("member {0}:", i + 1);
        members[i].Header();
        // Each member gets its own save file in the directory of the save path. For example,
        // csa-frame-design.xml becomes csa-frame-design-1.xml, csa-frame-design-2.xml and so on.
        members[i].Print(calc, calc.FrameDesign(frames[i], detailed[i]), analyses[i], detailed[i],
          Path.Combine(Path.GetDirectoryName(Path.GetFullPath(save)), Path.GetFileNameWithoutExtension(save) + "-" + (i + 1) + Path.GetExtension(save)));
      }
      return 0;
    }

    // Prints each percentage the calculator reports; never cancels
    private static Bentley.Structural.Threading.ProgressReport Progress(string stage)
    {
      // The returned true lets the calculation go on.
      return percentage =>
      {
        Console.WriteLine("{0}: {1} %", stage, percentage);
        return true;
      };
    }

    /// <summary>One member of the input: what its lines give, then the frame, spec and loads built from them.</summary>
    private class CsaMember
    {
      /// <summary>
      /// These defaults apply to any value the file does not give, except Width and Depth, which
      /// start at 0 and need a section line.
      /// </summary>
      public MemberType MemberType = MemberType.Column;
      public string Shape = "rectangle";
      public double Width, Depth, Cover = 40, Span = 3000, Fc = 30, Wc = 2400, Aggregate = 20, Fy = 400, Es = 200000, TieArea = 100;
      public List<double> BarAreas = new List<double>();
      public List<CsaCriterion> Criteria = new List<CsaCriterion>();
      /// <summary>
      /// Keyed by load-case name. Each entry pairs a span ratio with its force values in file
      /// order: Pz, Mx, My, then optionally Vy, Vx, Tz.
      /// </summary>
      public Dictionary<string, List<Tuple<double, double[]>>> Forces = new Dictionary<string, List<Tuple<double, double[]>>>();
      public ICsaFrame Frame;
      public ICsaFrameDesignSpec Spec;
      public ICsaFrameForceSet[] ForceSets;

      /// <summary>
      /// Fills Frame, Spec and ForceSets from the parsed values. Print and the design calls read
      /// those three, so this must run first.
      /// </summary>
      public void Build(ICsaCalculator calc)
      {
        // Materials and bar sizes
        ICsaConcreteMaterial concrete = calc.CreateConcreteMaterial(Fc, Wc * 1e-9, Aggregate);
        // Wc * 1e-9 converts kg/m³ to kg/mm³ for the millimetre unit system, so 2400 becomes
        // 2.4e-6.
        ICsaRebarMaterial steel = calc.CreateRebarMaterial(Fy, Es);
        List<ICsaIndividualRebarSection> bars = BarAreas.Select(a => calc.CreateIndividualRebarSection(a, steel)).ToList();
        ICsaIndividualRebarSection tie = calc.CreateIndividualRebarSection(TieArea, steel);

        // Section, span and frame
        ICsaSpanSegmentData segment = calc.CreateSpanSegmentData(MemberType, ExposureType.Interior);
        ICsaSpanData spanData = MemberType == MemberType.Beam
          ? calc.CreateSpanData(Span, true, true, 0, 0, 0, 0, true, true)
          : calc.CreateSpanData(Span, false, false, 0, 0, 0, 0, true, true);
        IShape2D outline;
        CsaShapeType shapeType;
        if (Shape == "circle")
        {
          // A round section uses Width as its diameter. The rectangle below is centred on the
          // origin, with Width along x and Depth along y.
          outline = Create.Circle2D(0, 0, Width / 2);
          shapeType = CsaShapeType.Round;
        }
        else
        {
          outline = Create.Polygon2D(new[] { Create.Point2D(-Width / 2, -Depth / 2), Create.Point2D(Width / 2, -Depth / 2), Create.Point2D(Width / 2, Depth / 2), Create.Point2D(-Width / 2, Depth / 2) });
          shapeType = CsaShapeType.Rectangle;
        }
        ICsaConcreteSectionComponent component = calc.CreateConcreteSectionComponent(outline, concrete, true, true, true);
        // One cover value is used for all four faces.
        ICsaConcreteSection section = calc.CreateConcreteSection(new[] { component }, shapeType, Cover, Cover, Cover, Cover, segment, spanData, null);
        ICsaSpan csaSpan = calc.CreateSpan(section, segment, spanData, 2);
        Frame = calc.CreateFrame(new[] { csaSpan }, null);

        // How the bars may be laid: on the tie line (cover + tie), bars inside it
        IList<double> minSpacings = calc.CodeMinBarCenterSpacings(Aggregate, bars);
        IList<double> maxSpacings = calc.CodeMaxBarCenterSpacings(MemberType, bars);
        var options = new[] { DesignOption.IncreaseNumBars, DesignOption.IncreaseBarSize };
        // The tie diameter comes from its area as a circle. For example, 100 mm² gives about 11.3
        // mm.
        double tieDiameter = Math.Sqrt(4 * TieArea / Math.PI);
        var specs = new List<ICsaRebarDesignSpec>();
        if (Shape == "circle")
        {
          // The bar circle sits inside the cover and the tie. With a 400 mm diameter, 40 mm cover
          // and 11.3 mm tie, the radius is 200 − 40 − 11.3 ≈ 148.7 mm.
          double radius = Width / 2 - Cover - tieDiameter;
          specs.Add(calc.CreateCircularRebarDesignSpec(Create.Point2D(0, 0), radius, 0, 360, BarPosition.None, bars, minSpacings, maxSpacings, options, 0, Offset.In, 6, false, true));
        }
        else
        {
          // x and y are the half-widths of the rectangle traced by the tie line. The rows below
          // run counter-clockwise along it, so the left side of each row faces into the section.
          double x = Width / 2 - Cover - tieDiameter, y = Depth / 2 - Cover - tieDiameter;
          int top = MemberType == MemberType.Beam ? 1 : 0;
          specs.Add(calc.CreateLinearRebarDesignSpec(Create.Point2D(-x, -y), Create.Point2D(x, -y), BarPosition.Bottom, bars, minSpacings, maxSpacings, options, 0, LateralOffset.Left));
          specs.Add(calc.CreateLinearRebarDesignSpec(Create.Point2D(x, y), Create.Point2D(-x, y), BarPosition.Top, bars, minSpacings, maxSpacings, options, top, LateralOffset.Left));
          // Only a column gets side rows, which is why a beam has just bottom and top bars.
          if (MemberType == MemberType.Column)
          {
            specs.Add(calc.CreateLinearRebarDesignSpec(Create.Point2D(x, -y), Create.Point2D(x, y), BarPosition.Right, bars, minSpacings, maxSpacings, options, 0, LateralOffset.Left, 1, 1, true, true));
            specs.Add(calc.CreateLinearRebarDesignSpec(Create.Point2D(-x, y), Create.Point2D(-x, -y), BarPosition.Left, bars, minSpacings, maxSpacings, options, 0, LateralOffset.Left, 1, 1, true, true));
          }
        }
        // A circle gets a spiral and a rectangle gets closed ties, and the same tie section is
        // passed for both transverse arguments.
        ICsaCrossSectionDesignSpec sectionSpec = calc.CreateCrossSectionDesignSpec(specs, tie, tie, Shape == "circle" ? TransverseRebarType.Spiral : TransverseRebarType.Closed);
        Spec = calc.CreateFrameDesignSpec(Frame, new[] { calc.CreateSpanDesignSpec(csaSpan, sectionSpec) });

        // Loads: one span force per load case, forces at the section centroid
        IPoint2D centroid = section.SectionProperties.Centroid;
        // Each load case becomes one frame force with one span force. Its section forces act at
        // the centroid, and their span ratios follow the same order. The arguments interleave the
        // file order: P, Mx, Vy, My, Vx, Tz. Missing shears and torsion become 0 through Value.
        var frameForces = Forces.Select(f => calc.CreateFrameForce(f.Key, true, new[] { calc.CreateSpanForce(f.Key, true,
          f.Value.Select(s => calc.CreateSectionForce(f.Key, centroid, s.Item2[0] * 1e3, s.Item2[1] * 1e6, Value(s.Item2, 3) * 1e3, s.Item2[2] * 1e6, Value(s.Item2, 4) * 1e3, Value(s.Item2, 5) * 1e6)),
          f.Value.Select(s => s.Item1)) })).ToList();
        // Every load case goes into a single set named "loads", which is checked against the
        // minimum, service, strength and ductility rules.
        ForceSets = new[] { calc.CreateFrameForceSet("loads", frameForces, new[] { DesignRule.MinimumDesign, DesignRule.ServiceDesign, DesignRule.StrengthDesign, DesignRule.DuctilityDesign }) };
      }

      public void Header()
      {
        // Depth equals Width for a circle, so a 400 mm round column prints as 400 x 400.
        Console.WriteLine("CSA A23.3-10 {0}, {1} {2} x {3} mm, f'c {4} MPa, fy {5} MPa; criteria: {6}", MemberType, Shape, Width, Depth, Fc, Fy,
          string.Join(", ", Criteria.Select(c => c.ToUserString())));
      }

      // The design, its check and detailed bars, then the design saved and read back
      public void Print(ICsaCalculator calc, ICsaFrameDesign design, ICsaFrameAnalysis analysis, ICsaIndividualRebarDesign detailed, string save)
      {
        // The frame has a single span, so index 0 covers the whole member. SpanRatios and
        // SectionDesigns run in parallel.
        ICsaSpanDesign spanDesign = design.SpanDesigns[0];
        for (int i = 0; i < spanDesign.SpanRatios.Count; i++)
        {
          ICsaRebarSection rebar = spanDesign.SectionDesigns[i].Rebar;
          // Total longitudinal area at the section, summed over every row's AsRaw.
          Console.WriteLine("at span ratio {0:0.##}: As = {1:0} mm²", spanDesign.SpanRatios[i], rebar.LongitudinalBars.Sum(b => b.AsRaw));
          foreach (ICsaRebarSectionComponent bar in rebar.LongitudinalBars)
            Console.WriteLine("  {0,-6} {1} bars of {2:0.#} mm (As {3:0} mm²)", bar.BarPosition, bar.BarLocations().Count, bar.IndividualRebarSection.Diameter, bar.AsRaw);
        }
        Messages("design", design.Errors.Select(e => e.ToUserString()), design.Warnings.Select(e => e.ToUserString()));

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
              // Of all load cases, only the critical envelope result is printed for each rule and
              // result name.
              ICsaAnalysisResult critical = ruleAnalysis.GetAnalysisResult(result, Envelope.Critical);
              Console.WriteLine("  {0,-16} {1,-22} ratio {2,6:0.000}  {3}  {4}", rule, result, critical.DemandCapacityRatio, critical.Criterion.ToUserString(), critical.Equation);
            }
          }
        }
        Messages("check", analysis.Errors.Select(e => e.ToUserString()), analysis.Warnings.Select(e => e.ToUserString()));

        Console.WriteLine("detailed bars:");
        // Each group is assumed to have at least one bar geometry: Min, Max and [0] would throw on
        // an empty group. Hooks are taken from the first bar only.
        foreach (ICsaIndividualRebarGroup group in detailed.RebarGroups)
          DetailedBars(group.Position, group.BarGeometry.Count, group.IndividualRebarSection.Diameter, group.BarGeometry.Min(g => g.StartRatio), group.BarGeometry.Max(g => g.EndRatio),
            group.BarGeometry[0].StartHookType + "/" + group.BarGeometry[0].EndHookType);
        foreach (ICsaTransverseRebarZone zone in calc.TransverseBarDetailedDesign(design))
          Console.WriteLine("  ties from frame ratio {0:0.###} to {1:0.###}, max spacing {2:0} mm", zone.StartRatio, zone.EndRatio, zone.MaxSpacing);

        // The read-back count and area come from the file just written, not from design, so the
        // output shows what survives the XML round trip.
        calc.SaveData(save, design);
        calc.ReadData(save, out ICsaFrameDesign readBack);
        Console.WriteLine("saved the frame design to {0} and read it back: {1} sections, As {2:0} mm² at span ratio 0", save,
          readBack.SpanDesigns[0].SectionDesigns.Count, readBack.SpanDesigns[0].SectionDesigns[0].Rebar.LongitudinalBars.Sum(b => b.AsRaw));
      }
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
        // Clause names must match the enum exactly, since no ignoreCase is passed. An unknown word
        // throws.
        default: return new[] { (CsaCriterion)Enum.Parse(typeof(CsaCriterion), name) };
      }
    }

    /// <summary>
    /// Used for optional trailing force values. For example, a force line with only Pz, Mx and My
    /// gives 0 for indexes 3 to 5.
    /// </summary>
    internal static double Value(double[] values, int index)
    {
      return index < values.Length ? values[index] : 0;
    }

    // One group of detailed bars (hooks: start/end, where the code details them)
    internal static void DetailedBars(object position, int count, double diameter, double startRatio, double endRatio, string hooks)
    {
      // A null hooks string leaves the hook part out of the line.
      Console.WriteLine("  {0,-6} {1} bars of {2:0.#} mm from frame ratio {3:0.###} to {4:0.###}{5}", position, count, diameter, startRatio, endRatio,
        hooks == null ? "" : ", hooks " + hooks);
    }

    /// <summary>
    /// All errors for a stage print before its warnings.
    /// </summary>
    private static void Messages(string stage, IEnumerable<string> errors, IEnumerable<string> warnings)
    {
      foreach (string error in errors) Console.WriteLine("{0} error: {1}", stage, error);
      foreach (string warning in warnings) Console.WriteLine("{0} warning: {1}", stage, warning);
    }
  }
}
