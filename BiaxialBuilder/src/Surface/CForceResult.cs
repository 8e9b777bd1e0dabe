/*
 * Records one force check: the force, the moment Mn, the normalised axial ratio, the neutral-axis
 * depth, the projected limit point and the overall ratio, all fixed at construction.
 */
using MathExtensions;

namespace BiaxialInteraction.Surface
{
  /// <summary>
  /// Result of checking a single force against the interaction surface.
  /// </summary>
  internal class CForceResult : IForceResult
  {
    private readonly IForceData mForceData;
    private readonly double mMn;
    private readonly double mPu_Pn;
    private readonly double mNeutralAxisDepth;
    private readonly IForceLimit mProjectedPointFromOrigin;
    private readonly double mRatio;

    public CForceResult(IForceData ForceData, double Mn, double Pu_Pn, double NeutralAxisDepth, IForceLimit ProjectedPointFromOrigin, double Ratio)
    {
      mForceData = ForceData;
      mMn = Mn;
      mPu_Pn = Pu_Pn;
      mProjectedPointFromOrigin = ProjectedPointFromOrigin;
      mNeutralAxisDepth = NeutralAxisDepth;
      mRatio = Ratio;
    }

    public IForceData ForceData
    {
      get { return mForceData; }
    }

    public IForceLimit ProjectedPointFromOrigin
    {
      get { return mProjectedPointFromOrigin; }
    }

    public double Mn
    {
      get { return mMn; }
    }

    public double Mu_Mn
    {
      get
      {
        // Divides the force's resultant moment by Mn on every read; Mu 50 over Mn 200 gives 0.25.
        // If MathEx.IsZero accepts Mn, MathEx.INFINITE is returned instead of dividing.
        if (!MathEx.IsZero(mMn))
        {
          return mForceData.Mu / mMn;
        }
        return MathEx.INFINITE;
      }
    }

    public double Pu_Pn
    {
      get { return mPu_Pn; }
    }

    public double NeutralAxisDepth
    {
      get { return mNeutralAxisDepth; }
    }

    public double Ratio
    {
      get { return mRatio; }
    }
  }
}
