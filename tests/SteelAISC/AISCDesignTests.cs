using System;
using AISCSteelDesign;
using AISCSteelDesign.AISC341_05;
using AISCSteelDesign.AISC360_05;
using SteelCollection;
using Xunit;

namespace Tests.SteelAISC
{
  /// <summary>Member checks as the steel-design host runs them: collection, code, member, load cases, Design.</summary>
  public class AISCDesignTests
  {
    /// <summary>
    /// Units are kip and inch, so both values are ksi. The same constants feed the material and the
    /// expected values, but the InlineData notes rely on sqrt(E/Fy) = sqrt(580), about 24.08.
    /// Changing either constant would move those class boundaries.
    /// </summary>
    const double E = 29000, Fy = 50;

    /// <summary>
    /// Adds a material named "A992" to the collection and sets its properties. Ry and Rt of 1.1
    /// only matter to the seismic and joint checks.
    /// </summary>
    static ISteelMaterial A992(CSteelCollection c)
    {
      ISteelMaterial m = c.Materials.Add("A992");
      m.Fy = Fy; m.Fu = 65; m.E = E; m.G = 11200; m.Ry = 1.1; m.Rt = 1.1;
      return m;
    }

    /// <summary>A doubly symmetric rolled I with the properties the host writes (kip, inch).</summary>
    static ISteelISection RolledI(CSteelCollection c, string name, double d, double bf, double tw, double tf)
    {
      // The section is treated as three plain rectangles with no fillets. Every stiffness property
      // below is written by hand, so the design uses these values. For W14X90 (d 14, bf 14.5, tw
      // 0.44, tf 0.71): h = 12.58 and Area = 20.59 + 5.535, about 26.13.
      ISteelISection s = c.Sections.AddISection(name, d, bf, tw, tf, tf + 0.6, 1.0);
      double h = d - 2 * tf;
      s.Area = 2 * bf * tf + h * tw;
      s.Irr = s.IrrP = bf * d * d * d / 12 - (bf - tw) * h * h * h / 12;
      s.Itt = s.IttP = 2 * tf * bf * bf * bf / 12 + h * tw * tw * tw / 12;
      s.Zrr = s.ZrrP = bf * tf * (d - tf) + tw * h * h / 4;
      s.Ztt = s.ZttP = tf * bf * bf / 2 + h * tw * tw / 4;
      // S = I / (d/2). It is the same for positive and negative bending because the section is
      // symmetric about both axes.
      s.SrrPos = s.SrrNeg = s.SrrPPos = s.SrrPNeg = 2 * s.Irr / d;
      s.SttPos = s.SttNeg = s.SttPPos = s.SttPNeg = 2 * s.Itt / bf;
      s.J = (2 * bf * tf * tf * tf + (d - tf) * tw * tw * tw) / 3;
      // Warping constant Iy·ho²/4, with ho = d − tf measured between flange centroids.
      s.Cw = s.Itt * (d - tf) * (d - tf) / 4;
      // Awr is the area of both flanges, for shear along r. Awt is the full-depth web, d·tw, which
      // the shear tests divide by.
      s.Awr = 2 * bf * tf; s.Awt = d * tw;
      s.r0 = Math.Sqrt((s.Irr + s.Itt) / s.Area);
      s.Tormod = s.J / tf;
      return s;
    }

    /// <summary>
    /// Every length is L and every K is 1, so KL is L for both axes and for torsion. Only the
    /// lateral-torsional unbraced length, top and bottom, is given separately as Lb.
    /// </summary>
    static void Criteria(IAISCDesignMember m, double L, double Lb)
    {
      m.Length = m.Lr = m.Lt = m.TorsionLength = L; m.LbTop = m.LbBot = Lb;
      m.Kr = m.Kt = m.KTorsion = 1;
    }

