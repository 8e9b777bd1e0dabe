/*
 * Wraps an AS4100_98 combined action capacities object for callers of the WrapperASSteelDesign and
 * WrapperSteelDesign interfaces. Nine capacity lists and the shared Critical and CriticalPerForce
 * values are each fetched from the stored inner object at call time. Each value is passed on as
 * null when null, or wrapped in a new WrapperSteelDesign object otherwise. No wrapper is cached,
 * so repeated reads return distinct objects around whatever the inner object gives. GetInterface,
 * in both forms, and GetOriginalObject return the inner object itself, so code holding only the
 * wrapper can reach the library type.
 */
using System;

namespace WrapperASSteelDesign {
	/// <summary>
	///   <para><seealso cref="AS4100_98.ICombinedActionCapacities" /></para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CICombinedActionCapacities : WrapperSystem.ITypeCast, WrapperASSteelDesign.ICombinedActionCapacities, WrapperSteelDesign.ICapacities {

		#region Fields

		/// <summary>
		/// Set once in the constructor and read by every member; nothing else assigns it.
		/// </summary>
		private AS4100_98.ICombinedActionCapacities mICombinedActionCapacities;

		#endregion // Fields

		/// <summary>
		/// No null check is made. A null argument leads to NullReferenceException from each getter,
		/// while GetInterface and GetOriginalObject return null.
		/// </summary>
		public CICombinedActionCapacities(AS4100_98.ICombinedActionCapacities ICombinedActionCapacities) {
			this.mICombinedActionCapacities = ICombinedActionCapacities;
		}

		#region ICombinedActionCapacities Members

		/// <summary>
		/// Reads the inner list once, then either returns null or a new CICapacityList around it. A
		/// non-null empty list is still wrapped.
		/// </summary>
		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.ICombinedActionCapacities.PhiMrr {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mICombinedActionCapacities.PhiMrr;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.ICombinedActionCapacities.PhiMrt {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mICombinedActionCapacities.PhiMrt;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		/// <summary>
		/// BiaxialBendingSection is read independently of PhiMrr and PhiMrt; its null case does not
		/// depend on theirs.
		/// </summary>
		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.ICombinedActionCapacities.BiaxialBendingSection {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mICombinedActionCapacities.BiaxialBendingSection;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		/// <summary>
		/// PhiMir and PhiMit are separate reads of the inner object, each returning its own wrapper
		/// or null.
		/// </summary>
		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.ICombinedActionCapacities.PhiMir {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mICombinedActionCapacities.PhiMir;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.ICombinedActionCapacities.PhiMit {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mICombinedActionCapacities.PhiMit;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		/// <summary>
		/// PhiMorTension and PhiMorCompression are two distinct inner lists, and each is wrapped on
		/// its own.
		/// </summary>
		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.ICombinedActionCapacities.PhiMorTension {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mICombinedActionCapacities.PhiMorTension;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.ICombinedActionCapacities.PhiMorCompression {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mICombinedActionCapacities.PhiMorCompression;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		/// <summary>
		/// BiaxialBendingMemberTension and BiaxialBendingMemberCompression follow the same pattern,
		/// so callers must null-check each one.
		/// </summary>
		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.ICombinedActionCapacities.BiaxialBendingMemberTension {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mICombinedActionCapacities.BiaxialBendingMemberTension;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		/// <summary>
		/// Exceptions from the inner getter are not caught and reach the caller as thrown.
		/// </summary>
		WrapperSteelDesign.ICapacityList WrapperASSteelDesign.ICombinedActionCapacities.BiaxialBendingMemberCompression {
			get {
				SteelDesignLibrary.ICapacityList capacityList = mICombinedActionCapacities.BiaxialBendingMemberCompression;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		#endregion // ICombinedActionCapacities Members

		#region ICapacities Members

		WrapperSteelDesign.ICapacityList WrapperSteelDesign.ICapacities.Critical {
			get {
				// The cast binds the call to SteelDesignLibrary.ICapacities.Critical. It cannot
				// fail for a non-null field, because the return in the explicit GetInterface shows
				// the AS4100_98 type converts implicitly to that interface.
				SteelDesignLibrary.ICapacityList capacityList = ((SteelDesignLibrary.ICapacities)(mICombinedActionCapacities)).Critical;

				if (capacityList == null) return null;
				else return new WrapperSteelDesign.CICapacityList(capacityList);
			}
		}

		WrapperSteelDesign.ICriticalCapacityPerForce WrapperSteelDesign.ICapacities.CriticalPerForce {
			get {
				// Wrapped in CICriticalCapacityPerForce instead of a list wrapper, with the same
				// null passthrough as the other getters.
				SteelDesignLibrary.ICriticalCapacityPerForce criticalCapacityPerForce = ((SteelDesignLibrary.ICapacities)(mICombinedActionCapacities)).CriticalPerForce;

				if (criticalCapacityPerForce == null) return null;
				else return new WrapperSteelDesign.CICriticalCapacityPerForce(criticalCapacityPerForce);
			}
		}

		/// <summary>
		///   <para><seealso cref="AS4100_98.ICapacities.GetInterface" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public new AS4100_98.ICombinedActionCapacities GetInterface() {
			// Returns the stored reference typed as the AS4100_98 interface, for callers that need
			// its members directly.
			return mICombinedActionCapacities;
		}

		/// <summary>
		///   <para><seealso cref="AS4100_98.ICapacities.GetInterface" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		SteelDesignLibrary.ICapacities WrapperSteelDesign.ICapacities.GetInterface() {
			// Gives the same object as the public GetInterface, typed as the base library
			// interface for callers that hold only WrapperSteelDesign.ICapacities.
			return mICombinedActionCapacities;
		}

		#endregion // ICapacities Members

		#region ITypeCast Members

		/// <summary>
		///   <para><seealso cref="WrapperSystem.ITypeCast.GetOriginalObject" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public Object GetOriginalObject() { return mICombinedActionCapacities; }

		#endregion // ITypeCast Members

	} // CICombinedActionCapacities

} // WrapperASSteelDesign
