/*
 * Exposes a library material through both the CSA wrapper interface and the general steel-design
 * wrapper interface. Every property get and set goes straight to the held library object, so the
 * wrapper keeps no values of its own.
 */
namespace WrapperCSASteelDesign
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CIMaterial : WrapperCSASteelDesign.ITypeCast, WrapperCSASteelDesign.IMaterial, WrapperSteelDesign.IMaterial
	{
		public CIMaterial(CSASteelDesignLibrary.IMaterial IMaterial)
		{
			this.mIMaterial = IMaterial;
		}

		public double ThicknessLimit
		{
			get
			{
				return this.mIMaterial.ThicknessLimit;
			}
			set
			{
				this.mIMaterial.ThicknessLimit = value;
			}
		}

		/// <summary>
		/// Fy is read-only here. On each read a non-null library array is wrapped in a new
		/// Cdouble_Array, and null stays null.
		/// </summary>
		WrapperSystem.double_Array WrapperCSASteelDesign.IMaterial.Fy
		{
			get
			{
				double[] fy = this.mIMaterial.Fy;
				bool flag = fy == null;
				WrapperSystem.double_Array result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperSystem.Cdouble_Array(fy);
				}
				return result;
			}
		}

		public double Fu
		{
			get
			{
				return this.mIMaterial.Fu;
			}
			set
			{
				this.mIMaterial.Fu = value;
			}
		}

		public string Name
		{
			get
			{
				return this.mIMaterial.Name;
			}
		}

		public double E
		{
			get
			{
				return this.mIMaterial.E;
			}
			set
			{
				this.mIMaterial.E = value;
			}
		}

		public double Mu
		{
			get
			{
				return this.mIMaterial.Mu;
			}
			set
			{
				this.mIMaterial.Mu = value;
			}
		}

		public double G
		{
			get
			{
				return this.mIMaterial.G;
			}
			set
			{
				this.mIMaterial.G = value;
			}
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public CSASteelDesignLibrary.IMaterial GetInterface()
		{
			return this.mIMaterial;
		}

		/// <summary>
		/// Returns the same library object, typed as the general steel-design material. The return
		/// compiles only because the CSA material converts to that type implicitly.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		SteelDesignLibrary.IMaterial WrapperSteelDesign.IMaterial.GetInterface()
		{
			return this.mIMaterial;
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public object GetOriginalObject()
		{
			return this.mIMaterial;
		}

		private CSASteelDesignLibrary.IMaterial mIMaterial;
	}
}
