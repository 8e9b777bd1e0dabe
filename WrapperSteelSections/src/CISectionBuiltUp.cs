/*
 * Wraps a library built-up section. A flag and a value A are read and written straight through.
 * Each of the two property-set getters wraps the library result in a new
 * CISectionBuiltUpProperties and passes null through as null.
 */
namespace WrapperSteelSections
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class CISectionBuiltUp : ITypeCast, ISectionBuiltUp
    {
        /// <summary>
        /// The wrapped library object, which is not copied, so writes through this wrapper change
        /// it for every holder.
        /// </summary>
        private SteelSectionsLibrary.ISectionBuiltUp mISectionBuiltUp;

        public CISectionBuiltUp(SteelSectionsLibrary.ISectionBuiltUp ISectionBuiltUp) {
                mISectionBuiltUp = ISectionBuiltUp;
        }

        public bool SnugTightBoltedConnectors {
            get {
                   return mISectionBuiltUp.SnugTightBoltedConnectors;
            }
            set {
                   mISectionBuiltUp.SnugTightBoltedConnectors = value;
            }
        }

        public double A {
            get {
                   return mISectionBuiltUp.A;
            }
            set {
                   mISectionBuiltUp.A = value;
            }
        }

        /// <summary>
        /// Explicit implementation, reachable only through ISectionBuiltUp. A new wrapper is made
        /// on every read, so two reads give distinct wrappers even over one library object.
        /// </summary>
        ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiesr {
            get {
                SteelSectionsLibrary.ISectionBuiltUpProperties AnyReturn = mISectionBuiltUp.BuiltUpPropertiesr;

                if (AnyReturn ==  null) {
                   return null;
                }
                return new CISectionBuiltUpProperties(AnyReturn);
            }
        }

        /// <summary>
        /// Same pattern as BuiltUpPropertiesr, but reads the library's BuiltUpPropertiest; the two
        /// are independent library reads.
        /// </summary>
        ISectionBuiltUpProperties ISectionBuiltUp.BuiltUpPropertiest {
            get {
                SteelSectionsLibrary.ISectionBuiltUpProperties AnyReturn = mISectionBuiltUp.BuiltUpPropertiest;

                if (AnyReturn ==  null) {
                   return null;
                }
                return new CISectionBuiltUpProperties(AnyReturn);
            }
        }

        [ComVisible(false)]
        public new SteelSectionsLibrary.ISectionBuiltUp GetInterface() {
            return mISectionBuiltUp;
        }

        [ComVisible(false)]
        public new  object GetOriginalObject() {
            return mISectionBuiltUp;
        }
    }
}
