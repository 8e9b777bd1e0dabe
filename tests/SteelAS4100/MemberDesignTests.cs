/*
 * Runs AS 4100 member design the way the host does: each test builds a section, assigns its
 * properties by hand (the custom plate computes its own), makes a member from the shared code
 * object and Grade300 material, designs it against load cases and checks capacities, slenderness,
 * critical ratios and warnings against values traced in the test. The constructor puts the units
 * at N_mm before taking the code object, so forces are in N and lengths in mm. Forces numbers the
 * load cases from 1, but results are read back by position from 0.
 */
using System;
using System.Linq;
using UnitConversions;
using WrapperASSteelDesign;
using WrapperSteelSections;
using Xunit;

namespace Tests.SteelAS4100
{
  /// <summary>
  /// Designs through the WrapperASSteelDesign COM classes, as the steel-design host does. The units and
  /// the warnings are process-wide, so these tests share one collection.
  /// </summary>
  [Collection("SteelDesign")]
  public class MemberDesignTests
  {
    /// <summary>
    /// Source of every member, force list and material below; xUnit builds a new instance per test,
    /// so each test gets its own.
    /// </summary>
    readonly IAS4100_98Code code;
    readonly IMaterial material;

    /// <summary>
    /// The units setting set through one ASSteelDesign is read back by another in
    /// WorkingUnitsAreSetAndRead, so it is set here before anything is designed.
    /// </summary>
    public MemberDesignTests()
    {
      new ASSteelDesign().Configuration.CurrentUnits = EUnits.N_mm;
      code = new ASSteelDesign().Get4100_98Code();
      material = code.CreateMaterial("Grade300");
      material.E = 200000;
      material.Mu = 0.3;
      // Only the first thickness band is filled, from thickness 0, so the expected values below
      // use a yield of 320.
      material.t[0] = 0;
      material.Fy[0] = 320;
      material.Fu[0] = 440;
    }

    /// <summary>310UB40.4 with its table properties (S elastic, Z plastic).</summary>
    static ISection UB310(ISection s)
    {
      // Expected capacities are traced from these numbers, e.g. the section moment capacity 0.9 ×
      // 320 × ZrrP 633e3 = 182.3e6 N·mm.
      s.Area = 5210; s.IrrP = 86.4e6; s.IttP = 7.65e6; s.J = 157e3; s.Cw = 165e9;
      s.SrrPPos = s.SrrPNeg = 568e3; s.SttPPos = s.SttPNeg = 92.7e3; s.ZrrP = 633e3; s.ZttP = 141e3;
      return s;
    }

    /// <summary>
    /// With full lateral restraint turned off the member buckling capacity PhiMbr is worked out,
    /// which is why the first test can find it below PhiMsr.
    /// </summary>
    IMemberDesignResults Design(ISection section, double length, params Action<IForce>[] loadCases)
    {
      IMemberDesign member = code.CreateMember(section, material, length);
      member.Criteria.FullLateralRestraint = false;
      return member.Design(Forces(loadCases));
    }

    IForces Forces(Action<IForce>[] loadCases)
    {
      IForces forces = code.CreateForces();
      // Action i gets uid i + 1, but CriticalPerForce and Critical are indexed by position, so
      // action 0 is read at [0].
      for (int i = 0; i < loadCases.Length; i++) loadCases[i](forces.Add(i + 1));
      return forces;
    }

    /// <summary>
    /// Compares the objects GetInterface returns with ==, so it asks whether two wrappers hold the
    /// same list, not whether the values match.
    /// </summary>
    static bool SameList(WrapperSteelDesign.ICapacityList a, WrapperSteelDesign.ICapacityList b)
    {
      return a.GetInterface() == b.GetInterface();
    }

    [Fact]
    public void PrismaticIMemberGivesTheGoverningCheckOfEachLoadCase()
    {
      // Action 0 carries only moment and shear; action 1 only 300 kN of compression on the 6 m
      // member.
      IMemberDesignResults r = Design(UB310(new Sections().CreateI("310UB40.4", 304, 165, 6.1, 10.2, 0, 0)), 6000,
        f => { f.Mr = 120e6; f.M1r = 120e6; f.Mmax = 120e6; f.Vt = 40e3; },
        f => f.Ps = -300e3);

      Assert.Equal(0.9 * 320 * 633e3, r.BendingCapacities.PhiMsr[0].Value, 0);
      Assert.True(r.BendingCapacities.PhiMbr[0].Value < r.BendingCapacities.PhiMsr[0].Value);
      // For the moment action the governing check is the combined-action list, and its ratio is
      // 120e6 divided by that capacity.
      Assert.True(SameList(r.CombinedActionCapacities.PhiMorCompression, r.CriticalPerForce[0]));
      Assert.Equal(120e6 / r.CombinedActionCapacities.PhiMorCompression[0].Value, r.CriticalPerForce[0][0].Ratio, 9);
      Assert.True(SameList(r.AxialCompressionCapacities.PhiNct, r.CriticalPerForce[1]));
      // CriticalForce is the position of the governing action: 1 is the compression case, whose
      // ratio exceeds 1 and raises the axial warning.
      Assert.True(SameList(r.AxialCompressionCapacities.PhiNct, r.Critical));
      Assert.Equal(1, r.Critical.CriticalForce);
      Assert.True(r.Critical[1].Ratio > 1);
      Assert.Contains((int)EWarningsConstants.WNG_DESIGN_AXIAL_FORCE_MORE_THAN_AXIAL_COMPRESSION_MEMBER_CAPACITY, r.Warnings.GetInterface());
      Assert.NotEqual("", r.Critical[1].References.ToTextSeparatedByComma());
    }

