/*
 * Exercises the biaxial interaction library through its builder interface, in newtons and
 * millimetres. The constructor sets the host's units and then creates the objects every test
 * shares: ACI rectangular concrete (f'c 28), plastic steel (Es 200000, fy 420) and the European
 * bar list. Helpers find a bar by name and turn (kN, kN·m) load triples into a forces collection.
 * A third helper runs a nominal surface through the code's reduction factor and then its
 * compression limit. The tests compare squash and tension loads, load ratios, stressed-section
 * equilibrium, material curves, cut-curve limits and bar optimization with hand-worked numbers.
 */
using System.Linq;
using BiaxialInteraction;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.DesignCode;
using BiaxialInteraction.Materials;
using BiaxialInteraction.Section;
using BiaxialInteraction.Surface;
using Xunit;

namespace Tests.Biaxial
{
  /// <summary>
  /// 006 through its COM factory, as a COM host (and the biaxial-builder example) uses it; units N and mm.
  /// </summary>
  [Collection("Biaxial")]
  public class BiaxialBuilderTests
  {
    private readonly IBiaxialBuilder m_host = new CBiaxialBuilder();
    private readonly IConcreteMaterial m_concrete;
    private readonly ISteelMaterial m_steel;
    private readonly IBars m_bars;

    public BiaxialBuilderTests()
    {
      // Units are set before any material is made, so 28, 420 and 200000 are read as N and mm; the
      // GB test shows a material built after a unit change reads its strength in the new units.
      m_host.Units = WrapperUnitConversions.EUnits.N_mm;
      m_concrete = m_host.CreateConcreteMaterialACIRectangular(0.003, 28);
      m_steel = m_host.CreateSteelMaterialPlastic(200000, 420, ETransverseReinforcement.Tie);
      m_bars = m_host.CreateBarsEuropean();
    }

    /// <summary>
    /// Walks the indexed bar collection and returns the first bar with a matching Name; First
    /// throws InvalidOperationException when no bar has that name.
    /// </summary>
    private IBar Bar(string name) => Enumerable.Range(0, m_bars.Count).Select(i => m_bars[i]).First(b => b.Name == name);

    /// <summary>
    /// Entries are numbered from 1 and named L1, L2, …; P is scaled by 1e3 (kN to N) and moments by
    /// 1e6 (kN·m to N·mm), so (800, 150, 0) becomes 800000 N and 1.5e8 N·mm.
    /// </summary>
    private ICurveForcesData Forces(params (double P, double Mxx, double Myy)[] loads)
    {
      ICurveForcesData forces = m_host.CreateForces();
      for (int i = 0; i < loads.Length; i++)
        forces.Add(i + 1, "L" + (i + 1), loads[i].P * 1e3, loads[i].Mxx * 1e6, loads[i].Myy * 1e6);
      return forces;
    }

    /// <summary>
    /// The reduction factor is applied first and the compression limit second, the same order the
    /// hand checks below use.
    /// </summary>
    private IInteractionSurface Design(IPMMCalculator calculator, IBiaxialSection section, IDesignCode code) =>
      code.EnforceCompressionLimit(code.EnforceReductionFactor(calculator.CalculateInteractionSurface(section, m_steel, m_concrete, 36)));

    [Fact]
    public void BuilderSurfaceMatchesHandCheckAndRatesLoads()
    {
      // 400 x 400 mm with 40 mm cover and a 2 x 2 layout gives 4 bars of "25"; at 491 mm² each
      // that is As = 1964 mm².
      IBiaxialSection section = m_host.Sections.CreateRectangular(400, 400, 40, Bar("25"), 2, 2);
      IPMMCalculator calculator = m_host.CreatePMMCalculator();
      IInteractionSurface nominal = calculator.CalculateInteractionSurface(section, m_steel, m_concrete, 36);
      // 23.8 is 0.85 x 28; 23.8 x 158036 + 420 x 1964 = 3761256.8 + 824880 = 4586136.8 N, with the
      // tension load -824880 N.
      Assert.Equal(23.8 * (160000 - 1964) + 420 * 1964, nominal.CompressiveStrength, 3);
      Assert.Equal(-420 * 1964, nominal.TensileStrength, 3);

      IDesignCode code = m_host.CreateDesignCodeACI_318_05();
      IInteractionSurface design = code.EnforceCompressionLimit(code.EnforceReductionFactor(nominal));
      // 0.80 (tied limit) x 0.65 (compression-controlled factor) = 0.52, so about 2384791 N.
      Assert.Equal(0.80 * 0.65 * nominal.CompressiveStrength, design.CompressiveStrength, 3);
      // The first load is the design squash load divided by 1e3, which Forces scales back to N, so
      // it sits exactly on the surface; the third load has the largest ratio, so
      // CriticalRatioIndex is 2.
      ICurveForcesResult results = design.Calculate(Forces((design.CompressiveStrength / 1e3, 0, 0), (800, 150, 0), (1500, 250, 200)));
      Assert.Equal(1.0, results[0].Ratio, 6);
      Assert.InRange(results[1].Ratio, 0.5, 0.9);
      Assert.True(results[2].Ratio > 1.5);
      Assert.Equal(2, results.CriticalRatioIndex);
    }

