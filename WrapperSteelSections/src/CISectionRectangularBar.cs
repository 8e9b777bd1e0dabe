/*
 * Adapts a SteelSectionsLibrary ISectionRectangularBar object to the WrapperSteelSections
 * ISectionRectangularBar interface. The wrapper holds only a reference to the library object, set
 * in the constructor, and each property reads or writes that object directly. There is therefore
 * no local copy to fall out of step and no order in which members must be called. Its own region
 * adds just two read-only dimensions, d and b. Of the remaining ISection members, Name, Shape,
 * Rsc, Tsc, RrrP, RttP, Rrr and Rtt are read-only and the rest are settable. The shape value is
 * cast into the wrapper's EShape, and GetInterface and GetOriginalObject return the same library
 * reference under different static types.
 */
using System.Runtime.InteropServices;
using SteelSectionsLibrary;

namespace WrapperSteelSections
{
    /// <summary>
    /// Not exposed to COM. Because ISectionRectangularBar brings ISection with it, the class can
    /// implement ISection members explicitly without listing ISection itself.
    /// </summary>
    [ComVisible(false)]
    public class CISectionRectangularBar : ISectionRectangularBar, ITypeCast
    {
        /// <summary>
        /// The wrapped library object, and the only state kept. This wrapper can be discarded and
        /// recreated around the same object without losing anything.
        /// </summary>
        SteelSectionsLibrary.ISectionRectangularBar mISectionRectangularBar;
        /// <summary>
        /// Create native object
        /// </summary>
        public CISectionRectangularBar(SteelSectionsLibrary.ISectionRectangularBar ISectionRectangularBar)
        {
            // The reference is kept, not copied, so changes made to the library object through
            // other paths show up here as well. A null argument is accepted and makes each later
            // property access throw NullReferenceException.
            mISectionRectangularBar = ISectionRectangularBar;
        }
        #region ISectionRectangularBar Members

        /// <summary>
        /// Read-only. d and b are fetched from the library object on each call, so a change there
        /// is seen on the next read.
        /// </summary>
        public double d
        {
            get
            {
                return mISectionRectangularBar.d;
            }
        }

        public double b
        {
            get
            {
                return mISectionRectangularBar.b;
            }
        }

        #endregion

        #region ISection Members

        /// <summary>
        /// Get-only. Returns the library's string directly, null included.
        /// </summary>
        public string Name
        {
            get
            {
                return mISectionRectangularBar.Name;
            }
        }

        /// <summary>
        /// Explicitly implemented, so Shape is available only through an ISection-typed reference.
        /// </summary>
        EShape ISection.Shape
        {
            get
            {
                // Converts between the library and wrapper EShape types by numeric value. The
                // result is correct only while both enums assign the same numbers to the same
                // members.
                return (WrapperSteelSections.EShape)mISectionRectangularBar.Shape;
            }
        }

        /// <summary>
        /// Area and the other settable members below forward writes to the library at once. Nothing
        /// here validates the value, so a negative or NaN value is passed through unchanged.
        /// </summary>
        public double Area
        {
            get
            {
                return mISectionRectangularBar.Area;
            }
            set
            {
                mISectionRectangularBar.Area = value;
            }
        }

        public double Rgc
        {
            get
            {
                return mISectionRectangularBar.Rgc;
            }
            set
            {
                mISectionRectangularBar.Rgc = value;
            }
        }

        public double Tgc
        {
            get
            {
                return mISectionRectangularBar.Tgc;
            }
            set
            {
                mISectionRectangularBar.Tgc = value;
            }
        }

        public double Irr
        {
            get
            {
                return mISectionRectangularBar.Irr;
            }
            set
            {
                mISectionRectangularBar.Irr = value;
            }
        }

        public double Itt
        {
            get
            {
                return mISectionRectangularBar.Itt;
            }
            set
            {
                mISectionRectangularBar.Itt = value;
            }
        }

        public double Irt
        {
            get
            {
                return mISectionRectangularBar.Irt;
            }
            set
            {
                mISectionRectangularBar.Irt = value;
            }
        }

        public double AngleP
        {
            get
            {
                return mISectionRectangularBar.AngleP;
            }
            set
            {
                mISectionRectangularBar.AngleP = value;
            }
        }

        public double IrrP
        {
            get
            {
                return mISectionRectangularBar.IrrP;
            }
            set
            {
                mISectionRectangularBar.IrrP = value;
            }
        }

        public double IttP
        {
            get
            {
                return mISectionRectangularBar.IttP;
            }
            set
            {
                mISectionRectangularBar.IttP = value;
            }
        }

        public double Zrr
        {
            get
            {
                return mISectionRectangularBar.Zrr;
            }
            set
            {
                mISectionRectangularBar.Zrr = value;
            }
        }

        public double Ztt
        {
            get
            {
                return mISectionRectangularBar.Ztt;
            }
            set
            {
                mISectionRectangularBar.Ztt = value;
            }
        }

        public double ZrrP
        {
            get
            {
                return mISectionRectangularBar.ZrrP;
            }
            set
            {
                mISectionRectangularBar.ZrrP = value;
            }
        }

