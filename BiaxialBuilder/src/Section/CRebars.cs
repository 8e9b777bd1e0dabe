/*
 * Holds a list of rebars with lazily cached total area, area-weighted centroid and bounding
 * limits. Every mutating method (Rotate, Move, Add, Clear) clears both cache flags. The next read
 * of Area, GravityCenter or MinY recomputes the cached values once and reuses them until the next
 * change.
 */
using System.Collections.Generic;

using MathExtensions;
using XYZ = MathExtensions.XYZ;

namespace BiaxialInteraction.Section
{
	internal class CRebars
		: IRebars
	{
		#region Private Fields

		readonly List<CRebar> mRebars = new List<CRebar>();

		double mArea;
		SXY mGravityCenter;
		bool mGravityCenterAndAreaCalculated;

		double mMaxX;
		double mMaxY;
		double mMinX;
		double mMinY;
		bool mLimitsCalculated;

		#region Methods

		/// <summary>
		/// The centroid is Σ(A·p) / ΣA. For example, a bar of area 100 at (0,0) and one of area 300
		/// at (4,0) give an area of 400 and a centroid of (3,0). When the total area is zero, the
		/// raw sum is used instead, which is the zero vector for an empty list.
		/// </summary>
		void CalculateGravityCenterAndArea()
		{
			if (mGravityCenterAndAreaCalculated) return;

			mArea = 0.0;
			XYZ.xyz lSum = XYZ.xyz.ZERO;

			foreach (CRebar lRebar in mRebars)
			{
				mArea += lRebar.Area;
				lSum += lRebar.Area * lRebar.Point;
			}

			if (!MathEx.IsZero(mArea)) mGravityCenter = new SXY((1.0 / mArea) * lSum);
			else mGravityCenter = new SXY(lSum);

			mGravityCenterAndAreaCalculated = true;
		}
		/// <summary>
		/// The limits start from the first bar and widen over the rest. An empty list leaves all
		/// four limits at zero without setting the flag, so they are recomputed on the next read.
		/// </summary>
		void CalculateLimits()
		{
			if (mLimitsCalculated) return;

			mMaxX = 0.0;
			mMaxY = 0.0;
			mMinX = 0.0;
			mMinY = 0.0;

			if (mRebars.Count == 0) return;

			mMaxX = mRebars[0].X;
			mMaxY = mRebars[0].Y;
			mMinX = mRebars[0].X;
			mMinY = mRebars[0].Y;

			for (int i = 1; i < mRebars.Count; i++)
			{
				mMaxX = System.Math.Max(mMaxX, mRebars[i].X);
				mMaxY = System.Math.Max(mMaxY, mRebars[i].Y);
				mMinX = System.Math.Min(mMinX, mRebars[i].X);
				mMinY = System.Math.Min(mMinY, mRebars[i].Y);
			}

			mLimitsCalculated = true;
		}

		#endregion

		#endregion

		#region Internal Members

		#region Methods

		public void Rotate(double CosA, double SinA)
		{
			mGravityCenterAndAreaCalculated = false;
			mLimitsCalculated = false;
			foreach (CRebar lRebar in mRebars) lRebar.Rotate(CosA, SinA);
		}
		public void Move(double X, double Y)
		{
			mGravityCenterAndAreaCalculated = false;
			mLimitsCalculated = false;
            // Every point is shifted by (X, Y).
            foreach (CRebar lRebar in mRebars) lRebar.Point += new XYZ.xyz(X, Y);
		}
        public IRebar Add(IBar Bar, double X, double Y)
		{
			mGravityCenterAndAreaCalculated = false;
			mLimitsCalculated = false;
			CRebar lRebar = new CRebar(Bar, X, Y);
			mRebars.Add(lRebar);
			return lRebar;
		}
		public IRebars CalculateTop(double Y)
		{
			CRebars lRebars = new CRebars();
            // Bars whose Y is above Y minus MathEx.ZERO are kept, so a bar lying on the cut line
            // within tolerance counts as top. The copies are new CRebar objects in a separate
            // list, but they share the same IBar.
            foreach (CRebar lRebar in mRebars) if (Y - MathEx.ZERO < lRebar.Y) lRebars.Add(lRebar.Bar, lRebar.X, lRebar.Y);
			return lRebars;
		}

		#endregion

		#region Properties

		public IRebar this[int Index]
		{
			get { return (mRebars[Index]); }
		}
		public int Count
		{
			get { return (mRebars.Count); }
		}
		public double Area
		{
			get
			{
				CalculateGravityCenterAndArea();
				return (mArea);
			}
		}
		public IXY GravityCenter
		{
			get
			{
				CalculateGravityCenterAndArea();
				return (mGravityCenter);
			}
		}
		public double MinY
		{
			get
			{
				CalculateLimits();
				return (mMinY);
			}
		}

		#endregion

		#endregion

		#region IRebars Members

		public void Clear()
		{
			mGravityCenterAndAreaCalculated = false;
			mLimitsCalculated = false;
			mRebars.Clear();
		}

		#endregion
	}
}
