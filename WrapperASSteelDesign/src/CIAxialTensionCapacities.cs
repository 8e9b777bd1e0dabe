/*
 * Wraps an AS4100_98 axial tension capacities object for callers that use the WrapperASSteelDesign
 * and WrapperSteelDesign interfaces. Its single capacity list, plus the shared Critical and
 * CriticalPerForce values, are read from the stored inner object on every call. Each is returned
 * as null when null and otherwise wrapped in a new WrapperSteelDesign object. Both GetInterface
 * methods and GetOriginalObject return that stored object.
 */
using System;

namespace WrapperASSteelDesign {
	/// <summary>
	///   <para><seealso cref="AS4100_98.IAxialTensionCapacities" /></para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CIAxialTensionCapacities : WrapperSystem.ITypeCast, WrapperASSteelDesign.IAxialTensionCapacities, WrapperSteelDesign.ICapacities {

		#region Fields

		private AS4100_98.IAxialTensionCapacities mIAxialTensionCapacities;

		#endregion // Fields

		/// <summary>
		/// Keeps the argument as given, with no null check. With null, the getters throw
		/// NullReferenceException.
		/// </summary>
		public CIAxialTensionCapacities(AS4100_98.IAxialTensionCapacities IAxialTensionCapacities) {
			this.mIAxialTensionCapacities = IAxialTensionCapacities;
		}

		#region IAxialTensionCapacities Members

		/// <summary>
		/// Explicit implementation: PhiNt can be reached only through the
		/// WrapperASSteelDesign.IAxialTensionCapacities interface, and every call returns a new
		/// wrapper or null.
		/// </summary>
		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.IAxialTensionCapacities.PhiNt {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mIAxialTensionCapacities.PhiNt;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		#endregion // IAxialTensionCapacities Members

		#region ICapacities Members

		WrapperSteelDesign.ICapacityList WrapperSteelDesign.ICapacities.Critical {
			get {
				// The cast selects the Critical declared on SteelDesignLibrary.ICapacities, rather
				// than any same-named member on the AS4100_98 interface.
				SteelDesignLibrary.ICapacityList capacityList = ((SteelDesignLibrary.ICapacities)(mIAxialTensionCapacities)).Critical;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		WrapperSteelDesign.ICriticalCapacityPerForce WrapperSteelDesign.ICapacities.CriticalPerForce {
			get {
				SteelDesignLibrary.ICriticalCapacityPerForce criticalCapacityPerForce = ((SteelDesignLibrary.ICapacities)(mIAxialTensionCapacities)).CriticalPerForce;

				if (criticalCapacityPerForce == null) return null;
				else return new WrapperSteelDesign.CICriticalCapacityPerForce(criticalCapacityPerForce);
			}
		}

		/// <summary>
		///   <para><seealso cref="AS4100_98.ICapacities.GetInterface" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public new AS4100_98.IAxialTensionCapacities GetInterface() {
			return mIAxialTensionCapacities;
		}

		/// <summary>
		///   <para><seealso cref="AS4100_98.ICapacities.GetInterface" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		SteelDesignLibrary.ICapacities WrapperSteelDesign.ICapacities.GetInterface() {
			// The implicit conversion in this return compiles only because the AS4100_98 interface
			// derives from SteelDesignLibrary.ICapacities. For a non-null field, the casts in
			// Critical and CriticalPerForce therefore always succeed.
			return mIAxialTensionCapacities;
		}

		#endregion // ICapacities Members

		#region ITypeCast Members

		/// <summary>
		///   <para><seealso cref="WrapperSystem.ITypeCast.GetOriginalObject" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public Object GetOriginalObject() { return mIAxialTensionCapacities; }

		#endregion // ITypeCast Members

	} // CIAxialTensionCapacities

} // WrapperASSteelDesign
