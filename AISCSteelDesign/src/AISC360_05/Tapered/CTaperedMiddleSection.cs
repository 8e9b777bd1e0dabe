namespace AISCSteelDesign.AISC360_05.Tapered
{
	/// <summary>
	/// Properties for the middle section of a tapered member, used to represent the whole length in
	/// the buckling checks; each value is stored exactly as set, with no validation.
	/// </summary>
	internal class CTaperedMiddleSection : ITaperedMiddleSection
	{
		#region ITaperedMiddleSection Members
		
		private double mArea;
		/// <summary>
		/// The cross section area of the middle section.
		/// </summary>
		public double Area
		{
			get { return mArea; }
			set { mArea = value; }
		}
		private double mJ;
		/// <summary>
		/// The torsional constant of the middle section.
		/// </summary>
		public double J
		{
			get { return mJ; }
			set { mJ = value; }
		}
		private double mIr;
		/// <summary>
		/// The moment of inertia about the major axis of the middle section.
		/// </summary>
		public double Ir
		{
			get { return mIr; }
			set { mIr = value; }
		}
		private double mIt;
		/// <summary>
		/// The moment of inertia about the minor axis of the middle section.
		/// </summary>
		public double It
		{
			get { return mIt; }
			set { mIt = value; }
		}
		private double mCw;
		/// <summary>
		/// The warping constant of the middle section.
		/// </summary>
		public double Cw
		{
			get { return mCw; }
			set { mCw = value; }
		}
		private double mr0;
		/// <summary>
		/// The torsional radius of gyration about the shear center of the middle section.
		/// </summary>
		public double r0
		{
			get { return mr0; }
			set { mr0 = value; }
		}
		private double mrr;
		/// <summary>
		/// The radius of gyration about the major axis of the middle section.
		/// </summary>
		public double rr
		{
			get { return mrr; }
			set { mrr = value; }
		}
		private double mrt;
		/// <summary>
		/// The radius of gyration about the minor axis of the middle section.
		/// </summary>
		public double rt
		{
			get { return mrt; }
			set { mrt = value; }
		}
		private double mY;
		/// <summary>
		/// The height of the centroid of the middle section.
		/// </summary>
		public double Y
		{
			get { return mY; }
			set { mY = value; }
		}
		private double mx0;
		/// <summary>
		/// The "x" Coordinate of the shear center relative to the centroid of the middle section.
		/// </summary>
		public double x0
		{
			get { return mx0; }
			set { mx0 = value; }
		}
		private double my0;
		/// <summary>
		/// The "y" Coordinate of the shear center relative to the centroid of the middle section.
		/// </summary>
		public double y0
		{
			get { return my0; }
			set { my0 = value; }
		}
		private double mSrrPos;
		/// <summary>
		/// The section modulus used for positive moment.
		/// </summary>
		public double SrrPos
		{
			get { return mSrrPos; }
			set { mSrrPos = value; }
		}
		private double mSrrNeg;
		/// <summary>
		/// The section modulus used for negative moment.
		/// </summary>
		public double SrrNeg
		{
			get { return mSrrNeg; }
			set { mSrrNeg = value; }
		}

		private double md;
		/// <summary>
		/// The section depth.
		/// </summary>
		public double d
		{
			get { return md; }
			set { md = value; }
		}

		#endregion
	}
}
