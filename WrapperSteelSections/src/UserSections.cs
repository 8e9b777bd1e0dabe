/*
 * Wraps steel-section objects from SteelSectionsLibrary in classes that implement this assembly's
 * own section interfaces, so callers work with the wrapper types while every value stays in the
 * library object. Each of the four classes takes one library interface reference in its
 * constructor and keeps it in a private field. Every property get and set is forwarded to that
 * reference, so a wrapper holds no state of its own and needs no call order beyond construction.
 * Shape-specific read-only properties go straight to the specific library interface, while the
 * shared section properties go through a cast to the library's ISection. The ITypeCast and
 * GetInterface members hand that same wrapped reference back to .NET callers.
 */
using System;
using System.Runtime.InteropServices;
namespace WrapperSteelSections
{
    #region Perfiles abiertos
    /// <summary>
    /// Adapter for a library ISectionC. It implements the wrapper ISectionC and ISection, so one
    /// instance serves both shape-specific and general section code. It also implements ITypeCast,
    /// so the library object can be recovered. ComVisible(false) hides the class from COM clients.
    /// </summary>
    [ComVisible(false)]
    public class CISectionC : ITypeCast, ISectionC, ISection
    {
        /// <summary>
        /// This is the only state of the wrapper. Every member reads or writes through this
        /// reference, so writes land in the library object, not in the wrapper.
        /// </summary>
        private SteelSectionsLibrary.ISectionC mISectionC;

        #region Constructor
        /// <summary>
        /// Stores the reference without checking it. A null argument is accepted here, then throws
        /// NullReferenceException on the first property access, and GetInterface returns it as
        /// null.
        /// </summary>
        public CISectionC(SteelSectionsLibrary.ISectionC ISectionC)
        {
            mISectionC = ISectionC;
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Read-only pass-through to the library ISectionC member of the same name. The wrapper
        /// offers no setter, so callers holding the wrapper interface cannot change this value
        /// through it.
        /// </summary>
        public double d
        {
            get { return mISectionC.d; }
        }

        /// <summary>
        /// Like d, this and the other shape-specific values below are read straight from the
        /// ISectionC reference, with no cast.
        /// </summary>
        public double bf
        {
            get { return mISectionC.bf; }
        }

        public double tw
        {
            get { return mISectionC.tw; }
        }

        public double tf
        {
            get { return mISectionC.tf; }
        }

        public double k
        {
            get { return mISectionC.k; }
        }
        public double k1
        {
            get { return mISectionC.k1; }
        }
        #endregion

        #region Derivadas de ISection
        /// <summary>
        /// The shared ISection members from here on cast the field with `as` to
        /// SteelSectionsLibrary.ISection on every access. If the wrapped object did not implement
        /// that interface, `as` would yield null, and the member access would throw
        /// NullReferenceException rather than InvalidCastException.
        /// </summary>
        public string Name
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Name; }
        }

