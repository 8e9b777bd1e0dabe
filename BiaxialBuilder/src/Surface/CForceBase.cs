/*
 * Packs the axial force and the two moments into one xyz: P in z, Mxx in x and Myy in y. Each
 * setter rebuilds it with one component changed. Alpha and Mu are derived on each read; Mxx 3 and
 * Myy 4 give Mu 5 and Alpha about 53.13 degrees.
 */
using System;
using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Surface
{
  /// <summary>
  /// Axial force and biaxial moments.
  /// </summary>
  internal class CForceBase : IForceBase
  {
    private xyz mForce;

    public CForceBase(xyz Force)
    {
      mForce = Force;
    }

    public double P
    {
      get { return mForce.z; }
      set { mForce = new xyz(mForce.x, mForce.y, value); }
    }

    public double Mxx
    {
      get { return mForce.x; }
      set { mForce = new xyz(value, mForce.y, mForce.z); }
    }

    public double Myy
    {
      get { return mForce.y; }
      set { mForce = new xyz(mForce.x, value, mForce.z); }
    }

    /// <summary>
    /// Moment angle in degrees.
    /// </summary>
    public double Alpha
    {
      get { return Math.Atan2(Myy, Mxx) * 180.0 / Math.PI; }
    }

    public double Mu
    {
      get { return Math.Sqrt(MathEx.Sqr(Mxx) + MathEx.Sqr(Myy)); }
    }
  }
}