    [Fact]
    public void BsMaterialsApplyTheirPartialFactorsToTheSquashLoad()
    {
      // 500 x 300 mm, 8 bars of 20 mm (As = 2512 mm2), fcu 40 with gamma_m 1.5, fy 460 with gamma_m 1.05.
      IBiaxialSection section = m_host.Sections.CreateRectangular(500, 300, 40, Bar("20"), 3, 3);
      // The BS concrete applies 0.67 fcu / gamma_m: 0.67 x 40 / 1.5 = 17.87 MPa on 147488 mm²,
      // plus 460 / 1.05 = 438.1 MPa on 2512 mm², about 3735614 N in all.
      IConcreteMaterial concrete = m_host.CreateConcreteMaterialBSRectangular(0.0035, 40, 1.5);
      ISteelMaterial steel = m_host.CreateSteelMaterialBSPlastic(200000, 460, ETransverseReinforcement.Tie, 1.05);
      IInteractionSurface nominal = m_host.CreatePMMCalculator().CalculateInteractionSurface(section, steel, concrete, 36);
      Assert.Equal(0.67 * 40 / 1.5 * (150000 - 2512) + 460 / 1.05 * 2512, nominal.CompressiveStrength, 3);
    }

    [Fact]
    public void ConcentricLoadFindsTheUniformStrain()
    {
      // 600 kN on 500 x 300 mm, 8 bars of 25 mm: 0.85 35 (2u - u2) An + Es e As = P, with u = e / 0.002.
      IBiaxialSection section = m_host.Sections.CreateRectangular(500, 300, 40, Bar("25"), 3, 3);
      IConcreteMaterial concrete = m_host.CreateConcreteMaterialACIParabola(0.002, 0.003, 35, 0.85);
      ISteelMaterial steel = m_host.CreateSteelMaterialPlastic(200000, 400, ETransverseReinforcement.Tie);
      // Indexing the forces collection at 0 gives its first entry, the single 600 kN load. The
      // equation is checked to 0 decimal places, that is within about 0.5 N.
      IStressedSection stressed = m_host.CreatePMMCalculator().CalculateStressedSection(section, steel, concrete, Forces((600, 0, 0))[0]);
      double e = stressed.Epsilon, u = e / 0.002, As = 8 * 491;
      Assert.Equal(600e3, 0.85 * 35 * (2 * u - u * u) * (150000 - As) + 200000 * e * As, 0);
    }

    [Fact]
    public void ConcreteCarriesNoTensionUnderAConcentricTensileLoad()
    {
      // -500 kN on 400 x 400 mm, 4 bars of 25 mm: the bars alone carry it, e = P / (Es As).
      IBiaxialSection section = m_host.Sections.CreateRectangular(400, 400, 40, Bar("25"), 2, 2);
      // -500e3 / (200000 x 1964) = -0.001273; negative strain is tension. The steel stress is then
      // 254.6 MPa, below fy 420, so the bars stay elastic and the strain is the same for all three
      // concrete laws.
      foreach (IConcreteMaterial concrete in new[] { m_host.CreateConcreteMaterialENBilinear(0.0035, 30, 0.85, 1.5),
        m_host.CreateConcreteMaterialENParabola(0.002, 30, 0.85, 1.5), m_host.CreateConcreteMaterialGBRectanglular(0.0033, 30) })
        Assert.Equal(-500e3 / (200000 * 1964.0), m_host.CreatePMMCalculator().CalculateStressedSection(section, m_steel, concrete, Forces((-500, 0, 0))[0]).Epsilon, 6);
    }

