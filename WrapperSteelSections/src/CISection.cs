/*
 * Wraps a library section and exposes its values through the wrapper section interface, one
 * property per library property. Each getter reads the held library object at call time and each
 * setter writes to it, so no value is cached here. Changes made through another reference to that
 * object show up at once. Properties without a setter here can only be read through this wrapper.
 * GetInterface and GetOriginalObject return the wrapped object for code that must hand it back to
 * the library.
 */
namespace WrapperSteelSections
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Marked so that the class type itself is left out of COM type export.
    /// </summary>
    [ComVisible(false)]
    public class CISection : ITypeCast, ISection
    {
        /// <summary>
        /// The single wrapped object, which every member below reads or writes. A null passed to
        /// the constructor makes each of those members throw a NullReferenceException when used.
        /// </summary>
        private SteelSectionsLibrary.ISection mISection;

        /// <summary>
        /// Stores the reference without copying, so the wrapper and its creator share one library
        /// section.
        /// </summary>
        public CISection(SteelSectionsLibrary.ISection ISection) {
                mISection = ISection;
        }

        /// <summary>
        /// Name has no setter, so a section cannot be renamed through the wrapper.
        /// </summary>
        public string Name {
            get {
                   return mISection.Name;
            }
        }

        /// <summary>
        /// Explicit implementation, so Shape is reachable only through an ISection reference. The
        /// cast converts by underlying numeric value: a library shape with value 2 becomes the
        /// wrapper EShape with value 2, whatever its name.
        /// </summary>
        EShape ISection.Shape {
            get {
                   return (EShape)mISection.Shape;
            }
        }

        /// <summary>
        /// From here to TscP, each property reads and writes the same-named library property with
        /// no conversion or checks.
        /// </summary>
        public double Area {
            get {
                   return mISection.Area;
            }
            // Assigning stores the value in the library object and triggers nothing else in this
            // wrapper. Whether related values change is up to the library's own setter.
            set {
                   mISection.Area = value;
            }
        }

        public double Rgc {
            get {
                   return mISection.Rgc;
            }
            set {
                   mISection.Rgc = value;
            }
        }

        public double Tgc {
            get {
                   return mISection.Tgc;
            }
            set {
                   mISection.Tgc = value;
            }
        }

        public double Irr {
            get {
                   return mISection.Irr;
            }
            set {
                   mISection.Irr = value;
            }
        }

        public double Itt {
            get {
                   return mISection.Itt;
            }
            set {
                   mISection.Itt = value;
            }
        }

        public double Irt {
            get {
                   return mISection.Irt;
            }
            set {
                   mISection.Irt = value;
            }
        }

        public double AngleP {
            get {
                   return mISection.AngleP;
            }
            set {
                   mISection.AngleP = value;
            }
        }

        public double IrrP {
            get {
                   return mISection.IrrP;
            }
            set {
                   mISection.IrrP = value;
            }
        }

        public double IttP {
            get {
                   return mISection.IttP;
            }
            set {
                   mISection.IttP = value;
            }
        }

        public double Zrr {
            get {
                   return mISection.Zrr;
            }
            set {
                   mISection.Zrr = value;
            }
        }

        public double Ztt {
            get {
                   return mISection.Ztt;
            }
            set {
                   mISection.Ztt = value;
            }
        }

        public double ZrrP {
            get {
                   return mISection.ZrrP;
            }
            set {
                   mISection.ZrrP = value;
            }
        }

        public double ZttP {
            get {
                   return mISection.ZttP;
            }
            set {
                   mISection.ZttP = value;
            }
        }

        public double Awr {
            get {
                   return mISection.Awr;
            }
            set {
                   mISection.Awr = value;
            }
        }

        public double Awt {
            get {
                   return mISection.Awt;
            }
            set {
                   mISection.Awt = value;
            }
        }

        public double RscP {
            get {
                   return mISection.RscP;
            }
            set {
                   mISection.RscP = value;
            }
        }

        public double TscP {
            get {
                   return mISection.TscP;
            }
            set {
                   mISection.TscP = value;
            }
        }

        /// <summary>
        /// Rsc and Tsc have only getters, while RscP and TscP above can also be set.
        /// </summary>
        public double Rsc {
            get {
                   return mISection.Rsc;
            }
        }

        public double Tsc {
            get {
                   return mISection.Tsc;
            }
        }

        /// <summary>
        /// Cw through SttPNeg are again read-write pass-throughs.
        /// </summary>
        public double Cw {
            get {
                   return mISection.Cw;
            }
            set {
                   mISection.Cw = value;
            }
        }

        public double J {
            get {
                   return mISection.J;
            }
            set {
                   mISection.J = value;
            }
        }

        public double Tormod {
            get {
                   return mISection.Tormod;
            }
            set {
                   mISection.Tormod = value;
            }
        }

        public double r0 {
            get {
                   return mISection.r0;
            }
            set {
                   mISection.r0 = value;
            }
        }

        public double JrrP {
            get {
                   return mISection.JrrP;
            }
            set {
                   mISection.JrrP = value;
            }
        }

        public double JttP {
            get {
                   return mISection.JttP;
            }
            set {
                   mISection.JttP = value;
            }
        }

        /// <summary>
        /// Each Pos and Neg pair maps one to one onto separate library properties; neither value is
        /// derived from its partner here.
        /// </summary>
        public double SrrPos {
            get {
                   return mISection.SrrPos;
            }
            set {
                   mISection.SrrPos = value;
            }
        }

        public double SrrNeg {
            get {
                   return mISection.SrrNeg;
            }
            set {
                   mISection.SrrNeg = value;
            }
        }

        public double SttPos {
            get {
                   return mISection.SttPos;
            }
            set {
                   mISection.SttPos = value;
            }
        }

        public double SttNeg {
            get {
                   return mISection.SttNeg;
            }
            set {
                   mISection.SttNeg = value;
            }
        }

        public double SrrPPos {
            get {
                   return mISection.SrrPPos;
            }
            set {
                   mISection.SrrPPos = value;
            }
        }

        public double SrrPNeg {
            get {
                   return mISection.SrrPNeg;
            }
            set {
                   mISection.SrrPNeg = value;
            }
        }

        public double SttPPos {
            get {
                   return mISection.SttPPos;
            }
            set {
                   mISection.SttPPos = value;
            }
        }

        public double SttPNeg {
            get {
                   return mISection.SttPNeg;
            }
            set {
                   mISection.SttPNeg = value;
            }
        }

        /// <summary>
        /// The last four values are read-only here and come from the library object alone.
        /// </summary>
        public double RrrP {
            get {
                   return mISection.RrrP;
            }
        }

        public double RttP {
            get {
                   return mISection.RttP;
            }
        }

        public double Rrr {
            get {
                   return mISection.Rrr;
            }
        }

        public double Rtt {
            get {
                   return mISection.Rtt;
            }
        }

        /// <summary>
        /// Returns the held library section itself, not a copy, for calls that need the library
        /// type.
        /// </summary>
        [ComVisible(false)]
        public new SteelSectionsLibrary.ISection GetInterface() {
            return mISection;
        }

        /// <summary>
        /// Gives the same object as GetInterface, typed as object for callers that do not know the
        /// library type.
        /// </summary>
        [ComVisible(false)]
        public new  object GetOriginalObject() {
            return mISection;
        }
    }
}
