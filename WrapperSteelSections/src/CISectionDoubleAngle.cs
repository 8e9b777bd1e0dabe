/*
 * Exposes a double-angle section from SteelSectionsLibrary through three wrapper interfaces at
 * once: ISectionDoubleAngle, ISectionBuiltUp and ISection. One stored library reference serves all
 * three. The dimension getters and section properties read it directly, and the setters write into
 * it. Built-up properties are wrapped in new CISectionBuiltUpProperties objects on each read, and
 * null stays null. Each interface has its own GetInterface that returns the same library object
 * under a different type, and GetOriginalObject returns it as object.
 */
namespace WrapperSteelSections
{
    /// <summary>
    /// ComVisible(false) hides this class from COM clients. Because the class implements three
    /// interfaces, members are shared between them or implemented explicitly, so some are reachable
    /// only through a particular interface reference.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]   
    public class CISectionDoubleAngle : ITypeCast, ISectionDoubleAngle, ISectionBuiltUp, ISection
    {
        /// <summary>
        /// This single reference backs every interface the class implements. It is assigned only in
        /// the constructor, so the wrapper never switches to another library object.
        /// </summary>
        SteelSectionsLibrary.ISectionDoubleAngle mISectionDoubleAngle;
    
        /// <summary>
        /// The argument is stored as given. A null argument is accepted here and fails later, on
        /// the first member access.
        /// </summary>
        public CISectionDoubleAngle( SteelSectionsLibrary.ISectionDoubleAngle ISectionDoubleAngle ) 
            {
            mISectionDoubleAngle = ISectionDoubleAngle;
            }
        
        /// <summary>
        /// The dimensions d, b, t, s and k are read-only through this wrapper. They are read from
        /// the library object on every access and never cached.
        /// </summary>
        public double d
            {
            get
                {
                return mISectionDoubleAngle.d;
                }
            }

        public double b
            {
            get
                {
                return mISectionDoubleAngle.b;
                }
            }

        public double t
            {
            get
                {
                return mISectionDoubleAngle.t;
                }
            }

        public double s
            {
            get
                {
                return mISectionDoubleAngle.s;
                }
            }

        public double k
            {
            get
                {
                return mISectionDoubleAngle.k;
                }
            }

        /// <summary>
        /// The cast maps by underlying integer value. A library value with no matching wrapper
        /// member passes through as an undefined enum value.
        /// </summary>
        ELegsBackToBack ISectionDoubleAngle.LegsBackToBack
            {
            get
                {
                return (WrapperSteelSections.ELegsBackToBack)mISectionDoubleAngle.LegsBackToBack;
                }
            }

        #region ISectionBuiltUp

        /// <summary>
        /// This member is reachable only through ISectionBuiltUp. The library property is read once
        /// for the null check and again for wrapping. Each non-null read returns a new
        /// CISectionBuiltUpProperties, so wrappers from separate reads are different objects.
        /// </summary>
        ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiesr
            {
            get
                {
                if( mISectionDoubleAngle.BuiltUpPropertiesr  == null )
                    return null;
                return new CISectionBuiltUpProperties( mISectionDoubleAngle.BuiltUpPropertiesr  );
                }
            }

        /// <summary>
        /// This works the same way as BuiltUpPropertiesr: null gives null, and otherwise a new
        /// wrapper is built per read.
        /// </summary>
        ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiest
            {
            get
                {
                if( mISectionDoubleAngle.BuiltUpPropertiest  == null )
                    return null;
                return new CISectionBuiltUpProperties( mISectionDoubleAngle.BuiltUpPropertiest  );
                }
            }

        /// <summary>
        /// This is a public read/write pass-through. The new value is stored only in the library
        /// object, and the wrapper keeps no copy of it.
        /// </summary>
        public bool SnugTightBoltedConnectors
            {
            get
                {
                return mISectionDoubleAngle.SnugTightBoltedConnectors;
                }
            set
                {
                mISectionDoubleAngle.SnugTightBoltedConnectors = value;
                }
            }

        /// <summary>
        /// A belongs to the ISectionBuiltUp region and reads the library's A property. Area,
        /// further down, reads the library's Area property. The wrapper does not link the two, so
        /// setting one here does not set the other.
        /// </summary>
        public double A
            {
            get
                {
                return mISectionDoubleAngle.A;
                }
            set
                {
                mISectionDoubleAngle.A = value;
                }
            }

