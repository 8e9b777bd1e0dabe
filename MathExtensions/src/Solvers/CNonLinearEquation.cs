/*
 * Base for one-variable root finders. The function comes from the onGetFunctionY delegate and is
 * read through GetFunctionY, and MaxX and MinX are optional bounds that CNewton applies.
 */
namespace MathExtensions.Solvers {
    public abstract class CNonLinearEquation {

        private double? mMaxX = null;
        private double? mMinX = null;

        protected DonGetFunctionY FonGetFunctionY;        
        protected double GetFunctionY(double X) {
            // With no delegate set every evaluation gives 0.0, so the solvers see |f| below any
            // positive tolerance at once.
            double returnValue = 0.0;
            if (FonGetFunctionY != null) {
                returnValue = FonGetFunctionY(X);
            }
            return returnValue;
        }

        public double? MaxX {
            get {
                return mMaxX;
            }
            set {
                mMaxX = value;
            }
        }

        public double? MinX {
            get {
                return mMinX;
            }
            set {
                mMinX = value;
            }
        }

        public DonGetFunctionY onGetFunctionY {
            get {
                return FonGetFunctionY;
            }
            set {
                FonGetFunctionY = value;
            }
        }
    }
}