        public double ZttP
        {
            get
            {
                return mISectionRectangularBar.ZttP;
            }
            set
            {
                mISectionRectangularBar.ZttP = value;
            }
        }

        public double Awr
        {
            get
            {
                return mISectionRectangularBar.Awr;
            }
            set
            {
                mISectionRectangularBar.Awr = value;
            }
        }

        public double Awt
        {
            get
            {
                return mISectionRectangularBar.Awt;
            }
            set
            {
                mISectionRectangularBar.Awt = value;
            }
        }

        public double RscP
        {
            get
            {
                return mISectionRectangularBar.RscP;
            }
            set
            {
                mISectionRectangularBar.RscP = value;
            }
        }

        public double TscP
        {
            get
            {
                return mISectionRectangularBar.TscP;
            }
            set
            {
                mISectionRectangularBar.TscP = value;
            }
        }

        /// <summary>
        /// Rsc and Tsc have no setter, unlike RscP and TscP above, so assigning to them through
        /// this wrapper does not compile.
        /// </summary>
        public double Rsc
        {
            get
            {
                return mISectionRectangularBar.Rsc;
            }
        }

        public double Tsc
        {
            get
            {
                return mISectionRectangularBar.Tsc;
            }
        }

        public double Cw
        {
            get
            {
                return mISectionRectangularBar.Cw;
            }
            set
            {
                mISectionRectangularBar.Cw = value;
            }
        }

        public double J
        {
            get
            {
                return mISectionRectangularBar.J;
            }
            set
            {
                mISectionRectangularBar.J = value;
            }
        }

        public double Tormod
        {
            get
            {
                return mISectionRectangularBar.Tormod;
            }
            set
            {
                mISectionRectangularBar.Tormod = value;
            }
        }

        public double r0
        {
            get
            {
                return mISectionRectangularBar.r0;
            }
            set
            {
                mISectionRectangularBar.r0 = value;
            }
        }

        public double JrrP
        {
            get
            {
                return mISectionRectangularBar.JrrP;
            }
            set
            {
                mISectionRectangularBar.JrrP = value;
            }
        }

        public double JttP
        {
            get
            {
                return mISectionRectangularBar.JttP;
            }
            set
            {
                mISectionRectangularBar.JttP = value;
            }
        }

        public double SrrPos
        {
            get
            {
                return mISectionRectangularBar.SrrPos;
            }
            set
            {
                mISectionRectangularBar.SrrPos = value;
            }
        }

        public double SrrNeg
        {
            get
            {
                return mISectionRectangularBar.SrrNeg;
            }
            set
            {
                mISectionRectangularBar.SrrNeg = value;
            }
        }

        public double SttPos
        {
            get
            {
                return mISectionRectangularBar.SttPos;
            }
            set
            {
                mISectionRectangularBar.SttPos = value;
            }
        }

        public double SttNeg
        {
            get
            {
                return mISectionRectangularBar.SttNeg;
            }
            set
            {
                mISectionRectangularBar.SttNeg = value;
            }
        }

        public double SrrPPos
        {
            get
            {
                return mISectionRectangularBar.SrrPPos;
            }
            set
            {
                mISectionRectangularBar.SrrPPos = value;
            }
        }

        public double SrrPNeg
        {
            get
            {
                return mISectionRectangularBar.SrrPNeg;
            }
            set
            {
                mISectionRectangularBar.SrrPNeg = value;
            }
        }

        public double SttPPos
        {
            get
            {
                return mISectionRectangularBar.SttPPos;
            }
            set
            {
                mISectionRectangularBar.SttPPos = value;
            }
        }

        public double SttPNeg
        {
            get
            {
                return mISectionRectangularBar.SttPNeg;
            }
            set
            {
                mISectionRectangularBar.SttPNeg = value;
            }
        }

        /// <summary>
        /// RrrP, RttP, Rrr and Rtt are likewise getters only and simply return the library values.
        /// </summary>
        public double RrrP
        {
            get
            {
                return mISectionRectangularBar.RrrP;
            }
        }

        public double RttP
        {
            get
            {
                return mISectionRectangularBar.RttP;
            }
        }

        public double Rrr
        {
            get
            {
                return mISectionRectangularBar.Rrr;
            }
        }

        public double Rtt
        {
            get
            {
                return mISectionRectangularBar.Rtt;
            }
        }

        #endregion

        /// <summary>
        /// Public accessor for the wrapped reference, typed as the library's
        /// ISectionRectangularBar.
        /// </summary>
        [ComVisible(false)]

        public SteelSectionsLibrary.ISectionRectangularBar GetInterface() { return mISectionRectangularBar; }

        /// <summary>
        /// The explicit ISection version, returning the same reference as the library's ISection
        /// type. It is reached only through an ISection reference.
        /// </summary>
        [ComVisible(false)]

        SteelSectionsLibrary.ISection ISection.GetInterface() { return mISectionRectangularBar; }

        /// <summary>
        /// Returns the same reference as object. No new object is created, so identity comparisons
        /// against the library object hold.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject() { return mISectionRectangularBar; }
    }

}