        /// <summary>
        /// Explicit implementation, so Shape is reachable only through a wrapper ISection
        /// reference, not through a CISectionC variable. The cast converts the library enum by
        /// numeric value. For example, a library value whose underlying number is 2 becomes
        /// (EShape)2, and a number with no matching EShape member still converts without error.
        /// </summary>
        EShape ISection.Shape
        {
            get { return (EShape)(mISectionC as SteelSectionsLibrary.ISection).Shape; }
        }
        /// <summary>
        /// The setter writes straight into the library object and keeps nothing locally. The
        /// wrapper applies no range check, so zero or negative values are passed on unchanged.
        /// </summary>
        public double Area
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Area; }
            set { (mISectionC as SteelSectionsLibrary.ISection).Area = value; }
        }
        public double Rgc
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Rgc; }
            set { (mISectionC as SteelSectionsLibrary.ISection).Rgc = value; } 
        }
        public double Tgc
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Tgc; }
            set { (mISectionC as SteelSectionsLibrary.ISection).Tgc = value; }
        }
        public double Irr
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Irr; }
            set { (mISectionC as SteelSectionsLibrary.ISection).Irr = value; } 
        }
        public double Itt
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Itt; }
            set { (mISectionC as SteelSectionsLibrary.ISection).Itt = value; } 
        }
        public double Irt
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Irt; }
            set { (mISectionC as SteelSectionsLibrary.ISection).Irt = value; } 
        }
        public double AngleP
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).AngleP; }
            set { (mISectionC as SteelSectionsLibrary.ISection).AngleP = value; } 
        }
        public double IrrP
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).IrrP; }
            set { (mISectionC as SteelSectionsLibrary.ISection).IrrP = value; } 
        }
        public double IttP
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).IttP; }
            set { (mISectionC as SteelSectionsLibrary.ISection).IttP = value; } 
        }
        public double Zrr
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Zrr; }
            set { (mISectionC as SteelSectionsLibrary.ISection).Zrr = value; } 
        }
        public double Ztt
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Ztt; }
            set { (mISectionC as SteelSectionsLibrary.ISection).Ztt = value;}
        }
        public double ZrrP
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).ZrrP; }
            set { (mISectionC as SteelSectionsLibrary.ISection).ZrrP = value; } 
        }
        public double ZttP
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).ZttP; }
            set { (mISectionC as SteelSectionsLibrary.ISection).ZttP = value; } 
        }
        public double Awr
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Awr; }
            set { (mISectionC as SteelSectionsLibrary.ISection).Awr = value; } 
        }
        public double Awt
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Awt; }
            set { (mISectionC as SteelSectionsLibrary.ISection).Awt = value; } 
        }
        public double RscP
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).RscP; }
            set { (mISectionC as SteelSectionsLibrary.ISection).RscP = value; } 
        }
        public double TscP
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).TscP; }
            set { (mISectionC as SteelSectionsLibrary.ISection).TscP = value; } 
        }
        /// <summary>
        /// Rsc and Tsc have getters only in the wrapper, so they can be read but not assigned
        /// through it, unlike RscP and TscP above.
        /// </summary>
        public double Rsc
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Rsc; }
        }
        public double Tsc
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Tsc; } 
        }
        public double Cw
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Cw; }
            set { (mISectionC as SteelSectionsLibrary.ISection).Cw = value; } 
        }
        public double J
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).J; }
            set { (mISectionC as SteelSectionsLibrary.ISection).J = value; } 
        }
        public double Tormod
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Tormod; }
            set { (mISectionC as SteelSectionsLibrary.ISection).Tormod = value; } 
        }
        public double r0
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).r0; }
            set { (mISectionC as SteelSectionsLibrary.ISection).r0 = value; } 
        }
        public double JrrP
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).JrrP; }
            set { (mISectionC as SteelSectionsLibrary.ISection).JrrP = value; } 
        }
        public double JttP
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).JttP; }
            set { (mISectionC as SteelSectionsLibrary.ISection).JttP = value; } 
        }
        /// <summary>
        /// The four S…Pos/S…Neg pairs and the four P variants that follow all forward both get and
        /// set in the same way.
        /// </summary>
        public double SrrPos
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).SrrPos; }
            set{ (mISectionC as SteelSectionsLibrary.ISection).SrrPos = value;}
        }
        public double SrrNeg
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).SrrNeg; }
            set { (mISectionC as SteelSectionsLibrary.ISection).SrrNeg = value; }
        }
        public double SttPos
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).SttPos; }
            set { (mISectionC as SteelSectionsLibrary.ISection).SttPos = value; }
        }
        public double SttNeg
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).SttNeg; }
            set { (mISectionC as SteelSectionsLibrary.ISection).SttNeg = value; }
        }
        public double SrrPPos
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).SrrPPos; }
            set { (mISectionC as SteelSectionsLibrary.ISection).SrrPPos = value; }
        }
        public double SrrPNeg
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).SrrPNeg; }
            set { (mISectionC as SteelSectionsLibrary.ISection).SrrPNeg = value; }
        }
        public double SttPPos
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).SttPPos; }
            set { (mISectionC as SteelSectionsLibrary.ISection).SttPPos = value; }
        }
        public double SttPNeg
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).SttPNeg; }
            set { (mISectionC as SteelSectionsLibrary.ISection).SttPNeg = value; }
        }
        /// <summary>
        /// RrrP, RttP, Rrr and Rtt are likewise read-only here.
        /// </summary>
        public double RrrP
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).RrrP; }
        }
        public double RttP
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).RttP; }
        }
        public double Rrr
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Rrr; }
        }
        public double Rtt
        {
            get { return (mISectionC as SteelSectionsLibrary.ISection).Rtt; }
        }
        #endregion

        #region ITypeCast Members
        /// <summary>
        /// Returns the same reference the constructor received, typed as the specific library
        /// interface. This lets .NET code call library members that the wrapper does not expose.
        /// </summary>
        [ComVisible(false)]
        public SteelSectionsLibrary.ISectionC GetInterface()
        {
            return mISectionC;
        }

        /// <summary>
        /// Explicit ISection implementation with the same name but a different return type. It is
        /// used when the caller holds the wrapper as ISection, while a CISectionC variable binds to
        /// the public method above. Both return the identical object.
        /// </summary>
        [ComVisible(false)]
        SteelSectionsLibrary.ISection ISection.GetInterface()
        {
            return mISectionC;
        }
        /// <summary>
        /// ITypeCast member that returns the wrapped reference as object. Generic code can unwrap
        /// any of these wrappers this way without knowing the concrete library interface, but it
        /// must cast the result back itself.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mISectionC;
        }
        #endregion
    }
    #endregion

    #region Perfiles cerrados
    /// <summary>
    /// Adapter for the library ISectionCH, laid out like CISectionC. The constructor stores the
    /// reference, D and t are read-only pass-throughs, and the ISection block forwards every access
    /// through an `as` cast.
    /// </summary>
    [ComVisible(false)]
    public class CISectionCH : ITypeCast, ISectionCH, ISection
    {
        /// <summary>
        /// Sole state of the wrapper. All reads and writes go to this library object.
        /// </summary>
        private SteelSectionsLibrary.ISectionCH mISectionCH;

        #region Constructor
        /// <summary>
        /// No null check is made. A null argument only fails on the first member access.
        /// </summary>
        public CISectionCH(SteelSectionsLibrary.ISectionCH ISectionCH)
        {
            mISectionCH = ISectionCH;
        }
        #endregion
        /// <summary>
        /// Read directly from ISectionCH without the ISection cast. No setter is exposed, and the
        /// same holds for t.
        /// </summary>
        public double D
        {
            get { return mISectionCH.D; }
        }
        public double t
        {
            get { return mISectionCH.t; }
        }
        #region Derivadas de ISection
        /// <summary>
        /// From here the members mirror the CISectionC block. Each access re-casts the field to the
        /// library ISection, and a null result from a failed `as` would throw on member access.
        /// </summary>
        public string Name
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Name; }
        }

        /// <summary>
        /// Converted by numeric value into this assembly's EShape. Because of the explicit
        /// implementation, it is reachable only through an ISection reference.
        /// </summary>
        EShape ISection.Shape
        {
            get { return (EShape)(mISectionCH as SteelSectionsLibrary.ISection).Shape; }
        }
        /// <summary>
        /// Write-through setter: the value is handed to the library object and the wrapper caches
        /// nothing, so every later read asks the library object again.
        /// </summary>
        public double Area
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Area; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).Area = value; }
        }
        public double Rgc
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Rgc; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).Rgc = value; }
        }
        public double Tgc
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Tgc; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).Tgc = value; }
        }
        public double Irr
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Irr; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).Irr = value; }
        }
        public double Itt
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Itt; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).Itt = value; }
        }
        public double Irt
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Irt; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).Irt = value; }
        }
        public double AngleP
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).AngleP; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).AngleP = value; }
        }
        public double IrrP
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).IrrP; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).IrrP = value; }
        }
        public double IttP
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).IttP; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).IttP = value; }
        }
        public double Zrr
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Zrr; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).Zrr = value; }
        }
        public double Ztt
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Ztt; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).Ztt = value; }
        }
        public double ZrrP
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).ZrrP; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).ZrrP = value; }
        }
        public double ZttP
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).ZttP; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).ZttP = value; }
        }
        public double Awr
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Awr; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).Awr = value; }
        }
        public double Awt
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Awt; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).Awt = value; }
        }
        public double RscP
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).RscP; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).RscP = value; }
        }
        public double TscP
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).TscP; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).TscP = value; }
        }
        /// <summary>
        /// Getter only, as in CISectionC, so Rsc and Tsc cannot be set through this wrapper.
        /// </summary>
        public double Rsc
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Rsc; }
        }
        public double Tsc
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Tsc; }
        }
        public double Cw
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Cw; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).Cw = value; }
        }
        public double J
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).J; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).J = value; }
        }
        public double Tormod
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Tormod; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).Tormod = value; }
        }
        public double r0
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).r0; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).r0 = value; }
        }
        public double JrrP
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).JrrP; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).JrrP = value; }
        }
        public double JttP
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).JttP; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).JttP = value; }
        }
        public double SrrPos
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).SrrPos; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).SrrPos = value; }
        }
        public double SrrNeg
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).SrrNeg; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).SrrNeg = value; }
        }
        public double SttPos
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).SttPos; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).SttPos = value; }
        }
        public double SttNeg
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).SttNeg; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).SttNeg = value; }
        }
        public double SrrPPos
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).SrrPPos; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).SrrPPos = value; }
        }
        public double SrrPNeg
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).SrrPNeg; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).SrrPNeg = value; }
        }
        public double SttPPos
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).SttPPos; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).SttPPos = value; }
        }
        public double SttPNeg
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).SttPNeg; }
            set { (mISectionCH as SteelSectionsLibrary.ISection).SttPNeg = value; }
        }
        /// <summary>
        /// RrrP, RttP, Rrr and Rtt are read-only here as well.
        /// </summary>
        public double RrrP
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).RrrP; }
        }
        public double RttP
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).RttP; }
        }
        public double Rrr
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Rrr; }
        }
        public double Rtt
        {
            get { return (mISectionCH as SteelSectionsLibrary.ISection).Rtt; }
        }
        #endregion

        #region ITypeCast Members
        /// <summary>
        /// for .NET, returns the wrapped .NET interface
        /// </summary>
        [ComVisible(false)]
        public SteelSectionsLibrary.ISectionCH GetInterface()
        {
             // The return type is the specific ISectionCH, so callers get the library's
             // shape-specific members directly instead of through the wrapper.
             return mISectionCH;
        }
        /// <summary>
        /// for .NET, returns the wrapped .NET interface
        /// </summary>
        [ComVisible(false)]
        SteelSectionsLibrary.ISection ISection.GetInterface()
        {
            // Same reference as the public method, typed as the library ISection. The explicit
            // form is what a wrapper ISection reference reaches.
            return mISectionCH;
        }

        /// <summary>
        /// Gets the original .NET Object wrapped by class
        /// </summary>
        /// <returns>original .NET object</returns>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            // Returned untyped so that ITypeCast callers can unwrap every wrapper the same way.
            // The reference itself is returned, not a copy.
            return mISectionCH;
        }
        #endregion

    }
    #endregion
    #region Perfiles de solo acero
    /// <summary>
    /// Adapter for the library ISectionCircularBar, built like the other section wrappers. The
    /// constructor stores one reference, d is a read-only pass-through, and the ISection members
    /// forward through an `as` cast.
    /// </summary>
    [ComVisible(false)]
    public class CISectionCircularBar : ITypeCast, ISectionCircularBar, ISection
    {
        /// <summary>
        /// Sole state of the wrapper; nothing is computed or stored locally.
        /// </summary>
        private SteelSectionsLibrary.ISectionCircularBar mISectionCircularBar;
        #region Constructor
        /// <summary>
        /// Accepts the reference as given, including null, which only fails when a member is first
        /// used.
        /// </summary>
        public CISectionCircularBar(SteelSectionsLibrary.ISectionCircularBar ISectionCircularBar)
        {
            mISectionCircularBar = ISectionCircularBar;
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Read straight from ISectionCircularBar, with no setter.
        /// </summary>
        public double d
        {
            get { return mISectionCircularBar.d; }
        }
        #endregion

        #region Derivadas de ISection
        /// <summary>
        /// Each member below casts to the library ISection on every access, and a null cast result
        /// throws NullReferenceException.
        /// </summary>
        public string Name
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Name; }
        }

        /// <summary>
        /// Numeric conversion between the library's Shape enum and EShape. For example, a library
        /// value with underlying number 3 becomes (EShape)3 whether or not EShape names it.
        /// </summary>
        EShape ISection.Shape
        {
            get { return (EShape)(mISectionCircularBar as SteelSectionsLibrary.ISection).Shape; }
        }
        /// <summary>
        /// Setters in this block store into the library object and keep no local copy.
        /// </summary>
        public double Area
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Area; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).Area = value; }
        }
        public double Rgc
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Rgc; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).Rgc = value; }
        }
        public double Tgc
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Tgc; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).Tgc = value; }
        }
        public double Irr
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Irr; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).Irr = value; }
        }
        public double Itt
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Itt; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).Itt = value; }
        }
        public double Irt
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Irt; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).Irt = value; }
        }
        public double AngleP
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).AngleP; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).AngleP = value; }
        }
        public double IrrP
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).IrrP; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).IrrP = value; }
        }
        public double IttP
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).IttP; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).IttP = value; }
        }
        public double Zrr
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Zrr; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).Zrr = value; }
        }
        public double Ztt
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Ztt; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).Ztt = value; }
        }
        public double ZrrP
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).ZrrP; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).ZrrP = value; }
        }
        public double ZttP
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).ZttP; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).ZttP = value; }
        }
        public double Awr
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Awr; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).Awr = value; }
        }
        public double Awt
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Awt; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).Awt = value; }
        }
        public double RscP
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).RscP; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).RscP = value; }
        }
        public double TscP
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).TscP; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).TscP = value; }
        }
        /// <summary>
        /// Read-only in the wrapper, like Tsc, RrrP, RttP, Rrr and Rtt below.
        /// </summary>
        public double Rsc
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Rsc; }
        }
        public double Tsc
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Tsc; }
        }
        public double Cw
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Cw; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).Cw = value; }
        }
        public double J
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).J; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).J = value; }
        }
        public double Tormod
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Tormod; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).Tormod = value; }
        }
        public double r0
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).r0; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).r0 = value; }
        }
        public double JrrP
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).JrrP; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).JrrP = value; }
        }
        public double JttP
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).JttP; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).JttP = value; }
        }
        public double SrrPos
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).SrrPos; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).SrrPos = value; }
        }
        public double SrrNeg
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).SrrNeg; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).SrrNeg = value; }
        }
        public double SttPos
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).SttPos; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).SttPos = value; }
        }
        public double SttNeg
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).SttNeg; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).SttNeg = value; }
        }
        public double SrrPPos
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).SrrPPos; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).SrrPPos = value; }
        }
        public double SrrPNeg
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).SrrPNeg; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).SrrPNeg = value; }
        }
        public double SttPPos
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).SttPPos; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).SttPPos = value; }
        }
        public double SttPNeg
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).SttPNeg; }
            set { (mISectionCircularBar as SteelSectionsLibrary.ISection).SttPNeg = value; }
        }
        public double RrrP
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).RrrP; }
        }
        public double RttP
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).RttP; }
        }
        public double Rrr
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Rrr; }
        }
        public double Rtt
        {
            get { return (mISectionCircularBar as SteelSectionsLibrary.ISection).Rtt; }
        }
        #endregion

        #region ITypeCast Members
        /// <summary>
        /// Returns the constructor's reference, typed as the specific library interface.
        /// </summary>
        [ComVisible(false)]
        public SteelSectionsLibrary.ISectionCircularBar GetInterface()
        {
            return mISectionCircularBar;
        }
        /// <summary>
        /// Explicit form for callers holding the wrapper as ISection. It returns the same object as
        /// the public method.
        /// </summary>
        [ComVisible(false)]
        SteelSectionsLibrary.ISection ISection.GetInterface()
        {
            return mISectionCircularBar;
        }
        /// <summary>
        /// Untyped access to the same wrapped object, for ITypeCast callers.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mISectionCircularBar;
        }
        #endregion
    }
    #endregion
    #region Perfiles de cobertura
    /// <summary>
    /// Adapter for the library ISectionCover. It implements ITypeCast and the wrapper ISectionCover
    /// but not ISection. It therefore has no Name, Shape or section properties and cannot be used
    /// where a wrapper ISection is expected.
    /// </summary>
    [ComVisible(false)]
    public class CISectionCover : ITypeCast, ISectionCover
    {
        /// <summary>
        /// Sole state of the wrapper; every property reads from this reference.
        /// </summary>
        private SteelSectionsLibrary.ISectionCover mISectionCover;

        #region Constructor
        /// <summary>
        /// Stores the reference unchecked, so a null argument fails on the first property read.
        /// </summary>
        public CISectionCover(SteelSectionsLibrary.ISectionCover ISectionCover)
        {
            mISectionCover = ISectionCover;
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Width, Thickness and OffsetR are read-only pass-throughs. The wrapper caches nothing, so
        /// each read asks the library object again.
        /// </summary>
        public double Width
        {
            get { return mISectionCover.Width; }
        }        
        public double Thickness
        {
            get { return mISectionCover.Thickness; }
        }        
        public double OffsetR
        {
            get { return mISectionCover.OffsetR; }
        }
        #endregion

        #region ITypeCast Members
        /// <summary>
        /// There is only one GetInterface here, because the class does not implement ISection and
        /// so needs no explicit second form.
        /// </summary>
        [ComVisible(false)]
        public SteelSectionsLibrary.ISectionCover GetInterface()
        {
            return mISectionCover;
        }
        /// <summary>
        /// Same wrapped reference as GetInterface, returned as object for ITypeCast callers, who
        /// must cast it back to use it.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mISectionCover;
        }
        #endregion
    }
    #endregion
}
