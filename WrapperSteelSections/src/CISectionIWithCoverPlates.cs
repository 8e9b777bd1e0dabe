/*
 * Exposes a SteelSectionsLibrary ISectionIWithCoverPlates object through the WrapperSteelSections
 * interfaces by holding one reference to it and forwarding every property to it. The constructor
 * stores that reference. Each getter reads from it and each setter writes straight to it, so the
 * wrapper keeps no copy of any value, and two wrappers over the same library object see each
 * other's writes. Only the shape enum and the two built-up property objects are converted on the
 * way out: the shape by a numeric enum cast, the property objects by wrapping each in a fresh
 * CISectionBuiltUpProperties. The GetInterface and GetOriginalObject methods hand the wrapped
 * reference back to code that needs the library type itself.
 */
using System.Runtime.InteropServices;
using SteelSectionsLibrary;

namespace WrapperSteelSections
{
    /// <summary>
    /// Hidden from COM by the attribute. Because the class implements ISectionBuiltUp and ISection
    /// members explicitly while listing only ISectionIWithCoverPlates, that interface must carry
    /// both of them.
    /// </summary>
    [ComVisible(false)]
    public class CISectionIWithCoverPlates : ISectionIWithCoverPlates, ITypeCast
    {
        /// <summary>
        /// The only state the wrapper has: the library object every member reads from and writes
        /// to. It is set once in the constructor and never reassigned here, so the wrapper stays
        /// bound to that one object for its lifetime.
        /// </summary>
        SteelSectionsLibrary.ISectionIWithCoverPlates mISectionIWithCoverPlates;
        /// <summary>
        /// Create native object
        /// </summary>
        public CISectionIWithCoverPlates(SteelSectionsLibrary.ISectionIWithCoverPlates ISectionIWithCoverPlates)
        {
            // No null check here. A null argument is stored as is, after which every property
            // access throws NullReferenceException, while GetInterface and GetOriginalObject
            // simply return null.
            mISectionIWithCoverPlates = ISectionIWithCoverPlates;
        }
        #region ISectionI Members

        /// <summary>
        /// The dimension getters from d through t2 are read-only on this interface and return the
        /// library values unchanged, with no unit conversion or rounding.
        /// </summary>
        public double d
        {
            get
            {
                return mISectionIWithCoverPlates.d;
            }
        }

        public double bf
        {
            get
            {
                return mISectionIWithCoverPlates.bf;
            }
        }

        public double tw
        {
            get
            {
                return mISectionIWithCoverPlates.tw;
            }
        }

        public double tf
        {
            get
            {
                return mISectionIWithCoverPlates.tf;
            }
        }

        public double b1
        {
            get
            {
                return mISectionIWithCoverPlates.b1;
            }
        }

        public double t1
        {
            get
            {
                return mISectionIWithCoverPlates.t1;
            }
        }

        public double b2
        {
            get
            {
                return mISectionIWithCoverPlates.b2;
            }
        }

        public double t2
        {
            get
            {
                return mISectionIWithCoverPlates.t2;
            }
        }
        #endregion

        #region ISectionBuiltUp Members

        /// <summary>
        /// A read-write flag passed straight through. The wrapper applies no rule of its own to it,
        /// so any effect of changing it is decided by the library object.
        /// </summary>
        public bool SnugTightBoltedConnectors
        {
            get
            {
                return mISectionIWithCoverPlates.SnugTightBoltedConnectors;
            }
            set
            {
                mISectionIWithCoverPlates.SnugTightBoltedConnectors = value;
            }
        }

        /// <summary>
        /// A here and Area below are separate members forwarded to separate library members. Inside
        /// this wrapper, setting one does nothing to the other.
        /// </summary>
        public double A
        {
            get
            {
                return mISectionIWithCoverPlates.A;
            }
            set
            {
                mISectionIWithCoverPlates.A = value;
            }
        }

        /// <summary>
        /// For sections like WT,LL,2CL these properties are null
        /// Use  BuiltUpPropertiesr for clod bended sections it is ARI and for hot rolled AR
        /// Use  BuiltUpPropertiest for clod bended sections it is ATI and for hot rolled AT
        /// </summary>
        ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiesr
        {
            // This is an explicit interface member, reached only through an ISectionBuiltUp
            // reference. A null from the library is passed on as null, so callers must check for
            // it. A non-null result is wrapped in a new CISectionBuiltUpProperties on every read,
            // so two reads never return the same wrapper instance.
            get
            {
                SteelSectionsLibrary.ISectionBuiltUpProperties properties = mISectionIWithCoverPlates.BuiltUpPropertiesr;
                // Checking before wrapping lets the caller see null directly, rather than a
                // non-null wrapper built around null.
                if (properties == null) return null;
                return new CISectionBuiltUpProperties(properties);
            }
        }

