/*
 * Wraps a library box section so it can be used both as a wrapper box and as a plain wrapper
 * section. The four dimension getters come from the box interface. Every remaining property
 * forwards to the same library object under its section members, reading and writing it at call
 * time with nothing cached. Two GetInterface methods let a caller unwrap the object as either
 * library type, and GetOriginalObject returns it untyped.
 */
namespace WrapperSteelSections
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Listing ISection beside ISectionBox lets one instance answer to either wrapper interface
    /// without a second wrapper object. The class type itself is kept out of COM type export.
    /// </summary>
    [ComVisible(false)]
    public class  CISectionBox : ITypeCast, ISectionBox, ISection
    {
        /// <summary>
        /// Held for the wrapper's lifetime. If it is null, every member throws a
        /// NullReferenceException when used.
        /// </summary>
        private SteelSectionsLibrary.ISectionBox mISectionBox;

        /// <summary>
        /// The reference is shared with the caller, not copied.
        /// </summary>
        public CISectionBox(SteelSectionsLibrary.ISectionBox ISectionBox) {
                mISectionBox = ISectionBox;
        }

        /// <summary>
        /// H, B, tf and tw are read-only here and come straight from the library box.
        /// </summary>
        public double H {
            get {
                   return mISectionBox.H;
            }
        }

        public double B {
            get {
                   return mISectionBox.B;
            }
        }

        public double tf {
            get {
                   return mISectionBox.tf;
            }
        }

        public double tw {
            get {
                   return mISectionBox.tw;
            }
        }

        /// <summary>
        /// The section members below reach the library section members through the box reference.
        /// They therefore see the same state that a CISection built over this object would see.
        /// </summary>
        public string Name {
            get {
                   return (mISectionBox).Name;
            }
        }

        /// <summary>
        /// Explicit, so Shape is available only through an ISection reference. The enum cast keeps
        /// the numeric value unchanged, mapping library value 3 to wrapper value 3.
        /// </summary>
        EShape ISection.Shape {
            get {
                   return (EShape)(mISectionBox).Shape;
            }
        }

        /// <summary>
        /// Area to TscP pass values both ways without conversion, and a set here changes the
        /// library box directly.
        /// </summary>
        public double Area {
            get {
                   return (mISectionBox).Area;
            }
            // The value reaches the library box unchanged; the wrapper neither checks nor rounds
            // it.
            set {
                   (mISectionBox).Area = value;
            }
        }

        public double Rgc {
            get {
                   return (mISectionBox).Rgc;
            }
            set {
                   (mISectionBox).Rgc = value;
            }
        }

        public double Tgc {
            get {
                   return (mISectionBox).Tgc;
            }
            set {
                   (mISectionBox).Tgc = value;
            }
        }

        public double Irr {
            get {
                   return (mISectionBox).Irr;
            }
            set {
                   (mISectionBox).Irr = value;
            }
        }

        public double Itt {
            get {
                   return (mISectionBox).Itt;
            }
            set {
                   (mISectionBox).Itt = value;
            }
        }

        public double Irt {
            get {
                   return (mISectionBox).Irt;
            }
            set {
                   (mISectionBox).Irt = value;
            }
        }

        public double AngleP {
            get {
                   return (mISectionBox).AngleP;
            }
            set {
                   (mISectionBox).AngleP = value;
            }
        }

        public double IrrP {
            get {
                   return (mISectionBox).IrrP;
            }
            set {
                   (mISectionBox).IrrP = value;
            }
        }

        public double IttP {
            get {
                   return (mISectionBox).IttP;
            }
            set {
                   (mISectionBox).IttP = value;
            }
        }

        public double Zrr {
            get {
                   return (mISectionBox).Zrr;
            }
            set {
                   (mISectionBox).Zrr = value;
            }
        }

        public double Ztt {
            get {
                   return (mISectionBox).Ztt;
            }
            set {
                   (mISectionBox).Ztt = value;
            }
        }

        public double ZrrP {
            get {
                   return (mISectionBox).ZrrP;
            }
            set {
                   (mISectionBox).ZrrP = value;
            }
        }

        public double ZttP {
            get {
                   return (mISectionBox).ZttP;
            }
            set {
                   (mISectionBox).ZttP = value;
            }
        }

        public double Awr {
            get {
                   return (mISectionBox).Awr;
            }
            set {
                   (mISectionBox).Awr = value;
            }
        }

        public double Awt {
            get {
                   return (mISectionBox).Awt;
            }
            set {
                   (mISectionBox).Awt = value;
            }
        }

        public double RscP {
            get {
                   return (mISectionBox).RscP;
            }
            set {
                   (mISectionBox).RscP = value;
            }
        }

        public double TscP {
            get {
                   return (mISectionBox).TscP;
            }
            set {
                   (mISectionBox).TscP = value;
            }
        }

        /// <summary>
        /// Rsc and Tsc can only be read through the wrapper.
        /// </summary>
        public double Rsc {
            get {
                   return (mISectionBox).Rsc;
            }
        }

        public double Tsc {
            get {
                   return (mISectionBox).Tsc;
            }
        }

        /// <summary>
        /// Cw through SttPNeg are read-write pass-throughs like the group above.
        /// </summary>
        public double Cw {
            get {
                   return (mISectionBox).Cw;
            }
            set {
                   (mISectionBox).Cw = value;
            }
        }

        public double J {
            get {
                   return (mISectionBox).J;
            }
            set {
                   (mISectionBox).J = value;
            }
        }

        public double Tormod {
            get {
                   return (mISectionBox).Tormod;
            }
            set {
                   (mISectionBox).Tormod = value;
            }
        }

        public double r0 {
            get {
                   return (mISectionBox).r0;
            }
            set {
                   (mISectionBox).r0 = value;
            }
        }

        public double JrrP {
            get {
                   return (mISectionBox).JrrP;
            }
            set {
                   (mISectionBox).JrrP = value;
            }
        }

        public double JttP {
            get {
                   return (mISectionBox).JttP;
            }
            set {
                   (mISectionBox).JttP = value;
            }
        }

        /// <summary>
        /// Each Pos and Neg value is a separate library property. Setting one through the wrapper
        /// does nothing to its partner.
        /// </summary>
        public double SrrPos {
            get {
                   return (mISectionBox).SrrPos;
            }
            set {
                   (mISectionBox).SrrPos = value;
            }
        }

        public double SrrNeg {
            get {
                   return (mISectionBox).SrrNeg;
            }
            set {
                   (mISectionBox).SrrNeg = value;
            }
        }

        public double SttPos {
            get {
                   return (mISectionBox).SttPos;
            }
            set {
                   (mISectionBox).SttPos = value;
            }
        }

        public double SttNeg {
            get {
                   return (mISectionBox).SttNeg;
            }
            set {
                   (mISectionBox).SttNeg = value;
            }
        }

        public double SrrPPos {
            get {
                   return (mISectionBox).SrrPPos;
            }
            set {
                   (mISectionBox).SrrPPos = value;
            }
        }

        public double SrrPNeg {
            get {
                   return (mISectionBox).SrrPNeg;
            }
            set {
                   (mISectionBox).SrrPNeg = value;
            }
        }

        public double SttPPos {
            get {
                   return (mISectionBox).SttPPos;
            }
            set {
                   (mISectionBox).SttPPos = value;
            }
        }

        public double SttPNeg {
            get {
                   return (mISectionBox).SttPNeg;
            }
            set {
                   (mISectionBox).SttPNeg = value;
            }
        }

        /// <summary>
        /// RrrP, RttP, Rrr and Rtt expose only getters.
        /// </summary>
        public double RrrP {
            get {
                   return (mISectionBox).RrrP;
            }
        }

        public double RttP {
            get {
                   return (mISectionBox).RttP;
            }
        }

        public double Rrr {
            get {
                   return (mISectionBox).Rrr;
            }
        }

        public double Rtt {
            get {
                   return (mISectionBox).Rtt;
            }
        }

        /// <summary>
        /// Returns the held library box as its own type, for code that needs box members such as H
        /// or tw.
        /// </summary>
        [ComVisible(false)]
        public new SteelSectionsLibrary.ISectionBox GetInterface() {
            return mISectionBox;
        }

        /// <summary>
        /// Explicit ISection implementation. A caller holding this object as a wrapper ISection
        /// unwraps it to a library ISection, which is the same box object. Code written against the
        /// section interface alone can therefore hand the box back to the library.
        /// </summary>
        [ComVisible(false)]
        SteelSectionsLibrary.ISection ISection.GetInterface() {
            return mISectionBox;
        }

        /// <summary>
        /// Returns the same reference as both GetInterface methods, typed as object.
        /// </summary>
        [ComVisible(false)]
        public new object GetOriginalObject() {
            return mISectionBox;
        }
    }
}
