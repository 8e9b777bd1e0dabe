/*
 * Collects the results of checking applied forces against one interaction curve. It finds the
 * entries with the largest moment ratio, axial ratio and overall ratio. Add normalises the axial
 * load against the curve's axial bounds and stores a CForceResult. The three critical indexes are
 * found lazily on first read and recomputed after each Add. An empty list reports index −1 and
 * null results.
 */
using System.Collections.Generic;
using MathExtensions;

namespace BiaxialInteraction.Surface
{
  /// <summary>
  /// Results of checking a list of forces against an interaction curve.
  /// </summary>
  internal class CCurveForcesResult : ICurveForcesResult
  {
    private readonly double mMaxP;
    private readonly double mMinP;
    private readonly List<CForceResult> mList = new List<CForceResult>();
    /// <summary>
    /// −1 means not yet found. Only this index serves as the cache flag, so clearing it in Add
    /// makes all three be recomputed together.
    /// </summary>
    private int mCriticalMu_MnIndex = -1;
    private int mCriticalPu_PnIndex = -1;
    private int mCriticalRatioIndex = -1;

    public CCurveForcesResult(double MaxP, double MinP)
    {
      mMaxP = MaxP;
      mMinP = MinP;
    }

    private double GetMiddleP()
    {
      return (mMaxP + mMinP) / 2.0;
    }

    /// <summary>
    /// Measures Pu from the midpoint of the axial range towards the nearer bound. MaxP 1000 and
    /// MinP −200 put the midpoint at 400, so Pu 700 gives 300/600 = 0.5 and Pu 100 gives −300/−600
    /// = 0.5. When MaxP equals MinP the divisor is zero, and double arithmetic yields infinity or
    /// NaN.
    /// </summary>
    private double GetPu_Pn(double Pu)
    {
      double middleP = GetMiddleP();
      if (Pu - middleP > 0.0)
      {
        return (Pu - middleP) / (mMaxP - middleP);
      }
      return (Pu - middleP) / (mMinP - middleP);
    }

    private void CalculateCritical()
    {
      if (mCriticalMu_MnIndex != -1)
      {
        return;
      }
      if (mList.Count == 0)
      {
        return;
      }
      mCriticalMu_MnIndex = 0;
      mCriticalPu_PnIndex = 0;
      mCriticalRatioIndex = 0;
      // A later entry replaces the current critical one only when MathEx.IsGreaterThan reports it
      // larger.
      for (int i = 1; i < mList.Count; i++)
      {
        if (MathEx.IsGreaterThan(mList[i].Mu_Mn, mList[mCriticalMu_MnIndex].Mu_Mn))
        {
          mCriticalMu_MnIndex = i;
        }
        if (MathEx.IsGreaterThan(mList[i].Pu_Pn, mList[mCriticalPu_PnIndex].Pu_Pn))
        {
          mCriticalPu_PnIndex = i;
        }
        if (MathEx.IsGreaterThan(mList[i].Ratio, mList[mCriticalRatioIndex].Ratio))
        {
          mCriticalRatioIndex = i;
        }
      }
    }

    public CForceResult Add(IForceData ForceData, IForceLimit PointData, IForceLimit ProjectedPoint, double Ratio)
    {
      mCriticalMu_MnIndex = -1;
      // The limit point supplies Mn through its Mxx and the neutral-axis depth through c.
      CForceResult result = new CForceResult(ForceData, PointData.Mxx, GetPu_Pn(ForceData.P), PointData.c, ProjectedPoint, Ratio);
      mList.Add(result);
      return result;
    }

    public int CriticalMu_MnIndex
    {
      get
      {
        CalculateCritical();
        return mCriticalMu_MnIndex;
      }
    }

    public IForceResult CriticalMu_Mn
    {
      get
      {
        CalculateCritical();
        if (mCriticalMu_MnIndex != -1)
        {
          return mList[mCriticalMu_MnIndex];
        }
        return null;
      }
    }

    public int CriticalPu_PnIndex
    {
      get
      {
        CalculateCritical();
        return mCriticalPu_PnIndex;
      }
    }

    public IForceResult CriticalPu_Pn
    {
      get
      {
        CalculateCritical();
        if (mCriticalPu_PnIndex != -1)
        {
          return mList[mCriticalPu_PnIndex];
        }
        return null;
      }
    }

    public int Count
    {
      get { return mList.Count; }
    }

    public IForceResult this[int Index]
    {
      get { return mList[Index]; }
    }

    public int CriticalRatioIndex
    {
      get
      {
        CalculateCritical();
        return mCriticalRatioIndex;
      }
    }

    public IForceResult CriticalRatio
    {
      get
      {
        CalculateCritical();
        if (mCriticalRatioIndex != -1)
        {
          return mList[mCriticalRatioIndex];
        }
        return null;
      }
    }
  }
}
