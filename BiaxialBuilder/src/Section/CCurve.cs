/*
 * Holds one closed polygon as an ordered list of points, with the last point joined back to the
 * first. Its area and centroid come from MathXYZ, and its bounding box from a scan of the points.
 * Rotate and Move transform every point in place and clear both cache flags, while Add clears only
 * the area and centroid flag. CalculateTopCurve clips the polygon to the part at or above a
 * horizontal line and returns that part as a new curve.
 */
using System;
using System.Collections.Generic;
using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Section
{
  /// <summary>
  /// Closed polygonal curve.
  /// </summary>
  internal class CCurve : ICurve
  {
    private SXY mGravityCenter;
    private double mArea;
    private bool mGravityCenterAndAreaCalculated;
    private double mMaxX;
    private double mMaxY;
    private double mMinX;
    private double mMinY;
    private bool mLimitsCalculated;
    private readonly List<xyz> mCurve = new List<xyz>();

    /// <summary>
    /// Returns early while the flag is set; otherwise it passes a snapshot array of the points to
    /// MathXYZ for both area and centroid.
    /// </summary>
    private void CalculateGravityCenterAndArea()
    {
      if (mGravityCenterAndAreaCalculated)
      {
        return;
      }
      xyz gravityCenter = default(xyz);
      MathXYZ.GravityCenterAndAreaXY(mCurve.ToArray(), out gravityCenter, out mArea);
      mGravityCenter = new SXY(gravityCenter);
    }

    /// <summary>
    /// A new point changes the area and centroid, so their flag is cleared before the point is
    /// appended.
    /// </summary>
    public void Add(double X, double Y)
    {
      mGravityCenterAndAreaCalculated = false;
      mCurve.Add(new xyz(X, Y));
    }

    /// <summary>
    /// Turns every point with the given cosine and sine. Area, centroid and limits all become
    /// stale.
    /// </summary>
    public void Rotate(double CosA, double SinA)
    {
      mGravityCenterAndAreaCalculated = false;
      mLimitsCalculated = false;
      for (int i = 0; i < mCurve.Count; i++)
      {
        mCurve[i] = mCurve[i].RotatedAboutZ(CosA, SinA);
      }
    }

    /// <summary>
    /// Shifts every point by (X, Y) in place.
    /// </summary>
    public void Move(double X, double Y)
    {
      mGravityCenterAndAreaCalculated = false;
      mLimitsCalculated = false;
      for (int i = 0; i < mCurve.Count; i++)
      {
        mCurve[i] = mCurve[i] + new xyz(X, Y);
      }
    }

    /// <summary>
    /// Calculates the part of the curve above the given ordinate.
    /// </summary>
    public CCurve CalculateTopCurve(double Y)
    {
      // Walks each edge from a point to the next, wrapping from the last point to the first. It
      // emits the kept vertices and the crossing points in edge order. A point counts as above
      // when its y exceeds Y minus the tolerance, so a vertex lying on the line is kept. Cutting
      // the square (0,0),(2,0),(2,2),(0,2) at Y = 1 gives (2,1),(2,2),(0,2),(0,1).
      CCurve topCurve = new CCurve();
      for (int i = 0; i < mCurve.Count; i++)
      {
        xyz current = mCurve[i];
        xyz next = i == mCurve.Count - 1 ? mCurve[0] : mCurve[i + 1];
        if (Y - MathEx.ZERO < current.y && Y - MathEx.ZERO < next.y)
        {
          topCurve.Add(current.x, current.y);
        }
        else if (Y - MathEx.ZERO > current.y && Y - MathEx.ZERO < next.y && Math.Abs(current.y - next.y) > MathEx.ZERO)
        {
          // Edge rising through the line: only the crossing x = x1 + (x2 − x1)(Y − y1)/(y2 − y1)
          // is added, because the start vertex lies below and is dropped.
          topCurve.Add((next.x - current.x) / (next.y - current.y) * (Y - current.y) + current.x, Y);
        }
        else if (Y - MathEx.ZERO < current.y && Y - MathEx.ZERO > next.y && Math.Abs(current.y - next.y) > MathEx.ZERO)
        {
          // Edge falling through the line: the start vertex is kept, then the crossing is added.
          // Edges wholly below add nothing.
          topCurve.Add(current.x, current.y);
          topCurve.Add((next.x - current.x) / (next.y - current.y) * (Y - current.y) + current.x, Y);
        }
      }
      return topCurve;
    }

    /// <summary>
    /// Scans all points for the extreme coordinates. With no points, the outputs are the stored
    /// limit fields.
    /// </summary>
    public void GetLimits(out double MaxX, out double MaxY, out double MinX, out double MinY)
    {
      MaxX = mMaxX;
      MaxY = mMaxY;
      MinX = mMinX;
      MinY = mMinY;
      if (mLimitsCalculated || mCurve.Count == 0)
      {
        return;
      }
      MaxX = mCurve[0].x;
      MaxY = mCurve[0].y;
      MinX = mCurve[0].x;
      MinY = mCurve[0].y;
      for (int i = 1; i < mCurve.Count; i++)
      {
        MaxX = Math.Max(MaxX, mCurve[i].x);
        MaxY = Math.Max(MaxY, mCurve[i].y);
        MinX = Math.Min(MinX, mCurve[i].x);
        MinY = Math.Min(MinY, mCurve[i].y);
      }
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

    public int Count
    {
      get { return mCurve.Count; }
    }

    public IXY this[int Index]
    {
      get { return new SXY(mCurve[Index]); }
    }
  }
}