    /// <summary>
    /// Appends a load case to the collection. The tests expect cases to be numbered from 0 in the
    /// order they are added. Cb = 1 about both axes keeps moment gradient out of the expected
    /// strengths; one test raises Cbr later.
    /// </summary>
    static IAISCDesignForce Force(CAISCDesignForces f, double Ps, double Mr, double Vt = 0)
    {
      IAISCDesignForce x = f.Add();
      x.Ps = Ps; x.Mr = Mr; x.Vt = Vt; x.Cbr = 1; x.Cbt = 1;
      return x;
    }

    /// <summary>E3: Fcr from Fe = pi^2 E / (KL/r)^2 for flexural buckling about the weak axis.</summary>
    static double E3Pn(ISteelSection s, double KL)
    {
      double r = Math.Sqrt(s.Itt / s.Area), Fe = Math.PI * Math.PI * E / Math.Pow(KL / r, 2);
      double Fcr = Fy / Fe <= 2.25 ? Math.Pow(0.658, Fy / Fe) * Fy : 0.877 * Fe;
      return Fcr * s.Area;
    }

    /// <summary>
    /// Each result getter reports the governing load case, its equation label and its ratio. Any
    /// key not listed, such as "strength", falls to the overall ratio.
    /// </summary>
    static (int uid, string eqn, double ratio) Ratio(IAISC360MemberDesignResults r, string which)
    {
      int uid; string eqn; double ratio;
      switch (which)
      {
        case "compression": r.GetCompressionAxialStrengthRatio(out uid, out eqn, out ratio); break;
        case "axial": r.GetAxialStrengthRatio(out uid, out eqn, out ratio); break;
        case "mrr": r.GetMrrStrengthRatio(out uid, out eqn, out ratio); break;
        case "mtt": r.GetMttStrengthRatio(out uid, out eqn, out ratio); break;
        case "vt": r.GetVtShearStrengthRatio(out uid, out eqn, out ratio); break;
        default: r.GetStrengthRatio(out uid, out eqn, out ratio); break;
      }
      return (uid, eqn, ratio);
    }

    [Fact]
    public void PrismaticMember360_05_CompressionGovernsOverTheLoadCases()
    {
      var c = new CSteelCollection();
      ISteelMaterial mat = A992(c);
      ISteelISection s = RolledI(c, "W14X90", 14.0, 14.5, 0.44, 0.71);
      IAISC360DesignMember m = new CAISCSteelDesign().Get360_05Code(EDesignCode.eAISC_LRFD).CreateMember(s, mat);
      Criteria(m, 180, 180);
      var f = new CAISCDesignForces();
      // The first case has more moment and the second has more axial load. Compression therefore
      // governs at case 1, about 600 / (0.9·1100) ≈ 0.61.
      Force(f, -400, 2400, 40);
      Force(f, -600, 800);

      var res = m.Design(f, new CReportLog());

      var comp = Ratio(res, "compression");
      Assert.Equal(1, comp.uid);
      Assert.Equal(600 / (0.9 * E3Pn(s, 180)), comp.ratio, 3);
      var total = Ratio(res, "strength");
      Assert.StartsWith("(H1-1a)", total.eqn);
      // The combined ratio adds the flexure term on top of the compression ratio, so it must
      // exceed it and still stay below one.
      Assert.True(total.ratio > comp.ratio && total.ratio < 1);
    }

    [Fact]
    public void PrismaticMember360_10_AsdUsesOmega()
    {
      var c = new CSteelCollection();
      ISteelISection s = RolledI(c, "W14X90", 14.0, 14.5, 0.44, 0.71);
      IAISC360DesignMember m = new CAISCSteelDesign().Get360_10Code(EDesignCode.eAISC_ASD).CreateMember(s, A992(c));
      Criteria(m, 180, 180);
      var f = new CAISCDesignForces();
      Force(f, -400, 0);

      var res = m.Design(f, new CReportLog());

      // ASD divides Pn by Ω = 1.67 where LRFD would multiply by φ.
      Assert.Equal(400 / (E3Pn(s, 180) / 1.67), Ratio(res, "compression").ratio, 3);
    }

