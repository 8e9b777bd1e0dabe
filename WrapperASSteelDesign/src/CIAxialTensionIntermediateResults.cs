/*
 * Exposes the intermediate values of an AS4100_98 axial tension check through the
 * WrapperASSteelDesign interface. Each of the four properties reads one list from the stored inner
 * object when called. It returns null if that list is null, or else a new
 * WrapperSteelDesign.CIIntermediateResultList around it. GetInterface and GetOriginalObject give
 * back the inner object unchanged.
 */
using System;

namespace WrapperASSteelDesign {
	/// <summary>
	///   <para><seealso cref="AS4100_98.IAxialTensionIntermediateResults" /></para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CIAxialTensionIntermediateResults : WrapperSystem.ITypeCast, WrapperASSteelDesign.IAxialTensionIntermediateResults {

		#region Fields

		/// <summary>
		/// The only state: it is assigned in the constructor and never changed, so all four
		/// properties read from one inner object.
		/// </summary>
		private AS4100_98.IAxialTensionIntermediateResults mIAxialTensionIntermediateResults;

		#endregion // Fields

		/// <summary>
		/// The argument is stored without a null check. A null here shows up later as
		/// NullReferenceException from each getter.
		/// </summary>
		public CIAxialTensionIntermediateResults(AS4100_98.IAxialTensionIntermediateResults IAxialTensionIntermediateResults) {
			this.mIAxialTensionIntermediateResults = IAxialTensionIntermediateResults;
		}

		#region IAxialTensionIntermediateResults Members

		/// <summary>
		/// Reads once, tests for null, then wraps. A non-null but empty list is still wrapped, so
		/// only a null from the inner object gives null.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialTensionIntermediateResults.FyTension {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialTensionIntermediateResults.FyTension;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Every call creates a new wrapper; no instance is kept, so two reads are not
		/// reference-equal.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialTensionIntermediateResults.NetAreaForTension {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialTensionIntermediateResults.NetAreaForTension;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Independent of the other properties: a null here does not mean FyTension,
		/// NetAreaForTension or FuTension are null.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialTensionIntermediateResults.Nt {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialTensionIntermediateResults.Nt;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Any exception from the inner getter passes straight to the caller.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialTensionIntermediateResults.FuTension {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialTensionIntermediateResults.FuTension;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		///   <para><seealso cref="AS4100_98.IIntermediateResults.GetInterface" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public new AS4100_98.IAxialTensionIntermediateResults GetInterface() {
			// Returns the stored reference typed as the AS4100_98 interface, which is the same
			// object GetOriginalObject returns as Object.
			return mIAxialTensionIntermediateResults;
		}

		#endregion // IAxialTensionIntermediateResults Members

		#region ITypeCast Members

		/// <summary>
		///   <para><seealso cref="WrapperSystem.ITypeCast.GetOriginalObject" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public Object GetOriginalObject() { return mIAxialTensionIntermediateResults; }

		#endregion // ITypeCast Members

	} // CIAxialTensionIntermediateResults

} // WrapperASSteelDesign