    [Fact]
    public void CircularHollowMemberUsesTheFullSectionWhenCompact()
    {
      ISection chs = new Sections().CreateCH("168.3x7.1CHS", 168.3, 7.1);
      // Area π(d − t)t = π × 161.2 × 7.1 ≈ 3596 mm², so the full-section PhiNs is about 0.9 × 3596
      // × 320 ≈ 1.036e6 N.
      chs.Area = Math.PI * (168.3 - 7.1) * 7.1; chs.IrrP = chs.IttP = 11.7e6; chs.J = 23.4e6;
      chs.SrrPPos = chs.SrrPNeg = chs.SttPPos = chs.SttPNeg = 139e3; chs.ZrrP = chs.ZttP = 185e3;
      IMemberDesignResults r = Design(chs, 3000, f => { f.Mr = 20e6; f.M1r = 20e6; f.Mmax = 20e6; f.Ps = -200e3; });

      Assert.Equal(0.9 * chs.Area * 320, r.AxialCompressionCapacities.PhiNs[0].Value, 0);
      Assert.Equal(0.9 * 320 * 185e3, r.BendingCapacities.PhiMsr[0].Value, 0);
      Assert.True(r.Critical[0].Ratio > 0 && r.Critical[0].Ratio < 1);
    }

    [Fact]
    public void UnequalFlangesTakeTheSmallerShearBucklingFactor()
    {
      // Flanges 200 × 12 and 500 × 3 on an 8 web; only shear is applied.
      ISection s = new Sections().CreateBuiltUpI("WB600", 600, 200, 500, 8, 12, 3);
      s.Area = 8700; s.IrrP = 400e6; s.IttP = 39e6; s.J = 180e3; s.Cw = 1e12;
      s.SrrPPos = s.SrrPNeg = 1.3e6; s.SttPPos = s.SttPNeg = 170e3; s.ZrrP = 1.5e6; s.ZttP = 260e3;
      IMemberDesignResults r = Design(s, 4000, f => f.Vr = 100e3);

      // the 500 x 3 flange buckles: alpha = (82 / (500 / 3 * sqrt(320 / 250)))^2
      double alpha = Math.Pow(82 / (500 / 3.0 * Math.Sqrt(320 / 250.0)), 2);
      // alpha = (82 / (166.7 × 1.131))² ≈ 0.189, so PhiVvr ≈ 0.9 × 0.189 × 0.6 × 320 × 3900 ≈
      // 127e3 N.
      Assert.Equal(0.9 * alpha * 0.6 * 320 * (200 * 12 + 500 * 3), r.ShearCapacities.PhiVvr[0].Value, 0);
    }

    [Fact]
    public void BoxFlangePanelSlendernessUsesTheFlangeThickness()
    {
      ISection box = new Sections().CreateBoxShaped("B300", 300, 300, 10, 16);
      box.Area = 15000; box.IrrP = box.IttP = 200e6; box.J = 300e6;
      box.SrrPPos = box.SrrPNeg = box.SttPPos = box.SttPNeg = 1.3e6; box.ZrrP = box.ZttP = 1.5e6;
      IMemberDesignResults r = Design(box, 4000, f => f.Vr = 100e3);

      // (300 − 32) / 10 × √1.28 = 26.8 × 1.131 ≈ 30.3: clear width between the 16 walls over the
      // 10 wall.
      Assert.Equal((300 - 2 * 16) / 10.0 * Math.Sqrt(320 / 250.0), r.ShearIntermediateResults.LambdaWpr[0].Value, 9);
    }

