/*
 * Models one straight segment of a custom cross-section in the R–T plane. It is either a wall of
 * given thickness or, for eSolid sections, one edge of a closed outline. The constructor and the
 * point setters derive delta, length, direction cosines and area at once, while the gravity center
 * is recomputed on each read. Each analysis method takes an Axis, maps both endpoints into its
 * local frame with ToLocal, and returns only this segment's contribution, such as second moments,
 * first moments of the part above the local x-axis, jr and jt integrals or sectorial terms. Nearly
 * every computation branches on the section type, treating solid segments as polygon edges and the
 * others as thin rectangles.
 */
using System; namespace SteelCollection { 
  internal class CCustomSectionSegment : ICustomSectionSegment { 
    private CPoint mStartPoint;
    private CPoint mEndPoint;
    private ERigid mRigid;
    private double mThickness;
    /// <summary>
    /// Delta, length, cosines and area are derived values, refreshed only when a point is assigned
    /// through the constructor or the StartPoint/EndPoint setters.
    /// </summary>
    private CPoint mDelta;
    private double mLength;
    private double mArea;
    private bool mClosed;
    private bool mIsJoin;
    /// <summary>
    /// Filled by CalculateGravityCenter, which the GravityCenter getter runs before every read.
    /// </summary>
    private MathExtensions.XYZ.xyz mGravityCenter;
    /// <summary>
    /// Absolute direction cosines: mCosA = |ΔR|/length and mSinA = |ΔT|/length, so both lie in [0,
    /// 1] and carry no direction sign.
    /// </summary>
    private double mCosA;
    private double mSinA;
    private ESectionType mSectionType;
    /// <summary>
    /// Section type is stored before the points are processed because
    /// CalculateDependOnPointsProperties branches on it to pick the area formula.
    /// </summary>
    public CCustomSectionSegment(CPoint StartPoint, CPoint EndPoint, double Thickness, ESectionType SectionType) { 
      this.mSectionType = SectionType; 
      this.mStartPoint = StartPoint; 
      this.mEndPoint = EndPoint; 
      this.mThickness = Thickness; 
      this.CalculateDependOnPointsProperties(); 
    }
    public ESectionType SectionType { get { return this.mSectionType; } }
    IPoint ICustomSectionSegment.StartPoint { get { return this.mStartPoint; } }
    IPoint ICustomSectionSegment.EndPoint { get { return this.mEndPoint; } }
    public IPoint Delta { get { return this.mDelta; } }
    public CPoint StartPoint { get { return this.mStartPoint; } set { this.mStartPoint = value; this.CalculateDependOnPointsProperties(); } }
    public CPoint EndPoint { get { return this.mEndPoint; } set { this.mEndPoint = value; this.CalculateDependOnPointsProperties(); } }
    private void CalculateDependOnPointsProperties() { 
      this.mDelta = new CPoint(this.mEndPoint.XYZ - this.mStartPoint.XYZ); 
      this.mLength = this.mDelta.XYZ.Length(); 
      this.mCosA = System.Math.Abs(this.EndPoint.R - this.StartPoint.R)/this.mLength; 
      this.mSinA = System.Math.Abs(this.EndPoint.T - this.StartPoint.T)/this.mLength; 
      // A solid segment's area is its negated trapezoid term, so it is signed and gives the
      // enclosed area only when summed over a closed outline. For example, a unit square traversed
      // (0,0),(1,0),(1,1),(0,1) gives terms 0, 0, −1, 0, which negate to a total of 1. Thin walls
      // use length × thickness.
      if ((this.mSectionType == ESectionType.eSolid)) { 
        this.mArea = - CalculateLineArea(this.mStartPoint.XYZ, this.mEndPoint.XYZ);
      } else { 
        this.mArea = this.mLength * this.mThickness;
      } 
    } 
    public double Length { get { return this.mLength; } }
    /// <summary>
    /// Solid segments use the centroid of the trapezoid between the edge and the x-axis, while thin
    /// walls use the midpoint of the line.
    /// </summary>
    private void CalculateGravityCenter() { 
      if ((this.mSectionType == ESectionType.eSolid)) { 
        this.mGravityCenter = CalculateLineGravityCenter(this.mStartPoint.XYZ, this.mEndPoint.XYZ);
      } else { 
        this.mGravityCenter = 0.5d * (this.mStartPoint.XYZ + this.mEndPoint.XYZ);
      } 
    }
    /// <summary>
    /// The R extent adds the half-thickness offset perpendicular to the segment, whose R component
    /// is sinA·t/2, so a wall along R (sinA = 0) widens nothing in R. MinT and MaxT do the same in
    /// T with cosA.
    /// </summary>
    public double MaxR { 
      get { 
        return System.Math.Max(this.mStartPoint.XYZ.x + this.mSinA * this.mThickness/2, this.mEndPoint.XYZ.x + this.mSinA * this.mThickness/2); 
      } 
    }    
    public double MinR { 
      get { 
        return System.Math.Min(this.mStartPoint.XYZ.x - this.mSinA * this.mThickness/2, this.mEndPoint.XYZ.x - this.mSinA * this.mThickness/2); 
      } 
    }
    public double MaxT { 
      get { 
        return System.Math.Max(this.mStartPoint.XYZ.y + this.mCosA * this.mThickness/2, this.mEndPoint.XYZ.y + this.mCosA * this.mThickness/2); 
      } 
    }    
    public double MinT { 
      get { 
        return System.Math.Min(this.mStartPoint.XYZ.y - this.mCosA * this.mThickness/2, this.mEndPoint.XYZ.y - this.mCosA * this.mThickness/2); 
      } 
    }    
    public double Thickness { get { return this.mThickness; } }
    public double Area { get { return this.mArea; } }
    public ERigid Rigid { get { return this.mRigid; } set { this.mRigid = value; } }
    public bool Closed { get { return this.mClosed; } set { this.mClosed = value; } }
    public bool IsJoin { get { return this.mIsJoin; } set { this.mIsJoin = value; } }
    public MathExtensions.XYZ.xyz GravityCenter { get { this.CalculateGravityCenter(); return this.mGravityCenter; } }
    /// <summary>
    /// Length-to-thickness ratio, or 0 when MathEx.IsZero finds the thickness zero, which avoids
    /// the division.
    /// </summary>
    public double Slenderness {
      get {
        if (MathExtensions.MathEx.IsZero(this.mThickness)) return 0;
        else return this.mLength/this.mThickness;
      }
    }

    /// <summary>
    /// Returns one edge's contributions, by Green's theorem, to the polygon integrals of y² (Ir),
    /// x² (It) and the product term (Irt). Summed around a counter-clockwise closed polygon they
    /// give its second moments; for example, the unit square's four Ir terms are 0, 0, 1/3, 0,
    /// totalling 1/3.
    /// </summary>
    private void CalculateLineInertias	(MathExtensions.XYZ.xyz Start, MathExtensions.XYZ.xyz End, out double Ir, out double It, out double Irt)
    {
      Ir = (Start.x - End.x)*(End.y + Start.y)/24 * (MathExtensions.MathEx.Sqr(End.y + Start.y) + MathExtensions.MathEx.Sqr(End.y - Start.y));
      It = (End.y - Start.y)*(End.x + Start.x)/24 * (MathExtensions.MathEx.Sqr(End.x + Start.x) + MathExtensions.MathEx.Sqr(End.x - Start.x));
      Irt = 0; 
      // The product term divides by the x difference, so a vertical edge keeps Irt = 0.
      if (!MathExtensions.MathEx.IsZero(End.x - Start.x)) { 
        Irt = 1/(Start.x - End.x)*((0.125d)*MathExtensions.MathEx.Sqr(End.y - Start.y)*(End.x + Start.x)*(End.x*End.x+Start.x*Start.x) + (0.333333333333333d)*(Start.y - End.y)*(-End.x*Start.y+Start.x*End.y)*(End.x*End.x+End.x*Start.x+Start.x*Start.x) + (0.25d)*MathExtensions.MathEx.Sqr(-End.x*Start.y+Start.x*End.y)*(End.x+Start.x));
      }
    }
    /// <summary>
    /// Internal function. Calculates the area contribution of a line in 2D.
    /// </summary>
    /// <param name="Start">2D coordinates of the start point of the line.</param>
    /// <param name="End">2D coordinates of the end point of the line.</param>
    /// <returns>Area of the line in 2D.</returns>
    private double CalculateLineArea(MathExtensions.XYZ.xyz Start, MathExtensions.XYZ.xyz End)
    {
      // The result is the signed trapezoid between the edge and the x-axis: from (0,1) to (2,1) it
      // gives 2 × 2 / 2 = 2, and the reverse direction gives −2.
      return (End.x - Start.x) * (End.y + Start.y) / 2;
    }

    /// <summary>
    /// Internal function. Calculates the gravity center of the area contribution of a line in 2D.
    /// </summary>
    /// <param name="Start">2D coordinates of the start point of the line.</param>
    /// <param name="End">2D coordinates of the end point of the line.</param>
    /// <returns>Gravity center of the area contribution of the line in 2D.</returns>
    private MathExtensions.XYZ.xyz CalculateLineGravityCenter(MathExtensions.XYZ.xyz Start, MathExtensions.XYZ.xyz End)
    {
      // When y1 + y2 is zero the trapezoid has no net area, so the origin is returned instead of
      // dividing by zero. For example, (0,1) to (2,1) gives the centroid (1, 0.5).
      if (MathExtensions.MathEx.IsZero(End.y + Start.y))
        return new MathExtensions.XYZ.xyz();
      else
        return new MathExtensions.XYZ.xyz(Start.x + (End.x - Start.x) * (2*End.y + Start.y) / (3 * (End.y + Start.y)), (Start.y * Start.y + Start.y * End.y + End.y * End.y) / (3 * (End.y + Start.y)));
    }
    
    /// <summary>
    /// Builds the segment outline in the local frame. A solid segment gives its two endpoints; a
    /// thin wall gives four corners offset by ±thickness/2 along ddd, ordered start+, end+, end−,
    /// start−, so consecutive entries form the rectangle's edges.
    /// </summary>
    private void GenerateSegmentRectangle(MathExtensions.XYZ.Axis Axis, out MathExtensions.XYZ.xyz[] Rectangle)
    {
      Axis.ToLocal(this.mGravityCenter);
      MathExtensions.XYZ.xyz LS, LE, D, Dv, ddd;
      LS = Axis.ToLocal(this.mStartPoint.XYZ);
      LE = Axis.ToLocal(this.mEndPoint.XYZ);
      D = LE - LS;
      Dv = MathExtensions.XYZ.xyz.UNITARY_Z;
      // ddd is D crossed with the unit Z vector through CrossByU, giving a direction perpendicular
      // to the segment in the local plane along which the wall faces are offset.
      ddd = D.CrossByU(Dv);
      if (this.mSectionType == ESectionType.eSolid)
      {
        Rectangle = new MathExtensions.XYZ.xyz[2];
        Rectangle[0] = LS;
        Rectangle[1] = LE;
      }
      else 
      {
        Rectangle = new MathExtensions.XYZ.xyz[4];
        Rectangle[0] = new MathExtensions.XYZ.xyz(LS.x + ddd.x * mThickness/2, LS.y + ddd.y * mThickness/2);
        Rectangle[1] = new MathExtensions.XYZ.xyz(LE.x + ddd.x * mThickness/2, LE.y + ddd.y * mThickness/2);
        Rectangle[2] = new MathExtensions.XYZ.xyz(LE.x - ddd.x * mThickness/2, LE.y - ddd.y * mThickness/2);
        Rectangle[3] = new MathExtensions.XYZ.xyz(LS.x - ddd.x * mThickness/2, LS.y - ddd.y * mThickness/2);
      }
    }

    /// <summary>
    /// Clips the segment to local y ≥ 0. If both endpoints lie below the axis the result is an
    /// empty array; if only one does, it is replaced by the crossing with the local x-axis, and it
    /// is left unchanged when CoplanarIntersection reports no crossing.
    /// </summary>
    private void GeneratePositiveSegmentLine(MathExtensions.XYZ.Axis Axis, out MathExtensions.XYZ.xyz[] Line)
    {
      Line = new MathExtensions.XYZ.xyz[2];
      Line[0] = Axis.ToLocal(this.mStartPoint.XYZ);
      Line[1] = Axis.ToLocal(this.mEndPoint.XYZ);
      if ((Line[0].y < 0) && (Line[1].y < 0))
      {
        Line = new MathExtensions.XYZ.xyz[0];
      }
      else if ((Line[0].y < 0))
      {
        MathExtensions.XYZ.xyz Intersection = new MathExtensions.XYZ.xyz();
        if (MathExtensions.XYZ.MathXYZ.CoplanarIntersection (Line[0], Line[1], MathExtensions.XYZ.xyz.ZERO, MathExtensions.XYZ.xyz.UNITARY_X, out Intersection))
        {
          Line[0] = Intersection;
        }
      }
      else if ((Line[1].y < 0))
      {
        MathExtensions.XYZ.xyz Intersection = new MathExtensions.XYZ.xyz();
        if (MathExtensions.XYZ.MathXYZ.CoplanarIntersection (Line[0], Line[1], MathExtensions.XYZ.xyz.ZERO, MathExtensions.XYZ.xyz.UNITARY_X, out Intersection))
        {
          Line[1] = Intersection;
        }
      }
    }
    /// <summary>
    /// Clips the thin-wall rectangle to local y &gt; 0 by walking each edge i→j. A vertex above the
    /// axis is kept, and an edge crossing the axis adds its crossing point unless that equals the
    /// kept vertex. One cut of a quadrilateral yields at most five corners, which sizes the buffer
    /// before it is trimmed to the count. Example: corner y values 1, 1, −1, −1 keep corners 0 and
    /// 1 and add crossings on edges 1→2 and 3→0, giving four points.
    /// </summary>
    private void GeneratePositiveSegmentRectangle(MathExtensions.XYZ.Axis Axis, out MathExtensions.XYZ.xyz[] Polygon)
    {
      MathExtensions.XYZ.xyz[] Rectangle;
      MathExtensions.XYZ.xyz Intersection = new MathExtensions.XYZ.xyz();
      GenerateSegmentRectangle(Axis, out Rectangle);
      Polygon = new MathExtensions.XYZ.xyz[5];
      int index = 0;
      for (int i = 0; i <= Rectangle.GetLength(0) - 1; i++)
      {
        // j wraps to 0 on the last corner so the closing edge is tested too.
        int j = i == Rectangle.GetLength(0) - 1 ? 0 : i + 1;
        if ((Rectangle[i].y > 0))
        {
          Polygon[index] = Rectangle[i];
          index += 1;
          if ((Rectangle[j].y <= 0) && MathExtensions.XYZ.MathXYZ.CoplanarIntersection (Rectangle[i], Rectangle[j], MathExtensions.XYZ.xyz.ZERO, MathExtensions.XYZ.xyz.UNITARY_X, out Intersection) && !(Rectangle[i] == Intersection))
          {
            Polygon[index] = Intersection;
            index += 1;
          }
        }
        else if ((Rectangle[j].y > 0) && MathExtensions.XYZ.MathXYZ.CoplanarIntersection (Rectangle[i], Rectangle[j], MathExtensions.XYZ.xyz.ZERO, MathExtensions.XYZ.xyz.UNITARY_X, out Intersection) && !(Rectangle[j] == Intersection))
        {
          Polygon[index] = Intersection;
          index += 1;
        }
      }
     Array.Resize<MathExtensions.XYZ.xyz>(ref Polygon, index);
    }

    /// <summary>
    /// First moment about the local x-axis of the part above it, computed as the clipped outline's
    /// area times its centroid's local y.
    /// </summary>
    public void CalculatePlasticModulus(MathExtensions.XYZ.Axis Axis, out double Z)
    {      
      MathExtensions.XYZ.xyz[] Polygon;
      if (this.mSectionType == ESectionType.eSolid) GeneratePositiveSegmentLine(Axis, out Polygon);
      else GeneratePositiveSegmentRectangle(Axis, out Polygon);
      MathExtensions.XYZ.xyz GC = new MathExtensions.XYZ.xyz();
      double A = 0;
      MathExtensions.XYZ.MathXYZ.GravityCenterAndAreaXY(Polygon, out GC, out A);
      Z = A*GC.y;
    }
    
    /// <summary>
    /// Solid segments give one edge's terms, while thin walls sum the four rectangle edges, so
    /// their sign follows the corner order from GenerateSegmentRectangle. All outputs start at
    /// zero.
    /// </summary>
    public void CalculateInertias(MathExtensions.XYZ.Axis Axis, out double Ir, out double It, out double Irt)
    {      
      MathExtensions.XYZ.xyz[] Polygon;
      GenerateSegmentRectangle(Axis, out Polygon);
      Ir = 0; 
      It = 0; 
      Irt = 0; 
      if (this.mSectionType == ESectionType.eSolid)
      {
        this.CalculateLineInertias(Polygon[0], Polygon[1], out Ir, out It, out Irt);
      }
      else 
      {
        for (int i = 0; i <= Polygon.GetLength(0) - 1; i++)
        {
          double LIr;
          double LIt;
          double LIrt;
          this.CalculateLineInertias(Polygon[i], Polygon[i == Polygon.GetLength(0)-1?0:i+1], out LIr, out LIt, out LIrt);
          Ir += LIr; 
          It += LIt; 
          Irt += LIrt; 
        }
      }
    }
    
    /// <summary>
    /// Area of the part of this segment on the positive local y side, taken by AreaXY from the
    /// clipped line or rectangle.
    /// </summary>
    public void CalculatePositiveArea(MathExtensions.XYZ.Axis Axis, out double Area)
    {      
      MathExtensions.XYZ.xyz[] Polygon;
      if (this.mSectionType == ESectionType.eSolid) GeneratePositiveSegmentLine(Axis, out Polygon);
      else GeneratePositiveSegmentRectangle(Axis, out Polygon);
      Area = MathExtensions.XYZ.MathXYZ.AreaXY(Polygon);
    }
    
    /// <summary>
    /// Thin-wall first moments about the local axes: the segment is split where the relevant
    /// coordinate crosses zero, and each part contributes |midpoint coordinate| × part length ×
    /// thickness.
    /// </summary>
    public void CalculatePlasticModulus(MathExtensions.XYZ.Axis Axis, out double Zr, out double Zt) 
    {
      MathExtensions.XYZ.xyz LS, LE, D;
      LS = Axis.ToLocal(this.mStartPoint.XYZ);
      LE = Axis.ToLocal(this.mEndPoint.XYZ);
      D = LE - LS;
      // qr is the fraction of the segment, from its start, before local y reaches zero, clamped to
      // [0, 1]; a segment parallel to the axis takes qr = 1. Example: LS.y = −1 and D.y = 4 give
      // qr = 0.25 and part midpoints at y = −0.5 and 1.5, so Zr = (0.5·0.25 + 1.5·0.75)·L·t.
      double qr = MathExtensions.MathEx.IsZero(D.y) ? 1d : - LS.y / D.y;
      qr = Math.Max(0, Math.Min(1, qr));
      Zr = Math.Abs(LS.y + D.y * qr/2)*this.mLength*qr*this.mThickness + Math.Abs(LS.y + D.y * (1 + qr)/2)*this.mLength*(1-qr)*this.mThickness;
      // Same split along local x; here the zero test compares |D.x| with MathEx.ZERO directly
      // instead of calling IsZero.
      double qt = Math.Abs(D.x) < MathExtensions.MathEx.ZERO ? 1d : - LS.x / D.x;
      qt = Math.Max(0, Math.Min(1, qt));
      Zt = Math.Abs(LS.x + D.x * qt/2)*this.mLength*qt*this.mThickness + Math.Abs(LS.x + D.x * (1 + qt)/2)*this.mLength*(1-qt)*this.mThickness;
    }
    
    /// <summary>
    /// Integrates along the point LS + s·D for s in [0, 1], scaled by thickness × length: jr = ∫
    /// y(x² + y²) and jt = ∫ x(x² + y²). The polynomial terms are the expanded integrals; for
    /// example, ∫(LS.y + s·D.y)³ ds = LS.y³ + 3/2·LS.y²·D.y + LS.y·D.y² + D.y³/4.
    /// </summary>
    public void Calculatejrjt(MathExtensions.XYZ.Axis Axis, out double jr, out double jt)
    {
      MathExtensions.XYZ.xyz LS, LE, D;
      LS = Axis.ToLocal(this.mStartPoint.XYZ) ;
      LE = Axis.ToLocal(this.mEndPoint.XYZ);
      D = LE - LS;
      jr = (LS.y * LS.y * LS.y + LS.y * LS.y * D.y * 3 / 2 + 
        LS.y * D.y * D.y + D.y * D.y * D.y / 4) * this.mThickness * 
        this.mLength + (LS.y * LS.x * LS.x + 
        LS.x * LS.y * D.x + LS.y * D.x * D.x / 3 + 
        D.y * LS.x * LS.x / 2 + LS.x * D.y * D.x * 2 / 3 + 
        D.y * D.x * D.x / 4) * this.mThickness * 
        this.mLength;
      jt = (LS.x * LS.x * LS.x + LS.x * LS.x * D.x * 3 / 2 + 
        LS.x * D.x * D.x + D.x * D.x * D.x / 4) * this.mThickness * 
        this.mLength + (LS.x * LS.y * LS.y + 
        LS.y * LS.x * D.y + LS.x * D.y * D.y / 3 + 
        D.x * LS.y * LS.y / 2 + LS.y * D.x * D.y * 2 / 3 + 
        D.x * D.y * D.y / 4) * this.mThickness * 
        this.mLength;
    }
        
    /// <summary>
    /// b is the local segment length, and rc is the signed perpendicular distance from the local
    /// origin to the segment's line (LS crossed with the unit direction), whose sign flips if the
    /// segment is reversed. Example: LS = (2, 0) and D = (0, 3) give b = 3 and rc = 2.
    /// </summary>
    public void SectorialProperties(MathExtensions.XYZ.Axis Axis, out double rc, out double b)
    {
      MathExtensions.XYZ.xyz LS, LE, D;
      LS = Axis.ToLocal(this.mStartPoint.XYZ);
      LE = Axis.ToLocal(this.mEndPoint.XYZ);
      D = LE - LS;
      b = D.Length();
      rc = LS.x * D.y/b - LS.y * D.x / b;
    }
        
    /// <summary>
    /// Classifies by rigidity alone: eRigid4 or eRigid5 makes a web, and any other value makes a
    /// flange.
    /// </summary>
    public ESectionSegment SegmentLocation {
      get {
        foreach (ERigid r in WebRigidities)
        {
          if (this.mRigid == r)
          {
            return ESectionSegment.eWeb;
          }
        }
        return ESectionSegment.eFlange;
      }
    }

    private static readonly ERigid[] WebRigidities = {ERigid.eRigid4, ERigid.eRigid5};
  }
}
