/*
 * A console host for the biaxial-interaction library. It reads a keyword-per-line input file into
 * an Input object and then runs one of two pipelines over it. Run builds materials and a section
 * directly in the library, computes the nominal interaction surface, applies design-code limits
 * and prints strengths, load ratios, P-M curves and Mx-My contours. RunBuilder does the same
 * through the COM builder in N-mm units, adding optional bar optimization, the critical load and
 * stressed-section results. Both return 2 when the argument count is wrong and 0 on success.
 * Malformed input throws instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Bentley.Structural.UnitsApi1;
using BiaxialInteraction;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.DesignCode;
using BiaxialInteraction.DesignCode.ACI_318;
using BiaxialInteraction.DesignCode.AS_3600;
using BiaxialInteraction.DesignCode.BS_8110;
using BiaxialInteraction.DesignCode.CSA_A23_3;
using BiaxialInteraction.DesignCode.EN_1992;
using BiaxialInteraction.DesignCode.GB50010;
using BiaxialInteraction.Materials;
using BiaxialInteraction.Sections;
using BiaxialInteraction.Surface;

namespace Examples
{
  /// <summary>
  /// The host of the biaxial-interaction library: `biaxial <input file>` through 032 (BiaxialInteraction),
  /// `biaxial-builder <input file>` through 006's COM factory (BiaxialBuilder). Input in mm, MPa, kN, kN·m
  /// (format in the README); P is positive in compression.
  /// </summary>
  internal static class Biaxial
  {
    /// <summary>
    /// Parsing uses the invariant culture, so "0.5" means the same on every machine locale.
    /// </summary>
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    /// <summary>
    /// Holds one parsed input file. Section, Concrete, Steel and Code stay null unless their lines
    /// appear, and both pipelines index them without checks, so those four lines are required.
    /// </summary>
    private class Input
    {
      public string[] Section, Concrete, Steel, Code;
      /// <summary>
      /// Defaults apply when the file omits "bars", "strain" or "steps". An unrecognized bars word
      /// falls through to the European catalogue later on.
      /// </summary>
      public string Bars = "european";
      public double ConcreteStrain = 0.003, SteelStrain = -0.05;
      public int Steps = 36;
      /// <summary>
      /// Loads are kept in kN and kN·m exactly as typed; each pipeline scales them to its own
      /// units.
      /// </summary>
      public readonly List<(string Name, double P, double Mxx, double Myy)> Loads = new List<(string, double, double, double)>();
      public readonly List<double> PmAngles = new List<double>(), ContourLoads = new List<double>();
      public readonly List<string> Stressed = new List<string>();
      public bool Optimize;
    }

    /// <summary>
    /// Throws FormatException on text that is not a number.
    /// </summary>
    private static double D(string s) => double.Parse(s, Inv);

    private static Input Read(string path)
    {
      var input = new Input();
      foreach (string raw in File.ReadAllLines(path))
      {
        // Text after '#' is dropped, then the line is split on spaces and tabs with empty pieces
        // removed. For example, "load L1 500 20 -10  # gravity" becomes t = [load, L1, 500, 20,
        // -10], and rest = [L1, 500, 20, -10].
        string[] t = raw.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and comment-only lines yield no tokens and are skipped.
        if (t.Length == 0) continue;
        string[] rest = t.Skip(1).ToArray();
        // Single-valued keywords overwrite, so the last such line wins. Load, pm, contour and
        // stressed lines accumulate in file order. A line with too few arguments throws
        // IndexOutOfRangeException.
        switch (t[0])
        {
          case "section": input.Section = rest; break;
          case "bars": input.Bars = rest[0]; break;
          case "concrete": input.Concrete = rest; break;
          case "steel": input.Steel = rest; break;
          case "code": input.Code = rest; break;
          case "strain": input.ConcreteStrain = D(rest[0]); input.SteelStrain = D(rest[1]); break;
          case "steps": input.Steps = int.Parse(rest[0], Inv); break;
          case "load": input.Loads.Add((rest[0], D(rest[1]), D(rest[2]), D(rest[3]))); break;
          case "pm": input.PmAngles.Add(D(rest[0])); break;
          case "contour": input.ContourLoads.Add(D(rest[0])); break;
          // Any tokens after "optimize" are ignored.
          case "optimize": input.Optimize = true; break;
          case "stressed": input.Stressed.Add(rest[0]); break;
          // An unknown keyword aborts the whole read, with the offending line quoted in the
          // exception.
          default: throw new FormatException("unknown input line: " + raw);
        }
      }
      return input;
    }

    /// <summary>
    /// Returns 2, which callers pass on as the process exit code.
    /// </summary>
    private static int Usage(string job)
    {
      Console.Error.WriteLine("usage: Examples " + job + " <input file>   (format in README.md)");
      return 2;
    }

    // ---------------------------------------------------------------- 032 BiaxialInteraction
    public static int Run(string[] args)
    {
      if (args.Length != 1) return Usage("biaxial");
      Input input = Read(args[0]);
      // The units are set first, because the scale factors below are taken from BiaxialUnits.Base.
      // Every dimensioned input is multiplied by one of them, and every printed value is divided
      // by one.
      BiaxialUnits.SetUnits(new UnitSystemSpec
      {
        Angle = AngleUnit.Degree, Force = ForceUnit.Newton, Length = LengthUnit.Meter, Mass = MassUnit.Kilogram,
        TemperatureAbsolute = TemperatureAbsoluteUnit.Celcius, TemperatureChange = TemperatureChangeUnit.Celcius, Time = TimeUnit.Second
      });
      double mm = BiaxialUnits.Base.Length.Millimeter, MPa = BiaxialUnits.Base.Stress.MPa;
      double kN = BiaxialUnits.Base.Force.KiloNewton, kNm = BiaxialUnits.Base.Moment.KiloNewtonMeter;

      // Only "us" and "australian" pick their own catalogues. Any other word gives the European
      // bars.
      Bar[] catalogue = input.Bars == "us" ? ToolsDesignCode.CreateBarsUS()
        : input.Bars == "australian" ? ToolsDesignCode.CreateBarsAustralian() : ToolsDesignCode.CreateBarsEuropean();
      string[] c = input.Concrete, s = input.Steel, g = input.Section;
      IMaterial concrete;
      // Only the arguments multiplied by MPa are stresses; the rest pass unscaled. en-parabola,
      // en-bilinear and gb-rectangular start reading at c[2], so c[1] must still be present as a
      // placeholder to keep the positions aligned.
      switch (c[0])
      {
        case "aci-rectangular": concrete = new ConcreteMaterialRectangularACI_318(D(c[1]), D(c[2]) * MPa); break;
        case "aci-parabola": concrete = new ConcreteMaterialParabolaACI_318(D(c[1]), D(c[2]), D(c[3]) * MPa, D(c[4])); break;
        case "en-rectangular": concrete = new ConcreteMaterialRectangularEN_1992(D(c[1]), D(c[2]) * MPa, D(c[3]), D(c[4])); break;
        case "as-rectangular": concrete = new ConcreteMaterialRectangularAS_3600_01(D(c[1]), D(c[2]) * MPa); break;
        case "en-parabola": concrete = new ConcreteMaterialParabolaEN_1992(D(c[2]) * MPa, D(c[3]), D(c[4])); break;
        case "en-bilinear": concrete = new ConcreteMaterialBilinearEN_1992(D(c[2]) * MPa, D(c[3]), D(c[4])); break;
        case "bs-parabola": concrete = new ConcreteMaterialParabolaBS_8110(D(c[1]), D(c[2]) * MPa, D(c[3])); break;
        case "bs-rectangular": concrete = new ConcreteMaterialRectangularBS_8110(D(c[1]), D(c[2]) * MPa, D(c[3])); break;
        case "gb-rectangular": concrete = new ConcreteMaterialRectangularGB_50010(D(c[2]) * MPa); break;
        default: throw new FormatException("concrete law: " + c[0]);
      }
      IMaterial steel;
      switch (s[0])
      {
        // The first two arguments are stresses in MPa. The BS variants take a third, unscaled
        // value.
        case "elastic": steel = new SteelMaterialElastic(D(s[1]) * MPa, D(s[2]) * MPa); break;
        case "plastic": steel = new SteelMaterialElastoPlastic(D(s[1]) * MPa, D(s[2]) * MPa); break;
        case "bs-elastic": steel = new SteelMaterialElasticBS_8110(D(s[1]) * MPa, D(s[2]) * MPa, D(s[3])); break;
        case "bs-plastic": steel = new SteelMaterialElastoPlasticBS_8110(D(s[1]) * MPa, D(s[2]) * MPa, D(s[3])); break;
        default: throw new FormatException("steel law: " + s[0]);
      }
      var builder = new SectionBuilder();
      // A circular section reads diameter, a second length, a bar description and a count. A
      // rectangular one reads three lengths, a bar and two counts. First throws
      // InvalidOperationException when no bar matches the description.
      Section section = g[0] == "circular"
        ? builder.CreateCircular(D(g[1]) * mm, D(g[2]) * mm, catalogue.First(b => b.Description == g[3]), int.Parse(g[4]), concrete, steel)
        : builder.CreateRectangular(D(g[1]) * mm, D(g[2]) * mm, D(g[3]) * mm, catalogue.First(b => b.Description == g[4]), int.Parse(g[5]), int.Parse(g[6]), concrete, steel);

      // The surface is computed for angles from 0 to 360 at the step count read from the file,
      // with the two limiting strains passed as given.
      InteractionSurface surface = new SectionsCalculator().CalculateInteractionSurface(
        new[] { section }, input.ConcreteStrain, input.SteelStrain, 0, 360, input.Steps);
      Console.WriteLine($"nominal: P0 = {surface.CompressiveStrength / kN:F1} kN, T0 = {surface.TensileStrength / kN:F1} kN");
      string[] code = input.Code;
      // The second code token is parsed case-insensitively as a TransverseReinforcement name. It
      // falls back to Tie when it is absent or unrecognized.
      TransverseReinforcement tr = code.Length > 1 && Enum.TryParse(code[1], true, out TransverseReinforcement t) ? t : TransverseReinforcement.Tie;
      // The ACI codes apply the reduction factor before the compression limit. EN and AS apply
      // only the limit. CSA applies the limit, then a reduction only when a third token supplies
      // one. bs-8110 and gb-50010 are accepted only by RunBuilder.
      switch (code[0])
      {
        case "aci-318-99": { var dc = new DesignCodeACI_318_99(tr); surface = dc.EnforceCompressionLimit(dc.EnforceReductionFactor(surface)); break; }
        case "aci-318-05": { var dc = new DesignCodeACI_318_05(tr); surface = dc.EnforceCompressionLimit(dc.EnforceReductionFactor(surface)); break; }
        case "en-1992": surface = new DesignCodeEN_1992_04().EnforceCompressionLimit(surface); break;
        case "as-3600": surface = new DesignCodeAS_3600_01().EnforceCompressionLimit(surface); break;
        case "csa-a23.3-10":
          {
            var dc = new DesignCodeCSA_A23_3_10(tr);
            surface = dc.EnforceCompressionLimit(surface);
            if (code.Length > 2) surface = dc.EnforceReductionFactor(surface, D(code[2]));
            break;
          }
        default: throw new FormatException("design code: " + code[0]);
      }
      Console.WriteLine($"design ({string.Join(" ", code)}): Pmax = {surface.CompressiveStrength / kN:F1} kN, Tmax = {surface.TensileStrength / kN:F1} kN");
      // Only the first balanced point is reported.
      ForceLimit balanced = surface.BalancedForces()[0];
      Console.WriteLine($"balanced point (theta 0): P = {balanced.P / kN:F1} kN, Mxx = {balanced.Mxx / kNm:F1} kN·m, Myy = {balanced.Myy / kNm:F1} kN·m");

      ForceData[] forces = input.Loads.Select(l => new ForceData(l.Name, l.P * kN, l.Mxx * kNm, l.Myy * kNm)).ToArray();
      // The ratio is rounded to three places before the comparison, so 1.0004 prints as "1.000 ok"
      // rather than FAILS.
      foreach (ForceResult r in surface.Calculate(forces))
        Console.WriteLine($"load {r.ForceData.Description}: P = {r.ForceData.P / kN:F1} kN, Mxx = {r.ForceData.Mxx / kNm:F1}, Myy = {r.ForceData.Myy / kNm:F1} kN·m -> ratio {r.Ratio:F3}{(Math.Round(r.Ratio, 3) <= 1 ? " ok" : " FAILS")}");
      // Each point is printed as (M, P) in kN·m and kN, with no decimals.
      foreach (double alpha in input.PmAngles)
        Console.WriteLine($"P-M curve at alpha {alpha}: " + string.Join("; ", surface.PMPoints(alpha).Select(p => $"({p.Mu / kNm:F0}, {p.P / kN:F0})")));
      // The contour load is typed in kN and scaled before the lookup.
      foreach (double p in input.ContourLoads)
        Console.WriteLine($"Mx-My contour at P {p} kN: " + string.Join("; ", surface.MxxMyyPoints(p * kN).Select(f => $"({f.Mxx / kNm:F0}, {f.Myy / kNm:F0})")));
      return 0;
    }

    // ---------------------------------------------------------------- 006 BiaxialBuilder (COM host)
    public static int RunBuilder(string[] args)
    {
      if (args.Length != 1) return Usage("biaxial-builder");
      Input input = Read(args[0]);
      // The builder works in N and mm, so lengths in mm and stresses in MPa (N/mm²) pass unscaled.
      // Only forces and moments need the constants below. For example, 20 kN·m × 1e6 gives 2e7
      // N·mm.
      IBiaxialBuilder host = new CBiaxialBuilder();
      host.Units = WrapperUnitConversions.EUnits.N_mm;
      const double kN = 1e3, kNm = 1e6;

      // Here "australian" has no catalogue of its own and gets the European bars.
      var catalogue = input.Bars == "us" ? host.CreateBarsUSImperial() : host.CreateBarsEuropean();
      // The COM collection is copied into a list so that First can search it by name.
      var bars = Enumerable.Range(0, catalogue.Count).Select(i => catalogue[i]).ToList();
      string[] c = input.Concrete, s = input.Steel, g = input.Section, code = input.Code;
      // Unlike Run, this match is exact and lowercase: "Spiral" falls back to Tie. The setting
      // goes to the steel materials rather than to the design code.
      var tr = code.Length > 1 && code[1] == "spiral" ? BiaxialInteraction.Materials.ETransverseReinforcement.Spiral
        : code.Length > 1 && code[1] == "none" ? BiaxialInteraction.Materials.ETransverseReinforcement.None
        : BiaxialInteraction.Materials.ETransverseReinforcement.Tie;
      BiaxialInteraction.Materials.IConcreteMaterial concrete;
      // Every law reads its arguments from c[1] onward and passes them raw. The builder receives
      // the numbers in its own N-mm units.
      switch (c[0])
      {
        case "aci-rectangular": concrete = host.CreateConcreteMaterialACIRectangular(D(c[1]), D(c[2])); break;
        case "aci-parabola": concrete = host.CreateConcreteMaterialACIParabola(D(c[1]), D(c[2]), D(c[3]), D(c[4])); break;
        case "en-rectangular": concrete = host.CreateConcreteMaterialENRectangular(D(c[1]), D(c[2]), D(c[3]), D(c[4])); break;
        case "as-rectangular": concrete = host.CreateConcreteMaterialASRectangular(D(c[1]), D(c[2])); break;
        case "en-parabola": concrete = host.CreateConcreteMaterialENParabola(D(c[1]), D(c[2]), D(c[3]), D(c[4])); break;
        case "en-bilinear": concrete = host.CreateConcreteMaterialENBilinear(D(c[1]), D(c[2]), D(c[3]), D(c[4])); break;
        case "bs-parabola": concrete = host.CreateConcreteMaterialBSParabola(D(c[1]), D(c[2]), D(c[3])); break;
        case "bs-rectangular": concrete = host.CreateConcreteMaterialBSRectangular(D(c[1]), D(c[2]), D(c[3])); break;
        case "gb-rectangular": concrete = host.CreateConcreteMaterialGBRectanglular(D(c[1]), D(c[2])); break;
        default: throw new FormatException("concrete law: " + c[0]);
      }
      BiaxialInteraction.Materials.ISteelMaterial steel;
      switch (s[0])
      {
        // The PSF and GB variants exist only in this pipeline. Each steel law receives the
        // transverse reinforcement setting.
        case "elastic": steel = host.CreateSteelMaterialElastic(D(s[1]), D(s[2]), tr); break;
        case "plastic": steel = host.CreateSteelMaterialPlastic(D(s[1]), D(s[2]), tr); break;
        case "bs-elastic": steel = host.CreateSteelMaterialBSElastic(D(s[1]), D(s[2]), tr, D(s[3])); break;
        case "bs-plastic": steel = host.CreateSteelMaterialBSPlastic(D(s[1]), D(s[2]), tr, D(s[3])); break;
        case "elastic-psf": steel = host.CreateSteelMaterialElasticPSF(D(s[1]), D(s[2]), tr, D(s[3])); break;
        case "plastic-psf": steel = host.CreateSteelMaterialPlasticPSF(D(s[1]), D(s[2]), tr, D(s[3])); break;
        case "gb-elastic": steel = host.CreateSteelMaterialGBElastic(D(s[1]), D(s[2]), tr); break;
        case "gb-plastic": steel = host.CreateSteelMaterialGBPlastic(D(s[1]), D(s[2]), tr); break;
        default: throw new FormatException("steel law: " + s[0]);
      }
      BiaxialInteraction.DesignCode.IDesignCode designCode;
      switch (code[0])
      {
        case "aci-318-99": designCode = host.CreateDesignCodeACI_318_99(); break;
        case "aci-318-05": designCode = host.CreateDesignCodeACI_318_05(); break;
        case "en-1992": designCode = host.CreateDesignCodeEN_1992_04(); break;
        case "as-3600": designCode = host.CreateDesignCodeAS_3600_01(); break;
        case "bs-8110": designCode = host.CreateDesignCodeBS_8110(); break;
        case "gb-50010": designCode = host.CreateDesignCodeGB_50010_02(); break;
        default: throw new FormatException("design code: " + code[0]);
      }
      // Bars are matched on Name here, against the description match used in Run.
      var section = g[0] == "circular"
        ? host.Sections.CreateCircular(D(g[1]), D(g[2]), bars.First(b => b.Name == g[3]), int.Parse(g[4]))
        : host.Sections.CreateRectangular(D(g[1]), D(g[2]), D(g[3]), bars.First(b => b.Name == g[4]), int.Parse(g[5]), int.Parse(g[6]));
      var forces = host.CreateForces();
      // Forces are numbered from 1 in load order, and their loads are scaled to N and N·mm.
      for (int i = 0; i < input.Loads.Count; i++)
        forces.Add(i + 1, input.Loads[i].Name, input.Loads[i].P * kN, input.Loads[i].Mxx * kNm, input.Loads[i].Myy * kNm);

      var calculator = host.CreatePMMCalculator();
      // Optimize runs before the surface is calculated, so everything after uses the section as
      // the optimizer left it. The message reports only the first rebar's bar.
      if (input.Optimize)
      {
        bool found = calculator.Optimize(catalogue, section, concrete, steel, designCode, forces, input.Steps);
        Console.WriteLine($"optimizer ({(found ? "done" : "not converged")}): every bar set to {section.Rebars[0].Bar.Name}");
      }
      var nominal = calculator.CalculateInteractionSurface(section, steel, concrete, input.Steps);
      Console.WriteLine($"nominal: P0 = {nominal.CompressiveStrength / kN:F1} kN, T0 = {nominal.TensileStrength / kN:F1} kN");
      // Every code takes the same order here: the reduction factor first, then the compression
      // limit.
      var surface = designCode.EnforceCompressionLimit(designCode.EnforceReductionFactor(nominal));
      var n = designCode.Nomenclature;
      Console.WriteLine($"design ({string.Join(" ", code)}; {n.Axial}, {n.Mxx}, {n.Myy}): Pmax = {surface.CompressiveStrength / kN:F1} kN, Tmax = {surface.TensileStrength / kN:F1} kN");
      var balanced = surface.BalancedPoints[0];
      Console.WriteLine($"balanced point (theta 0): P = {balanced.P / kN:F1} kN, Mxx = {balanced.Mxx / kNm:F1} kN·m, Myy = {balanced.Myy / kNm:F1} kN·m");

      var results = surface.Calculate(forces);
      for (int i = 0; i < results.Count; i++)
      {
        var r = results[i];
        Console.WriteLine($"load {r.ForceData.Description}: P = {r.ForceData.P / kN:F1} kN, Mxx = {r.ForceData.Mxx / kNm:F1}, Myy = {r.ForceData.Myy / kNm:F1} kN·m -> ratio {r.Ratio:F3}{(Math.Round(r.Ratio, 3) <= 1 ? " ok" : " FAILS")}");
      }
      // CriticalRatio is read only when there is at least one load.
      if (results.Count > 0)
        Console.WriteLine($"critical load: {results.CriticalRatio.ForceData.Description}");
      foreach (double alpha in input.PmAngles)
      {
        var pm = surface.PMPoints(alpha);
        Console.WriteLine($"P-M curve at alpha {alpha}: " + string.Join("; ", Enumerable.Range(0, pm.Count).Select(i => $"({pm[i].Mu / kNm:F0}, {pm[i].P / kN:F0})")));
      }
      foreach (double p in input.ContourLoads)
      {
        var mm = surface.MxxMyyPoints(p * kN);
        Console.WriteLine($"Mx-My contour at P {p} kN: " + string.Join("; ", Enumerable.Range(0, mm.Count).Select(i => $"({mm[i].Mxx / kNm:F0}, {mm[i].Myy / kNm:F0})")));
      }
      foreach (string name in input.Stressed)
      {
        // Stressed names are matched to load names, and the first match wins when names repeat.
        int i = input.Loads.FindIndex(l => l.Name == name);
        var stressed = calculator.CalculateStressedSection(section, steel, concrete, forces[i]);
        // A null result means no equilibrium was found. The axis angle is folded into [0, 360):
        // -30 gives (-30 + 360) % 360 = 330, and 725 gives (5 + 360) % 360 = 5.
        Console.WriteLine(stressed == null ? $"stressed section {name}: no equilibrium found"
          : $"stressed section {name}: concrete strain {stressed.Epsilon:F5}, neutral axis depth {stressed.NeutralAxisDepth:F1} mm at {(stressed.NeutralAxisAngle % 360 + 360) % 360:F1} deg");
      }
      return 0;
    }
  }
}