    [Fact]
    public void TaperedMemberWithoutTaperMatchesThePrismaticMember()
    {
      // A factory, so the prismatic and tapered members each get their own section instance.
      Func<ISectionBuiltUpI> section = () =>
      {
        // Both flanges are 200 × 12, so the tapered member has the same section along its length.
        ISectionBuiltUpI s = new Sections().CreateBuiltUpI("WB600", 600, 200, 200, 8, 12, 12);
        s.Area = 9600; s.IrrP = 500e6; s.IttP = 16e6; s.J = 300e3; s.Cw = 1.4e12;
        s.SrrPPos = s.SrrPNeg = 1.67e6; s.SttPPos = s.SttPNeg = 160e3; s.ZrrP = 1.9e6; s.ZttP = 245e3;
        return s;
      };
      Action<IForce> load = f => { f.Mr = 200e6; f.M1r = 200e6; f.Mmax = 200e6; f.Vt = 100e3; f.Ps = -100e3; };

      IMemberDesignResults prismatic = code.CreateMember(section(), material, 4000).Design(Forces(new[] { load }));
      IMemberDesignResults tapered = code.CreateTaperedMember(section(), material, 4000).Design(Forces(new[] { load }));

      Assert.Equal(prismatic.Critical[0].Ratio, tapered.Critical[0].Ratio, 9);
      Assert.Equal(prismatic.BendingCapacities.PhiMsr[0].Value, tapered.BendingCapacities.PhiMsr[0].Value, 3);
    }

    [Fact]
    public void HaunchedMemberIsDesigned()
    {
      ISectionBuiltUpHaunchedI s = new Sections().CreateBuiltUpHaunchedI("H1", 600, 400, 200, 200, 8, 8, 12, 12);
      s.Area = 9600; s.IrrP = 500e6; s.IttP = 16e6; s.J = 300e3; s.Cw = 1.4e12;
      s.SrrPPos = s.SrrPNeg = 1.67e6; s.SttPPos = s.SttPNeg = 160e3; s.ZrrP = 1.9e6; s.ZttP = 245e3;
      IMemberDesignResults r = code.CreateHaunchedMember(s, material, 4000)
        .Design(Forces(new Action<IForce>[] { f => { f.Mr = 200e6; f.M1r = 200e6; f.Mmax = 200e6; } }));

      // Only a loose range is checked for the haunch; no value is traced.
      Assert.InRange(r.Critical[0].Ratio, 0.3, 0.5);
    }

    /// <summary>
    /// Depths 600 and 400 are fixed; flange widths, thicknesses and the two web thicknesses vary
    /// per test.
    /// </summary>
    static ISectionBuiltUpHaunchedI Haunched(double bfTop, double bfBot, double tw, double twBot, double tfTop, double tfBot)
    {
      ISectionBuiltUpHaunchedI s = new Sections().CreateBuiltUpHaunchedI("H2", 600, 400, bfTop, bfBot, tw, twBot, tfTop, tfBot);
      s.Area = 12000; s.IrrP = 1500e6; s.IttP = 20e6; s.J = 400e3; s.Cw = 3e12;
      s.SrrPPos = s.SrrPNeg = 3e6; s.SttPPos = s.SttPNeg = 200e3; s.ZrrP = 3.4e6; s.ZttP = 300e3;
      return s;
    }

    [Fact]
    public void HaunchFlangePanelSlendernessIsMeasuredFromTheHaunchWeb()
    {
      // Haunch flange 300 × 10 on a 4 thick haunch web, top flange 200 × 12 on an 8 web.
      IMemberDesignResults r = code.CreateHaunchedMember(Haunched(200, 300, 8, 4, 12, 10), material, 4000)
        .Design(Forces(new Action<IForce>[] { f => f.Vr = 100e3 }));

      // the haunch flange (300 wide, 10 thick) on a haunch web 4 thick governs the top flange
      Assert.Equal((300 - 4) / 2 / 10.0 * Math.Sqrt(320 / 250.0), r.ShearIntermediateResults.LambdaWpr[0].Value, 9);
    }

    [Fact]
    public void MiddleFlangeOfAHaunchIsAsThickAsTheTopFlange()
    {
      IMemberDesignResults r = code.CreateHaunchedMember(Haunched(300, 150, 8, 8, 16, 6), material, 4000)
        .Design(Forces(new Action<IForce>[] { f => { f.Mr = 200e6; f.M1r = 200e6; f.Mmax = 200e6; } }));

      // middle flange 146 / 16 like the top flange; the haunch flange 71 / 6 governs
      Assert.Equal((150 - 8) / 2 / 6.0 * Math.Sqrt(320 / 250.0), r.BendingIntermediateResults.Lambdasr[0].Value, 9);
      Assert.Equal(ESlendernessClassification.NonCompact, r.BendingIntermediateResults.SlendernessClassificationr[0]);
    }

