/*
 * Presents the library's combined-forces intermediate results to wrapper callers, with one list
 * property per result quantity. Every property follows one pattern: read the same-named member of
 * the wrapped library object, return null if that member is null, and otherwise wrap the list in a
 * new CIIntermediateResultList. Nothing is cached or computed here, so each read reflects whatever
 * the library object holds at that moment. GetInterface and GetOriginalObject hand back the
 * wrapped object itself for callers that need the unwrapped library type.
 */
using WrapperSteelDesign;

namespace WrapperCSASteelDesign
{
    /// <summary>
    /// ComVisible(false) hides this class type from COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CICombinedForcesIntermediateResults09 : ICombinedForcesIntermediateResults09, ITypeCast
    {
        /// <summary>
        /// The only state of the class. Every property and both accessor methods read it, and
        /// nothing assigns it after construction.
        /// </summary>
        private CSASteelDesignLibrary.CSA_S16_09.Results.ICombinedForcesIntermediateResults09 mICombinedForcesIntermediateResults09;
        /// <summary>
        /// There is no null check here: a null argument is stored, and the first property read then
        /// throws NullReferenceException.
        /// </summary>
        public CICombinedForcesIntermediateResults09(CSASteelDesignLibrary.CSA_S16_09.Results.ICombinedForcesIntermediateResults09 ICombinedForcesIntermediateResults09)
        {
            mICombinedForcesIntermediateResults09 = ICombinedForcesIntermediateResults09;
        }
        /// <summary>
        /// Implemented explicitly, as are all the list properties below. They can only be reached
        /// through an ICombinedForcesIntermediateResults09 reference, not through a
        /// CICombinedForcesIntermediateResults09 variable.
        /// </summary>
        IIntermediateResultList ICombinedForcesIntermediateResults09.Beta
        {
            get
            {
                // The list type comes from the shared SteelDesignLibrary namespace, not
                // CSASteelDesignLibrary, so the same CIIntermediateResultList wrapper serves every
                // property here.
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.Beta;
                // A new wrapper is built on every read, so two reads of Beta give distinct objects
                // even when the library returns the same list; compare contents, not references. A
                // null list stays null rather than becoming an empty wrapper.
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        /// <summary>
        /// Reads the library member of the same name. Adding or renaming a result means changing
        /// the interface, this property and the library member together.
        /// </summary>
        IIntermediateResultList ICombinedForcesIntermediateResults09.BetaCrossSection
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.BetaCrossSection;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        /// <summary>
        /// Follows the Beta pattern. Callers must handle a null return, since a null library list
        /// is passed on unchanged.
        /// </summary>
        IIntermediateResultList ICombinedForcesIntermediateResults09.CrCrossSection
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.CrCrossSection;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.MrrCrossSection
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.MrrCrossSection;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        /// <summary>
        /// MrtCrossSection mirrors MrrCrossSection. The two are read on demand and share no state
        /// in this class.
        /// </summary>
        IIntermediateResultList ICombinedForcesIntermediateResults09.MrtCrossSection
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.MrtCrossSection;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        /// <summary>
        /// Omega1r and Omega1t, like the other r/t pairs here, are read from two separate library
        /// members; this class does not relate or combine them.
        /// </summary>
        IIntermediateResultList ICombinedForcesIntermediateResults09.Omega1r
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.Omega1r;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.Omega1t
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.Omega1t;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        /// <summary>
        /// Short names such as kr, kt, a, u and uL are kept exactly as the library spells them,
        /// because each property reads the library member with the identical name.
        /// </summary>
        IIntermediateResultList ICombinedForcesIntermediateResults09.kr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.kr;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.kt
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.kt;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.Cer
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.Cer;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.Cet
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.Cet;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        /// <summary>
        /// The CrossSection, Member and LTB variants of U1r and U1t are independent reads; nothing
        /// here picks one of them for the caller.
        /// </summary>
        IIntermediateResultList ICombinedForcesIntermediateResults09.U1rCrossSection
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.U1rCrossSection;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.U1tCrossSection
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.U1tCrossSection;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.U1rMember
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.U1rMember;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.U1tMember
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.U1tMember;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.U1rLTB
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.U1rLTB;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.U1tLTB
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.U1tLTB;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.CrMember
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.CrMember;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        /// <summary>
        /// Each getter reads the wrapped member afresh. If the library object's list has changed,
        /// reading CrLTB returns the current list, not an earlier one.
        /// </summary>
        IIntermediateResultList ICombinedForcesIntermediateResults09.CrLTB
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.CrLTB;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.MrrLTB
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.MrrLTB;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        /// <summary>
        /// MrrBiaxial is wrapped the same way as the single-axis results; no combination of Mrr
        /// values happens in this class.
        /// </summary>
        IIntermediateResultList ICombinedForcesIntermediateResults09.MrrBiaxial
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.MrrBiaxial;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.Tr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.Tr;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.Vrt
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.Vrt;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        /// <summary>
        /// No getter here writes to this object, so the order in which callers read the properties
        /// makes no difference to this class.
        /// </summary>
        IIntermediateResultList ICombinedForcesIntermediateResults09.Cf
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.Cf;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.Mfr
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.Mfr;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.Mft
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.Mft;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.Tf
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.Tf;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.Vft
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.Vft;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        /// <summary>
        /// Like every getter here, this catches no exceptions; anything thrown by the library
        /// member reaches the caller unchanged.
        /// </summary>
        IIntermediateResultList ICombinedForcesIntermediateResults09.BendingAndTorsionNormalStress
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.BendingAndTorsionNormalStress;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.a
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.a;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.u
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.u;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.uL
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.uL;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        /// <summary>
        /// This class applies no unit conversion or scaling; the returned wrapper holds the
        /// library's list as it is.
        /// </summary>
        IIntermediateResultList ICombinedForcesIntermediateResults09.TorsionCorrectionFactorBeta
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.TorsionCorrectionFactorBeta;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        IIntermediateResultList ICombinedForcesIntermediateResults09.Mfl
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.Mfl;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        /// <summary>
        /// SyFlange is the last list property. A new result must be added both to the interface and
        /// as another getter of this same shape.
        /// </summary>
        IIntermediateResultList ICombinedForcesIntermediateResults09.SyFlange
        {
            get
            {
                SteelDesignLibrary.IIntermediateResultList tmp = mICombinedForcesIntermediateResults09.SyFlange;
                return tmp == null ? null : new CIIntermediateResultList(tmp);
            }
        }
        /// <summary>
        /// Gives code that holds a wrapper the library object with its library interface type,
        /// without needing a cast.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public CSASteelDesignLibrary.CSA_S16_09.Results.ICombinedForcesIntermediateResults09 GetInterface()
        {
            return mICombinedForcesIntermediateResults09;
        }
        /// <summary>
        /// Returns the same reference as GetInterface, typed as object, so ITypeCast users can
        /// unwrap it without knowing the library type.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public object GetOriginalObject()
        {
            return mICombinedForcesIntermediateResults09;
        }
    }
}
