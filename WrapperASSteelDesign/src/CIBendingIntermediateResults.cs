/*
 * Exposes the intermediate values of an AS4100_98 bending check through the WrapperASSteelDesign
 * interface. Two properties return slenderness classification arrays, wrapped in
 * CESlendernessClassification_Array; the rest return lists wrapped in
 * WrapperSteelDesign.CIIntermediateResultList. Every property reads the stored inner object on
 * each call and returns null whenever the inner value is null. GetInterface and GetOriginalObject
 * return that inner object as it is.
 */
using System;

namespace WrapperASSteelDesign {
	/// <summary>
	///   <para><seealso cref="AS4100_98.IBendingIntermediateResults" /></para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CIBendingIntermediateResults : WrapperSystem.ITypeCast, WrapperASSteelDesign.IBendingIntermediateResults {

		#region Fields

		/// <summary>
		/// The sole state, set by the constructor and never reassigned, so every property reports
		/// on the same inner object.
		/// </summary>
		private AS4100_98.IBendingIntermediateResults mIBendingIntermediateResults;

		#endregion // Fields

		/// <summary>
		/// Stores the argument without checking it. With null, each getter throws
		/// NullReferenceException when first used.
		/// </summary>
		public CIBendingIntermediateResults(AS4100_98.IBendingIntermediateResults IBendingIntermediateResults) {
			this.mIBendingIntermediateResults = IBendingIntermediateResults;
		}

		#region IBendingIntermediateResults Members

		/// <summary>
		/// Unlike the list properties, this one takes an enum array from the inner object and wraps
		/// it in the array wrapper type.
		/// </summary>
		WrapperASSteelDesign.ESlendernessClassification_Array WrapperASSteelDesign.IBendingIntermediateResults.SlendernessClassificationr {
			get {
				AS4100_98.ESlendernessClassification[] enumArray = mIBendingIntermediateResults.SlendernessClassificationr;

				// A null array returns null. A zero-length array is not null, so it is wrapped and
				// the caller gets a wrapper around an empty array rather than null.
				if (enumArray == null) return null;
				else return new WrapperASSteelDesign.CESlendernessClassification_Array(enumArray);
			}
		}

		/// <summary>
		/// Read independently of SlendernessClassificationr, so one array can be null while the
		/// other is present.
		/// </summary>
		WrapperASSteelDesign.ESlendernessClassification_Array WrapperASSteelDesign.IBendingIntermediateResults.SlendernessClassificationt {
			get {
				AS4100_98.ESlendernessClassification[] enumArray = mIBendingIntermediateResults.SlendernessClassificationt;

				if (enumArray == null) return null;
				else return new WrapperASSteelDesign.CESlendernessClassification_Array(enumArray);
			}
		}

		/// <summary>
		/// Reads the list once into a local so the null test and the wrapper refer to the same
		/// object.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.Lambdasr {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.Lambdasr;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// A new wrapper is built on each access, so two reads give distinct objects.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.Lambdaspr {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.Lambdaspr;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Any exception from the inner getter reaches the caller unchanged; nothing here catches
		/// it.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.Lambdasyr {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.Lambdasyr;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Lambdast, Lambdaspt and Lambdasyt follow the same read, test and wrap steps as the
		/// Lambdas*r group above.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.Lambdast {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.Lambdast;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.Lambdaspt {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.Lambdaspt;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.Lambdasyt {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.Lambdasyt;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// FyrBending and FytBending are separate reads, each with its own null case.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.FyrBending {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.FyrBending;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.FytBending {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.FytBending;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Zer and Zet below are wrapped as they come; no value is derived or combined in this
		/// class.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.Zer {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.Zer;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// A null list stays null rather than becoming an empty wrapper, so callers must check
		/// before use.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.Msr {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.Msr;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.kt {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.kt;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.kl {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.kl;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// kt, kl and kr are each read and wrapped on their own; a null from one says nothing about
		/// the others.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.kr {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.kr;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.Mo {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.Mo;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.LeBending {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.LeBending;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// Nothing is cached, so the result reflects the inner object at the moment of the call.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.FullLateralRestraintLengthLimit {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.FullLateralRestraintLengthLimit;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.Alphas {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.Alphas;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// An empty but non-null list still gets a wrapper; only a null gives null.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.Mbr {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.Mbr;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.Zet {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.Zet;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		/// The last property: like the others, it is reached only through the
		/// WrapperASSteelDesign.IBendingIntermediateResults interface because it is explicitly
		/// implemented.
		/// </summary>
		WrapperSteelDesign.IIntermediateResultList WrapperASSteelDesign.IBendingIntermediateResults.Mst {
			get {
				SteelDesignLibrary.IIntermediateResultList intermediateResultList = mIBendingIntermediateResults.Mst;

				if (intermediateResultList == null) return null;
				else return new WrapperSteelDesign.CIIntermediateResultList(intermediateResultList);
			}
		}

		/// <summary>
		///   <para><seealso cref="AS4100_98.IIntermediateResults.GetInterface" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public new AS4100_98.IBendingIntermediateResults GetInterface() {
			// Returns the stored reference typed as the AS4100_98 interface, the same object
			// GetOriginalObject returns as Object.
			return mIBendingIntermediateResults;
		}

		#endregion // IBendingIntermediateResults Members

		#region ITypeCast Members

		/// <summary>
		///   <para><seealso cref="WrapperSystem.ITypeCast.GetOriginalObject" /></para>
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public Object GetOriginalObject() { return mIBendingIntermediateResults; }

		#endregion // ITypeCast Members

	} // CIBendingIntermediateResults

} // WrapperASSteelDesign
