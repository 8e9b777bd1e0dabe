/*
 * One point of an interaction surface, stored as a vector whose x, y and z are Mxx, Myy and P,
 * along with c, depth, depth to rebar, theta and a reduction factor. Mu, Alpha, Eccentricity,
 * Length and c_Depth are computed from these values on each read. Because this is a struct,
 * assignment copies it.
 */
using System;

using MathExtensions;
using XYZ = MathExtensions.XYZ;

namespace BiaxialInteraction.Surface
{
	internal struct SForceLimit
		: IForceLimit
	{
		#region Private Fields

		readonly double mc;
		readonly double mDepth;
		readonly double mDepthToRebar;
		readonly double mTheta;
		double mReductionFactor;
		
		readonly XYZ.xyz mPoint;

		#endregion

		#region Internal Members

		#region Constructors

        public SForceLimit(XYZ.xyz Point, double c, double Depth, double DepthToRebar, double Theta, double ReductionFactor)
		{
			mPoint = Point;
			mc = c;
			mDepth = Depth;
			mDepthToRebar = DepthToRebar;
			mTheta = Theta;
			mReductionFactor = ReductionFactor;
		}
		/// <summary>
		/// Builds a copy of any IForceLimit, rebuilding the point in the order (Mxx, Myy, P).
		/// </summary>
		public SForceLimit(IForceLimit Force)
		{
            mPoint = new XYZ.xyz(Force.Mxx, Force.Myy, Force.P);
			mc = Force.c;
			mDepth = Force.Depth;
			mDepthToRebar = Force.DepthToRebar;
			mTheta = Force.Theta;
			mReductionFactor = Force.ReductionFactor;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns a new value with the moment components rotated about the Z axis; P stays
		/// unchanged, and all other fields are carried over.
		/// </summary>
		public IForceLimit RotatedAboutZ(double Angle)
		{
			return new SForceLimit(mPoint.RotatedAboutZ(Angle), mc, mDepth, mDepthToRebar, mTheta, mReductionFactor);
		}

		#endregion

		#region Properties

		public double P
		{
			get { return (mPoint.z); }
		}
		public double Mxx
		{
			get { return (mPoint.x); }
		}
		public double Myy
		{
			get { return (mPoint.y); }
		}
		public double c
		{
			get { return (mc); }
		}
		public double Depth
		{
			get { return (mDepth); }
		}
		public double DepthToRebar
		{
			get { return mDepthToRebar; }
		}
		public double Theta
		{
			get { return (mTheta); }
		}
		/// <summary>
		/// Mu is the resultant moment; for example, Mxx 30 and Myy 40 give 50.
		/// </summary>
		public double Mu
		{
			get { return (Math.Sqrt(MathEx.Sqr(mPoint.x) + MathEx.Sqr(mPoint.y))); }
		}
		/// <summary>
		/// Alpha is the moment direction in degrees from Atan2; for example, Mxx 0 and Myy 50 give
		/// 90.
		/// </summary>
		public double Alpha
		{
			get { return (Math.Atan2(mPoint.y, mPoint.x)*180.0/Math.PI); }
		}
		/// <summary>
		/// Eccentricity is Mu / P; for example, Mu 50 and P 200 give 0.25. When P is zero within
		/// tolerance, MathEx.INFINITE is returned.
		/// </summary>
		public double Eccentricity
		{
			get
			{
				if (!MathEx.IsZero(mPoint.z)) return (Mu / mPoint.z);
				else return (MathEx.INFINITE);
			}
		}
		public double Length
		{
			get { return (mPoint.Length()); }
		}
		public double c_Depth
		{
			get { return (mc / mDepth); }
		}
		/// <summary>
		/// This is the only mutable field. Setting it on a struct variable changes only that copy.
		/// An IForceLimit reference holds a boxed copy, so setting it through that reference
		/// changes the box that all holders of that reference share.
		/// </summary>
		public double ReductionFactor
		{
			get { return mReductionFactor; }
			set { mReductionFactor = value; }
		}

		#endregion

		#endregion
	}
}
