/*
 * Built-up box whose top and bottom flanges may differ in thickness. The flange length and
 * thickness getters both consult the same slenderness comparison, so they always describe the same
 * flange. Flanges are eRigid6, and every other segment value is eRigid5.
 */
using System; namespace SteelCollection { 
  internal class CSteelBuiltUpBoxShapedSection : CSteelBuiltUpSection, ISteelBuiltUpBoxShapedSection { 
    private double mH;
    private double mB;
    private double mtfTop;
    private double mtfBot;
    private double mtw;
    public CSteelBuiltUpBoxShapedSection(string Name, double H, double B, double tfTop, double tfBot, double tw): base(Name, ESteelSectionShape.eBuiltUpBox) { 
      mH = H; 
      mB = B; 
      mtfTop = tfTop; 
      mtfBot = tfBot; 
      mtw = tw; 
    }
    public double H { get { return mH; } }
    public double B { get { return mB; } }
    public double tfTop { get { return mtfTop; } }
    public double tfBot { get { return mtfBot; } }
    public double tw { get { return mtw; } }
    /// <summary>
    /// Compares (B − 3t)/t for each flange. For example, B = 300 with tfTop = 10 gives 27 and tfBot
    /// = 15 gives 17, so the top flange is chosen; a tie selects the bottom flange.
    /// </summary>
    private bool TopFlangeSlendererThanBottomFlange() {
      return  ((mB - 3 * mtfTop) / mtfTop > (mB - 3 * mtfBot) / mtfBot);
    }
    public override double GetSegmentLength(ESectionSegment Segment) {
      switch (Segment)
      {
        case ESectionSegment.eFlange:
          if ((!TopFlangeSlendererThanBottomFlange()))
            return mB - 3 * mtfBot;
          else
            return mB - 3 * mtfTop;
        case ESectionSegment.eWeb:
          return mH - 3 * mtw;
        default:
          return 0;
      }
    }
    public override double GetSegmentThickness(ESectionSegment Segment) {
      switch (Segment)
      {
        case ESectionSegment.eFlange:
          if ((!TopFlangeSlendererThanBottomFlange()))
            return mtfBot;
          else
            return mtfTop;
        case ESectionSegment.eWeb:
          return mtw;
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
