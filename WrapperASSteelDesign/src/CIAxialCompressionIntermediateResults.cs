/*
 * Exposes the intermediate values of an AS4100_98 axial compression check through the
 * WrapperASSteelDesign interface. The inner object passed to the constructor is the sole state.
 * Each property reads one list from it, passes null through unchanged, and otherwise wraps the
 * list in a new WrapperSteelDesign.CIIntermediateResultList. The properties are independent of one
 * another, so any one may be null while the rest are present. GetInterface and GetOriginalObject
 * return the inner object itself for code that needs the library type.
 */
using System;

namespace WrapperASSteelDesign {
	/// <summary>
	///   <para><seealso cref="AS4100_98.IAxialCompressionIntermediateResults" /></para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CIAxialCompressionIntermediateResults : WrapperSystem.ITypeCast, WrapperASSteelDesign.IAxialCompressionIntermediateResults {

		#region Fields

		/// <summary>
		/// Set once by the constructor and read by every member; nothing in the class replaces it,
		/// so all properties describe the same inner object.
		/// </summary>
		private AS4100_98.IAxialCompressionIntermediateResults mIAxialCompressionIntermediateResults;

		#endregion // Fields

		/// <summary>
		/// No null check is made. A null argument makes each property getter throw
		/// NullReferenceException on first access rather than at construction.
		/// </summary>
		public CIAxialCompressionIntermediateResults(AS4100_98.IAxialCompressionIntermediateResults IAxialCompressionIntermediateResults) {
			this.mIAxialCompressionIntermediateResults = IAxialCompressionIntermediateResults;
		}

		#region IAxialCompressionIntermediateResults Members

		/// <summary>
		/// Implemented explicitly, so it can be reached only through a
		/// WrapperASSteelDesign.IAxialCompressionIntermediateResults reference, not through a
		/// variable of the class type.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.An {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.An;

				// A null list stays null instead of becoming an empty wrapper, so callers must
				// test the result for null before using it.
				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Each access builds a fresh wrapper. For example, two reads of this property return two
		/// objects for which ReferenceEquals is false, even when both wrap one list.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.Ae {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.Ae;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Exceptions thrown by the inner getter are not caught here, so they reach the caller
		/// unchanged.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.kf {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.kf;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Holding the value in a local keeps the null test and the wrapped value on one reference,
		/// which matters if the inner getter builds a new list on each call.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.FyCompression {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.FyCompression;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Follows the same read, test and wrap steps as its neighbours. Because the class
		/// implements the interface, any property added to that interface needs a member of this
		/// shape here before the code compiles.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.FuCompression {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.FuCompression;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// An empty but non-null list is still wrapped, so only a null from the inner object yields
		/// null here.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.Ns {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.Ns;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// ker and ket are read and wrapped separately. A null from one tells nothing about the
		/// other.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.ker {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.ker;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.ket {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.ket;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// LeCompressionr and LeCompressiont are independent reads of the inner object, each with
		/// its own null case.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.LeCompressionr {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.LeCompressionr;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.LeCompressiont {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.LeCompressiont;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.Alphab {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.Alphab;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Lambdanr, Lambdant, Lambdar and Lambdat each pull a separate list. No value is derived
		/// or combined in this class; all arithmetic stays in the inner object.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.Lambdanr {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.Lambdanr;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.Lambdant {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.Lambdant;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.Lambdar {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.Lambdar;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.Lambdat {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.Lambdat;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Nothing is cached between calls, so a value read here reflects the inner object at the
		/// moment of the call.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.Epsilonr {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.Epsilonr;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.Epsilont {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.Epsilont;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Alphacr and Alphact share one pattern, so callers can handle their null cases the same
		/// way.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.Alphacr {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.Alphacr;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.Alphact {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.Alphact;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Ncr and Nct follow the same pattern as the rest: they return a new wrapper or null, and
		/// never a default list.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.Ncr {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.Ncr;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IAxialCompressionIntermediateResults.Nct {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIAxialCompressionIntermediateResults.Nct;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		///   <para><seealso cref="AS4100_98.IIntermediateResults.GetInterface" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public new AS4100_98.IAxialCompressionIntermediateResults GetInterface() {
			// Returns the stored reference itself, typed as the AS4100_98 interface.
			// GetOriginalObject returns the same object typed as Object.
			return mIAxialCompressionIntermediateResults;
		}

		#endregion // IAxialCompressionIntermediateResults Members

		#region ITypeCast Members

		/// <summary>
		///   <para><seealso cref="WrapperSystem.ITypeCast.GetOriginalObject" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public Object GetOriginalObject() { return mIAxialCompressionIntermediateResults; }

		#endregion // ITypeCast Members

	} // CIAxialCompressionIntermediateResults

} // WrapperASSteelDesign