    [Fact]
    public void TaperedBuiltUpI_ShearUsesTheShallowEnd()
    {
      var c = new CSteelCollection();
      ISteelBuiltUpISection s = c.Sections.AddBuiltUpISection("T12-24", 12, 8, 8, 0.25, 0.5, 0.5);
      s.Area = 10.75; s.Irr = s.IrrP = 292.4; s.Itt = s.IttP = 42.68; s.Zrr = s.ZrrP = 53.56;
      s.SrrPos = s.SrrNeg = s.SrrPPos = s.SrrPNeg = 48.73; s.J = 0.7266; s.Cw = 1411; s.Awt = 3; s.r0 = 5.583;
      IAISC360DesignTaperedMember m = new CAISCSteelDesign().Get360_05Code(EDesignCode.eAISC_LRFD).CreateTaperedMember(s, A992(c));
      Criteria(m, 240, 120);
      // The tapered member's shear area uses ShearMinimumDepth. The expected value is 15 /
      // (0.9·0.6·50·12·0.25) = 15/81 ≈ 0.185.
      m.TaperedDesignCriteria.ShearMaximumDepth = 24;
      m.TaperedDesignCriteria.ShearMinimumDepth = 12;
      var f = new CAISCDesignForces();
      Force(f, 0, 0, 15);

      var res = m.Design(f, new CReportLog());

      Assert.Equal(15 / (0.9 * 0.6 * Fy * 12 * 0.25), Ratio(res, "vt").ratio, 4);
    }

    [Fact]
    public void RolledIWithAStockyWebTakesTheShearFactorOfG2_1a()
    {
      var c = new CSteelCollection();
      IAISC360DesignMember m = new CAISCSteelDesign().Get360_10Code(EDesignCode.eAISC_LRFD).CreateMember(RolledI(c, "W10X49", 9.98, 10.0, 0.34, 0.56), A992(c));
      Criteria(m, 120, 120);
      var f = new CAISCDesignForces();
      Force(f, 0, 0, 30);

      // Aw = 9.98·0.34 ≈ 3.393, so Vn ≈ 101.8 and the ratio is about 0.295. φ is 1.0 here, against
      // 0.9 in the box and tapered tests.
      Assert.Equal(30 / (1.0 * 0.6 * Fy * 9.98 * 0.34), Ratio(m.Design(f, new CReportLog()), "vt").ratio, 4);
    }

    [Fact]
    public void BoxShearIsG5WithTheWebAreaAndPhi0_9()
    {
      var c = new CSteelCollection();
      ISteelBoxShapedSection s = c.Sections.AddBoxShapedSection("HSS8X8X1/2", 8, 8, 0.465, 0.465);
      // Web area of a square tube: 2·(8 − 3·0.465)·0.465 ≈ 6.143, giving φVn ≈ 165.9 and a ratio
      // of about 0.603.
      s.Area = 13.5; s.Awr = s.Awt = 2 * (8 - 3 * 0.465) * 0.465;
      IAISC360DesignMember m = new CAISCSteelDesign().Get360_10Code(EDesignCode.eAISC_LRFD).CreateMember(s, A992(c));
      Criteria(m, 120, 120);
      var f = new CAISCDesignForces();
      Force(f, 0, 0, 100);

      Assert.Equal(100 / (0.9 * 0.6 * Fy * s.Awt), Ratio(m.Design(f, new CReportLog()), "vt").ratio, 4);
    }

