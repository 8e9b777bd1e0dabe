/*
 * Wraps an AS4100_98 bending capacities object for callers of the WrapperASSteelDesign and
 * WrapperSteelDesign interfaces. PhiMbr, PhiMsr and PhiMst, along with the shared Critical and
 * CriticalPerForce values, are each read from the stored inner object when asked for. A null is
 * returned as null; anything else goes back in a new wrapper. GetInterface, both ways, and
 * GetOriginalObject return the stored object itself.
 */
using System;

namespace WrapperASSteelDesign {
	/// <summary>
	///   <para><seealso cref="AS4100_98.IBendingCapacities" /></para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CIBendingCapacities : WrapperSystem.ITypeCast, WrapperASSteelDesign.IBendingCapacities, WrapperSteelDesign.ICapacities {

		#region Fields

		/// <summary>
		/// Assigned only in the constructor; every member reads through it and none replaces it.
		/// </summary>
		private AS4100_98.IBendingCapacities mIBendingCapacities;

		#endregion // Fields

		/// <summary>
		/// No null check. A null argument makes the getters throw NullReferenceException, while the
		/// GetInterface methods return null.
		/// </summary>
		public CIBendingCapacities(AS4100_98.IBendingCapacities IBendingCapacities) {
			this.mIBendingCapacities = IBendingCapacities;
		}

		#region IBendingCapacities Members

		/// <summary>
		/// Explicitly implemented, so it can be reached only through
		/// WrapperASSteelDesign.IBendingCapacities. Each read yields a fresh wrapper or null.
		/// </summary>
		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.IBendingCapacities.PhiMbr {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mIBendingCapacities.PhiMbr;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.IBendingCapacities.PhiMsr {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mIBendingCapacities.PhiMsr;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		/// <summary>
		/// PhiMsr and PhiMst are read separately, so either can be null without the other being
		/// null.
		/// </summary>
		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.IBendingCapacities.PhiMst {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mIBendingCapacities.PhiMst;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		#endregion // IBendingCapacities Members

		#region ICapacities Members

		WrapperSteelDesign.ICapacityList WrapperSteelDesign.ICapacities.Critical {
			get {
				// Casting to SteelDesignLibrary.ICapacities binds to that interface's Critical,
				// even if the AS4100_98 interface has its own member of that name.
				SteelDesignLibrary.ICapacityList capacityList = ((SteelDesignLibrary.ICapacities)(mIBendingCapacities)).Critical;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		WrapperSteelDesign.ICriticalCapacityPerForce WrapperSteelDesign.ICapacities.CriticalPerForce {
			get {
				// Wrapped in CICriticalCapacityPerForce, not the list wrapper; the null case is
				// handled the same way.
				SteelDesignLibrary.ICriticalCapacityPerForce criticalCapacityPerForce = ((SteelDesignLibrary.ICapacities)(mIBendingCapacities)).CriticalPerForce;

				if (criticalCapacityPerForce == null) return null;
				else return new WrapperSteelDesign.CICriticalCapacityPerForce(criticalCapacityPerForce);
			}
		}

		/// <summary>
		///   <para><seealso cref="AS4100_98.ICapacities.GetInterface" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public new AS4100_98.IBendingCapacities GetInterface() {
			return mIBendingCapacities;
		}

		/// <summary>
		///   <para><seealso cref="AS4100_98.ICapacities.GetInterface" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		SteelDesignLibrary.ICapacities WrapperSteelDesign.ICapacities.GetInterface() {
			// Gives the same reference as the public GetInterface, seen through the base library
			// interface.
			return mIBendingCapacities;
		}

		#endregion // ICapacities Members

		#region ITypeCast Members

		/// <summary>
		///   <para><seealso cref="WrapperSystem.ITypeCast.GetOriginalObject" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public Object GetOriginalObject() { return mIBendingCapacities; }

		#endregion // ITypeCast Members

	} // CIBendingCapacities

} // WrapperASSteelDesign
