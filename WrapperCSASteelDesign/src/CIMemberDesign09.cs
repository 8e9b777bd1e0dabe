/*
 * Wraps a library member-design object. Criteria wraps the library's criteria anew on each read.
 * Design unwraps the caller's forces, runs the library design and wraps the results it returns.
 */
namespace WrapperCSASteelDesign
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CIMemberDesign09 : WrapperCSASteelDesign.ITypeCast, WrapperCSASteelDesign.IMemberDesign09
	{
		public CIMemberDesign09(CSASteelDesignLibrary.CSA_S16_09.IMemberDesign09 IMemberDesign09)
		{
			this.mIMemberDesign09 = IMemberDesign09;
		}

		/// <summary>
		/// Criteria changed through the returned wrapper change the library object itself, because
		/// the wrapper stores the reference it is given.
		/// </summary>
		WrapperCSASteelDesign.IMemberDesignCriteria09 WrapperCSASteelDesign.IMemberDesign09.Criteria
		{
			get
			{
				CSASteelDesignLibrary.CSA_S16_09.Member.IMemberDesignCriteria09 criteria = this.mIMemberDesign09.Criteria;
				bool flag = criteria == null;
				WrapperCSASteelDesign.IMemberDesignCriteria09 result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CIMemberDesignCriteria09(criteria);
				}
				return result;
			}
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public CSASteelDesignLibrary.CSA_S16_09.IMemberDesign09 GetInterface()
		{
			return this.mIMemberDesign09;
		}

		/// <summary>
		/// Forces.GetInterface() unwraps to the library force collection, so a null Forces throws
		/// before the library is called. A null library result comes back as null, not as an empty
		/// results wrapper.
		/// </summary>
		WrapperCSASteelDesign.IMemberDesignResults09 WrapperCSASteelDesign.IMemberDesign09.Design(WrapperCSASteelDesign.IForces Forces)
		{
			CSASteelDesignLibrary.CSA_S16_09.IMemberDesignResults09 memberDesignResults = this.mIMemberDesign09.Design(Forces.GetInterface());
			bool flag = memberDesignResults == null;
			WrapperCSASteelDesign.IMemberDesignResults09 result;
			if (flag)
			{
				result = null;
			}
			else
			{
				result = new WrapperCSASteelDesign.CIMemberDesignResults09(memberDesignResults);
			}
			return result;
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public object GetOriginalObject()
		{
			return this.mIMemberDesign09;
		}

		private CSASteelDesignLibrary.CSA_S16_09.IMemberDesign09 mIMemberDesign09;
	}
}
