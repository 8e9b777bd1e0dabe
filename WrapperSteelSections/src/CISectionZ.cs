/*
 * Adapts a SteelSectionsLibrary Z-shaped section so wrapper callers can use it through ISectionZ,
 * ISection and ITypeCast. Only the reference passed to the constructor is kept, in mISectionZ, and
 * each property reads or assigns on that object at every call, so nothing here is cached or can go
 * stale. The four plate dimensions come directly from the library ISectionZ, and the other
 * properties reach the same object cast to the library ISection. GetInterface and
 * GetOriginalObject return that reference, and TypeCasting relies on the latter to test the object
 * or wrap it again.
 */
using SteelSectionsLibrary;
using System.Runtime.InteropServices;

namespace WrapperSteelSections
{
    /// <summary>
    /// ComVisible(false) leaves this class out of COM export. In the shown code it is built by
    /// Sections.CreateZ and, when given the Guid that maps to ISectionZ, by TypeCasting.As.
    /// </summary>
    [ComVisible(false)]
    public class CISectionZ : ITypeCast, ISectionZ, ISection
    {
        /// <summary>
        /// Assigned once in the constructor. Every member goes through it, so this reference is the
        /// wrapper's whole state.
        /// </summary>
        private SteelSectionsLibrary.ISectionZ mISectionZ;

        #region Constructor
        /// <summary>
        /// Activator.CreateInstance in TypeCasting.As finds this constructor by its single
        /// parameter, so changing the signature would make As return null for Z sections. A null
        /// argument is accepted here and fails only later, with NullReferenceException on the first
        /// member access.
        /// </summary>
        public CISectionZ(SteelSectionsLibrary.ISectionZ ISectionZ)
        {
            mISectionZ = ISectionZ;
        }
        #endregion
        #region Methods
        /// <summary>
        /// d, bf, tw and tf are getters only, unlike most members below, and there are no k or k1
        /// members here.
        /// </summary>
        public double d
        {
            get { return mISectionZ.d; }
        }

        public double bf
        {
            get { return mISectionZ.bf; }
        }

        public double tw
        {
            get { return mISectionZ.tw; }
        }

        public double tf
        {
            get { return mISectionZ.tf; }
        }

        /// <summary>
        /// Name is read through the library ISection and has no setter. If mISectionZ did not
        /// implement that interface, the as cast would yield null and this getter would throw
        /// NullReferenceException.
        /// </summary>
        public string Name
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Name; }
        }
        /// <summary>
        /// This member is visible only through a WrapperSteelSections.ISection reference. The enum
        /// cast copies the number without checking it, so both enums must stay numerically in step
        /// for the shape to keep its meaning.
        /// </summary>
        EShape ISection.Shape
        {
            get { return (WrapperSteelSections.EShape)(mISectionZ as SteelSectionsLibrary.ISection).Shape; }
        }
        /// <summary>
        /// Each setter assigns on the library object itself. Writing Area through this wrapper
        /// therefore changes the Area read through GetInterface, GetOriginalObject or any other
        /// wrapper around that object.
        /// </summary>
        public double Area
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Area; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).Area = value; }
        }

        /// <summary>
        /// Rgc, Tgc and the read-write properties that follow simply pass values to and from the
        /// same-named library members; no range or unit check happens at this level.
        /// </summary>
        public double Rgc
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Rgc; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).Rgc = value; }
        }

        public double Tgc
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Tgc; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).Tgc = value; }
        }

        public double Irr
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Irr; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).Irr = value; }
        }

        public double Itt
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Itt; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).Itt = value; }
        }

        public double Irt
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Irt; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).Irt = value; }
        }

        public double AngleP
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).AngleP; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).AngleP = value; }
        }

        public double IrrP
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).IrrP; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).IrrP = value; }
        }

        public double IttP
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).IttP; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).IttP = value; }
        }

        public double Zrr
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Zrr; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).Zrr = value; }
        }

        public double Ztt
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Ztt; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).Ztt = value; }
        }

        public double ZrrP
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).ZrrP; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).ZrrP = value; }
        }

        public double ZttP
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).ZttP; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).ZttP = value; }
        }

        public double Awr
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Awr; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).Awr = value; }
        }

        public double Awt
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Awt; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).Awt = value; }
        }

        public double RscP
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).RscP; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).RscP = value; }
        }

        public double TscP
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).TscP; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).TscP = value; }
        }

        /// <summary>
        /// Rsc and Tsc have no setter here, while RscP and TscP above do.
        /// </summary>
        public double Rsc
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Rsc; }
            
        }

        public double Tsc
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Tsc; }
            
        }

        public double Cw
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Cw; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).Cw = value; }
        }

        public double J
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).J; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).J = value; }
        }

        public double Tormod
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Tormod; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).Tormod = value; }
        }

        public double r0
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).r0; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).r0 = value; }
        }

        public double JrrP
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).JrrP; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).JrrP = value; }
        }

        public double JttP
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).JttP; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).JttP = value; }
        }

        public double SrrPos
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).SrrPos; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).SrrPos = value; }
        }

        public double SrrNeg
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).SrrNeg; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).SrrNeg = value; }
        }

        public double SttPos
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).SttPos; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).SttPos = value; }
        }

        public double SttNeg
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).SttNeg; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).SttNeg = value; }
        }

        public double SrrPPos
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).SrrPPos; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).SrrPPos = value; }
        }

        public double SrrPNeg
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).SrrPNeg; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).SrrPNeg = value; }
        }

        public double SttPPos
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).SttPPos; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).SttPPos = value; }
        }

        public double SttPNeg
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).SttPNeg; }
            set { (mISectionZ as SteelSectionsLibrary.ISection).SttPNeg = value; }
        }

        /// <summary>
        /// RrrP, RttP, Rrr and Rtt are read-only at this level too; only the library object decides
        /// their values.
        /// </summary>
        public double RrrP
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).RrrP; }
            
        }

        public double RttP
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).RttP; }
           
        }

        public double Rrr
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Rrr; }
            
        }

        public double Rtt
        {
            get { return (mISectionZ as SteelSectionsLibrary.ISection).Rtt; }
           
        }

        /// <summary>
        /// For .NET code only, through ComVisible(false): returns the wrapped object typed as the
        /// library ISectionZ.
        /// </summary>
        [ComVisible(false)]
        public SteelSectionsLibrary.ISectionZ GetInterface()
        {
            return mISectionZ;
        }

        /// <summary>
        /// Fulfils the wrapper ISection contract by returning the same reference typed as the
        /// library ISection. Code can then reach the library object from any section wrapper
        /// without knowing it is a Z.
        /// </summary>
        [ComVisible(false)]
        SteelSectionsLibrary.ISection WrapperSteelSections.ISection.GetInterface()
        {
            return mISectionZ;
        }
        #endregion
        #region ITypeCast Members

        /// <summary>
        /// TypeCasting.Is takes the runtime type of this value to look up interfaces, and
        /// TypeCasting.As passes it to the new wrapper's constructor, so it must be the library
        /// object itself.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject()
        {
            return mISectionZ;
        }

        #endregion
    }
}
