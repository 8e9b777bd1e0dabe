/*
 * Presents a SteelSectionsLibrary built-up C section through the WrapperSteelSections interfaces.
 * One library reference, given to the constructor, backs all members: getters read from it and
 * setters write to it directly, and the wrapper holds no values of its own. GetInterface, its
 * explicit ISectionBuiltUp and ISection forms, and GetOriginalObject all return that same
 * reference. BuiltUpPropertiesr, BuiltUpPropertiest and Shape translate library values into
 * wrapper types every time they are read.
 */
using SteelSectionsLibrary;

namespace WrapperSteelSections
{
    /// <summary>
    /// Hidden from COM. Unqualified interface names inside the WrapperSteelSections namespace bind
    /// to that namespace's own declarations before the using directive is consulted, which is why
    /// library types are always written with their full namespace.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CISectionBuiltUpC : ITypeCast, ISectionBuiltUpC, ISectionBuiltUp, ISection
    {
        #region Fields

        /// <summary>
        /// Sole state of the wrapper. The constructor accepts null here, after which every property
        /// access throws NullReferenceException and the unwrap methods return null.
        /// </summary>
        private SteelSectionsLibrary.ISectionBuiltUpC mISectionBuiltUpC;

        #endregion

        #region Constructors

        /// <summary>
        /// Keeps the caller's reference rather than a copy, so writes through this wrapper and
        /// through the library object are visible to each other.
        /// </summary>
        public CISectionBuiltUpC(SteelSectionsLibrary.ISectionBuiltUpC ISectionBuiltUpC)
        {
            mISectionBuiltUpC = ISectionBuiltUpC;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Unwraps to the library C section interface. The two explicit GetInterface forms below
        /// give back the identical reference typed as its base interfaces.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public SteelSectionsLibrary.ISectionBuiltUpC GetInterface()
        {
            return mISectionBuiltUpC;
        }

        /// <summary>
        /// Only callable through a wrapper ISectionBuiltUp reference. Because the field converts
        /// implicitly to the library base interface, the property casts below are upcasts that
        /// cannot throw.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        SteelSectionsLibrary.ISectionBuiltUp ISectionBuiltUp.GetInterface()
        {
            return mISectionBuiltUpC;
        }

        /// <summary>
        /// Returns the same object typed as the library ISection, for callers using the wrapper's
        /// ISection interface.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        SteelSectionsLibrary.ISection ISection.GetInterface()
        {
            return mISectionBuiltUpC;
        }

        /// <summary>
        /// Returns the wrapped object as a plain object, letting callers unwrap without knowing it
        /// is a C section.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public object GetOriginalObject()
        {
            return mISectionBuiltUpC;
        }

        #endregion

        #region Properties

        /// <summary>
        /// d, bf, tw and tf come from the C-specific library interface and have no setters here, so
        /// the wrapper cannot change them.
        /// </summary>
        public double d
        {
            get { return mISectionBuiltUpC.d; }
        }
        public double bf
        {
            get { return mISectionBuiltUpC.bf; }
        }
        public double tw
        {
            get { return mISectionBuiltUpC.tw; }
        }
        public double tf
        {
            get { return mISectionBuiltUpC.tf; }
        }

        /// <summary>
        /// Built-up members cast the field to the library ISectionBuiltUp. That cast only chooses
        /// whose member is called; it never changes the object.
        /// </summary>
        public bool SnugTightBoltedConnectors
        {
            get { return ((SteelSectionsLibrary.ISectionBuiltUp)mISectionBuiltUpC).SnugTightBoltedConnectors; }
            set { ((SteelSectionsLibrary.ISectionBuiltUp)mISectionBuiltUpC).SnugTightBoltedConnectors = value; }
        }

        /// <summary>
        /// A accepts any double and forwards it unchanged; no validation is done in the wrapper.
        /// </summary>
        public double A
        {
            get { return ((SteelSectionsLibrary.ISectionBuiltUp)mISectionBuiltUpC).A; }
            set { ((SteelSectionsLibrary.ISectionBuiltUp)mISectionBuiltUpC).A = value; }
        }

        /// <summary>
        /// Every read builds a new CISectionBuiltUpProperties around the library result, so wrapper
        /// identity is not kept across reads. A null from the library stays null instead of being
        /// wrapped.
        /// </summary>
        ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiesr
        {
            get
            {
                SteelSectionsLibrary.ISectionBuiltUpProperties properties = ((SteelSectionsLibrary.ISectionBuiltUp)mISectionBuiltUpC).BuiltUpPropertiesr;
                if (properties == null)
                    return null;
                else
                    return new CISectionBuiltUpProperties(properties);
            }
        }

        /// <summary>
        /// BuiltUpPropertiest follows the same pattern, wrapping a fresh object per read and
        /// passing null through.
        /// </summary>
        ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiest
        {
            get
            {
                SteelSectionsLibrary.ISectionBuiltUpProperties properties = ((SteelSectionsLibrary.ISectionBuiltUp)mISectionBuiltUpC).BuiltUpPropertiest;
                if (properties == null)
                    return null;
                else
                    return new CISectionBuiltUpProperties(properties);
            }
        }

        /// <summary>
        /// Name and every section member from here on read through the library ISection view of the
        /// wrapped object.
        /// </summary>
        public string Name
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Name; }
        }

