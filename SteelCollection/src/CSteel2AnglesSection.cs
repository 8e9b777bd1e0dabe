/*
 * Describes a double-angle section by leg sizes d and b, thickness t, values s and k, and the
 * LegsBackToBack orientation. After storing the dimensions, the constructor models one angle as a
 * thin-walled custom section and copies its radii and spacing into the built-up properties.
 */
using System; namespace SteelCollection { 
  internal class CSteel2AnglesSection : CSteelBuiltUpSection, ISteel2AnglesSection { 
    private double md;
    private double mb;
    private double mt;
    private double ms;
    private double mk;
    private ELegsBackToBack mLegsBackToBack;
    public CSteel2AnglesSection(string Name, double d, double b, double t, double s, double k, ELegsBackToBack LegsBackToBack): base(Name, ESteelSectionShape.e2Angles) { 
      this.md = d; 
      this.mb = b; 
      this.mt = t; 
      this.ms = s; 
      this.mk = k; 
      this.mLegsBackToBack = LegsBackToBack; 
      FillBuiltUpProperties(); 
    }
    public double d { get { return this.md; } }
    public double b { get { return this.mb; } }
    public double t { get { return this.mt; } }
    public double s { get { return this.ms; } }
    public double k { get { return this.mk; } }
    public ELegsBackToBack LegsBackToBack { get { return this.mLegsBackToBack; } }
    /// <summary>
    /// Orientation decides which leg is the flange: eFalse uses b for the flange and d for the web,
    /// and any other value swaps them.
    /// </summary>
    public override double GetSegmentLength(ESectionSegment Segment) {
      switch (Segment)
      {
        case ESectionSegment.eFlange:
          if ((LegsBackToBack != ELegsBackToBack.eFalse)) return this.md;
          else return this.mb;
        case ESectionSegment.eWeb:
          if ((LegsBackToBack != ELegsBackToBack.eFalse)) return this.mb;
          else return this.md;
        default:
          return 0;
      }
    }
    public override double GetSegmentThickness(ESectionSegment Segment) {
      return this.mt;
    }
    public override ERigid GetSegmentRigidity(ESectionSegment Segment) {
      return ERigid.eRigid2;
    }
    private void FillBuiltUpProperties() {
      CSteelCustomSection L = new CSteelCustomSection("L", false, ESectionType.eOpenThinWalled);
      double l1;
      double l2;
      // l1 is the leg laid along T and l2 the leg along R. The centerlines are shortened by t/2 so
      // that the outer faces span the full leg sizes.
      l1 = (LegsBackToBack == ELegsBackToBack.eFalse) ? md : mb;
      l2 = (LegsBackToBack == ELegsBackToBack.eFalse) ? mb : md;
      double t;
      t = mt;
      IPoint P1 = L.AddPoint(0, 0);
      IPoint P2 = L.AddPoint(l2 - t / 2, 0);
      IPoint P3 = L.AddPoint(l2 - t / 2, l1 - t / 2);
      L.AddSegment(P1, P2, t);
      L.AddSegment(P2, P3, t);
      L.CalculateProperties();
      // Ri takes the smaller of the angle's RrrP and RttP, and Rib takes Rtt or Rrr according to
      // orientation.
      this.BuiltUpPropertiest.Ri = Math.Min(L.RrrP, L.RttP);
      this.BuiltUpPropertiest.Rib = (LegsBackToBack == ELegsBackToBack.eFalse) ? L.Rtt : L.Rrr;
      // H is twice the gap between l2/2 and the angle's Rgc, plus s; for example, l2 = 100, Rgc =
      // 30 and s = 10 give 2 × 20 + 10 = 50.
      this.BuiltUpPropertiest.H = 2 * (l2 / 2 - L.Rgc) + s;
    }
  }
}
