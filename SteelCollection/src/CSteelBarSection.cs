/*
 * Holds a bar by d, t and BarShape. It has no flange or web, so every segment query returns zero
 * length, zero thickness and eRigid0.
 */
using System; namespace SteelCollection { 
  internal class CSteelBarSection : CSteelSection, ISteelBarSection { 
    private double md;
    private double mt;
    private EBarShape mBarShape;
    public CSteelBarSection(string Name, double d, double t, EBarShape BarShape): base(Name, ESteelSectionShape.eBar) { 
      this.md = d; 
      this.mt = t; 
      this.mBarShape = BarShape; 
    }
    public double d { get { return this.md; } }
    public double t { get { return this.mt; } }
    public EBarShape BarShape { get { return this.mBarShape; } }
    public override double GetSegmentLength(ESectionSegment Segment) {
      return 0;
    }
    public override double GetSegmentThickness(ESectionSegment Segment) {
      return 0;
    }
    public override ERigid GetSegmentRigidity(ESectionSegment Segment) {
      return ERigid.eRigid0;
    }
    /// <summary>
    /// All three branches return zero, so the result is 0 whichever segment is passed.
    /// </summary>
    public override double GetSegmentSlenderness(ESectionSegment Segment) {
      switch (Segment)
      {
        case ESectionSegment.eFlange:
          return 0;
        case ESectionSegment.eWeb:
          return 0;
        default:
          return 0;
      }
    }
  }
}
