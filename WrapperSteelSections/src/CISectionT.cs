/*
 * Adapts a SteelSectionsLibrary T-shaped section object to the wrapper's ISectionT, ISection and
 * ITypeCast interfaces. The constructor stores the library object in mISectionT, and every member
 * then reads or writes through that one reference, so the wrapper keeps no values of its own. The
 * six plate dimensions come from the library ISectionT itself. The shared properties go through a
 * cast of the same object to the library ISection, so their setters change the library object for
 * every holder of it. GetInterface and GetOriginalObject hand that object back, and TypeCasting
 * uses the latter to find it.
 */
using SteelSectionsLibrary;
using System.Runtime.InteropServices;

namespace WrapperSteelSections
{
    /// <summary>
    /// ComVisible(false) keeps this class out of COM export, so it cannot be created from COM. In
    /// the shown code, instances come from Sections.CreateT or from TypeCasting.As.
    /// </summary>
    [ComVisible(false)]
    public class CISectionT : ITypeCast, ISectionT, ISection
    {
        /// <summary>
        /// This is the only wrapped library object. The constructor sets it once and nothing
        /// reassigns it, and each member dereferences it, so it must not be null.
        /// </summary>
        private SteelSectionsLibrary.ISectionT mISectionT;

        #region Constructor
        /// <summary>
        /// There is no null check here: a null argument is stored as is, and each later member
        /// access throws NullReferenceException. Sections.CreateT avoids this by returning null
        /// itself when the library gives back no object.
        /// </summary>
        public CISectionT(SteelSectionsLibrary.ISectionT ISectionT)
        {
            mISectionT = ISectionT;
        }
        #endregion
        #region Methods
        /// <summary>
        /// The dimension getters from here through k1 read straight from the library ISectionT with
        /// no cast and have no setters. This wrapper therefore offers no way to change the geometry
        /// after Sections.CreateT.
        /// </summary>
        public double d
        {
            get { return mISectionT.d; }
        }

        public double bf
        {
            get { return mISectionT.bf; }
        }

        public double tw
        {
            get { return mISectionT.tw; }
        }

        public double tf
        {
            get { return mISectionT.tf; }
        }

        public double k
        {
            get { return mISectionT.k; }
        }

        public double k1
        {
            get { return mISectionT.k1; }
        }

