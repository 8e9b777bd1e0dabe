/*
 * Wraps a library seismic criteria object. MemberType and the two spectral acceleration ratios
 * forward each get and set to it, with MemberType cast between enums by value. Rd is a
 * nullable-value wrapper built once in the constructor from the same library object.
 */
namespace WrapperCSASteelDesign
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CISeismicDesignCriteria09 : WrapperCSASteelDesign.ITypeCast, WrapperCSASteelDesign.ISeismicDesignCriteria09
	{
		/// <summary>
		/// mRd is created here and never reassigned, so Rd returns one instance for the life of
		/// this wrapper and has no setter to replace it.
		/// </summary>
		public CISeismicDesignCriteria09(CSASteelDesignLibrary.CSA_S16_09.Member.ISeismicDesignCriteria09 ISeismicDesignCriteria09)
		{
			this.mISeismicDesignCriteria09 = ISeismicDesignCriteria09;
			this.mRd = new WrapperCSASteelDesign.CISeismicDesignCriteria09_Rd(ISeismicDesignCriteria09);
		}

		public WrapperSystem.INullableDouble Rd
		{
			get
			{
				return this.mRd;
			}
		}

		/// <summary>
		/// The cast converts by integer value, so both EMemberType enums must keep matching numeric
		/// values.
		/// </summary>
		WrapperCSASteelDesign.EMemberType WrapperCSASteelDesign.ISeismicDesignCriteria09.MemberType
		{
			get
			{
				return (WrapperCSASteelDesign.EMemberType)this.mISeismicDesignCriteria09.MemberType;
			}
			set
			{
				this.mISeismicDesignCriteria09.MemberType = (CSASteelDesignLibrary.CSA_S16_09.Member.EMemberType)value;
			}
		}

		/// <summary>
		/// Forwarded both ways without a range check, like OneSecondSpectralAccelerationRatio
		/// below.
		/// </summary>
		public double ShortPeriodSpectralAccelerationRatio
		{
			get
			{
				return this.mISeismicDesignCriteria09.ShortPeriodSpectralAccelerationRatio;
			}
			set
			{
				this.mISeismicDesignCriteria09.ShortPeriodSpectralAccelerationRatio = value;
			}
		}

		public double OneSecondSpectralAccelerationRatio
		{
			get
			{
				return this.mISeismicDesignCriteria09.OneSecondSpectralAccelerationRatio;
			}
			set
			{
				this.mISeismicDesignCriteria09.OneSecondSpectralAccelerationRatio = value;
			}
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public CSASteelDesignLibrary.CSA_S16_09.Member.ISeismicDesignCriteria09 GetInterface()
		{
			return this.mISeismicDesignCriteria09;
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public object GetOriginalObject()
		{
			return this.mISeismicDesignCriteria09;
		}

		private CSASteelDesignLibrary.CSA_S16_09.Member.ISeismicDesignCriteria09 mISeismicDesignCriteria09;

		private WrapperCSASteelDesign.CISeismicDesignCriteria09_Rd mRd;
	}
}