        #endregion

        #region ISection

        /// <summary>
        /// The name is read-only and is fetched from the library object on every access.
        /// </summary>
        public string Name
            {
            get
                {
                return mISectionDoubleAngle.Name;
                }
            }

        /// <summary>
        /// This member is reachable only through ISection. It casts the library shape to the
        /// wrapper enum by numeric value.
        /// </summary>
        EShape ISection.Shape
            {
            get
                {
                return (WrapperSteelSections.EShape)mISectionDoubleAngle.Shape;
                }
            }

        /// <summary>
        /// The setter writes directly into the library object. The pass-throughs from here to
        /// SttPNeg work the same way: each get reads the current library value, and each set
        /// overwrites it.
        /// </summary>
        public double Area
            {
            get
                {
                return mISectionDoubleAngle.Area;
                }
            set
                {
                mISectionDoubleAngle.Area = value;
                }
            }

        public double Rgc
            {
            get
                {
                return mISectionDoubleAngle.Rgc;
                }
            set
                {
                mISectionDoubleAngle.Rgc = value;
                }
            }

        public double Tgc
            {
            get
                {
                return mISectionDoubleAngle.Tgc;
                }
            set
                {
                mISectionDoubleAngle.Tgc = value;
                }
            }

        public double Irr
            {
            get
                {
                return mISectionDoubleAngle.Irr;
                }
            set
                {
                mISectionDoubleAngle.Irr = value;
                }
            }

        public double Itt
            {
            get
                {
                return mISectionDoubleAngle.Itt;
                }
            set
                {
                mISectionDoubleAngle.Itt = value;
                }
            }

        public double Irt
            {
            get
                {
                return mISectionDoubleAngle.Irt;
                }
            set
                {
                mISectionDoubleAngle.Irt = value;
                }
            }

        public double AngleP
            {
            get
                {
                return mISectionDoubleAngle.AngleP;
                }
            set
                {
                mISectionDoubleAngle.AngleP = value;
                }
            }

        public double IrrP
            {
            get
                {
                return mISectionDoubleAngle.IrrP;
                }
            set
                {
                mISectionDoubleAngle.IrrP = value;
                }
            }

        public double IttP
            {
            get
                {
                return mISectionDoubleAngle.IttP;
                }
            set
                {
                mISectionDoubleAngle.IttP = value;
                }
            }

        public double Zrr
            {
            get
                {
                return mISectionDoubleAngle.Zrr;
                }
            set
                {
                mISectionDoubleAngle.Zrr = value;
                }
            }

        public double Ztt
            {
            get
                {
                return mISectionDoubleAngle.Ztt;
                }
            set
                {
                mISectionDoubleAngle.Ztt = value;
                }
            }

        public double ZrrP
            {
            get
                {
                return mISectionDoubleAngle.ZrrP;
                }
            set
                {
                mISectionDoubleAngle.ZrrP = value;
                }
            }

        public double ZttP
            {
            get
                {
                return mISectionDoubleAngle.ZttP;
                }
            set
                {
                mISectionDoubleAngle.ZttP = value;
                }
            }

        public double Awr
            {
            get
                {
                return mISectionDoubleAngle.Awr;
                }
            set
                {
                mISectionDoubleAngle.Awr = value;
                }
            }

        public double Awt
            {
            get
                {
                return mISectionDoubleAngle.Awt;
                }
            set
                {
                mISectionDoubleAngle.Awt = value;
                }
            }

        public double RscP
            {
            get
                {
                return mISectionDoubleAngle.RscP;
                }
            set
                {
                mISectionDoubleAngle.RscP = value;
                }
            }

        public double TscP
            {
            get
                {
                return mISectionDoubleAngle.TscP;
                }
            set
                {
                mISectionDoubleAngle.TscP = value;
                }
            }

        /// <summary>
        /// Rsc and Tsc have getters only here, while RscP and TscP above can also be set.
        /// </summary>
        public double Rsc
            {
            get
                {
                return mISectionDoubleAngle.Rsc;
                }
            }

        public double Tsc
            {
            get
                {
                return mISectionDoubleAngle.Tsc;
                }
            }

        public double Cw
            {
            get
                {
                return mISectionDoubleAngle.Cw;
                }
            set
                {
                mISectionDoubleAngle.Cw = value;
                }
            }