    /// <summary>
    /// Returns the code object as well, because joints must be created from the same code as their
    /// members. The beam's Lb of 60 and DistanceToPlasticHinge of 12 only matter to the seismic
    /// checks.
    /// </summary>
    static (IAISC341_05Code code, IAISC341DesignMember col, IAISC341DesignMember beam, CSteelCollection c) Frame()
    {
      var c = new CSteelCollection();
      ISteelMaterial mat = A992(c);
      IAISC341_05Code code = new CAISCSteelDesign().Get341_05Code(EDesignCode.eAISC_LRFD);
      IAISC341DesignMember col = code.CreateMember(RolledI(c, "W14X132", 14.7, 14.7, 0.645, 1.03), mat);
      IAISC341DesignMember beam = code.CreateMember(RolledI(c, "W24X62", 23.7, 7.04, 0.43, 0.59), mat);
      col.FrameType = beam.FrameType = EFrameType.eSMF;
      col.MemberType = EMemberType.eColumn; beam.MemberType = EMemberType.eBeam;
      Criteria(col, 156, 156);
      Criteria(beam, 300, 60);
      beam.DistanceToPlasticHinge = 12;
      return (code, col, beam, c);
    }

    [Theory]
    [InlineData(-300, 0)]   // ordinary load below 0.4 Pc: the amplified case is not checked
    [InlineData(-900, 1)]   // above 0.4 Pc: the amplified case is checked and governs
    public void SeismicMember341_AmplifiedLoadsOnlyAboveFourTenths(double ordinary, int governing)
    {
      var (_, col, _, _) = Frame();
      var f = new CAISCDesignForces();
      Force(f, ordinary, 0);
      // Case 1 is flagged as an amplified seismic force. Its 1200 kip exceeds either ordinary
      // load.
      Force(f, -1200, 0).AmplifiedSeismicForce = true;

      var res = col.Design(f, new CReportLog());

      var axial = Ratio(res, "axial");
      Assert.Equal(governing, axial.uid);
      int uid; string eqn; double without;
      // The ratio without amplified loads only sees the ordinary case, so its governing case is
      // always 0.
      res.GetAxialStrengthRatioWithoutAmplifiedSeismicLoads(out uid, out eqn, out without);
      Assert.Equal(0, uid);
      // Both cases are pure compression on one member, so the ratio scales with load. At −900 the
      // overall ratio is 1200/900 times the ordinary one.
      Assert.Equal(governing == 0 ? without : 1200 / -ordinary * without, axial.ratio, 6);
    }

    [Fact]
    public void Joint341_PanelZoneAndStrongColumnWeakBeam()
    {
      var (code, col, beam, _) = Frame();
      var fc = new CAISCDesignForces(); var fb = new CAISCDesignForces();
      col.CurrentForce = Force(fc, -500, 3000, 40);
      beam.CurrentForce = Force(fb, 0, 4500, 45);
      // The same column stands above and below the joint and the same beam frames from both sides.
      // This makes the balance symmetric.
      IAISC341RigidFrameJoint joint = code.CreateJoint(col, col, beam, beam);
      joint.FrameType = EFrameType.eSMF;
      ((IAISCRigidFrameJoint)joint).BottomColumnForce = fc[0];
      ((IAISCRigidFrameJoint)joint).TopColumnForce = fc[0];

      // 0.9·0.6·50·14.7·0.645 ≈ 256.0 kip, using the full column depth times the web thickness.
      Assert.Equal(0.9 * 0.6 * Fy * 14.7 * 0.645, ((IAISCRigidFrameJoint)joint).PanelZoneShearStrength, 3);
      // Panel zone depth plus width over 90: (12.64 + 22.52)/90 ≈ 0.391 in.
      Assert.Equal((14.7 - 2 * 1.03 + 23.7 - 2 * 0.59) / 90, joint.MinimumIndividualRequiredThickness, 6);
      // two W14X132 columns against two W24X62 beams with Ry = 1.1: close to, and below, one
      Assert.InRange(joint.ColumnBeamMomentRatio, 0.7, 1.0);
      Assert.True(joint.RequireContinuityPlates);
    }

