/*
 * A section is a shape tag plus an outline of curves and a set of rebars. Rotation turns the
 * curves and rebars together about the origin by a given number of degrees and accumulates the
 * total angle, which ResetRotation uses to turn the section back. Depth and DepthToReinforcing
 * read the current, possibly rotated geometry, so their values change with rotation.
 */
using System;

using MathExtensions;
using XYZ = MathExtensions.XYZ;

namespace BiaxialInteraction.Section
{
	internal class CBiaxialSection
		: IBiaxialSection
	{
		#region Private Fields

		readonly EShape mShape;
		readonly CCurves mCurves = new CCurves();
		readonly IRebars mRebars = new CRebars();
        XYZ.xyz mDisplacemet = XYZ.xyz.ZERO;
		
		double mRotation = 0.0;
		#endregion

		#region Internal Members
		#region Internal Constructors
		public CBiaxialSection(EShape Shape)
		{
			mShape = Shape;
		}
		#endregion

		#region Internal Methods

		/// <summary>
		/// Angle is in degrees, and a near-zero angle is ignored. Cosine and sine are computed once
		/// and shared by curves and bars; for example, 90 gives cos 0 and sin 1.
		/// </summary>
		public void Rotate(double Angle)
		{
			if (MathEx.IsZero(Angle)) return;

			double lCosA = Math.Cos(Angle * Math.PI / 180.0);
			double lSinA = Math.Sin(Angle * Math.PI / 180.0);

			mCurves.Rotate(lCosA, lSinA);
			mRebars.Rotate(lCosA, lSinA);

			mRotation += Angle;
		}

		#endregion

		#region Internal Properties
		#region IBiaxialSection Members
		public IRebars Rebars
		{
			get { return (mRebars); }
		}
		public ICurves Curves
		{
			get { return (mCurves); }
		}
		public IRebars TopBars(double Y)
		{
			return (mRebars.CalculateTop(Y));
		}
		public ICurves TopCurves(double Y)
		{
			return (mCurves.CalculateTop(Y));
		}
		/// <summary>
		/// This is the distance from the top of the outline to the lowest bar; for example, curves
		/// MaxY 250 and rebar MinY -200 give 450.
		/// </summary>
		public double DepthToReinforcing
		{
			get { return (mCurves.MaxY - mRebars.MinY); }
		}
		public double Depth
		{
			get { return (mCurves.MaxY - mCurves.MinY); }
		}
		public double Rotation
		{
			get { return (mRotation); }
		}
		public EShape Shape
		{
			get { return (mShape); }
		}
		#endregion IBiaxialSection Members
		#endregion

		#endregion

		#region IBiaxialSection Members

		/// <summary>
		/// Rotating by the negative of the accumulated angle brings mRotation back to zero and the
		/// geometry back to its original orientation.
		/// </summary>
		public void ResetRotation()
		{
			Rotate(-mRotation);
		}

		#endregion
	}
}