        public double J
            {
            get
                {
                return mISectionDoubleAngle.J;
                }
            set
                {
                mISectionDoubleAngle.J = value;
                }
            }

        public double Tormod
            {
            get
                {
                return mISectionDoubleAngle.Tormod;
                }
            set
                {
                mISectionDoubleAngle.Tormod = value;
                }
            }

        public double r0
            {
            get
                {
                return mISectionDoubleAngle.r0;
                }
            set
                {
                mISectionDoubleAngle.r0 = value;
                }
            }

        public double JrrP
            {
            get
                {
                return mISectionDoubleAngle.JrrP;
                }
            set
                {
                mISectionDoubleAngle.JrrP = value;
                }
            }

        public double JttP
            {
            get
                {
                return mISectionDoubleAngle.JttP;
                }
            set
                {
                mISectionDoubleAngle.JttP = value;
                }
            }

        public double SrrPos
            {
            get
                {
                return mISectionDoubleAngle.SrrPos;
                }
            set
                {
                mISectionDoubleAngle.SrrPos = value;
                }
            }

        public double SrrNeg
            {
            get
                {
                return mISectionDoubleAngle.SrrNeg;
                }
            set
                {
                mISectionDoubleAngle.SrrNeg = value;
                }
            }

        public double SttPos
            {
            get
                {
                return mISectionDoubleAngle.SttPos;
                }
            set
                {
                mISectionDoubleAngle.SttPos = value;
                }
            }

        public double SttNeg
            {
            get
                {
                return mISectionDoubleAngle.SttNeg;
                }
            set
                {
                mISectionDoubleAngle.SttNeg = value;
                }
            }

        public double SrrPPos
            {
            get
                {
                return mISectionDoubleAngle.SrrPPos;
                }
            set
                {
                mISectionDoubleAngle.SrrPPos = value;
                }
            }

        public double SrrPNeg
            {
            get
                {
                return mISectionDoubleAngle.SrrPNeg;
                }
            set
                {
                mISectionDoubleAngle.SrrPNeg = value;
                }
            }

        public double SttPPos
            {
            get
                {
                return mISectionDoubleAngle.SttPPos;
                }
            set
                {
                mISectionDoubleAngle.SttPPos = value;
                }
            }

        public double SttPNeg
            {
            get
                {
                return mISectionDoubleAngle.SttPNeg;
                }
            set
                {
                mISectionDoubleAngle.SttPNeg = value;
                }
            }

        /// <summary>
        /// RrrP, RttP, Rrr and Rtt are read-only and are read live from the library object on each
        /// access.
        /// </summary>
        public double RrrP
            {
            get
                {
                return mISectionDoubleAngle.RrrP;
                }
            }

        public double RttP
            {
            get
                {
                return mISectionDoubleAngle.RttP;
                }
            }

        public double Rrr
            {
            get
                {
                return mISectionDoubleAngle.Rrr;
                }
            }

        public double Rtt
            {
            get
                {
                return mISectionDoubleAngle.Rtt;
                }
            }

        #endregion

        #region Interface
        /// <summary>
        /// This public, strongly typed accessor returns the stored library object itself, not a
        /// copy.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public SteelSectionsLibrary.ISectionDoubleAngle GetInterface()
            {
            return mISectionDoubleAngle;
            }
        #endregion

        #region Interface

        /// <summary>
        /// This explicit ISectionBuiltUp version returns that same reference typed as the library's
        /// ISectionBuiltUp. It compiles because ISectionDoubleAngle in the library converts
        /// implicitly to ISectionBuiltUp.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        SteelSectionsLibrary.ISectionBuiltUp ISectionBuiltUp.GetInterface()
            {
            return mISectionDoubleAngle;
            }

        #endregion

        #region Interface

        /// <summary>
        /// The ISection version returns the same object again, so all three GetInterface methods
        /// give one reference under different types.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        SteelSectionsLibrary.ISection ISection.GetInterface()
            {
            return mISectionDoubleAngle;
            }

        #endregion

        /// <summary>
        /// This returns the same library object as the GetInterface methods, typed as object, for
        /// code that works across wrapper types.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public object GetOriginalObject()
        {
            return mISectionDoubleAngle;
        }
    }
}
