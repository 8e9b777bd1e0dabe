/*
 * Applies two rotations to points, a slope about X and a skew about Y, from stored sines and
 * cosines, and projects results back onto a coordinate plane. By default slope acts first. A flag
 * set only by Inverted swaps the order, so the inverse undoes the rotations in reverse. When both
 * angles are effectively zero, every method returns its input unchanged; the interface members
 * forward to the typed ones.
 */
using System;

namespace MathExtensions.XYZ
{
	public struct SlantAnglesTransformer : ISlantAnglesTransformer
	{
		/// <summary>
		/// Zero sines and unit cosines, so mNoSlantAngles is set. default(SlantAnglesTransformer)
		/// has all four values at zero and the flag false, so it differs from this.
		/// </summary>
		public static readonly SlantAnglesTransformer NO_SLANT_ANGLES = new SlantAnglesTransformer(0.0, 1.0, 0.0, 1.0);

		private double mSinSlope;

		private double mCosSlope;

		private double mSinSkew;

		private double mCosSkew;

		private bool mNoSlantAngles;

		private bool mReversedOrder;

		public SlantAnglesTransformer(double SinSlope, double CosSlope, double SinSkew, double CosSkew)
		{
			mSinSlope = SinSlope;
			mCosSlope = CosSlope;
			mSinSkew = SinSkew;
			mCosSkew = CosSkew;
			mReversedOrder = false;
			// Tests for the identity within MathEx.ZERO; every transform and Inverted use the
			// result as a shortcut.
			mNoSlantAngles = (Math.Abs(CosSlope - 1.0) < MathEx.ZERO && Math.Abs(CosSkew - 1.0) < MathEx.ZERO && Math.Abs(SinSlope) < MathEx.ZERO && Math.Abs(SinSkew) < MathEx.ZERO);
		}

		public SlantAnglesTransformer(double Slope, double Skew)
			: this(Math.Sin(MathEx.DegToRad(Slope)), Math.Cos(MathEx.DegToRad(Slope)), Math.Sin(MathEx.DegToRad(Skew)), Math.Cos(MathEx.DegToRad(Skew)))
		{
		}

		/// <summary>
		/// Example with slope 90 and skew 0: (0, 1, 0) goes to about (0, 0, -1), since the slope
		/// turns Y toward -Z before the skew acts.
		/// </summary>
		public xyz Transform(double X, double Y, double Z)
		{
			if (mNoSlantAngles)
			{
				return new xyz(X, Y, Z);
			}
			if (mReversedOrder)
			{
				// Skew rotates about Y first; slope then rotates the result about X.
				return new xyz(mCosSkew * X + mSinSkew * Z, mCosSlope * Y + mSinSlope * ((0.0 - mSinSkew) * X + mCosSkew * Z), (0.0 - mSinSlope) * Y + mCosSlope * ((0.0 - mSinSkew) * X + mCosSkew * Z));
			}
			return new xyz(mCosSkew * X + mSinSkew * ((0.0 - mSinSlope) * Y + mCosSlope * Z), mCosSlope * Y + mSinSlope * Z, (0.0 - mSinSkew) * X + mCosSkew * ((0.0 - mSinSlope) * Y + mCosSlope * Z));
		}

		public xyz Transform(xyz Point)
		{
			return Transform(Point.x, Point.y, Point.z);
		}

		public xyz TransformYZ(double X, double Y, double Z)
		{
			if (mNoSlantAngles)
			{
				return new xyz(X, Y, Z);
			}
			// Follows the transformed X direction through the transformed point back to the plane
			// x = X, so the result keeps the input X.
			MathXYZ.IntersectionLineAndPlane(new xyz(Transform(X, Y, Z)), new xyz(Transform(X + 1.0, Y, Z)), new xyz(X, 0.0, 0.0), xyz.UNITARY_X, out var IntersectionPoint);
			return IntersectionPoint;
		}

		public xyz TransformYZ(xyz Point)
		{
			return TransformYZ(Point.x, Point.y, Point.z);
		}

		public xyz TransformXY(double X, double Y, double Z)
		{
			if (mNoSlantAngles)
			{
				return new xyz(X, Y, Z);
			}
			// Same idea along Z: the plane z = Z cuts the line through the transformed point in
			// the transformed Z direction.
			MathXYZ.IntersectionLineAndPlane(new xyz(Transform(X, Y, Z)), new xyz(Transform(X, Y, Z + 1.0)), new xyz(0.0, 0.0, Z), xyz.UNITARY_Z, out var IntersectionPoint);
			return IntersectionPoint;
		}

		public xyz TransformXY(xyz Point)
		{
			return TransformXY(Point.x, Point.y, Point.z);
		}

		public SlantAnglesTransformer Inverted()
		{
			if (mNoSlantAngles)
			{
				return NO_SLANT_ANGLES;
			}
			// Negating both sines inverts each rotation on its own, and the composed order is
			// reversed.
			SlantAnglesTransformer InvertedTransformer = new SlantAnglesTransformer(0.0 - mSinSlope, mCosSlope, 0.0 - mSinSkew, mCosSkew);
			InvertedTransformer.mReversedOrder = !mReversedOrder;
			return InvertedTransformer;
		}

		Ixyz ISlantAnglesTransformer.Transform(double X, double Y, double Z)
		{
			return Transform(X, Y, Z);
		}

		Ixyz ISlantAnglesTransformer.Transform(Ixyz Point)
		{
			return Transform(Point.x, Point.y, Point.z);
		}

		Ixyz ISlantAnglesTransformer.TransformYZ(double X, double Y, double Z)
		{
			return TransformYZ(X, Y, Z);
		}

		Ixyz ISlantAnglesTransformer.TransformYZ(Ixyz Point)
		{
			return TransformYZ(Point.x, Point.y, Point.z);
		}

		Ixyz ISlantAnglesTransformer.TransformXY(double X, double Y, double Z)
		{
			return TransformXY(X, Y, Z);
		}

		Ixyz ISlantAnglesTransformer.TransformXY(Ixyz Point)
		{
			return TransformXY(Point.x, Point.y, Point.z);
		}

		ISlantAnglesTransformer ISlantAnglesTransformer.Inverted()
		{
			return Inverted();
		}
	}
}
