/*
 * Stores a profile point as R and T, which map to x and y of an xyz vector, plus a separately
 * settable fillet radius.
 */
using System; namespace SteelCollection { 
  internal class CPoint : IPoint { 
    private double mR;
    private double mT;
    private double mFilletRadious;
    public CPoint(double R, double T) { 
      this.mR = R; 
      this.mT = T; 
    }
    public CPoint(MathExtensions.XYZ.xyz XYZ) { 
      this.mR = XYZ.x; 
      this.mT = XYZ.y; 
    }
    public double R { get { return this.mR; } }
    public double T { get { return this.mT; } }
    public double FilletRadious { get { return this.mFilletRadious; } set { this.mFilletRadious = value; } }
    /// <summary>
    /// Each read builds a new xyz, so editing the returned value leaves this point unchanged; the
    /// setter overwrites both coordinates.
    /// </summary>
    public MathExtensions.XYZ.xyz XYZ { get { return new MathExtensions.XYZ.xyz(this.mR, this.mT); } set { this.mR = value.x; this.mT = value.y; } }
  }
}