        /// <summary>
        /// Casts the library shape value to the wrapper EShape by number, so correct results rely
        /// on the two enums sharing values. An unmatched number still converts without error.
        /// </summary>
        EShape ISection.Shape
        {
            get { return (WrapperSteelSections.EShape)((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Shape; }
        }

        /// <summary>
        /// Area and most following section properties forward both directions. Whatever limits
        /// apply to these values live in the library object, because the wrapper adds none.
        /// </summary>
        public double Area
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Area; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Area = value; }
        }

        public double Rgc
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Rgc; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Rgc = value; }
        }

        public double Tgc
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Tgc; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Tgc = value; }
        }

        public double Irr
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Irr; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Irr = value; }
        }

        public double Itt
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Itt; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Itt = value; }
        }

        public double Irt
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Irt; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Irt = value; }
        }

        public double AngleP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).AngleP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).AngleP = value; }
        }

        public double IrrP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).IrrP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).IrrP = value; }
        }

        public double IttP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).IttP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).IttP = value; }
        }

        public double Zrr
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Zrr; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Zrr = value; }
        }

        public double Ztt
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Ztt; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Ztt = value; }
        }

        public double ZrrP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).ZrrP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).ZrrP = value; }
        }

        public double ZttP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).ZttP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).ZttP = value; }
        }

        public double Awr
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Awr; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Awr = value; }
        }

        public double Awt
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Awt; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Awt = value; }
        }

        public double RscP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).RscP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).RscP = value; }
        }

        public double TscP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).TscP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).TscP = value; }
        }

        /// <summary>
        /// Rsc and Tsc are get-only here, in contrast to the settable RscP and TscP.
        /// </summary>
        public double Rsc
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Rsc; }
        }

        public double Tsc
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Tsc; }
        }

        public double Cw
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Cw; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Cw = value; }
        }

        public double J
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).J; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).J = value; }
        }

        public double Tormod
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Tormod; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Tormod = value; }
        }

        public double r0
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).r0; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).r0 = value; }
        }

        public double JrrP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).JrrP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).JrrP = value; }
        }

        public double JttP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).JttP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).JttP = value; }
        }

        public double SrrPos
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SrrPos; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SrrPos = value; }
        }

        public double SrrNeg
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SrrNeg; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SrrNeg = value; }
        }

        public double SttPos
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SttPos; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SttPos = value; }
        }

        public double SttNeg
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SttNeg; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SttNeg = value; }
        }

        public double SrrPPos
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SrrPPos; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SrrPPos = value; }
        }

        public double SrrPNeg
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SrrPNeg; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SrrPNeg = value; }
        }

        public double SttPPos
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SttPPos; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SttPPos = value; }
        }

        public double SttPNeg
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SttPNeg; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).SttPNeg = value; }
        }

        /// <summary>
        /// RrrP, RttP, Rrr and Rtt also expose only getters, so their values can change through
        /// this wrapper only indirectly, by whatever the library object does when other properties
        /// are set.
        /// </summary>
        public double RrrP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).RrrP; }
        }

        public double RttP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).RttP; }
        }

        public double Rrr
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Rrr; }
        }

        public double Rtt
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpC).Rtt; }
        }

        #endregion
    }
}
