/*
 * Built-up channel of depth d, flange width bf and thicknesses tw and tf, with both flanges
 * identical. It supplies the flange and web dimensions, the eRigid1/eRigid4 rigidities, and the
 * depth measures used for moment checks.
 */
using System; namespace SteelCollection { 
  internal class CSteelBuiltUpCSection : CSteelBuiltUpSection, ISteelBuiltUpCSection { 
    private double md;
    private double mbf;
    private double mtw;
    private double mtf;
    public CSteelBuiltUpCSection(string Name, double d, double bf, double tw, double tf): base(Name, ESteelSectionShape.eBuiltUpC) { 
      this.md = d; 
      this.mbf = bf; 
      this.mtw = tw; 
      this.mtf = tf; 
    }
    public double d { get { return this.md; } }
    public double bf { get { return this.mbf; } }
    public double tw { get { return this.mtw; } }
    public double tf { get { return this.mtf; } }
    public override double GetSegmentLength(ESectionSegment Segment) {
      switch (Segment)
      {
        case ESectionSegment.eFlange:
          return this.mbf;
        case ESectionSegment.eWeb:
          // Web length is the clear height between flanges, the same value
          // GetClearDistanceBetweenFlanges returns.
          return this.md - this.mtf * 2;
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
        return ERigid.eRigid1;
      }
      else
      {
        return ERigid.eRigid4;
      }
    }
    /// <summary>
    /// Each flange centroid lies tf/2 inside its outer face, so the spacing is d − tf.
    /// </summary>
    public override double GetDistanceBetweenFlangeCentroids() {
      return this.d - this.tf;
    }
    /// <summary>
    /// Tgc is the inherited centroid position in T. Negative moment adds it, measuring to the
    /// bottom flange, and positive moment subtracts it; for example, d = 300, tf = 10 and Tgc = 0
    /// give 280 in both cases.
    /// </summary>
    public override double GetTwiceDistanceCentroidToInsideFaceCompressionFlange(bool PositiveMoment) {
      if ((!PositiveMoment))
      {
        return (d / 2d + Tgc - tf) * 2;
      }
      else
      {
        return (d / 2d - Tgc - tf) * 2;
      }
    }
    public override double GetClearDistanceBetweenFlanges() {
      return d - 2 * tf;
    }
    /// <summary>
    /// Both flanges are the same, so width and thickness do not depend on the moment sign.
    /// </summary>
    public override void GetCompressionFlange(bool PositiveMoment, out double Width, out double Thickness) {
      Width = bf;
      Thickness = tf;
    }
    public override double GetFullNominalDepth() {
      return d;
    }
    public override double GetOverallWebThickness() {
      return tw;
    }
  }
}