        /// <summary>
        /// From here on, each member casts the field with as to the library ISection. If the
        /// library object did not also implement that interface, the cast would give null and the
        /// access would throw NullReferenceException, so that inheritance is a precondition.
        /// </summary>
        public string Name
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Name; }
        }
        /// <summary>
        /// This explicit implementation is reachable only through a WrapperSteelSections.ISection
        /// reference. The library enum is converted by its number without a check, so each EShape
        /// member must keep the same underlying value as its library counterpart. A library value
        /// with no matching wrapper member comes through as an unnamed EShape number.
        /// </summary>
        EShape ISection.Shape
        {
            get { return (WrapperSteelSections.EShape)(mISectionT as SteelSectionsLibrary.ISection).Shape; }
        }
        /// <summary>
        /// Setters assign on the object mISectionT refers to. A value set here is therefore seen
        /// through GetInterface, through GetOriginalObject and through any other wrapper built on
        /// that object, such as one made by TypeCasting.As.
        /// </summary>
        public double Area
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Area; }
            set { (mISectionT as SteelSectionsLibrary.ISection).Area = value; }
        }

        /// <summary>
        /// Rgc, Tgc and the other read-write pairs down to SttPNeg are forwarded one-for-one: the
        /// getter returns the same-named library member and the setter assigns it, with no
        /// validation or conversion here.
        /// </summary>
        public double Rgc
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Rgc; }
            set { (mISectionT as SteelSectionsLibrary.ISection).Rgc = value; }
        }

        public double Tgc
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Tgc; }
            set { (mISectionT as SteelSectionsLibrary.ISection).Tgc = value; }
        }

        public double Irr
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Irr; }
            set { (mISectionT as SteelSectionsLibrary.ISection).Irr = value; }
        }

        public double Itt
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Itt; }
            set { (mISectionT as SteelSectionsLibrary.ISection).Itt = value; }
        }

        public double Irt
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Irt; }
            set { (mISectionT as SteelSectionsLibrary.ISection).Irt = value; }
        }

        public double AngleP
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).AngleP; }
            set { (mISectionT as SteelSectionsLibrary.ISection).AngleP = value; }
        }

        public double IrrP
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).IrrP; }
            set { (mISectionT as SteelSectionsLibrary.ISection).IrrP = value; }
        }

        public double IttP
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).IttP; }
            set { (mISectionT as SteelSectionsLibrary.ISection).IttP = value; }
        }

        public double Zrr
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Zrr; }
            set { (mISectionT as SteelSectionsLibrary.ISection).Zrr = value; }
        }

        public double Ztt
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Ztt; }
            set { (mISectionT as SteelSectionsLibrary.ISection).Ztt = value; }
        }

        public double ZrrP
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).ZrrP; }
            set { (mISectionT as SteelSectionsLibrary.ISection).ZrrP = value; }
        }

        public double ZttP
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).ZttP; }
            set { (mISectionT as SteelSectionsLibrary.ISection).ZttP = value; }
        }

        public double Awr
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Awr; }
            set { (mISectionT as SteelSectionsLibrary.ISection).Awr = value; }
        }

        public double Awt
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Awt; }
            set { (mISectionT as SteelSectionsLibrary.ISection).Awt = value; }
        }

        public double RscP
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).RscP; }
            set { (mISectionT as SteelSectionsLibrary.ISection).RscP = value; }
        }

        public double TscP
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).TscP; }
            set { (mISectionT as SteelSectionsLibrary.ISection).TscP = value; }
        }

        /// <summary>
        /// Rsc and Tsc are read-only here, unlike RscP and TscP above, which have setters.
        /// </summary>
        public double Rsc
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Rsc ; }
           
        }

        public double Tsc
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Tsc ; }
         
        }

        public double Cw
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Cw; }
            set { (mISectionT as SteelSectionsLibrary.ISection).Cw = value; }
        }

        public double J
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).J; }
            set { (mISectionT as SteelSectionsLibrary.ISection).J = value; }
        }

        public double Tormod
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Tormod; }
            set { (mISectionT as SteelSectionsLibrary.ISection).Tormod = value; }
        }

        public double r0
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).r0; }
            set { (mISectionT as SteelSectionsLibrary.ISection).r0 = value; }
        }

        public double JrrP
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).JrrP; }
            set { (mISectionT as SteelSectionsLibrary.ISection).JrrP = value; }
        }

        public double JttP
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).JttP; }
            set { (mISectionT as SteelSectionsLibrary.ISection).JttP = value; }
        }

        public double SrrPos
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).SrrPos; }
            set { (mISectionT as SteelSectionsLibrary.ISection).SrrPos = value; }
        }

        public double SrrNeg
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).SrrNeg; }
            set { (mISectionT as SteelSectionsLibrary.ISection).SrrNeg = value; }
        }

        public double SttPos
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).SttPos; }
            set { (mISectionT as SteelSectionsLibrary.ISection).SttPos = value; }
        }

        public double SttNeg
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).SttNeg; }
            set { (mISectionT as SteelSectionsLibrary.ISection).SttNeg = value; }
        }

        public double SrrPPos
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).SrrPPos; }
            set { (mISectionT as SteelSectionsLibrary.ISection).SrrPPos = value; }
        }

        public double SrrPNeg
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).SrrPNeg; }
            set { (mISectionT as SteelSectionsLibrary.ISection).SrrPNeg = value; }
        }

        public double SttPPos
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).SttPPos; }
            set { (mISectionT as SteelSectionsLibrary.ISection).SttPPos = value; }
        }

        public double SttPNeg
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).SttPNeg; }
            set { (mISectionT as SteelSectionsLibrary.ISection).SttPNeg = value; }
        }

        /// <summary>
        /// RrrP, RttP, Rrr and Rtt are also getters only. Their values are decided by the library
        /// object, and this wrapper cannot assign them.
        /// </summary>
        public double RrrP
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).RrrP; }
           
        }

        public double RttP
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).RttP; }
           
        }

        public double Rrr
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Rrr; }
          
        }

        public double Rtt
        {
            get { return (mISectionT as SteelSectionsLibrary.ISection).Rtt; }
         
        }

        /// <summary>
        /// Gives .NET code the same library object the wrapper forwards to, typed as the library
        /// ISectionT. ComVisible(false) leaves it out of the COM interface.
        /// </summary>
        [ComVisible(false)]
        public SteelSectionsLibrary.ISectionT GetInterface()
        {
            return mISectionT;
        }

        /// <summary>
        /// Returns the same reference as the public GetInterface, typed as the library base
        /// interface instead. Code holding any section wrapper as ISection can then reach the
        /// library object without knowing its shape.
        /// </summary>
        [ComVisible(false)]
        SteelSectionsLibrary.ISection WrapperSteelSections.ISection.GetInterface()
        {
            return mISectionT;
        }
        #endregion
        #region ITypeCast Members

        /// <summary>
        /// TypeCasting.Is and As both call this to reach the library object: Is to test its runtime
        /// type, and As to pass it to another wrapper's constructor. Returning anything but
        /// mISectionT would break both lookups.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mISectionT;
        } 

        #endregion
    }
}
