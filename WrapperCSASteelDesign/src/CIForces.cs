/*
 * Adapts a library force collection to the wrapper IForces interface. Count, indexing, Add, Clear
 * and Clone all forward to the one held library object. Any non-null object the library returns is
 * wrapped in a new wrapper, and null is passed back unchanged. GetInterface and GetOriginalObject
 * return that same library object for callers that must unwrap.
 */
namespace WrapperCSASteelDesign
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CIForces : WrapperCSASteelDesign.ITypeCast, WrapperCSASteelDesign.IForces
	{
		public CIForces(CSASteelDesignLibrary.IForces IForces)
		{
			this.mIForces = IForces;
		}

		public int Count
		{
			get
			{
				return this.mIForces.Count;
			}
		}

		/// <summary>
		/// Each read of an index builds a new CIForce, so two reads of one slot give distinct
		/// wrapper objects over the same library force. No range check happens here; the index goes
		/// to the library as given.
		/// </summary>
		WrapperCSASteelDesign.IForce WrapperCSASteelDesign.IForces.this[int Index]
		{
			get
			{
				CSASteelDesignLibrary.IForce iforce = this.mIForces[Index];
				bool flag = iforce == null;
				WrapperCSASteelDesign.IForce result;
				if (flag)
				{
					result = null;
				}
				else
				{
					result = new WrapperCSASteelDesign.CIForce(iforce);
				}
				return result;
			}
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public CSASteelDesignLibrary.IForces GetInterface()
		{
			return this.mIForces;
		}

		void WrapperCSASteelDesign.IForces.Clear()
		{
			this.mIForces.Clear();
		}

		WrapperCSASteelDesign.IForce WrapperCSASteelDesign.IForces.Add(int UID)
		{
			CSASteelDesignLibrary.IForce iforce = this.mIForces.Add(UID);
			bool flag = iforce == null;
			WrapperCSASteelDesign.IForce result;
			if (flag)
			{
				result = null;
			}
			else
			{
				result = new WrapperCSASteelDesign.CIForce(iforce);
			}
			return result;
		}

		/// <summary>
		/// The library makes the copy, and this method only wraps it in a new CIForces that shares
		/// nothing with the original wrapper.
		/// </summary>
		WrapperCSASteelDesign.IForces WrapperCSASteelDesign.IForces.Clone()
		{
			CSASteelDesignLibrary.IForces iforces = this.mIForces.Clone();
			bool flag = iforces == null;
			WrapperCSASteelDesign.IForces result;
			if (flag)
			{
				result = null;
			}
			else
			{
				result = new WrapperCSASteelDesign.CIForces(iforces);
			}
			return result;
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public object GetOriginalObject()
		{
			return this.mIForces;
		}

		private CSASteelDesignLibrary.IForces mIForces;
	}
}
