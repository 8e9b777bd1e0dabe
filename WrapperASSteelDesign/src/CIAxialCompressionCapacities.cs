/*
 * Wraps an AS4100_98 axial compression capacities object so that callers of the
 * WrapperASSteelDesign and WrapperSteelDesign interfaces can read its capacity lists. The one
 * inner reference, set in the constructor, is read by every member. Each getter pulls one value
 * from it, returns null when that value is null, and otherwise wraps it in a new
 * WrapperSteelDesign object. GetInterface and GetOriginalObject hand back that same inner
 * reference for code that needs the library type. Nothing is cached, so each read reflects the
 * inner object at the time of the call.
 */
using System;

namespace WrapperASSteelDesign {
	/// <summary>
	///   <para><seealso cref="AS4100_98.IAxialCompressionCapacities" /></para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CIAxialCompressionCapacities : WrapperSystem.ITypeCast, WrapperASSteelDesign.IAxialCompressionCapacities, WrapperSteelDesign.ICapacities {

		#region Fields

		/// <summary>
		/// The only state in the class: it is assigned only in the constructor, so every member
		/// works on the same inner object for the wrapper's whole life.
		/// </summary>
		private AS4100_98.IAxialCompressionCapacities mIAxialCompressionCapacities;

		#endregion // Fields

		/// <summary>
		/// Stores the argument as given, with no null check. With null, every property getter
		/// throws NullReferenceException, while GetInterface and GetOriginalObject simply return
		/// null.
		/// </summary>
		public CIAxialCompressionCapacities(AS4100_98.IAxialCompressionCapacities IAxialCompressionCapacities) {
			this.mIAxialCompressionCapacities = IAxialCompressionCapacities;
		}

		#region IAxialCompressionCapacities Members

		/// <summary>
		/// Reads the inner value once into a local, so the null test and the wrapped object refer
		/// to the same list. Two reads of the property give two distinct wrappers, and
		/// ReferenceEquals between them is false.
		/// </summary>
		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.IAxialCompressionCapacities.PhiNs {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mIAxialCompressionCapacities.PhiNs;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.IAxialCompressionCapacities.PhiNcr {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mIAxialCompressionCapacities.PhiNcr;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.IAxialCompressionCapacities.PhiNct {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mIAxialCompressionCapacities.PhiNct;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		#endregion // IAxialCompressionCapacities Members

		#region ICapacities Members

		/// <summary>
		/// The cast binds the call to the Critical member declared on
		/// SteelDesignLibrary.ICapacities, even if the AS4100_98 interface also declares a member
		/// of that name.
		/// </summary>
		WrapperSteelDesign.ICapacityList WrapperSteelDesign.ICapacities.Critical {
			get {
				SteelDesignLibrary.ICapacityList capacityList = ((SteelDesignLibrary.ICapacities)(mIAxialCompressionCapacities)).Critical;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		/// <summary>
		/// Uses CICriticalCapacityPerForce rather than the list wrapper, but keeps the same rule:
		/// null stays null and anything else gets a fresh wrapper.
		/// </summary>
		WrapperSteelDesign.ICriticalCapacityPerForce WrapperSteelDesign.ICapacities.CriticalPerForce {
			get {
				SteelDesignLibrary.ICriticalCapacityPerForce criticalCapacityPerForce = ((SteelDesignLibrary.ICapacities)(mIAxialCompressionCapacities)).CriticalPerForce;

				if (criticalCapacityPerForce == null) return null;
				else return new WrapperSteelDesign.CICriticalCapacityPerForce(criticalCapacityPerForce);
			}
		}

		/// <summary>
		///   <para><seealso cref="AS4100_98.ICapacities.GetInterface" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public new AS4100_98.IAxialCompressionCapacities GetInterface() {
			return mIAxialCompressionCapacities;
		}

		/// <summary>
		///   <para><seealso cref="AS4100_98.ICapacities.GetInterface" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		SteelDesignLibrary.ICapacities WrapperSteelDesign.ICapacities.GetInterface() {
			// Returns the same reference as the public GetInterface, typed as the base library
			// interface for callers that only hold a WrapperSteelDesign.ICapacities.
			return mIAxialCompressionCapacities;
		}

		#endregion // ICapacities Members

		#region ITypeCast Members

		/// <summary>
		///   <para><seealso cref="WrapperSystem.ITypeCast.GetOriginalObject" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public Object GetOriginalObject() { return mIAxialCompressionCapacities; }

		#endregion // ITypeCast Members

	} // CIAxialCompressionCapacities

} // WrapperASSteelDesign
