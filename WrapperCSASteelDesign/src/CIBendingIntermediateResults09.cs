/*
 * Presents the intermediate values of a CSA S16-09 bending check from the library through the
 * wrapper's IBendingIntermediateResults09 interface. The library object is stored once in the
 * constructor and every getter reads it live, so later changes in that object show in later reads.
 * The classification members come back as CIFlexuralCompressionClass_Array wrappers and all other
 * members as CIIntermediateResultList wrappers. In every case a null library value is returned as
 * null instead of being wrapped.
 */
namespace WrapperCSASteelDesign {
    using CSASteelDesignLibrary.CSA_S16_09.Results;
    using System.Runtime.InteropServices;
    using WrapperSteelDesign;

    [ComVisible(false)]
    public class CIBendingIntermediateResults09 : ITypeCast, IBendingIntermediateResults09 {
        private CSASteelDesignLibrary.CSA_S16_09.Results.IBendingIntermediateResults09 mIBendingIntermediateResults09;

        /// <summary>
        /// The argument is kept as given without a null check, so a null here surfaces as
        /// NullReferenceException on the first getter call.
        /// </summary>
        public CIBendingIntermediateResults09(CSASteelDesignLibrary.CSA_S16_09.Results.IBendingIntermediateResults09 IBendingIntermediateResults09) {
            mIBendingIntermediateResults09 = IBendingIntermediateResults09;
        }
        /// <summary>
        /// The flange, web and section classifications share one array wrapper type, and each read
        /// wraps the library array anew.
        /// </summary>
        IFlexuralCompressionClass_Array IBendingIntermediateResults09.FlangeClassification {
            get { if (mIBendingIntermediateResults09.FlangeClassification == null) return null; return new CIFlexuralCompressionClass_Array(mIBendingIntermediateResults09.FlangeClassification); }
        }

        IFlexuralCompressionClass_Array IBendingIntermediateResults09.WebClassification {
            get { if (mIBendingIntermediateResults09.WebClassification == null) return null; return new CIFlexuralCompressionClass_Array(mIBendingIntermediateResults09.WebClassification); }
        }

        IFlexuralCompressionClass_Array IBendingIntermediateResults09.SectionClassification {
            get { if (mIBendingIntermediateResults09.SectionClassification == null) return null; return new CIFlexuralCompressionClass_Array(mIBendingIntermediateResults09.SectionClassification); }
        }

        /// <summary>
        /// From here on every member follows one pattern: read the library list, return null if it
        /// is null, else wrap it in a new CIIntermediateResultList. Because the property is read
        /// twice, the wrapper holds whatever the second read returns.
        /// </summary>
        IIntermediateResultList IBendingIntermediateResults09.LbTop {
            get { if (mIBendingIntermediateResults09.LbTop == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.LbTop); }
        }

        IIntermediateResultList IBendingIntermediateResults09.LbBot {
            get { if (mIBendingIntermediateResults09.LbBot == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.LbBot); }
        }

        IIntermediateResultList IBendingIntermediateResults09.Mu {
            get { if (mIBendingIntermediateResults09.Mu == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.Mu); }
        }

        IIntermediateResultList IBendingIntermediateResults09.Myr {
            get { if (mIBendingIntermediateResults09.Myr == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.Myr); }
        }

        IIntermediateResultList IBendingIntermediateResults09.Lyr {
            get { if (mIBendingIntermediateResults09.Lyr == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.Lyr); }
        }

        IIntermediateResultList IBendingIntermediateResults09.Lu {
            get { if (mIBendingIntermediateResults09.Lu == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.Lu); }
        }

        /// <summary>
        /// Lowercase names such as rt, betax, omega2 and omega3 are kept exactly as the library
        /// interface spells them, because explicit implementations must match its member names.
        /// </summary>
        IIntermediateResultList IBendingIntermediateResults09.rt {
            get { if (mIBendingIntermediateResults09.rt == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.rt); }
        }

        IIntermediateResultList IBendingIntermediateResults09.betax {
            get { if (mIBendingIntermediateResults09.betax == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.betax); }
        }

        IIntermediateResultList IBendingIntermediateResults09.omega2 {
            get { if (mIBendingIntermediateResults09.omega2 == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.omega2); }
        }

        IIntermediateResultList IBendingIntermediateResults09.omega3 {
            get { if (mIBendingIntermediateResults09.omega3 == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.omega3); }
        }

        IIntermediateResultList IBendingIntermediateResults09.Ser {
            get { if (mIBendingIntermediateResults09.Ser == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.Ser); }
        }

        /// <summary>
        /// Set here is only a member name taken from the interface, not a property setter; the
        /// member has just a get accessor.
        /// </summary>
        IIntermediateResultList IBendingIntermediateResults09.Set {
            get { if (mIBendingIntermediateResults09.Set == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.Set); }
        }

        IIntermediateResultList IBendingIntermediateResults09.Myer {
            get { if (mIBendingIntermediateResults09.Myer == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.Myer); }
        }

        IIntermediateResultList IBendingIntermediateResults09.Myet {
            get { if (mIBendingIntermediateResults09.Myet == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.Myet); }
        }

        IIntermediateResultList IBendingIntermediateResults09.Mpr {
            get { if (mIBendingIntermediateResults09.Mpr == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.Mpr); }
        }

        IIntermediateResultList IBendingIntermediateResults09.Mpt {
            get { if (mIBendingIntermediateResults09.Mpt == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.Mpt); }
        }

        /// <summary>
        /// Itc is the last list member. Any member added to the interface needs a matching explicit
        /// getter here, or the class no longer compiles.
        /// </summary>
        IIntermediateResultList IBendingIntermediateResults09.Itc {
            get { if (mIBendingIntermediateResults09.Itc == null) return null; return new CIIntermediateResultList(mIBendingIntermediateResults09.Itc); }
        }

        /// <summary>
        /// Returns the same stored reference, typed as the library interface, so no wrapping or
        /// copying happens.
        /// </summary>
        [ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.Results.IBendingIntermediateResults09 GetInterface() {
            return mIBendingIntermediateResults09;
        }

        /// <summary>
        /// Returns the same reference as GetInterface, but as object.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject() {
            return mIBendingIntermediateResults09;
        }
    }
}