    [Fact]
    public void GbConcreteRisesAsAParabolaToItsPeakStrain()
    {
      // fcu 30 MPa: e0 = 0.002 + 0.5 (30 - 50) 1e-5 = 0.0019, design fc = 0.88 0.76 30 / 1.4 = 14.3, n = 2.
      IConcreteMaterial gb = m_host.CreateConcreteMaterialGBRectanglular(0.0033, 30);
      // At half the peak strain u = 0.5 and 1 - (1 - 0.5)² = 0.75; at and past 0.0019 the stress
      // stays at fc up to 0.003.
      Assert.Equal(14.3 * 0.75, gb.GetStress(0.00095), 9);
      Assert.Equal(14.3, gb.GetStress(0.0019), 9);
      Assert.Equal(14.3, gb.GetStress(0.003), 9);
      // fcu 60 MPa: e0 = 0.00205, fc = 0.88 0.78 0.935 60 / 1.4 = 27.5, n = 2 - 10 / 60 = 1.833 (not truncated to 1).
      IConcreteMaterial gb60 = m_host.CreateConcreteMaterialGBRectanglular(0.0033, 60);
      // At half of e0 = 0.00205 the factor is 1 - 0.5^1.833 = 0.719, about 19.8 MPa.
      Assert.Equal(27.5 * (1 - System.Math.Pow(0.5, 2 - 10.0 / 60)), gb60.GetStress(0.001025), 9);
      // The same fcu 30 MPa given by a host in kN and m (30000 kN/m2) gives the same stresses in kN/m2.
      m_host.Units = WrapperUnitConversions.EUnits.kN_m;
      try
      {
        // 30e3 kN/m² is 30 MPa, so the stress comes back as 14.3e3 x 0.75 kN/m².
        Assert.Equal(14.3e3 * 0.75, m_host.CreateConcreteMaterialGBRectanglular(0.0033, 30e3).GetStress(0.00095), 6);
      }
      finally
      {
        m_host.Units = WrapperUnitConversions.EUnits.N_mm;
      }
    }

    [Fact]
    public void CutCurvesTakeTheirLimitsFromWhatLiesAboveTheCut()
    {
      // 400 x 400 mm from the origin with a 200 x 200 mm hole between y 100 and 300: cut at y 350, the hole lies wholly below.
      IBiaxialSection section = m_host.Sections.CreateHollowRectangular(400, 400, 200, 200, 40, Bar("16"), 2, 2);
      // The limits come out in the order maxX, maxY, minX, minY: x spans the full width, and y
      // runs from the cut at 350 up to the top at 400.
      section.Curves.CalculateTop(350).GetLimits(out double maxX, out double maxY, out double minX, out double minY);
      Assert.Equal((400.0, 400.0, 0.0, 350.0), (maxX, maxY, minX, minY));
    }

    [Fact]
    public void OptimizerSetsTheSmallestPassingBar()
    {
      // The section starts with "16" bars, and Optimize is expected to change them.
      IBiaxialSection section = m_host.Sections.CreateRectangular(400, 400, 40, Bar("16"), 2, 2);
      IPMMCalculator calculator = m_host.CreatePMMCalculator();
      IDesignCode code = m_host.CreateDesignCodeACI_318_99();
      ICurveForcesData forces = Forces((800, 110, 110), (1500, 100, 50), (300, 120, 80));

      Assert.True(calculator.Optimize(m_bars, section, m_concrete, m_steel, code, forces, 36));
      // Each bar is then set to "20", and the critical ratio reaching 1 shows that the next size
      // down fails.
      Assert.Equal("25", section.Rebars[0].Bar.Name);
      Assert.True(Design(calculator, section, code).Calculate(forces).CriticalRatio.Ratio < 1);
      for (int i = 0; i < section.Rebars.Count; i++)
        section.Rebars[i].Bar = Bar("20");
      Assert.True(Design(calculator, section, code).Calculate(forces).CriticalRatio.Ratio >= 1);
      // A load that even the largest bar fails finds no size.
      Assert.False(calculator.Optimize(m_bars, section, m_concrete, m_steel, code, Forces((9000, 900, 900)), 36));
    }

    [Fact]
    public void StressedSectionCarriesTheLoad()
    {
      IBiaxialSection section = m_host.Sections.CreateRectangular(400, 400, 40, Bar("25"), 2, 2);
      ICurveForcesData forces = Forces((800, 110, 110));
      IStressedSection stressed = m_host.CreatePMMCalculator().CalculateStressedSection(section, m_steel, m_concrete, forces[0]);
      Assert.NotNull(stressed);
      // Equal moments on a square section: the neutral axis lies along a diagonal.
      Assert.Equal(135.0, (stressed.NeutralAxisAngle % 360 + 360) % 360, 1);
      Assert.InRange(stressed.Epsilon, 0.0005, 0.003);
      // 400√2 ≈ 565.7 mm is the square's diagonal, the deepest any neutral axis can lie.
      Assert.InRange(stressed.NeutralAxisDepth, 0, 400 * System.Math.Sqrt(2));
      // The most compressed corner carries the top-fibre strain.
      ICurve outline = section.Curves[0];
      Assert.Equal(stressed.Epsilon, Enumerable.Range(0, outline.Count).Max(i => stressed.GetPointStrain(outline[i].X, outline[i].Y)), 9);
    }
  }
}
