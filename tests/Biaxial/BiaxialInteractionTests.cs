/*
 * Exercises the biaxial interaction classes directly in N and m, as the hosts set them. Fixed
 * conversion factors scale every mm, MPa, kN and kN·m input into base units. Helpers build a 400 x
 * 400 mm tied section with ACI concrete and elasto-plastic steel, compute its nominal surface
 * between a concrete and a steel limit strain, and rate (kN, kN·m) loads against a surface. Tests
 * compare design-code reduction factors and compression limits, P-M curves and Mx-My contours,
 * strain-step sequences and material stress blocks with hand-worked values. A final test checks
 * the section file round trip through reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Bentley.Structural.UnitsApi1;
using BiaxialInteraction;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.DesignCode;
using BiaxialInteraction.DesignCode.ACI_318;
using BiaxialInteraction.DesignCode.CSA_A23_3;
using BiaxialInteraction.DesignCode.EN_1992;
using BiaxialInteraction.DesignCode.GB50010;
using BiaxialInteraction.Materials;
using BiaxialInteraction.Sections;
using BiaxialInteraction.Stresses;
using BiaxialInteraction.Surface;
using MathExtensions.XYZ;
using Xunit;

namespace Tests.Biaxial
{
  /// <summary>
  /// 032 as the biaxial example and the concrete parts use it; units N and m, as the hosts set them.
  /// </summary>
  [Collection("Biaxial")]
  public class BiaxialInteractionTests
  {
    /// <summary>
    /// Each factor turns a value in its named unit into base units: 400 * mm is 0.4 m and 28 * MPa
    /// is 28e6 Pa.
    /// </summary>
    private static readonly double mm, MPa, kN, kNm;

    private static void SetUnits() => BiaxialUnits.SetUnits(new UnitSystemSpec
    {
      Angle = AngleUnit.Degree, Force = ForceUnit.Newton, Length = LengthUnit.Meter, Mass = MassUnit.Kilogram,
      TemperatureAbsolute = TemperatureAbsoluteUnit.Celcius, TemperatureChange = TemperatureChangeUnit.Celcius, Time = TimeUnit.Second
    });

    static BiaxialInteractionTests()
    {
      SetUnits();
      // The factors are read after SetUnits, so they belong to the N and m system; read under
      // another system they would scale differently.
      mm = BiaxialUnits.Base.Length.Millimeter; MPa = BiaxialUnits.Base.Stress.MPa;
      kN = BiaxialUnits.Base.Force.KiloNewton; kNm = BiaxialUnits.Base.Moment.KiloNewtonMeter;
    }

    // The unit system is process-wide; other parts' tests may set their own.
    public BiaxialInteractionTests() => SetUnits();

    /// <summary>
    /// Matches on Description; First throws InvalidOperationException when no bar has that name.
    /// </summary>
    private static Bar Bar(string name) => ToolsDesignCode.CreateBarsEuropean().First(b => b.Description == name);

    // 400 x 400 mm, 4 bars of 25 mm (As = 1964 mm2), f'c 28 MPa, fy 420 MPa.
    private static Section Rectangular() => new SectionBuilder().CreateRectangular(400 * mm, 400 * mm, 40 * mm, Bar("25"), 2, 2,
      new ConcreteMaterialRectangularACI_318(0.003, 28 * MPa), new SteelMaterialElastoPlastic(200000 * MPa, 420 * MPa));

    /// <summary>
    /// The section is passed in a one-element array; callers give the concrete limit strain as
    /// positive (compression) and the steel limit as negative (tension).
    /// </summary>
    private static InteractionSurface Nominal(Section section, double concreteStrain, double steelStrain) =>
      new SectionsCalculator().CalculateInteractionSurface(new[] { section }, concreteStrain, steelStrain, 0, 360, 36);

    /// <summary>
    /// Hand values in mm² and MPa multiply to N, the base force unit here, so no factor is needed:
    /// 3761256.8 + 824880 = 4586136.8 N.
    /// </summary>
    private const double P0Rect = 23.8 * (160000 - 1964) + 420 * 1964;   // N: 0.85 f'c (Ag - As) + fy As
    private const double T0Rect = -420 * 1964;

    /// <summary>
    /// Loads are named L0, L1, … and scaled from kN and kN·m; the result holds only each load's
    /// ratio, in input order.
    /// </summary>
    private static double[] Ratios(InteractionSurface s, params (double P, double Mxx, double Myy)[] loads) =>
      s.Calculate(loads.Select((l, i) => new ForceData("L" + i, l.P * kN, l.Mxx * kNm, l.Myy * kNm)).ToArray()).Select(r => r.Ratio).ToArray();

    [Fact]
    public void RectangularSectionUnderAci318_05RatesLoadsAgainstHandCheckedLimits()
    {
      InteractionSurface nominal = Nominal(Rectangular(), 0.003, -0.01);
      Assert.Equal(P0Rect, nominal.CompressiveStrength, 3);
      Assert.Equal(T0Rect, nominal.TensileStrength, 3);
      var code = new DesignCodeACI_318_05(TransverseReinforcement.Tie);
      InteractionSurface design = code.EnforceCompressionLimit(code.EnforceReductionFactor(nominal));
      Assert.Equal(0.80 * 0.65 * P0Rect, design.CompressiveStrength, 3);
      // Tension-controlled points take 0.90, so the design tension is -742392 N.
      Assert.Equal(0.90 * T0Rect, design.TensileStrength, 3);

      // The first two loads are the design squash and tension loads, converted back to kN, so each
      // lies on the surface. The last assertion checks that CalculateRatios matches Calculate load
      // by load.
      ForceData[] loads = new[] { (0.52 * P0Rect / 1000, 0.0, 0.0), (0.9 * T0Rect / 1000, 0.0, 0.0), (800.0, 150.0, 0.0), (800.0, 110.0, 110.0), (1500.0, 250.0, 200.0) }
        .Select(l => new ForceData("", l.Item1 * kN, l.Item2 * kNm, l.Item3 * kNm)).ToArray();
      double[] ratios = design.Calculate(loads).Select(r => r.Ratio).ToArray();
      Assert.Equal(1.0, ratios[0], 6);
      Assert.Equal(1.0, ratios[1], 6);
      Assert.InRange(ratios[2], 0.5, 0.9);
      Assert.InRange(ratios[3], 0.8, 1.0);
      Assert.True(ratios[4] > 1.5);
      Assert.Equal(ratios, design.CalculateRatios(loads));
    }

    [Fact]
    public void CircularSectionUnderEn1992RatesLoadsAgainstTheEccentricityCap()
    {
      Section section = new SectionBuilder().CreateCircular(500 * mm, 40 * mm, Bar("20"), 8,
        new ConcreteMaterialRectangularEN_1992(0.0035, 30 * MPa, 0.85, 1.5), new SteelMaterialElastoPlastic(200000 * MPa, 434.8 * MPa));
      InteractionSurface nominal = Nominal(section, 0.0035, -0.01);
      // A 36-gon of radius 250 mm has area n/2 r² sin(360°/n) = 18 x 62500 x sin 10° ≈ 195357 mm²;
      // As = 8 x 314 = 2512 mm².
      double ac = 18 * 250.0 * 250.0 * Math.Sin(10 * Math.PI / 180), As = 8 * 314;   // 36-sided outline, mm2
      // 17 MPa is 0.85 x 30 / 1.5: (17 x 192845 + 434.8 x 2512) / 1000 ≈ 4370.6 kN.
      Assert.Equal((17 * (ac - As) + 434.8 * As) / 1000, nominal.CompressiveStrength / kN, 3);
      Assert.Equal(-434.8 * As / 1000, nominal.TensileStrength / kN, 3);

      // Only the compression limit is applied; the partial factor 1.5 already sits inside the
      // concrete law.
      InteractionSurface design = new DesignCodeEN_1992_04().EnforceCompressionLimit(nominal);
      double cap = design.CompressiveStrength;
      Assert.InRange(cap, 0.5 * nominal.CompressiveStrength, 0.95 * nominal.CompressiveStrength);
      // The cap is the axial load at an eccentricity of h/20 = 25 mm on the nominal surface.
      Assert.Equal(1.0, nominal.CalculateRatios(new[] { new ForceData("e", cap, cap * 25 * mm, 0) })[0], 1);

      double[] ratios = Ratios(design, (cap / kN, 0, 0), (1500, 80, 60), (500, 150, 0), (2500, 250, 250));
      Assert.Equal(1.0, ratios[0], 2);
      Assert.InRange(ratios[1], 0.1, 0.6);
      Assert.InRange(ratios[2], 0.5, 1.0);
      Assert.True(ratios[3] > 1);
    }

    [Fact]
    public void PmCurveAndMxMyContourLieOnTheSurface()
    {
      var code = new DesignCodeACI_318_05(TransverseReinforcement.Tie);
      InteractionSurface design = code.EnforceCompressionLimit(code.EnforceReductionFactor(Nominal(Rectangular(), 0.003, -0.01)));
      // Both extremes of the P-M curve are the surface's end loads, so its lowest P is the design
      // tension and its highest P is the design compression.
      ForceLimit[] pm = design.PMPoints(0);
      Assert.Equal(design.TensileStrength, pm.Min(p => p.P), 3);
      Assert.Equal(design.CompressiveStrength, pm.Max(p => p.P), 3);

      // Every point of the Mx-My contour is expected to lie at exactly 800 kN.
      ForceLimit[] contour = design.MxxMyyPoints(800 * kN);
      Assert.All(contour, f => Assert.Equal(800 * kN, f.P, 3));
      // Square and symmetric: the same capacity about both axes, on both sides.
      double mx = contour.Max(f => f.Mxx), my = contour.Max(f => f.Myy);
      Assert.Equal(mx, my, 3);
      Assert.Equal(mx, -contour.Min(f => f.Mxx), 3);
      // The largest Mxx at 800 kN with no Myy is a point of the contour, so rating it against the
      // design surface gives 1.
      Assert.Equal(1.0, design.CalculateRatios(new[] { new ForceData("x", 800 * kN, mx, 0) })[0], 2);
    }

    [Fact]
    public void CrackedSectionSolverEndsInTheMesherLicenceRefusal()
    {
      // The mesher accepts no licence key, so it returns no mesh and the solver cannot be built.
      Assert.Throws<ArgumentNullException>(() => new ElasticSectionSolver(50 * mm, xyz.ZERO, new[] { Rectangular() }));
    }

    [Fact]
    public void StrainStepsRunFromUniformTensionThroughBalancedToUniformCompression()
    {
      // The first argument is the full depth and the second is the depth of the bottom strain
      // point: Strain(-0.35) reads -0.01 and Strain(-0.4) closes the compressive end. Strain(0) is
      // the top fibre.
      IStrainDistributionSteps steps = new DesignCodeCSA_A23_3_10(TransverseReinforcement.Tie).StressDistributionSteps;
      IStrainDistribution[] s = steps.CalculateStepsCompressionAndTension(0.4, 0.35);
      Assert.Equal(31, s.Length);
      Assert.Equal(-0.01, s[0].Strain(0), 12);
      Assert.Equal(-0.01, s[0].Strain(-0.35), 12);
      IStrainDistribution balanced = s[steps.BalancedStrainIndex];
      Assert.Equal(0.0035, balanced.Strain(0), 12);
      Assert.Equal(-0.01, balanced.Strain(-0.35), 12);
      // Balanced means 0.0035 at the top and -0.01 at 0.35 m, so the neutral axis lies at 0.35 x
      // 0.0035 / 0.0135 ≈ 0.0907 m.
      Assert.Equal(0.35 * 0.0035 / 0.0135, balanced.NeutralAxisDepth, 12);
      Assert.Equal(0.0035, s[30].Strain(0), 12);
      Assert.Equal(0.0035, s[30].Strain(-0.4), 12);
      // Past the balanced step, the neutral axis deepens at every step up to index 20.
      for (int i = steps.BalancedStrainIndex + 1; i < 21; i++)
        Assert.True(s[i].NeutralAxisDepth > s[i - 1].NeutralAxisDepth);

      IStrainDistribution[] c = steps.CalculateStepsCompressionOnly(0.4);
      Assert.Equal(30, c.Length);
      // The compression-only sequence has one step fewer, and its step 20 puts the neutral axis at
      // the full 0.4 m depth.
      Assert.Equal(0.4, c[20].NeutralAxisDepth, 12);
    }

    [Fact]
    public void MaterialLawsFollowTheirStressBlocks()
    {
      // ACI: beta1 = 0.85 up to 4 ksi, 0.05 less per ksi above, never below 0.65.
      double ksi = BiaxialUnits.Base.Stress.Ksi;
      var aci4 = new ConcreteMaterialRectangularACI_318(0.003, 4 * ksi);
      Assert.Equal(0, aci4.GetStress(0.15 * 0.003 - 1e-9));
      Assert.Equal(0.85 * 4 * ksi, aci4.GetStress(0.15 * 0.003 + 1e-9), 6);
      var aci6 = new ConcreteMaterialRectangularACI_318(0.003, 6 * ksi);
      Assert.Equal(0, aci6.GetStress(0.25 * 0.003 - 1e-9));
      Assert.Equal(0.85 * 6 * ksi, aci6.GetStress(0.25 * 0.003 + 1e-9), 6);
      Assert.Equal(0, new ConcreteMaterialRectangularACI_318(0.003, 10 * ksi).GetStress(0.35 * 0.003 - 1e-9));

      // EN: lambda 0.75 and eta 0.9 at fck 70 MPa.
      var en70 = new ConcreteMaterialRectangularEN_1992(0.0026, 70 * MPa, 0.85, 1.5);
      Assert.Equal(0, en70.GetStress(0.25 * 0.0026 - 1e-9));
      // 0.9 x 0.85 x 70 / 1.5 ≈ 35.7 MPa, starting at (1 - 0.75) of the 0.0026 limit strain.
      Assert.Equal(0.9 * 0.85 * 70 / 1.5 * MPa, en70.GetStress(0.25 * 0.0026 + 1e-9), 3);
      // The curved laws carry no tension (a bar's displaced concrete in tension takes nothing off T0).
      Assert.Equal(0, new ConcreteMaterialParabolaEN_1992(30 * MPa, 0.85, 1.5).GetStress(-0.001));
      Assert.Equal(0, new ConcreteMaterialBilinearEN_1992(30 * MPa, 0.85, 1.5).GetStress(-0.001));
      // GB 50010 at fcu 60 MPa: e0 = 0.00205, fc = 27.5 MPa, n = 2 - 10 / 60 = 1.833 (not truncated to 1).
      Assert.Equal(27.5 * (1 - Math.Pow(0.5, 2 - 10.0 / 60)) * MPa, new ConcreteMaterialRectangularGB_50010(60 * MPa).GetStress(0.001025), 3);

      // AS 3600: gamma = 0.85 - 0.007 (f'c - 28 MPa), 0.801 at 35 MPa.
      var as35 = new ConcreteMaterialRectangularAS_3600_01(0.003, 35 * MPa);
      Assert.Equal(0, as35.GetStress(0.199 * 0.003 - 1e-9));
      Assert.Equal(0.85 * 35 * MPa, as35.GetStress(0.199 * 0.003 + 1e-9), 3);

      var plastic = new SteelMaterialElastoPlastic(200000 * MPa, 500 * MPa);
      // 200000 x 0.002 = 400 MPa is still below 500. At 0.01 the elasto-plastic law caps the
      // stress at ±500, while the elastic law carries on to 2000 MPa.
      Assert.Equal(400 * MPa, plastic.GetStress(0.002), 3);
      Assert.Equal(500 * MPa, plastic.GetStress(0.01), 3);
      Assert.Equal(-500 * MPa, plastic.GetStress(-0.01), 3);
      Assert.Equal(2000 * MPa, new SteelMaterialElastic(200000 * MPa, 500 * MPa).GetStress(0.01), 3);
    }

    [Fact]
    public void CompressionLimitDependsOnTransverseReinforcement()
    {
      InteractionSurface nominal = Nominal(Rectangular(), 0.003, -0.01);
      // Spiral columns take 0.85 x P0, about 3898216 N; ties take 0.80 x P0, about 3668909 N.
      Assert.Equal(0.85 * P0Rect, new DesignCodeACI_318_99(TransverseReinforcement.Spiral).EnforceCompressionLimit(nominal).CompressiveStrength, 3);
      Assert.Equal(0.80 * P0Rect, new DesignCodeACI_318_99(TransverseReinforcement.Tie).EnforceCompressionLimit(nominal).CompressiveStrength, 3);
      Assert.Equal(0.85 * P0Rect, new DesignCodeCSA_A23_3_10(TransverseReinforcement.Spiral).EnforceCompressionLimit(nominal).CompressiveStrength, 3);
      // Hoops confine like ties.
      Assert.Equal(0.80 * P0Rect, new DesignCodeCSA_A23_3_10(TransverseReinforcement.Hoop).EnforceCompressionLimit(nominal).CompressiveStrength, 3);
      Assert.Equal(0.80 * P0Rect, new DesignCodeCSA_A23_3_10(TransverseReinforcement.Ties).EnforceCompressionLimit(nominal).CompressiveStrength, 3);
    }

    [Fact]
    public void ReductionFactorsFollowStrainOrAxialLoad()
    {
      InteractionSurface nominal = Nominal(Rectangular(), 0.003, -0.01);
      // Within each row, index 0 is uniform tension and the last index is uniform compression.
      int last = nominal.StrainLength - 1;
      // ACI 318-05: 0.90 when tension controls, 0.65 (tied) or 0.70 (spiral) when compression controls.
      InteractionSurface tied05 = new DesignCodeACI_318_05(TransverseReinforcement.Tie).EnforceReductionFactor(nominal);
      Assert.Equal(0.90, tied05.Surface[0, 0].ReductionFactor, 9);
      Assert.Equal(0.65, tied05.Surface[0, last].ReductionFactor, 9);
      Assert.Equal(0.65 * nominal.Surface[0, last].P, tied05.Surface[0, last].P, 3);
      Assert.Equal(0.70, new DesignCodeACI_318_05(TransverseReinforcement.Spiral).EnforceReductionFactor(nominal).Surface[0, last].ReductionFactor, 9);

      // ACI 318-99 (tied): 0.90 - 0.20 P / Pinc between 0.70 and 0.90; Pinc is the concrete part of the
      // uniform-compression load, 0.85 f'c (Ag - As).
      InteractionSurface tied99 = new DesignCodeACI_318_99(TransverseReinforcement.Tie).EnforceReductionFactor(nominal);
      // j is the first point of the first row with compressive P, so the linear 318-99 formula,
      // rather than either bound, applies there.
      int j = Enumerable.Range(0, nominal.StrainLength).First(k => nominal.Surface[0, k].P > 0);
      // Pinc = 23.8 x 158036 = 3761256.8 N.
      Assert.Equal(0.90 - 0.20 * nominal.Surface[0, j].P / (23.8 * (160000 - 1964)), tied99.Surface[0, j].ReductionFactor, 9);
      Assert.Equal(0.90, tied99.Surface[0, 0].ReductionFactor, 9);
      Assert.Equal(0.70, tied99.Surface[0, last].ReductionFactor, 9);

      // CSA: one factor for the whole surface.
      InteractionSurface csa = new DesignCodeCSA_A23_3_10(TransverseReinforcement.Tie).EnforceReductionFactor(nominal, 0.65);
      Assert.Equal(0.65 * P0Rect, csa.CompressiveStrength, 3);
      Assert.Equal(0.65 * T0Rect, csa.TensileStrength, 3);
    }

    [Fact]
    public void SectionFileReadsBackAndRefusesAFileNamingAnotherType()
    {
      // SurfaceTools is looked up by name and its methods are called through reflection.
      Type tools = typeof(Section).Assembly.GetType("BiaxialInteraction.Surface.SurfaceTools");
      MethodInfo load = tools.GetMethod("LoadFromFile");
      // The Guid in "N" format (32 hex digits) gives each run its own temporary file.
      string path = Path.Combine(Path.GetTempPath(), "biaxial-sections-" + Guid.NewGuid().ToString("N") + ".bin");
      // Without materials: none of the library's laws is serializable.
      var written = new[] { new Section(new[] { new[] { xyz.ZERO, new xyz(0.4, 0), new xyz(0.4, 0.4), new xyz(0, 0.4) } }, null,
        new[] { new Rebar(Bar("25"), new xyz(0.05, 0.05), null) }) };
      object[] args = { written, path };
      // SaveToFile takes the path by reference, so args carries it and args[1] is read back after
      // the call for LoadFromFile.
      tools.GetMethod("SaveToFile", new[] { typeof(Section[]), typeof(string).MakeByRefType() }).Invoke(null, args);
      var read = (Section[])load.Invoke(null, new[] { args[1] });
      Assert.Equal(written[0].Curves[0], read[0].Curves[0]);
      Assert.Equal(written[0].Rebars[0].Point, read[0].Rebars[0].Point);
      Assert.Equal("25", read[0].Rebars[0].Bar.Description);

      // The test then writes an ArrayList holding a string over the section file; loading it
      // throws SerializationException, which reflection wraps in TargetInvocationException.
      using (FileStream file = File.Create(path))
        new BinaryFormatter().Serialize(file, new System.Collections.ArrayList { "section" });
      var refused = Assert.Throws<TargetInvocationException>(() => load.Invoke(null, new object[] { path }));
      Assert.IsType<SerializationException>(refused.InnerException);
      File.Delete(path);
    }
  }
}
