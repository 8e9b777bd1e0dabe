using System;
using CSASteelDesignLibrary.CSA_S16_09;

namespace CSASteelDesignLibrary
{
	/// <summary>
	/// Represents the factored forces acting on a CSA_S16_09 steel member.
	/// </summary>
	internal class CForce : SteelDesignLibrary.CForceBase, IForce
	{
		#region Fields
		private EForceType mType = EForceType.Factored;

		/// <summary>
		/// Holds the r-axis moments in order along the member: M1r at 0, Ma, Mb, Mc at 1 to 3, M2r
		/// at 4; IsSingleCurvature walks them in this order.
		/// </summary>
		private double[] mMr = new double[5];

		private double mMmax;

		private double mM1t;	//About the t axis	
		private double mM2t;	//About the t axis

		private double? mOmega2;
		private double? mOmega3;
		private double? mOmega1r;
		private double? mOmega1t;

		private ETransverseLoad mTransverseLoadr;
		private ETransverseLoad mTransverseLoadt;

		private double mMfgr;
		private double mMftr;
		private double mMfgt;
		private double mMftt;

		private double mSumCf;
		private double mSumVfr;
		private double mSumVft;

		private double mDeltafr;
		private double mDeltaft;

		private double? mMserr;
		private double? mMsert;
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the type of forces (Factored or Unfactored).
		/// </summary>
		public EForceType LoadType
		{
			get { return mType; }
			set { mType = value; }
		}

		public double Ma
		{
			get { return mMr[1]; }
			set { mMr[1] = value; }
		}

		public double Mb
		{
			get { return mMr[2]; }
			set { mMr[2] = value; }
		}

		public double Mc
		{
			get { return mMr[3]; }
			set { mMr[3] = value; }
		}

		public double Mmax
		{
			get { return mMmax; }
			set { mMmax = value; }
		}

		public double M1r
		{
			get { return mMr[0]; }
			set { mMr[0] = value; }
		}

		public double M2r
		{
			get { return mMr[4]; }
			set { mMr[4] = value; }
		}

		/// <summary>
		///About the t axis
		/// </summary>
		public double M1t
		{
			get { return mM1t; }
			set { mM1t = value; }
		}

		/// <summary>
		/// About the t axis
		/// </summary>
		public double M2t
		{
			get { return mM2t; }
			set { mM2t = value; }
		}

		public ETransverseLoad TransverseLoadr
		{
			get { return mTransverseLoadr; }
			set { mTransverseLoadr = value; }
		}

		public ETransverseLoad TransverseLoadt
		{
			get { return mTransverseLoadt; }
			set { mTransverseLoadt = value; }
		}

		public double Mfgr
		{
			get { return mMfgr; }
			set { mMfgr = value; }
		}

		public double Mftr
		{
			get { return mMftr; }
			set { mMftr = value; }
		}

		public double Mfgt
		{
			get { return mMfgt; }
			set { mMfgt = value; }
		}

		public double Mftt
		{
			get { return mMftt; }
			set { mMftt = value; }
		}

		public double SumCf
		{
			get { return mSumCf; }
			set { mSumCf = value; }
		}

		public double SumVfr
		{
			get { return mSumVfr; }
			set { mSumVfr = value; }
		}

		public double SumVft
		{
			get { return mSumVft; }
			set { mSumVft = value; }
		}

		public double Deltafr
		{
			get { return mDeltafr; }
			set { mDeltafr = value; }
		}

		public double Deltaft
		{
			get { return mDeltaft; }
			set { mDeltaft = value; }
		}


		public double? omega2
		{
			get { return mOmega2; }
			set { mOmega2 = value; }
		}

		public double? omega3
		{
			get { return mOmega3; }
			set { mOmega3 = value; }
		}

		public double? omega1r
		{
			get { return mOmega1r; }
			set { mOmega1r = value; }
		}

		public double? omega1t
		{
			get { return mOmega1t; }
			set { mOmega1t = value; }
		}

		/// <summary>
		/// Determines if the member is bent in single curvature
		/// by testing that the signs of the moments are either all the same or zero.
		/// </summary>
		/// <returns>True if the loading is single curvature.  False if not</returns>
		public bool IsSingleCurvature
		{
			get
			{
				// Zero moments are skipped, so only nonzero moments decide the curvature; all
				// zero, or one nonzero value, counts as single curvature.
				int SignOfMoment = 0;
				for (int i = 0; i < mMr.Length; i++)
				{
					int NewSign = System.Math.Sign(mMr[i]);
					if (NewSign != 0)
					{
						if (SignOfMoment == 0)
							SignOfMoment = NewSign;
						else if (SignOfMoment != NewSign)
							return false;
					}
				}
				return true;
			}
		}

		public double? Mserr
		{
			get { return mMserr; }
			set { mMserr = value; }
		}

		public double? Msert
		{
			get { return mMsert; }
			set { mMsert = value; }
		}
		#endregion
	}
}