    [Fact]
    public void Joint_PanelZoneMinimumThicknessWithDeformationAndHighAxialLoadGivesTheRequiredStrength()
    {
      var (code, col, beam, _) = Frame();
      var fc = new CAISCDesignForces(); var fb = new CAISCDesignForces();
      // W14X132 built by RolledI has A ≈ 38.44, so 0.9·Fy·A ≈ 1730 and 0.75 of that is about 1297,
      // below the 1500 kip applied.
      col.CurrentForce = Force(fc, -1500, 0, 40);   // above 0.75 of the factored yield load 0.9 Fy A
      beam.CurrentForce = Force(fb, 0, 4500, 45);
      var joint = (IAISCRigidFrameJoint)code.CreateJoint(col, col, beam, beam);
      joint.BottomColumnForce = joint.TopColumnForce = fc[0];
      joint.Beam1Force = joint.Beam2Force = fb[0];
      joint.PanelZoneDeformation = true;

      // the minimum thickness, as web plus doubler, gives exactly the required panel zone shear strength
      joint.DoublerThickness = joint.PanelZoneMinimumThickness - 0.645;
      // With the doubler added, web plus doubler equals exactly the minimum thickness. The
      // strength then has to match the larger of the top and bottom panel shears.
      Assert.Equal(Math.Max(joint.PanelZoneShearTop, joint.PanelZoneShearBot), joint.PanelZoneShearStrengthWithDoubler, 6);
    }

    [Theory]
    [InlineData(14.5, 0.71, ESlendernessClassification.eClassNonCompact)]  // W14X90: bf/2tf = 10.2
    [InlineData(14.7, 1.03, ESlendernessClassification.eClassCompact)]     // W14X132: 7.1
    [InlineData(16.0, 0.32, ESlendernessClassification.eClassSlender)]     // 25 > 1.0 sqrt(E/Fy)
    public void FlangeWidthThicknessClassificationInFlexure(double bf, double tf, ESlendernessClassification expected)
    {
      var c = new CSteelCollection();
      IAISC360DesignMember m = new CAISCSteelDesign().Get360_05Code(EDesignCode.eAISC_LRFD).CreateMember(RolledI(c, "I", 14, bf, 0.5, tf), A992(c));
      ESlendernessClassification cls; double slenderness, compact, noncompact;
      // The limits are 0.38·24.08 ≈ 9.15 and 24.08. So 10.2 is noncompact, 7.1 is compact and 25
      // is slender.
      m.SectionClassification.GetFlexureValues(ESectionSegment.eFlange, out cls, out slenderness, out compact, out noncompact);
      Assert.Equal(expected, cls);
      Assert.Equal(bf / 2 / tf, slenderness, 6);
      Assert.Equal(0.38 * Math.Sqrt(E / Fy), compact, 6);
      Assert.Equal(1.0 * Math.Sqrt(E / Fy), noncompact, 6);
    }

    [Theory]
    [InlineData(ELegsBackToBack.eLLBB)]
    public void DoubleAnglesInContactTakeTheContactRowOnTheBackToBackLeg(ELegsBackToBack legs)
    {
      var c = new CSteelCollection();
      ISteel2AnglesSection s = c.Sections.Add2AnglesSection("2L6X4X3/8", 6, 4, 0.375, 0, 0.875, legs);
      IAISC360DesignMember m = new CAISCSteelDesign().Get360_05Code(EDesignCode.eAISC_LRFD).CreateMember(s, A992(c));
      ESlendernessClassification cls; double slenderness, webLimit, flangeLimit;
      m.SectionClassification.GetCompressionValues(ESectionSegment.eWeb, out cls, out slenderness, out webLimit);
      // The same out variables are reused. Only the two limits are compared: 0.56·24.08 ≈ 13.49
      // for the web and 0.45·24.08 ≈ 10.84 for the flange.
      m.SectionClassification.GetCompressionValues(ESectionSegment.eFlange, out cls, out slenderness, out flangeLimit);
      Assert.Equal(0.56 * Math.Sqrt(E / Fy), webLimit, 6);
      Assert.Equal(0.45 * Math.Sqrt(E / Fy), flangeLimit, 6);
    }

