/*
 * Adapts a SteelSectionsLibrary built-up box section object to the WrapperSteelSections
 * interfaces, so callers can work with it through the wrapper types. The single wrapped reference
 * is set once in the constructor. Every property and method reads from or writes straight through
 * to it, with no copying or caching, so a value read here is whatever the wrapped object holds at
 * that moment. The GetInterface methods and GetOriginalObject hand back that same reference,
 * letting callers reach the library object behind the wrapper. Nested built-up property sets and
 * the shape enum are converted into wrapper types on each read.
 */
using SteelSectionsLibrary;

namespace WrapperSteelSections
{
    /// <summary>
    /// ComVisible(false) keeps this class out of COM type exports. The unqualified interface names
    /// resolve to the WrapperSteelSections declarations, because the enclosing namespace is
    /// searched before the using directive. Library types are therefore spelled out with their
    /// namespace throughout this class.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CISectionBuiltUpBox : ITypeCast, ISectionBuiltUpBox, ISectionBuiltUp, ISection
    {
        #region Fields

        /// <summary>
        /// The wrapped library object shared by every member. It is not null-checked, so a null
        /// passed to the constructor makes every property access throw NullReferenceException,
        /// while GetInterface and GetOriginalObject simply return null.
        /// </summary>
        private SteelSectionsLibrary.ISectionBuiltUpBox mISectionBuiltUpBox;

        #endregion

        #region Constructors

        /// <summary>
        /// Stores the reference without copying it. Changes made through the setters here are seen
        /// by any other holder of the same library object, and changes made elsewhere show up here.
        /// </summary>
        public CISectionBuiltUpBox(SteelSectionsLibrary.ISectionBuiltUpBox ISectionBuiltUpBox)
        {
            mISectionBuiltUpBox = ISectionBuiltUpBox;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the wrapped object under its most specific library type. The ISectionBuiltUp and
        /// ISection variants below return the very same reference.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public SteelSectionsLibrary.ISectionBuiltUpBox GetInterface()
        {
            return mISectionBuiltUpBox;
        }

        /// <summary>
        /// Explicit implementation, reachable only through a wrapper ISectionBuiltUp reference. The
        /// field converts to the library base interface without a cast, so the casts in the
        /// properties below are upcasts and cannot fail at run time.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        SteelSectionsLibrary.ISectionBuiltUp ISectionBuiltUp.GetInterface()
        {
            return mISectionBuiltUpBox;
        }

        /// <summary>
        /// Same reference as above, typed as the library ISection for callers that hold the wrapper
        /// through its ISection interface.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        SteelSectionsLibrary.ISection ISection.GetInterface()
        {
            return mISectionBuiltUpBox;
        }

        /// <summary>
        /// Gives the wrapped object typed as object, for code that unwraps a wrapper without
        /// knowing which section kind it holds.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public object GetOriginalObject()
        {
            return mISectionBuiltUpBox;
        }

        #endregion

        #region Properties

        /// <summary>
        /// H, B, tfTop, tfBot and tw are read from the box-specific library interface and are
        /// read-only here; the wrapper offers no way to change them.
        /// </summary>
        public double H
        {
            get { return mISectionBuiltUpBox.H; }
        }
        public double B
        {
            get { return mISectionBuiltUpBox.B; }
        }
        public double tfTop
        {
            get { return mISectionBuiltUpBox.tfTop; }
        }
        public double tfBot
        {
            get { return mISectionBuiltUpBox.tfBot; }
        }
        public double tw
        {
            get { return mISectionBuiltUpBox.tw; }
        }

        /// <summary>
        /// Built-up members are reached by casting to the library ISectionBuiltUp. Because the cast
        /// is an upcast, it only selects which interface's member is used.
        /// </summary>
        public bool SnugTightBoltedConnectors
        {
            get { return ((SteelSectionsLibrary.ISectionBuiltUp)mISectionBuiltUpBox).SnugTightBoltedConnectors; }
            set { ((SteelSectionsLibrary.ISectionBuiltUp)mISectionBuiltUpBox).SnugTightBoltedConnectors = value; }
        }

        /// <summary>
        /// A is writable and passes the new value to the library object unchanged; no range check
        /// is made here.
        /// </summary>
        public double A
        {
            get { return ((SteelSectionsLibrary.ISectionBuiltUp)mISectionBuiltUpBox).A; }
            set { ((SteelSectionsLibrary.ISectionBuiltUp)mISectionBuiltUpBox).A = value; }
        }

        /// <summary>
        /// Each read wraps the library result in a new CISectionBuiltUpProperties, so two reads
        /// give two different wrapper instances. A null from the library is returned as null rather
        /// than being wrapped.
        /// </summary>
        ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiesr
        {
            get
            {
                SteelSectionsLibrary.ISectionBuiltUpProperties properties = ((SteelSectionsLibrary.ISectionBuiltUp)mISectionBuiltUpBox).BuiltUpPropertiesr;
                if (properties == null)
                    return null;
                else
                    return new CISectionBuiltUpProperties(properties);
            }
        }

        /// <summary>
        /// Applies the same null-preserving, fresh-wrapper-per-read handling as BuiltUpPropertiesr,
        /// here to the library's BuiltUpPropertiest.
        /// </summary>
        ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiest
        {
            get
            {
                SteelSectionsLibrary.ISectionBuiltUpProperties properties = ((SteelSectionsLibrary.ISectionBuiltUp)mISectionBuiltUpBox).BuiltUpPropertiest;
                if (properties == null)
                    return null;
                else
                    return new CISectionBuiltUpProperties(properties);
            }
        }

        /// <summary>
        /// Name and all the section members below go through the library ISection view of the same
        /// object.
        /// </summary>
        public string Name
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Name; }
        }

