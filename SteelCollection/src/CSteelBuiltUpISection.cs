using System; namespace SteelCollection { 
  internal class CSteelBuiltUpISection : CSteelBuiltUpSection, ISteelBuiltUpISection { 
    private double md;
    private double mbfTop;
    private double mbfBot;
    private double mtw;
    private double mtfTop;
    private double mtfBot;
    public CSteelBuiltUpISection(string Name, double d, double bfTop, double bfBot, double tw, double tfTop, double tfBot): base(Name, ESteelSectionShape.eBuiltUpI) { 
      this.md = d; 
      this.mbfTop = bfTop; 
      this.mbfBot = bfBot; 
      this.mtw = tw; 
      this.mtfTop = tfTop; 
      this.mtfBot = tfBot; 
    }
    public double d { get { return this.md; } }
    public double bfTop { get { return this.mbfTop; } }
    public double bfBot { get { return this.mbfBot; } }
    public double tw { get { return this.mtw; } }
    public double tfTop { get { return this.mtfTop; } }
    public double tfBot { get { return this.mtfBot; } }
    /// <summary>
    /// Compares half-width over thickness; for example, bfTop = 200 and tfTop = 10 give 10, while
    /// bfBot = 300 and tfBot = 20 give 7.5, so the top flange is chosen. A tie selects the bottom
    /// flange.
    /// </summary>
    private bool SlendernessOfTopFlangeIsGreaterThanBottomFlange() {
      return (mbfTop / 2d) / mtfTop > (mbfBot / 2d) / mtfBot ;
    }
    public override double GetSegmentLength(ESectionSegment Segment) {
      switch (Segment)
      {
        case ESectionSegment.eFlange:
          if ((!SlendernessOfTopFlangeIsGreaterThanBottomFlange()))
            return mbfBot / 2d;
          else
            return mbfTop / 2d;
        case ESectionSegment.eWeb:
          // Clear web height between the two flanges.
          return this.md - this.mtfBot - this.mtfTop;
        default:
          return 0;
      }
    }
    public override double GetSegmentThickness(ESectionSegment Segment) {
      switch (Segment)
      {
        case ESectionSegment.eFlange:
          if ((!SlendernessOfTopFlangeIsGreaterThanBottomFlange()))
            return this.mtfBot;
          else
            return this.mtfTop;
        case ESectionSegment.eWeb:
          return this.mtw;
        default:
          return 0;
      }
    }
    public override ERigid GetSegmentRigidity(ESectionSegment Segment) {
      if ((Segment == ESectionSegment.eFlange))
      {
        return ERigid.eRigid1;
      }
      else
      {
        return ERigid.eRigid4;
      }
    }
    public override double GetDistanceBetweenFlangeCentroids() {
      // Flange centroids sit half their own thickness inside each face, so d = 400, tfTop = 10 and
      // tfBot = 20 give 385.
      return d - tfTop / 2d - tfBot / 2d;
    }
    /// <summary>
    /// Tgc is the inherited centroid position; the compression flange's thickness is removed from
    /// the half-depth, which is shifted by Tgc according to the moment sign.
    /// </summary>
    public override double GetTwiceDistanceCentroidToInsideFaceCompressionFlange(bool PositiveMoment) {
      if ((!PositiveMoment))
      {
        return (d / 2d + Tgc - tfBot) * 2;
      }
      else
      {
        return (d / 2d - Tgc - tfTop) * 2;
      }
    }
    public override double GetClearDistanceBetweenFlanges() {
      return d - tfTop - tfBot;
    }
    public override void GetCompressionFlange(bool PositiveMoment, out double Width, out double Thickness) {
      Width = PositiveMoment ? bfTop : bfBot;
      Thickness = PositiveMoment ? tfTop : tfBot;
    }
    public override double GetFullNominalDepth() {
      return d;
    }
    public override double GetOverallWebThickness() {
      return tw;
    }
    /// <summary>
    /// Computes (Area − 2·bf·tf)/tw for the compression flange, floored at MathEx.ZERO so the
    /// result stays positive. For example, Area = 9000, bfTop = 200, tfTop = 10 and tw = 8 give
    /// (9000 − 4000)/8 = 625.
    /// </summary>
    public override double GetTwiceDistancePlasticNeutralAxisToInsideFaceCompressionFlange(bool PositiveMoment) {
      if ((!PositiveMoment))
      {
        return Math.Max((Area - 2 * bfBot * tfBot) / tw, MathExtensions.MathEx.ZERO);
      }
      else
      {
        return Math.Max((Area - 2 * bfTop * tfTop) / tw, MathExtensions.MathEx.ZERO);
      }
    }
  }
}
