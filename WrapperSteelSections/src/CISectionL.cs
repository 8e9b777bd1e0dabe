/*
 * Presents a SteelSectionsLibrary ISectionL object through the WrapperSteelSections ISectionL
 * interface by keeping one reference and forwarding each property to it. Getters read from the
 * library object and setters write to it immediately, so nothing is cached here and writes are
 * visible to anyone else holding the same library object. Unlike the cover-plate wrapper, it has
 * no built-up members: its own region adds only the four read-only values d, b, t and k, and the
 * rest is the shared ISection set. Shape is the one converted value, cast between the two EShape
 * enums. GetInterface and GetOriginalObject return the wrapped reference for code that needs the
 * library type.
 */
using System.Runtime.InteropServices;
using SteelSectionsLibrary;

namespace WrapperSteelSections
{
    /// <summary>
    /// Hidden from COM by the attribute. ISectionL must bring ISection with it, which is why
    /// ISection.Shape and ISection.GetInterface can be implemented explicitly without ISection
    /// being listed.
    /// </summary>
    [ComVisible(false)]
    public class CISectionL : ISectionL, ITypeCast
    {
        /// <summary>
        /// A single field holding the library object. It is assigned only in the constructor, so
        /// every member of this instance works on that same object.
        /// </summary>
        SteelSectionsLibrary.ISectionL mISectionL;
        /// <summary>
        /// Create native object
        /// </summary>
        public CISectionL(SteelSectionsLibrary.ISectionL ISectionL)
        {
            // Stored without checking. If null is passed, property reads and writes throw
            // NullReferenceException when first used, whereas GetInterface and GetOriginalObject
            // just return null.
            mISectionL = ISectionL;
        }
        #region ISectionL Members

        /// <summary>
        /// d, b, t and k have getters only, so the library's dimensions cannot be changed through
        /// this wrapper. The values are returned without conversion.
        /// </summary>
        public double d
        {
            get
            {
                return mISectionL.d;
            }
        }

        public double b
        {
            get
            {
                return mISectionL.b;
            }
        }

        public double t
        {
            get
            {
                return mISectionL.t;
            }
        }

        public double k
        {
            get
            {
                return mISectionL.k;
            }
        }

        #endregion

        #region ISection Members

        /// <summary>
        /// Read-only pass-through. A null or empty name from the library reaches the caller
        /// unchanged.
        /// </summary>
        public string Name
        {
            get
            {
                return mISectionL.Name;
            }
        }

        /// <summary>
        /// Explicit interface member: on a CISectionL variable it stays hidden until the reference
        /// is cast to ISection.
        /// </summary>
        EShape ISection.Shape
        {
            get
            {
                // An enum-to-enum cast maps by the underlying integer. If the library enum gains a
                // value the wrapper enum lacks, the result is still that integer, which matches no
                // named EShape member.
                return (WrapperSteelSections.EShape)mISectionL.Shape;
            }
        }

        /// <summary>
        /// Settable ISection members write through at once. This wrapper does no validation and
        /// recomputes no dependent values, so whether changing Area, say, affects any other value
        /// depends entirely on the library object.
        /// </summary>
        public double Area
        {
            get
            {
                return mISectionL.Area;
            }
            set
            {
                mISectionL.Area = value;
            }
        }

        public double Rgc
        {
            get
            {
                return mISectionL.Rgc;
            }
            set
            {
                mISectionL.Rgc = value;
            }
        }

        public double Tgc
        {
            get
            {
                return mISectionL.Tgc;
            }
            set
            {
                mISectionL.Tgc = value;
            }
        }

        public double Irr
        {
            get
            {
                return mISectionL.Irr;
            }
            set
            {
                mISectionL.Irr = value;
            }
        }

        public double Itt
        {
            get
            {
                return mISectionL.Itt;
            }
            set
            {
                mISectionL.Itt = value;
            }
        }

        public double Irt
        {
            get
            {
                return mISectionL.Irt;
            }
            set
            {
                mISectionL.Irt = value;
            }
        }

        public double AngleP
        {
            get
            {
                return mISectionL.AngleP;
            }
            set
            {
                mISectionL.AngleP = value;
            }
        }

        public double IrrP
        {
            get
            {
                return mISectionL.IrrP;
            }
            set
            {
                mISectionL.IrrP = value;
            }
        }

        public double IttP
        {
            get
            {
                return mISectionL.IttP;
            }
            set
            {
                mISectionL.IttP = value;
            }
        }

        public double Zrr
        {
            get
            {
                return mISectionL.Zrr;
            }
            set
            {
                mISectionL.Zrr = value;
            }
        }

        public double Ztt
        {
            get
            {
                return mISectionL.Ztt;
            }
            set
            {
                mISectionL.Ztt = value;
            }
        }