    [Fact]
    public void CompressionWithSlenderFlangesReducesByQs()
    {
      var c = new CSteelCollection();
      // bf/2tf = 16 lies between 0.56 and 1.03 sqrt(E/Fy): Eq. E7-5
      ISteelISection s = RolledI(c, "I", 14, 16, 0.5, 0.5);
      IAISC360DesignMember m = new CAISCSteelDesign().Get360_05Code(EDesignCode.eAISC_LRFD).CreateMember(s, A992(c));
      Criteria(m, 120, 120);
      // Setting CurrentForce without calling Design is enough to read Capacities for that case.
      m.CurrentForce = Force(new CAISCDesignForces(), -100, 0);

      // sqrt(50/29000) ≈ 0.04152, so Qs ≈ 1.415 − 0.4916 ≈ 0.923.
      Assert.Equal(1.415 - 0.74 * 16 * Math.Sqrt(Fy / E), m.Capacities.Qs, 6);
      Assert.True(m.Capacities.CompressivePn < E3Pn(s, 120));
    }

    [Fact]
    public void CompressionWithASlenderTeeStemReducesByTheStemFormula()
    {
      var c = new CSteelCollection();
      // d/tw = 20 lies between 0.75 and 1.03 sqrt(E/Fy): Eq. E7-17; the flange (bf/2tf = 8) is not slender
      ISteelTSection s = c.Sections.AddTSection("WT", 5, 8, 0.25, 0.5, 1.0, 0.5);
      s.Area = 5.1;
      IAISC360DesignMember m = new CAISCSteelDesign().Get360_05Code(EDesignCode.eAISC_LRFD).CreateMember(s, A992(c));
      Criteria(m, 60, 60);
      m.CurrentForce = Force(new CAISCDesignForces(), -10, 0);

      // d/tw = 5/0.25 = 20, so Qs ≈ 1.908 − 1.013 ≈ 0.895.
      Assert.Equal(1.908 - 1.22 * 20 * Math.Sqrt(Fy / E), m.Capacities.Qs, 6);
    }

    [Fact]
    public void LateralTorsionalBucklingBetweenLpAndLr()
    {
      var c = new CSteelCollection();
      ISteelISection s = RolledI(c, "W14X132", 14.7, 14.7, 0.645, 1.03);
      IAISC360DesignMember m = new CAISCSteelDesign().Get360_05Code(EDesignCode.eAISC_LRFD).CreateMember(s, A992(c));
      Criteria(m, 360, 360);
      m.CurrentForce = Force(new CAISCDesignForces(), 0, 1000);

      // F2-5, F2-6 (c = 1) and F2-2 with Cb = 1
      double ry = Math.Sqrt(s.Itt / s.Area), Sx = s.SrrPos, ho = 14.7 - 1.03, Mp = Fy * s.Zrr;
      double rts = Math.Sqrt(Math.Sqrt(s.Itt * s.Cw) / Sx);
      // Lp here is about 1.76·3.77·24.08 ≈ 160 in. The test then asserts that 360 lies between Lp
      // and Lr, so F2-2 is the branch that applies.
      double Lp = 1.76 * ry * Math.Sqrt(E / Fy);
      double Lr = 1.95 * rts * E / (0.7 * Fy) * Math.Sqrt(s.J / (Sx * ho)) * Math.Sqrt(1 + Math.Sqrt(1 + 6.76 * Math.Pow(0.7 * Fy * Sx * ho / (E * s.J), 2)));
      Assert.InRange(360, Lp, Lr);
      double Mn = Mp - (Mp - 0.7 * Fy * Sx) * (360 - Lp) / (Lr - Lp);
      // Precision 0 compares both values rounded to whole kip·in.
      Assert.Equal(Mn, m.Capacities.Mnr, 0);
    }