        /// <summary>
        /// For sections like WT,LL,2CL these properties are null
        /// Use  BuiltUpPropertiesr for clod bended sections it is ARI and for hot rolled AR
        /// Use  BuiltUpPropertiest for clod bended sections it is ATI and for hot rolled AT
        /// </summary>
        ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiest
        {
            // Same pattern as BuiltUpPropertiesr, but it reads the library's BuiltUpPropertiest.
            get
            {
                SteelSectionsLibrary.ISectionBuiltUpProperties properties = mISectionIWithCoverPlates.BuiltUpPropertiest;
                if (properties == null) return null;
                return new CISectionBuiltUpProperties(properties);
            }
        }
        #endregion

        #region ISection Members

        /// <summary>
        /// Read-only. The string comes back exactly as the library returns it, null or empty
        /// included.
        /// </summary>
        public string Name
        {
            get
            {
                return mISectionIWithCoverPlates.Name;
            }
        }

        /// <summary>
        /// Because this is explicit, Shape cannot be called on a CISectionIWithCoverPlates variable
        /// without first casting it to ISection.
        /// </summary>
        EShape ISection.Shape
        {
            get
            {
                // The cast converts by underlying numeric value, not by member name, so the two
                // EShape enums must keep matching numbers. A library value with no counterpart
                // still comes through as that bare number.
                return (WrapperSteelSections.EShape)mISectionIWithCoverPlates.Shape;
            }
        }

        /// <summary>
        /// From here on, the ISection members are plain pass-throughs. Settable ones write to the
        /// library object at once, and this wrapper does no validation, range check or
        /// recalculation of related values.
        /// </summary>
        public double Area
        {
            get
            {
                return mISectionIWithCoverPlates.Area;
            }
            set
            {
                mISectionIWithCoverPlates.Area = value;
            }
        }

        public double Rgc
        {
            get
            {
                return mISectionIWithCoverPlates.Rgc;
            }
            set
            {
                mISectionIWithCoverPlates.Rgc = value;
            }
        }

        public double Tgc
        {
            get
            {
                return mISectionIWithCoverPlates.Tgc;
            }
            set
            {
                mISectionIWithCoverPlates.Tgc = value;
            }
        }

        public double Irr
        {
            get
            {
                return mISectionIWithCoverPlates.Irr;
            }
            set
            {
                mISectionIWithCoverPlates.Irr = value;
            }
        }

        public double Itt
        {
            get
            {
                return mISectionIWithCoverPlates.Itt;
            }
            set
            {
                mISectionIWithCoverPlates.Itt = value;
            }
        }

        public double Irt
        {
            get
            {
                return mISectionIWithCoverPlates.Irt;
            }
            set
            {
                mISectionIWithCoverPlates.Irt = value;
            }
        }

        public double AngleP
        {
            get
            {
                return mISectionIWithCoverPlates.AngleP;
            }
            set
            {
                mISectionIWithCoverPlates.AngleP = value;
            }
        }

        public double IrrP
        {
            get
            {
                return mISectionIWithCoverPlates.IrrP;
            }
            set
            {
                mISectionIWithCoverPlates.IrrP = value;
            }
        }

        public double IttP
        {
            get
            {
                return mISectionIWithCoverPlates.IttP;
            }
            set
            {
                mISectionIWithCoverPlates.IttP = value;
            }
        }

        public double Zrr
        {
            get
            {
                return mISectionIWithCoverPlates.Zrr;
            }
            set
            {
                mISectionIWithCoverPlates.Zrr = value;
            }
        }

        public double Ztt
        {
            get
            {
                return mISectionIWithCoverPlates.Ztt;
            }
            set
            {
                mISectionIWithCoverPlates.Ztt = value;
            }
        }

        public double ZrrP
        {
            get
            {
                return mISectionIWithCoverPlates.ZrrP;
            }
            set
            {
                mISectionIWithCoverPlates.ZrrP = value;
            }
        }

        public double ZttP
        {
            get
            {
                return mISectionIWithCoverPlates.ZttP;
            }
            set
            {
                mISectionIWithCoverPlates.ZttP = value;
            }
        }

        public double Awr
        {
            get
            {
                return mISectionIWithCoverPlates.Awr;
            }
            set
            {
                mISectionIWithCoverPlates.Awr = value;
            }
        }

        public double Awt
        {
            get
            {
                return mISectionIWithCoverPlates.Awt;
            }
            set
            {
                mISectionIWithCoverPlates.Awt = value;
            }
        }

        public double RscP
        {
            get
            {
                return mISectionIWithCoverPlates.RscP;
            }
            set
            {
                mISectionIWithCoverPlates.RscP = value;
            }
        }

        public double TscP
        {
            get
            {
                return mISectionIWithCoverPlates.TscP;
            }
            set
            {
                mISectionIWithCoverPlates.TscP = value;
            }
        }

