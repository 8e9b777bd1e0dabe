namespace AISCSteelDesign.AISC360_05.Tapered
{
	/// <summary>
	/// Properties taken at one end of a tapered member; each value is stored exactly as set, with
	/// no validation.
	/// </summary>
	internal class CTaperedEndSection : ITaperedEndSection
	{
		#region ITaperedEndSection Members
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