    [Fact]
    public void UnsymmetricCustomSectionLateralTorsionalBucklingTakesCb()
    {
      var c = new CSteelCollection();
      // channel with unequal flanges: the shear centre lies off both principal axes (F2-15 to F2-17)
      ISteelCustomSection s = c.Sections.AddCustomSection("UC12", false, ESectionType.eOpenThinWalled);
      // The 4 in top flange and 2 in bottom flange are joined by a 12 in web at x = 0.
      // CalculateProperties derives the section properties from these segments.
      IPoint p0 = s.AddPoint(0, 6), p1 = s.AddPoint(4, 6), p2 = s.AddPoint(0, -6), p3 = s.AddPoint(2, -6);
      s.AddSegment(p1, p0, 0.5); s.AddSegment(p0, p2, 0.375); s.AddSegment(p2, p3, 0.5);
      s.CalculateProperties();
      IAISC360DesignMember m = new CAISCSteelDesign().Get360_05Code(EDesignCode.eAISC_LRFD).CreateMember(s, A992(c));
      Criteria(m, 240, 240);
      var f = new CAISCDesignForces();
      m.CurrentForce = Force(f, 0, 300);
      double Mn1 = m.Capacities.IntermediateResults.LTB_Mn, Mnr1 = m.Capacities.Mnr;
      // A second case is added to the same collection and made current. Capacities then reflect
      // Cbr = 2.
      IAISCDesignForce cb2 = Force(f, 0, 300);
      cb2.Cbr = 2;
      m.CurrentForce = cb2;

      Assert.True(Mn1 > 0 && Mnr1 < Fy * s.ZrrP);
      // The LTB moment is linear in Cb, so doubling Cb doubles it exactly. Mnr also rises because
      // the first value was below plastic.
      Assert.Equal(2 * Mn1, m.Capacities.IntermediateResults.LTB_Mn, 6);
      Assert.True(m.Capacities.Mnr > Mnr1);
    }

    [Theory]
    [InlineData(-600, 800, "(H1-1a)")]
    [InlineData(-100, 2400, "(H1-1b)")]
    public void CombinedForcesSwitchAtTwoTenths(double Ps, double Mr, string eqn)
    {
      var c = new CSteelCollection();
      IAISC360DesignMember m = new CAISCSteelDesign().Get360_05Code(EDesignCode.eAISC_LRFD).CreateMember(RolledI(c, "W14X90", 14.0, 14.5, 0.44, 0.71), A992(c));
      Criteria(m, 180, 180);
      var f = new CAISCDesignForces();
      // Mt makes the member biaxial. The expected totals then follow H1-1a or H1-1b without the
      // single-axis alternative.
      Force(f, Ps, Mr).Mt = 300;   // biaxial, so H1.3 does not apply

      var res = m.Design(f, new CReportLog());

      double p = Ratio(res, "compression").ratio, mr = Ratio(res, "mrr").ratio, mt = Ratio(res, "mtt").ratio;
      var total = Ratio(res, "strength");
      Assert.Equal(eqn, total.eqn);
      // For −600 the compression ratio is about 0.61, at or above 0.2, which selects H1-1a. For
      // −100 it is about 0.1, which selects H1-1b, halving the axial term.
      Assert.Equal(p >= 0.2 ? p + 8.0 / 9.0 * (mr + mt) : p / 2 + mr + mt, total.ratio, 6);
    }