        /// <summary>
        /// Rsc and Tsc expose only a getter, as do RrrP, RttP, Rrr and Rtt further down. These can
        /// be read but not set through this wrapper, even though RscP and TscP can be set.
        /// </summary>
        public double Rsc
        {
            get
            {
                return mISectionIWithCoverPlates.Rsc;
            }
        }

        public double Tsc
        {
            get
            {
                return mISectionIWithCoverPlates.Tsc;
            }
        }

        public double Cw
        {
            get
            {
                return mISectionIWithCoverPlates.Cw;
            }
            set
            {
                mISectionIWithCoverPlates.Cw = value;
            }
        }

        public double J
        {
            get
            {
                return mISectionIWithCoverPlates.J;
            }
            set
            {
                mISectionIWithCoverPlates.J = value;
            }
        }

        public double Tormod
        {
            get
            {
                return mISectionIWithCoverPlates.Tormod;
            }
            set
            {
                mISectionIWithCoverPlates.Tormod = value;
            }
        }

        public double r0
        {
            get
            {
                return mISectionIWithCoverPlates.r0;
            }
            set
            {
                mISectionIWithCoverPlates.r0 = value;
            }
        }

        public double JrrP
        {
            get
            {
                return mISectionIWithCoverPlates.JrrP;
            }
            set
            {
                mISectionIWithCoverPlates.JrrP = value;
            }
        }

        public double JttP
        {
            get
            {
                return mISectionIWithCoverPlates.JttP;
            }
            set
            {
                mISectionIWithCoverPlates.JttP = value;
            }
        }

        public double SrrPos
        {
            get
            {
                return mISectionIWithCoverPlates.SrrPos;
            }
            set
            {
                mISectionIWithCoverPlates.SrrPos = value;
            }
        }

        public double SrrNeg
        {
            get
            {
                return mISectionIWithCoverPlates.SrrNeg;
            }
            set
            {
                mISectionIWithCoverPlates.SrrNeg = value;
            }
        }

        public double SttPos
        {
            get
            {
                return mISectionIWithCoverPlates.SttPos;
            }
            set
            {
                mISectionIWithCoverPlates.SttPos = value;
            }
        }

        public double SttNeg
        {
            get
            {
                return mISectionIWithCoverPlates.SttNeg;
            }
            set
            {
                mISectionIWithCoverPlates.SttNeg = value;
            }
        }

        public double SrrPPos
        {
            get
            {
                return mISectionIWithCoverPlates.SrrPPos;
            }
            set
            {
                mISectionIWithCoverPlates.SrrPPos = value;
            }
        }

        public double SrrPNeg
        {
            get
            {
                return mISectionIWithCoverPlates.SrrPNeg;
            }
            set
            {
                mISectionIWithCoverPlates.SrrPNeg = value;
            }
        }

        public double SttPPos
        {
            get
            {
                return mISectionIWithCoverPlates.SttPPos;
            }
            set
            {
                mISectionIWithCoverPlates.SttPPos = value;
            }
        }

        public double SttPNeg
        {
            get
            {
                return mISectionIWithCoverPlates.SttPNeg;
            }
            set
            {
                mISectionIWithCoverPlates.SttPNeg = value;
            }
        }

        public double RrrP
        {
            get
            {
                return mISectionIWithCoverPlates.RrrP;
            }
        }

        public double RttP
        {
            get
            {
                return mISectionIWithCoverPlates.RttP;
            }
        }

        public double Rrr
        {
            get
            {
                return mISectionIWithCoverPlates.Rrr;
            }
        }

        public double Rtt
        {
            get
            {
                return mISectionIWithCoverPlates.Rtt;
            }
        }

        #endregion

        /// <summary>
        /// Public typed accessor that returns the exact wrapped reference, for code that must call
        /// the library interface directly.
        /// </summary>
        [ComVisible(false)]

        public SteelSectionsLibrary.ISectionIWithCoverPlates GetInterface() { return mISectionIWithCoverPlates; }

        /// <summary>
        /// Returns the same reference, typed as the library's built-up interface, so
        /// ISectionBuiltUp callers get a library object without a cast. It is reachable only
        /// through an ISectionBuiltUp reference.
        /// </summary>
        [ComVisible(false)]

        SteelSectionsLibrary.ISectionBuiltUp ISectionBuiltUp.GetInterface() { return mISectionIWithCoverPlates; }

        /// <summary>
        /// Returns the same reference again, typed as the library's ISection. It is callable only
        /// through an ISection reference.
        /// </summary>
        [ComVisible(false)]

        SteelSectionsLibrary.ISection ISection.GetInterface() { return mISectionIWithCoverPlates; }

        /// <summary>
        /// Returns the wrapped reference as a plain object, so callers holding only ITypeCast can
        /// recover the library object and cast it themselves.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject() { return mISectionIWithCoverPlates; }
    }

    
}
