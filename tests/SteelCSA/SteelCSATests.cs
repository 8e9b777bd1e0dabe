/*
 * Runs CSA S16-09 member design through the wrapper classes: helpers make a code object with the
 * units and seismic flag set, a 350W material, I, HSS, angle and custom sections with hand-set or
 * computed properties, braced criteria and factored load cases, and each test checks a capacity,
 * classification, seismic result, warning or clause reference against a value traced from the
 * clause formula. Code must run before members are made, since it sets the configuration the
 * design reads. Load cases are numbered from 1 and read back by position from 0.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using UnitConversions;
using WrapperCSASteelDesign;
using WrapperSteelSections;
using Xunit;

namespace Tests.SteelCSA
{
  /// <summary>
  /// CSA S16-09 member design through the COM classes of WrapperCSASteelDesign, as the steel-design host
  /// calls them (N, mm, 350W steel). The configuration and the units are process-wide, so every test sets
  /// them and the class shares the SteelDesign collection (run one at a time).
  /// </summary>
  [Collection("SteelDesign")]
  public class SteelCSATests
  {
    /// <summary>
    /// 350W in N/mm²; the expected values below are written with these constants.
    /// </summary>
    const double Fy = 350, Fu = 450, E = 200000;

    /// <summary>
    /// A fresh CSASteelDesign per call; units and the seismic flag are set before the code object
    /// is created.
    /// </summary>
    static ICSA_S16_09Code Code(bool seismic)
    {
      var design = new CSASteelDesign();
      design.Configuration.CurrentUnits = EUnits.N_mm;
      design.Configuration.IncludeSeismicDesign = seismic;
      return design.CreateCSA_S16_09Code();
    }

    static IMemberDesign09 Member(ICSA_S16_09Code code, ISection section, double length)
    {
      IMaterial m = code.CreateMaterial("350W");
      // Fy[0] and Fy[1] are both 350, so either thickness band gives the same yield.
      m.E = E; m.G = 77000; m.Mu = 0.3; m.ThicknessLimit = 65; m.Fu = Fu; m.Fy[0] = Fy; m.Fy[1] = Fy;
      return code.CreateMember(section, m, length);
    }

    static ISection I(string name, double d, double bf, double tw, double tf, double A, double Ir, double It, double Zr, double Sr)
    {
      ISection s = new Sections().CreateI(name, d, bf, tw, tf, 0, 0);
      s.Area = A; s.IrrP = Ir; s.IttP = It; s.ZrrP = Zr; s.ZttP = Zr / 3; s.SrrPPos = s.SrrPNeg = Sr; s.SttPPos = s.SttPNeg = Sr / 4;
      // r0 from the two radii of gyration: for W310x60, √(146.4e6 / 7590) ≈ 139 mm.
      s.J = 299e3; s.Cw = 391e9; s.r0 = Math.Sqrt((Ir + It) / A);
      return s;
    }

    static ISection W310x60() => I("W310x60", 303, 203, 7.5, 13.1, 7590, 128e6, 18.4e6, 937e3, 844e3);

    static ISection Hss()
    {
      ISection s = new Sections().CreateBoxShaped("HSS203x203x9.5", 203, 203, 9.5, 9.5);
      s.Area = 6750; s.IrrP = s.IttP = 41.2e6; s.ZrrP = s.ZttP = 482e3; s.SrrPPos = s.SrrPNeg = s.SttPPos = s.SttPNeg = 406e3;
      // Shear areas on both axes are set directly for the box.
      s.J = 67.0e6; s.r0 = Math.Sqrt(2 * 41.2e6 / 6750); s.Awr = s.Awt = 3857;
      return s;
    }

    /// <summary>
    /// Pinned, braced, K = 1, with the unbraced length of both flanges equal to the member length.
    /// </summary>
    static void Braced(IMemberDesignCriteria09 c, double L)
    {
      c.FrameTyper = c.FrameTypet = EFrameType.Braced;
      c.CompressionEndConditionsr = c.CompressionEndConditionst = ECompressionEndConditions.Pin_Pin;
      c.Kr.Value = c.Kt.Value = 1; c.LbTop.Value = c.LbBot.Value = L;
    }

    /// <summary>
    /// Negative Ps is compression, positive tension; M2r and Mmax copy Mr, so the moment is uniform
    /// along the member.
    /// </summary>
    static IForce Force(IForces forces, int uid, double Ps, double Mr = 0)
    {
      IForce f = forces.Add(uid);
      f.LoadType = EForceType.Factored; f.Ps = Ps; f.Mr = Mr; f.M2r = Mr; f.Mmax = Mr;
      return f;
    }

    [Fact]
    public void DesignsAnIColumnForSeveralLoadCases()
    {
      ICSA_S16_09Code code = Code(false);
      IMemberDesign09 member = Member(code, W310x60(), 4000);
      Braced(member.Criteria, 4000);
      IForces forces = code.CreateForces();
      Force(forces, 1, -800e3, 120e6);
      Force(forces, 2, -1500e3, 40e6);
      // Action 2 is tension with bending, the case TensionAndBendingAddTheirRatios traces.
      Force(forces, 3, 300e3, 150e6);

      IMemberDesignResults09 r = member.Design(forces);

      Assert.Equal(3, r.Forces.Count);
      for (int i = 0; i < 3; i++) Assert.NotNull(r.CriticalPerForce[i]);
      // CriticalForce is the position of the governing action, so 1 is the 1500 kN case.
      Assert.Equal(1, r.Critical.CriticalForce);
      Assert.True(r.Critical[1].Ratio > 1, "1500 kN on a 4 m W310x60 fails");
      Assert.Contains("13.8", r.Critical[1].References.ToTextSeparatedByComma());
    }

    [Fact]
    public void DesignsAnHssBraceInTensionAndCompression()
    {
      ICSA_S16_09Code code = Code(false);
      IMemberDesign09 member = Member(code, Hss(), 6000);
      Braced(member.Criteria, 6000);
      // 0.75 × 5500 × 450 ≈ 1.856e6 N is below 0.9 × 6750 × 350 ≈ 2.126e6 N, so rupture governs
      // for action 1.
      member.Criteria.Ane.Value = 5500;
      IForces forces = code.CreateForces();
      Force(forces, 1, -600e3);
      Force(forces, 2, 900e3);

      IMemberDesignResults09 r = member.Design(forces);

      // 13.2: Tr = 0.75 Ane Fu governs over 0.9 A Fy.
      Assert.Equal(0.75 * 5500 * Fu, r.AxialTensionCapacities.TrRupture[1].Value, 6);
      Assert.Equal(1, r.Critical.CriticalForce);
      // 13.3.1: Cr = 0.9 A Fy (1 + lambda^2n)^(-1/n), n = 1.34 for a class C HSS.
      double lambda = 6000 / Math.Sqrt(41.2e6 / 6750) * Math.Sqrt(Fy / (Math.PI * Math.PI * E));
      // (1 + 1.02^2.68)^(−1/1.34) ≈ 0.583, so Cr ≈ 0.583 × 2.126e6 ≈ 1.24e6 N.
      double Cr = 0.9 * 6750 * Fy * Math.Pow(1 + Math.Pow(lambda, 2 * 1.34), -1 / 1.34);
      Assert.Equal(Cr, r.AxialCompressionCapacities.CrFlexuralBucklingr[0].Value, 0);
    }

    [Fact]
    public void SeismicDesignAddsTheCapacityDesignResults()
    {
      ICSA_S16_09Code code = Code(true);
      IMemberDesign09 column = Member(code, W310x60(), 4000);
      // Unbraced with Rd 3.5, the case whose Lcr formula the next comment gives.
      column.Criteria.FrameTyper = column.Criteria.FrameTypet = EFrameType.Unbraced;
      column.Criteria.SeismicDesignCriteria.Rd.Value = 3.5;
      column.Criteria.SeismicDesignCriteria.MemberType = EMemberType.Column;
      IForces forces = code.CreateForces();
      Force(forces, 1, -800e3, 120e6);
      IMemberDesignResults09 r = column.Design(forces);
      // 13.7 for a moderately ductile frame: Lcr = (25000 + 15000 kappa) ry / Fy, kappa = 0 for a column.
      Assert.Equal(25000 * Math.Sqrt(18.4e6 / 7590) / Fy, r.SeismicDesignIntermediateResults.Lcr[0].Value, 6);
      Assert.Equal(1.1 * Fy, r.SeismicDesignIntermediateResults.ProbableYieldStress[0].Value, 6);

      IMemberDesign09 brace = Member(code, Hss(), 6000);
      Braced(brace.Criteria, 6000);
      brace.Criteria.SeismicDesignCriteria.MemberType = EMemberType.Brace;
      forces = code.CreateForces();
      Force(forces, 1, -600e3);
      r = brace.Design(forces);
      // 6750 × 1.1 × 350 = 2.599e6 N for the brace.
      Assert.Equal(6750 * 1.1 * Fy, r.SeismicDesignIntermediateResults.ProbableTensileResistance[0].Value, 3);
      // The two results must differ, so one value is not reported under both names.
      Assert.NotEqual(r.SeismicDesignIntermediateResults.ProbableTensileResistance[0].Value, r.SeismicDesignIntermediateResults.MaximumWidthToThicknessRatio[0].Value);

      forces = code.CreateForces();
      Force(forces, 1, -600e3);
      // With seismic design off, the seismic results hold null entries.
      r = Member(Code(false), Hss(), 6000).Design(forces);
      Assert.Null(r.SeismicDesignIntermediateResults.ProbableYieldStress[0]);
    }

    [Fact]
    public void LimitedDuctilityColumnMustBeIShaped()
    {
      ICSA_S16_09Code code = Code(true);
      IMemberDesign09 column = Member(code, Hss(), 4000);
      column.Criteria.FrameTyper = column.Criteria.FrameTypet = EFrameType.Unbraced;
      // Rd 1.5 on an HSS column triggers the I-shaped warning.
      column.Criteria.SeismicDesignCriteria.Rd.Value = 1.5;
      column.Criteria.SeismicDesignCriteria.MemberType = EMemberType.Column;
      IForces forces = code.CreateForces();
      Force(forces, 1, -600e3);
      IMemberDesignResults09 r = column.Design(forces);
      // Warnings are read by index up to Count, as in the connector-spacing test.
      Assert.Contains((int)EWarningsConstants09.WNG_COLUMNS_LIMITED_DUCTILITY_MUST_BE_I_SHAPED, Enumerable.Range(0, r.Warnings.Count).Select(i => r.Warnings[i]));
    }

    [Fact]
    public void TypeCastingFindsEveryWrapperInterfaceByItsGuid()
    {
      var casting = new WrapperCSASteelDesign.TypeCasting();
      Type[] wrappers = typeof(WrapperCSASteelDesign.TypeCasting).Assembly.GetTypes()
        .Where(t => t.IsInterface && t.IsPublic && t.Assembly.GetType("WrapperCSASteelDesign.C" + t.Name) != null && !t.Name.EndsWith("_Array")).ToArray();
      Assert.Equal(28, wrappers.Length);
      // Each interface GUID must map back to its own interface name.
      foreach (Type t in wrappers) Assert.Equal(t.Name, casting.ConvertGuidToWrapperNameInterface(t.GUID));

      ICSA_S16_09Code code = Code(false);
      IMaterial material = code.CreateMaterial("350W");
      IMemberDesign09 member = Member(code, W310x60(), 4000);
      Assert.True(casting.Is(material, typeof(IMaterial).GUID));
      Assert.True(casting.Is(member.Criteria, typeof(IMemberDesignCriteria09).GUID));
      Assert.False(casting.Is(member.Criteria, typeof(IForces).GUID));
      // An object that is not a wrapper answers false.
      Assert.False(casting.Is("no wrapper", typeof(IMaterial).GUID));
      var criteria = casting.As(member, typeof(IMemberDesign09).GUID) as IMemberDesign09;
      // As returns a wrapper over the same underlying object as the member passed in.
      Assert.Same(member.GetInterface(), criteria.GetInterface());
    }

    [Fact]
    public void ClassifiesTheSectionFromItsWidthToThicknessRatios()
    {
      ICSA_S16_09Code code = Code(false);
      IForces forces = code.CreateForces();
      Force(forces, 1, 0, 100e6);
      // 11.2: flange b/t = 100/15 below 145/sqrt(Fy) is class 1; 200/10 above 200/sqrt(Fy) is class 4.
      IMemberDesign09 compact = Member(code, I("compact", 300, 200, 10, 15, 8700, 140e6, 20e6, 1030e3, 930e3), 2000);
      Braced(compact.Criteria, 2000);
      IMemberDesign09 slender = Member(code, I("slender", 300, 400, 10, 10, 10800, 180e6, 107e6, 1300e3, 1200e3), 2000);
      Braced(slender.Criteria, 2000);

      IMemberDesignResults09 r = compact.Design(forces);
      Assert.Equal(ESectionClass.Class1, r.BendingIntermediateResults.FlangeClassification[0].SectionClass);
      // 13.5: a laterally supported class 1 section resists Mr = 0.9 Z Fy.
      Assert.Equal(0.9 * 1030e3 * Fy, r.BendingCapacities.MrLaterallySupportedr[0].Value, 0);
      r = slender.Design(forces);
      Assert.Equal(ESectionClass.Class4, r.BendingIntermediateResults.FlangeClassification[0].SectionClass);
    }

    [Fact]
    public void CustomSectionClassifiesItsWebAsSupportedOnBothEdges()
    {
      ICSA_S16_09Code code = Code(false);
      // Flange outstands 100/15 and a web of 270/10: a class 1 I; as outstands the web would be class 4.
      ISectionCustom section = new CustomSections().CreateSectionI("custom I", 300, 200, 10, 15);
      section.CalculateProperties();
      IMemberDesign09 member = Member(code, section, 2000);
      Braced(member.Criteria, 2000);
      IForces forces = code.CreateForces();
      Force(forces, 1, -100e3, 50e6);
      IMemberDesignResults09 r = member.Design(forces);
      Assert.Equal(ESectionClass.Class1, r.BendingIntermediateResults.SectionClassification[0].SectionClass);
      Assert.Equal(ESectionClass.Class1, r.AxialCompressionIntermediateResults.SectionClassification[0].SectionClass);
    }

    [Fact]
    public void IsvSectionReducesAllFourFlangeOutstandsInCompression()
    {
      ICSA_S16_09Code code = Code(false);
      // Flange outstands 150/10 above 200/sqrt(Fy) are class 4; the web 280/10 stays within 670/sqrt(Fy).
      ISectionCustom section = new CustomSections().CreateISV("ISV", 300, 10, 10);
      section.CalculateProperties();
      IMemberDesign09 member = Member(code, section, 2000);
      Braced(member.Criteria, 2000);
      IForces forces = code.CreateForces();
      Force(forces, 1, -500e3);
      IMemberDesignResults09 r = member.Design(forces);
      // 13.3.5: each outstand keeps an effective width of 200 t / sqrt(Fy)
      Assert.Equal(section.Area - 4 * (150 - 200 * 10 / Math.Sqrt(Fy)) * 10, r.AxialCompressionIntermediateResults.Ae[0].Value, 6);
    }

    [Fact]
    public void LateralTorsionalBucklingOfAShortBeamStopsAtThePlasticMoment()
    {
      ICSA_S16_09Code code = Code(false);
      IMemberDesign09 member = Member(code, W310x60(), 1000);
      Braced(member.Criteria, 1000);
      IForces forces = code.CreateForces();
      Force(forces, 1, 0, 200e6);
      IMemberDesignResults09 r = member.Design(forces);
      // 13.6(a): Mr = 1.15 phi Mp (1 - 0.28 Mp / Mu), but not above phi Mp = 0.9 Z Fy.
      Assert.Equal(0.9 * 937e3 * Fy, r.BendingCapacities.MrLaterallyUnsupported[0].Value, 0);
    }

    [Fact]
    public void TensionAndBendingAddTheirRatios()
    {
      ICSA_S16_09Code code = Code(false);
      IMemberDesign09 member = Member(code, W310x60(), 4000);
      Braced(member.Criteria, 4000);
      IForces forces = code.CreateForces();
      Force(forces, 1, 300e3, 150e6);
      IMemberDesignResults09 r = member.Design(forces);
      // 13.9.1: Tf / Tr + Mf / Mr with Tr = 0.9 A Fy and Mr = 0.9 Z Fy.
      Assert.Equal(300e3 / (0.9 * 7590 * Fy) + 150e6 / (0.9 * 937e3 * Fy), r.CombinedForcesCapacities.AxialTensionAndBendingCrossSection[0].Value, 6);
    }

    [Fact]
    public void DoubleAngleConnectorSpacingAbove19_1_4RaisesItsOwnWarning()
    {
      ICSA_S16_09Code code = Code(false);
      // Only the 2000 spacing is expected to raise the spacing warning; 600 must not.
      foreach (double spacing in new[] { 600.0, 2000.0 })
      {
        var s = (ISectionDoubleAngle)new Sections().Create2Angles("2L102x76x9.5", 102, 76, 9.5, 10, 0, ELegsBackToBack.eLLBB);
        s.Area = 3200; s.IrrP = 3.2e6; s.IttP = 5.0e6; s.ZrrP = 57e3; s.ZttP = 80e3; s.SrrPPos = s.SrrPNeg = 31e3; s.SttPPos = s.SttPNeg = 50e3;
        // A holds the connector spacing under test; Ri is the radius of one angle.
        s.J = 96e3; s.TscP = 25; s.r0 = 55; s.A = spacing; s.BuiltUpPropertiesr.Ri = 16.3;
        IMemberDesign09 member = Member(code, s, 3000);
        Braced(member.Criteria, 3000);
        member.Criteria.ConsiderSlendernessWarnings = true;
        IForces forces = code.CreateForces();
        Force(forces, 1, -200e3);
        IMemberDesignResults09 r = member.Design(forces);
        int[] warnings = Enumerable.Range(0, r.Warnings.Count).Select(i => r.Warnings[i]).ToArray();
        // 19.1.4: the spacing of the connectors keeps each angle's slenderness below 0.75 KL/r of the whole member.
        Assert.Equal(spacing > 1000, warnings.Contains((int)EWarningsConstants09.WNG_COMPRESSION_MEMBERS_INTEMEDIATE_CONNECTORS_SPACING_EXCEED_MAXIMUM_VALUE));
        // With slenderness warnings turned on, the major-axis slenderness warning still must not
        // appear.
        Assert.DoesNotContain((int)EWarningsConstants09.WNG_COMPRESSION_MEMBERS_SLENDERNESS_MAJOR_AXIS_EXCEED_MAXIMUM_VALUE, warnings);
      }
    }

    [Fact]
    public void SingleAngleElasticMomentCitesItsOwnEquationNotTheClass4Clause()
    {
      ICSA_S16_09Code code = Code(false);
      ISection s = new Sections().CreateL("L102x102x12.7", 102, 102, 12.7, 10);
      s.Area = 2420; s.IrrP = s.IttP = 2.31e6; s.ZrrP = s.ZttP = 57.3e3; s.SrrPPos = s.SrrPNeg = s.SttPPos = s.SttPNeg = 31.9e3;
      s.J = 130e3; s.r0 = 50; s.RscP = s.TscP = 30;
      IMemberDesign09 member = Member(code, s, 3000);
      Braced(member.Criteria, 3000);
      IForces forces = code.CreateForces();
      Force(forces, 1, 0, 5e6);
      IMemberDesignResults09 r = member.Design(forces);
      // Mu of a single angle is the Ziemian equation, not 13.5(c) of class 4 sections
      WrapperSteelDesign.IReferences mu = r.BendingIntermediateResults.Mu[0].References;
      // The first reference on Mu is the Ziemman_Eq_11_28 member, checked by enum name.
      Assert.Equal(nameof(EReferencesCSA_S16_09.Ziemman_Eq_11_28), Enum.GetName(typeof(EReferencesCSA_S16_09), mu[0].Value));
      Assert.DoesNotContain("13.5", mu.ToTextSeparatedByComma());
    }

    [Fact]
    public void SinglePlateCustomSectionIsNotTakenAsAnOutstand()
    {
      ICSA_S16_09Code code = Code(false);
      // a lone 300 x 4 plate bent about its thickness: no other plate supports an edge
      ISectionCustom plate = new CustomSections().CreateCustom("plate", true, ESectionType.eOpenThinWalled);
      // Horizontal 300 × 4 strip; bending is about the strip's thin direction.
      plate.AddSegment(plate.AddPoint(0, 0), plate.AddPoint(300, 0), 4);
      plate.CalculateProperties();
      IMemberDesign09 member = Member(code, plate, 1000);
      Braced(member.Criteria, 1000);
      IForces forces = code.CreateForces();
      Force(forces, 1, 0, 1e5);
      IMemberDesignResults09 r = member.Design(forces);
      // class 4: the effective width of a lone plate is 670 t / sqrt(Fy) (two edges), not the outstand's 200 t / sqrt(Fy)
      Assert.Equal(ESectionClass.Class4, r.BendingIntermediateResults.SectionClassification[0].SectionClass);
      // Effective width 670 × 4 / √350 ≈ 143 mm, S = 143 × 4²/6 ≈ 382 mm³, Mr ≈ 0.9 × 350 × 382 ≈
      // 120e3 N·mm.
      Assert.Equal(0.9 * Fy * 670 * 4 / Math.Sqrt(Fy) * 4 * 4 / 6, r.BendingCapacities.MrLaterallySupportedr[0].Value, 3);
    }

    [Fact]
    public void CreateMemberRefusesAShapeWithoutACSAMember()
    {
      ICSA_S16_09Code code = Code(false);
      ISection builtUpC = new Sections().CreateBuiltUpC("C", 300, 100, 8, 12);
      // Built-up C has no CSA member; the exception message mentions "custom", in any case.
      Exception e = Assert.ThrowsAny<Exception>(() => Member(code, builtUpC, 3000));
      Assert.Contains("custom", e.Message, StringComparison.OrdinalIgnoreCase);
    }
  }
}
