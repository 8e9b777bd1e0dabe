using SteelDesignLibrary;

namespace CSASteelDesignLibrary
{
	/// <summary>
	/// Represents an isotropic metal material used for steel sections.
	/// </summary>
	internal class CMaterial : SteelDesignLibrary.CMaterial, IMaterial
	{
		#region Fields
		private double mt;
		private double mFu;
		/// <summary>
		/// Holds two yield strengths; the array is returned by reference, so callers set the values
		/// through the returned array.
		/// </summary>
		private double[] mFy = new double[2];
		#endregion

		public CMaterial(string Name) : base(Name)
		{ }

		#region Properties
		///<summary>
		///Determines the thickness for choice Fy. 
		///</summary>
		public double ThicknessLimit
		{
			get { return mt; }
			set { mt = value; }
		}

		///<summary>
		///Gets the choice for yield strength of the material.
		///</summary>
		public double[] Fy
		{
			get { return mFy; }
		}

		///<summary>
		///Determines the tensile strength of the material.
		///</summary>
		public double Fu
		{
			get { return mFu; }
			set { mFu = value; }
		}
		#endregion
	}
}
