/*
 * Box section of height H, width B, flange thickness tf and web thickness tw that reports
 * ConsiderAsBox as true. Flanges are eRigid6, and every other segment value falls to eRigid5.
 */
using System; namespace SteelCollection { 
  internal class CSteelBoxShapedSection : CSteelSection, ISteelBoxShapedSection { 
    private double mH;
    private double mB;
    private double mtf;
    private double mtw;
    public CSteelBoxShapedSection(string Name, double H, double B, double tf, double tw): base(Name, ESteelSectionShape.eBox) { 
      this.mH = H; 
      this.mB = B; 
      this.mtf = tf; 
      this.mtw = tw; 
    }
    public double H { get { return this.mH; } }
    public double B { get { return this.mB; } }
    public double tf { get { return this.mtf; } }
    public double tw { get { return this.mtw; } }
    /// <summary>
    /// Flat width excludes three wall thicknesses: B = 200 with tf = 10 gives a flange length of
    /// 170, and the web is computed the same way from H and tw.
    /// </summary>
    public override double GetSegmentLength(ESectionSegment Segment) {
      switch (Segment)
      {
        case ESectionSegment.eFlange:
          return this.mB - 3 * this.mtf;
        case ESectionSegment.eWeb:
          return this.mH - 3 * this.mtw;
        default:
          return 0;
      }
    }
    public override double GetSegmentThickness(ESectionSegment Segment) {
      switch (Segment)
      {
        case ESectionSegment.eFlange:
          return this.mtf;
        case ESectionSegment.eWeb:
          return this.mtw;
        default:
          return 0;
      }
    }
    public override ERigid GetSegmentRigidity(ESectionSegment Segment) {
      if ((Segment == ESectionSegment.eFlange))
      {
        return ERigid.eRigid6;
      }
      else
      {
        return ERigid.eRigid5;
      }
    }
    public override bool ConsiderAsBox { get { return true; } }
  }
}