        /// <summary>
        /// Converts the library shape enum by its numeric value, so it depends on both enums using
        /// the same numbers. A library value with no matching named member still converts and comes
        /// back as that bare number.
        /// </summary>
        EShape ISection.Shape
        {
            get { return (WrapperSteelSections.EShape)((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Shape; }
        }

        /// <summary>
        /// Area and most of the section properties that follow forward both get and set. Any rules
        /// on a stored value are the library object's, because none are enforced here.
        /// </summary>
        public double Area
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Area; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Area = value; }
        }

        public double Rgc
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Rgc; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Rgc = value; }
        }

        public double Tgc
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Tgc; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Tgc = value; }
        }

        public double Irr
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Irr; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Irr = value; }
        }

        public double Itt
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Itt; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Itt = value; }
        }

        public double Irt
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Irt; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Irt = value; }
        }

        public double AngleP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).AngleP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).AngleP = value; }
        }

        public double IrrP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).IrrP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).IrrP = value; }
        }

        public double IttP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).IttP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).IttP = value; }
        }

        public double Zrr
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Zrr; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Zrr = value; }
        }

        public double Ztt
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Ztt; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Ztt = value; }
        }

        public double ZrrP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).ZrrP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).ZrrP = value; }
        }

        public double ZttP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).ZttP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).ZttP = value; }
        }

        public double Awr
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Awr; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Awr = value; }
        }

        public double Awt
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Awt; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Awt = value; }
        }

        public double RscP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).RscP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).RscP = value; }
        }

        public double TscP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).TscP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).TscP = value; }
        }

        /// <summary>
        /// Rsc and Tsc have no setter in the wrapper, unlike RscP and TscP above.
        /// </summary>
        public double Rsc
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Rsc; }
        }

        public double Tsc
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Tsc; }
        }

        public double Cw
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Cw; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Cw = value; }
        }

        public double J
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).J; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).J = value; }
        }

        public double Tormod
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Tormod; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Tormod = value; }
        }

        public double r0
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).r0; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).r0 = value; }
        }

        public double JrrP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).JrrP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).JrrP = value; }
        }

        public double JttP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).JttP; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).JttP = value; }
        }

        public double SrrPos
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SrrPos; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SrrPos = value; }
        }

        public double SrrNeg
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SrrNeg; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SrrNeg = value; }
        }

        public double SttPos
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SttPos; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SttPos = value; }
        }

        public double SttNeg
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SttNeg; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SttNeg = value; }
        }

        public double SrrPPos
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SrrPPos; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SrrPPos = value; }
        }

        public double SrrPNeg
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SrrPNeg; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SrrPNeg = value; }
        }

        public double SttPPos
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SttPPos; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SttPPos = value; }
        }

        public double SttPNeg
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SttPNeg; }
            set { ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).SttPNeg = value; }
        }

        /// <summary>
        /// RrrP, RttP, Rrr and Rtt are likewise read-only through the wrapper, even though the
        /// library view they come from is the same one the setters above write to.
        /// </summary>
        public double RrrP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).RrrP; }
        }

        public double RttP
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).RttP; }
        }

        public double Rrr
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Rrr; }
        }

        public double Rtt
        {
            get { return ((SteelSectionsLibrary.ISection)mISectionBuiltUpBox).Rtt; }
        }

        #endregion
    }
}