    [Theory]
    [InlineData(500)]
    [InlineData(-500)]
    public void ClosedHssTorsionPastTwoTenthsTakesH3_6WhateverItsSign(double Ms)
    {
      var c = new CSteelCollection();
      ISteelBoxShapedSection s = c.Sections.AddBoxShapedSection("HSS8X8X1/2", 8, 8, 0.465, 0.465);
      s.Area = 13.5; s.Irr = s.Itt = s.IrrP = s.IttP = 131; s.Zrr = s.Ztt = s.ZrrP = s.ZttP = 39.1;
      s.SrrPos = s.SrrNeg = s.SttPos = s.SttNeg = s.SrrPPos = s.SrrPNeg = s.SttPPos = s.SttPNeg = 32.9;
      s.J = 199; s.Awr = s.Awt = 6.14; s.r0 = 4.4;
      // Torsional stress per kip·in is 1/52.4. The torsion ratio is therefore T /
      // (0.9·0.6·Fy·52.4).
      s.Tormod = 1 / 52.4;   // stress per unit torque, 1 / C
      IAISC360DesignMember m = new CAISCSteelDesign().Get360_05Code(EDesignCode.eAISC_LRFD).CreateMember(s, A992(c));
      Criteria(m, 144, 144);
      var f = new CAISCDesignForces();
      Force(f, -100, 600, 20).Ms = Ms;

      int uid; double t1, t2, t3, t4, ratio; string eqn;
      m.Design(f, new CReportLog()).GetCombinedTorsionShearFlexureAndAxialStrengthRatio(out uid, out t1, out t2, out t3, out t4, out eqn, out ratio);

      // 500/1414.8 ≈ 0.353 for both signs of Ms. The magnitude drives the ratio, and 0.353 is past
      // 0.2, so H3-6 applies.
      Assert.Equal(500 / (0.9 * 0.6 * Fy * 52.4), t4, 6);
      Assert.Equal("(H3-6)", eqn);
      // H3-6 adds the axial and flexure ratios, then the square of shear plus torsion.
      Assert.Equal(t1 + t2 + (t3 + t4) * (t3 + t4), ratio, 6);
    }

    [Fact]
    public void MemberWithNoLoadCasesReportsZeroRatios()
    {
      var c = new CSteelCollection();
      IAISC360DesignMember m = new CAISCSteelDesign().Get360_05Code(EDesignCode.eAISC_LRFD).CreateMember(RolledI(c, "W14X90", 14.0, 14.5, 0.44, 0.71), A992(c));
      Criteria(m, 180, 180);

      // An empty force collection still runs Design. All ratios, and the slenderness ratios below,
      // stay at zero.
      var res = m.Design(new CAISCDesignForces(), new CReportLog());

      Assert.Equal(0, Ratio(res, "strength").ratio);
      int uid; double KL_rr, KL_rt, max;
      res.GetMaxSlendernessRatio(out uid, out KL_rr, out KL_rt, out max);
      Assert.Equal(0, Math.Max(KL_rr, KL_rt));
    }

    [Fact]
    public void DoubleAngleStemInCompressionBucklesOnItsLegOverOneThickness()
    {
      var c = new CSteelCollection();
      // short legs back to back: the 6 in stem has d/t = 24, between 0.84 and 1.03 sqrt(E/Fy) (F9-17)
      ISteel2AnglesSection s = c.Sections.Add2AnglesSection("2L6X4X1/4", 6, 4, 0.25, 0, 0.625, ELegsBackToBack.eSLBB);
      s.Area = 4.8; s.Irr = s.IrrP = 17.4; s.Itt = s.IttP = 4; s.Zrr = s.ZrrP = 7.6; s.Ztt = s.ZttP = 2.9;
      s.SrrPos = s.SrrPPos = 8.6; s.SrrNeg = s.SrrPNeg = 4.3; s.SttPos = s.SttNeg = s.SttPPos = s.SttPNeg = 2;
      s.J = 0.1; s.Cw = 0.2; s.Awr = 2; s.Awt = 3; s.r0 = 3;
      IAISC360DesignMember m = new CAISCSteelDesign().Get360_10Code(EDesignCode.eAISC_LRFD).CreateMember(s, A992(c));
      Criteria(m, 24, 24);
      // A negative moment about r puts the stem tip in compression. That uses SrrNeg = 4.3 rather
      // than SrrPos.
      m.CurrentForce = Force(new CAISCDesignForces(), 0, -100);

      // d/t = 6/0.25 = 24. The factor is 2.55 − 1.834 ≈ 0.716, so Mn ≈ 0.716·50·4.3 ≈ 154 kip·in.
      Assert.Equal((2.55 - 1.84 * 24 * Math.Sqrt(Fy / E)) * Fy * 4.3, m.Capacities.Mnr, 6);
    }
  }
}
