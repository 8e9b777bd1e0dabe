/*
 * Groups closed polygons into one outline and derives its total area, area-weighted centroid and
 * bounding box from the polygons' own values. Both results are cached behind flags that Add and
 * Rotate clear, and are recomputed on the next read. CalculateTop clips every curve at one
 * ordinate into a new set. That set keeps one curve per source curve, empty ones included, in the
 * same order.
 */
using System;
using System.Collections.Generic;
using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Section
{
  /// <summary>
  /// Set of curves forming a section outline.
  /// </summary>
  internal class CCurves : ICurves
  {
    private SXY mGravityCenter;
    private double mArea;
    private bool mGravityCenterAndAreaCalculated;
    private double mMaxX;
    private double mMaxY;
    private double mMinX;
    private double mMinY;
    private bool mLimitsCalculated;
    private readonly List<CCurve> mCurves = new List<CCurve>();

    /// <summary>
    /// Used by CalculateTop so each clipped curve lands at the same index as its source, even when
    /// it is empty. Both caches are cleared.
    /// </summary>
    private void Add(CCurve Curve)
    {
      mGravityCenterAndAreaCalculated = false;
      mLimitsCalculated = false;
      mCurves.Add(Curve);
    }

    /// <summary>
    /// Sums the curve areas and the area-weighted centroids. Areas 4 at (1,0) and 2 at (4,0) give a
    /// moment of (12,0), an area of 6 and a centroid of (2,0).
    /// </summary>
    private void CalculateGravityCenterAndArea()
    {
      if (mGravityCenterAndAreaCalculated)
      {
        return;
      }
      mArea = 0.0;
      xyz moment = xyz.ZERO;
      double curveArea;
      foreach (CCurve curve in mCurves)
      {
        curveArea = curve.Area;
        mArea += curveArea;
        moment = new xyz(moment.x + curveArea * curve.GravityCenter.X, moment.y + curveArea * curve.GravityCenter.Y);
      }
      // With a total area of zero, the centroid is left as the undivided moment sum instead of
      // dividing by zero.
      if (!MathEx.IsZero(mArea))
      {
        mGravityCenter = new SXY(1.0 / mArea * moment);
      }
      else
      {
        mGravityCenter = new SXY(moment);
      }
      mGravityCenterAndAreaCalculated = true;
    }

    private void CalculateLimits()
    {
      if (mLimitsCalculated)
      {
        return;
      }
      // Zero limits are kept only when no curve has points.
      mMaxX = 0.0;
      mMaxY = 0.0;
      mMinX = 0.0;
      mMinY = 0.0;
      int first = mCurves.FindIndex(curve => curve.Count > 0);
      if (first < 0)
      {
        return;
      }
      // The first curve with points seeds the limits, so the zero defaults never take part in the
      // comparisons; an empty curve (a cut curve that lay wholly below the cut) has no limits and
      // is skipped.
      mCurves[first].GetLimits(out mMaxX, out mMaxY, out mMinX, out mMinY);
      for (int i = first + 1; i < mCurves.Count; i++)
      {
        if (mCurves[i].Count == 0)
        {
          continue;
        }
        double maxX, maxY, minX, minY;
        mCurves[i].GetLimits(out maxX, out maxY, out minX, out minY);
        mMaxX = Math.Max(mMaxX, maxX);
        mMaxY = Math.Max(mMaxY, maxY);
        mMinX = Math.Min(mMinX, minX);
        mMinY = Math.Min(mMinY, minY);
      }
      mLimitsCalculated = true;
    }

    /// <summary>
    /// Fill the returned curve before reading Area, GravityCenter or the limits here. Points added
    /// through it later do not clear this object's cached values.
    /// </summary>
    public ICurve Add()
    {
      mGravityCenterAndAreaCalculated = false;
      mLimitsCalculated = false;
      CCurve curve = new CCurve();
      mCurves.Add(curve);
      return curve;
    }

    /// <summary>
    /// Rotates every member curve with the same cosine and sine, so no value cached here stays
    /// valid.
    /// </summary>
    public void Rotate(double CosA, double SinA)
    {
      mGravityCenterAndAreaCalculated = false;
      mLimitsCalculated = false;
      foreach (CCurve curve in mCurves)
      {
        curve.Rotate(CosA, SinA);
      }
    }

    /// <summary>
    /// Rotates the curves by an angle in degrees.
    /// </summary>
    public void Rotate(double Angle)
    {
      // Converts degrees to radians first; 90 gives a cosine of about 0 and a sine of 1.
      Rotate(Math.Cos(Angle * Math.PI / 180.0), Math.Sin(Angle * Math.PI / 180.0));
    }

    /// <summary>
    /// Builds a new object and leaves this outline unchanged.
    /// </summary>
    public ICurves CalculateTop(double Y)
    {
      CCurves topCurves = new CCurves();
      CCurve topCurve;
      foreach (CCurve curve in mCurves)
      {
        topCurve = curve.CalculateTopCurve(Y);
        topCurves.Add(topCurve);
      }
      return topCurves;
    }

    public void GetLimits(out double MaxX, out double MaxY, out double MinX, out double MinY)
    {
      CalculateLimits();
      MaxX = mMaxX;
      MaxY = mMaxY;
      MinX = mMinX;
      MinY = mMinY;
    }

    public double Area
    {
      get
      {
        CalculateGravityCenterAndArea();
        return mArea;
      }
    }

    public IXY GravityCenter
    {
      get
      {
        CalculateGravityCenterAndArea();
        return mGravityCenter;
      }
    }

    /// <summary>
    /// MaxY and MinY recompute the limits only when the flag is clear.
    /// </summary>
    public double MaxY
    {
      get
      {
        CalculateLimits();
        return mMaxY;
      }
    }

    public double MinY
    {
      get
      {
        CalculateLimits();
        return mMinY;
      }
    }

    public int Count
    {
      get { return mCurves.Count; }
    }

    public ICurve this[int Index]
    {
      get { return mCurves[Index]; }
    }
  }
}