    [Fact]
    public void SingleFormulas()
    {
      // π² × 200000 × 86.4e6 / 5100² ≈ 6.56e6 N with effective length 0.85 × 6000 = 5100.
      Assert.Equal(Math.PI * Math.PI * 200000 * 86.4e6 / (0.85 * 6000) / (0.85 * 6000), code.CalculateNom(200000, 86.4e6, 0.85, 6000), 3);
      // Both values fit 0.6 − 0.4 × beta: 0.6 − 0.2 = 0.4 and 0.6 + 0.4 = 1.0.
      Assert.Equal(0.4, code.CalculateCm(0.5), 12);
      Assert.Equal(1.0, code.CalculateCm(-1), 12);
    }

    [Fact]
    public void WorkingUnitsAreSetAndRead()
    {
      IConfiguration configuration = new ASSteelDesign().Configuration;
      // Setting units on this configuration changes what a new ASSteelDesign and Units.Current
      // report, so the next lines can read it back.
      configuration.CurrentUnits = EUnits.kN_m;
      Assert.Equal(EUnits.kN_m, new ASSteelDesign().Configuration.CurrentUnits);
      Assert.Equal(EUnits.kN_m, Units.Current);
      Assert.Equal(1, configuration.Version);
      // Put back to N_mm so later tests in the collection start from the same units.
      configuration.CurrentUnits = EUnits.N_mm;
    }

    [Fact]
    public void SlenderFlangesAreClassifiedSlender()
    {
      IMemberDesignResults compact = Design(UB310(new Sections().CreateI("310UB40.4", 304, 165, 6.1, 10.2, 0, 0)), 3000, f => f.Mr = 50e6);
      // Same table properties on a 300 × 6 flange, so only the flange slenderness differs; the
      // slender section's effective modulus drops below S = 568e3.
      IMemberDesignResults slender = Design(UB310(new Sections().CreateI("thin", 304, 300, 6.1, 6, 0, 0)), 3000, f => f.Mr = 50e6);

      Assert.Equal(ESlendernessClassification.Compact, compact.BendingIntermediateResults.SlendernessClassificationr[0]);
      Assert.Equal(ESlendernessClassification.Slender, slender.BendingIntermediateResults.SlendernessClassificationr[0]);
      Assert.True(slender.BendingIntermediateResults.Zer[0].Value < 568e3);
    }

    [Fact]
    public void BracedMomentAmplificationAndItsWarning()
    {
      IMemberDesign member = code.CreateMember(UB310(new Sections().CreateI("310UB40.4", 304, 165, 6.1, 10.2, 0, 0)), material, 6000);
      member.Criteria.FrameTyper = EFrameType.BracedMember;
      member.Criteria.FrameTypet = EFrameType.BracedMember;
      // beta −1 gives cmt = 1.0; the amplification 1/(1 − 300e3/Nombt) is checked above 1.4, and
      // with it the warning.
      IMemberDesignResults r = member.Design(Forces(new Action<IForce>[] { f => { f.Ps = -300e3; f.Mt = 5e6; f.BetamForMomentAmplificationt.Value = -1; } }));
      IMomentAmplificationIntermediateResults a = r.MomentAmplificationIntermediateResults;

      Assert.Equal(1.0, a.cmt[0].Value, 12);
      double deltab = 1 / (1 - 300e3 / a.Nombt[0].Value);
      Assert.Equal(deltab, a.Deltabt[0].Value, 9);
      Assert.Equal(deltab * 5e6, a.Mampt[0].Value, 3);
      Assert.True(deltab > 1.4);
      Assert.Contains((int)EWarningsConstants.WNG_MOMENT_AMPLIFICATION_FACTOR_EXCEEDS_ALLOWABLE, r.Warnings.GetInterface());
    }

    [Fact]
    public void SinglePlateCustomSectionIsNotTakenAsAnOutstand()
    {
      // a lone 150 x 10 plate: no other plate to support an edge, so no outstand local buckling
      ISectionCustom plate = new CustomSections().CreateCustom("plate", true, ESectionType.eOpenThinWalled);
      plate.AddSegment(plate.AddPoint(0, 0), plate.AddPoint(0, 150), 10);
      plate.CalculateProperties();
      IMemberDesignResults r = Design(plate, 500, f => f.Ps = -50e3);

      Assert.Equal(1, r.AxialCompressionIntermediateResults.kf[0].Value, 12);
    }

    [Fact]
    public void ShapeWithoutAnAS4100MemberIsRefused()
    {
      // A Z section has no AS 4100 member; CreateMember throws with "custom" in its message.
      ISection z = new Sections().CreateZ("Z200", 200, 75, 2, 2);
      Exception e = Assert.ThrowsAny<Exception>(() => code.CreateMember(z, material, 3000));
      Assert.Contains("custom", e.Message);
    }
  }
}
