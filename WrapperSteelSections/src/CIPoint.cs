/*
 * Wraps one library point so it can travel behind the wrapper's point interface, forwarding each
 * property to it and handing the library object back on request.
 */
namespace WrapperSteelSections
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class CIPoint : ITypeCast, IPoint
    {
        private SteelSectionsLibrary.IPoint mIPoint;

        public CIPoint(SteelSectionsLibrary.IPoint IPoint) {
                mIPoint = IPoint;
        }

        public double R {
            get {
                   return mIPoint.R;
            }
        }

        public double T {
            get {
                   return mIPoint.T;
            }
        }

        /// <summary>
        /// Writes go straight to the library point; no value is kept here.
        /// </summary>
        public double FilletRadious {
            get {
                   return mIPoint.FilletRadious;
            }
            set {
                   mIPoint.FilletRadious = value;
            }
        }

        [ComVisible(false)]
        public new SteelSectionsLibrary.IPoint GetInterface() {
            return mIPoint;
        }

        /// <summary>
        /// Returns the same object as GetInterface, typed as object.
        /// </summary>
        [ComVisible(false)]
        public new object GetOriginalObject() {
            return mIPoint;
        }
    }
}