        public double ZrrP
        {
            get
            {
                return mISectionL.ZrrP;
            }
            set
            {
                mISectionL.ZrrP = value;
            }
        }

        public double ZttP
        {
            get
            {
                return mISectionL.ZttP;
            }
            set
            {
                mISectionL.ZttP = value;
            }
        }

        public double Awr
        {
            get
            {
                return mISectionL.Awr;
            }
            set
            {
                mISectionL.Awr = value;
            }
        }

        public double Awt
        {
            get
            {
                return mISectionL.Awt;
            }
            set
            {
                mISectionL.Awt = value;
            }
        }

        public double RscP
        {
            get
            {
                return mISectionL.RscP;
            }
            set
            {
                mISectionL.RscP = value;
            }
        }

        public double TscP
        {
            get
            {
                return mISectionL.TscP;
            }
            set
            {
                mISectionL.TscP = value;
            }
        }

        /// <summary>
        /// Read-only here, like RrrP, RttP, Rrr and Rtt below, while the similarly named RscP and
        /// TscP accept writes.
        /// </summary>
        public double Rsc
        {
            get
            {
                return mISectionL.Rsc;
            }
        }

        public double Tsc
        {
            get
            {
                return mISectionL.Tsc;
            }
        }

        public double Cw
        {
            get
            {
                return mISectionL.Cw;
            }
            set
            {
                mISectionL.Cw = value;
            }
        }

        public double J
        {
            get
            {
                return mISectionL.J;
            }
            set
            {
                mISectionL.J = value;
            }
        }

        public double Tormod
        {
            get
            {
                return mISectionL.Tormod;
            }
            set
            {
                mISectionL.Tormod = value;
            }
        }

        public double r0
        {
            get
            {
                return mISectionL.r0;
            }
            set
            {
                mISectionL.r0 = value;
            }
        }

        public double JrrP
        {
            get
            {
                return mISectionL.JrrP;
            }
            set
            {
                mISectionL.JrrP = value;
            }
        }

        public double JttP
        {
            get
            {
                return mISectionL.JttP;
            }
            set
            {
                mISectionL.JttP = value;
            }
        }

        public double SrrPos
        {
            get
            {
                return mISectionL.SrrPos;
            }
            set
            {
                mISectionL.SrrPos = value;
            }
        }

        public double SrrNeg
        {
            get
            {
                return mISectionL.SrrNeg;
            }
            set
            {
                mISectionL.SrrNeg = value;
            }
        }

        public double SttPos
        {
            get
            {
                return mISectionL.SttPos;
            }
            set
            {
                mISectionL.SttPos = value;
            }
        }

        public double SttNeg
        {
            get
            {
                return mISectionL.SttNeg;
            }
            set
            {
                mISectionL.SttNeg = value;
            }
        }

        public double SrrPPos
        {
            get
            {
                return mISectionL.SrrPPos;
            }
            set
            {
                mISectionL.SrrPPos = value;
            }
        }

        public double SrrPNeg
        {
            get
            {
                return mISectionL.SrrPNeg;
            }
            set
            {
                mISectionL.SrrPNeg = value;
            }
        }

        public double SttPPos
        {
            get
            {
                return mISectionL.SttPPos;
            }
            set
            {
                mISectionL.SttPPos = value;
            }
        }

        public double SttPNeg
        {
            get
            {
                return mISectionL.SttPNeg;
            }
            set
            {
                mISectionL.SttPNeg = value;
            }
        }

        public double RrrP
        {
            get
            {
                return mISectionL.RrrP;
            }
        }

        public double RttP
        {
            get
            {
                return mISectionL.RttP;
            }
        }

        public double Rrr
        {
            get
            {
                return mISectionL.Rrr;
            }
        }

        public double Rtt
        {
            get
            {
                return mISectionL.Rtt;
            }
        }

        #endregion
        /// <summary>
        /// Returns the wrapped reference typed as the library's ISectionL, for callers that need
        /// the library type rather than the wrapper.
        /// </summary>
        [ComVisible(false)]

        public SteelSectionsLibrary.ISectionL GetInterface() { return mISectionL; }

        /// <summary>
        /// The explicit ISection version: the same reference, typed as the library's ISection, and
        /// callable only through an ISection reference.
        /// </summary>
        [ComVisible(false)]

        SteelSectionsLibrary.ISection ISection.GetInterface() { return mISectionL; }

        /// <summary>
        /// Hands the wrapped object back as object, so code working through ITypeCast can reach it
        /// without knowing the concrete section type.
        /// </summary>
        [ComVisible(false)]
        public object GetOriginalObject() { return mISectionL; }
    }
}
