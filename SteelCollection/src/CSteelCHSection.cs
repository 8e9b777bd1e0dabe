/*
 * Hollow circular section defined by D and t. Every segment query ignores the segment asked for
 * and returns D as the length, t as the thickness and eRigid7.
 */
using System; namespace SteelCollection { 
  internal class CSteelCHSection : CSteelSection, ISteelCHSection { 
    private double mD;
    private double mt;
    public CSteelCHSection(string Name, double D, double t): base(Name, ESteelSectionShape.eCH) { 
      this.mD = D; 
      this.mt = t; 
    }
    public double D { get { return this.mD; } }
    public double t { get { return this.mt; } }
    public override double GetSegmentLength(ESectionSegment Segment) {
      return this.mD;
    }
    public override double GetSegmentThickness(ESectionSegment Segment) {
      return this.mt;
    }
    public override ERigid GetSegmentRigidity(ESectionSegment Segment) {
      return ERigid.eRigid7;
    }
  }
}
