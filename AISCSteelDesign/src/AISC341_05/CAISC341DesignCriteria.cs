using System.Linq;

namespace AISCSteelDesign.AISC341_05
{
    /// <summary>
    /// Adds seismic data to the AISC 360 criteria: frame type, reduced beam section cut geometry
    /// and gravity forces at the hinge and support.
    /// </summary>
    internal class CAISC341DesignCriteria : AISCSteelDesign.AISC360_05.CAISC360DesignCriteria
    {
        protected EFrameType mFrameType;		// seismic force resisting system context
        protected double mRBSa;					// distance from beam end to the nearest edge of the RBS cut 
        protected double mRBSb;					// length of reduced beam section cut
        protected double mRBSc;					// width of the reduced beam section cut
        protected double mDistanceToPlasticHinge;	// distance to the plastic hinge (a + b /2 + column face distance to column axis)
        protected double mDistanceFromSupportFaceToSupportAxis; // distance from support face of member to the support centerline
        protected IAISCDesignForce mGravityForceAtHinge;
        protected IAISCDesignForce mGravityForceAtSupport;

        public EFrameType FrameType
        {
            get { return mFrameType; }
            set { mFrameType = value; }
        }
        public double RBSa
        {
            get { return mRBSa; }
            set { mRBSa = value; }
        }
        public double RBSb
        {
            get { return mRBSb; }
            set { mRBSb = value; }
        }
        public double RBSc
        {
            get { return mRBSc; }
            set { mRBSc = value; }
        }
        public IAISCDesignForce GravityForceAtHinge
        {
            set { mGravityForceAtHinge = value; }
        }
        public IAISCDesignForce GravityForceAtSupport
        {
            set { mGravityForceAtSupport = value; }
        }
        public double GravityShearForceAtSupport
        {
            // With no gravity force assigned the shear is 0.0, so the seismic shear checks then
            // run on zero gravity shear.
            get { return mGravityForceAtSupport == null ? 0.0 : mGravityForceAtSupport.Vt; }
        }
        public double GravityShearForceAtHinge
        {
            get { return mGravityForceAtHinge == null ? 0.0 : mGravityForceAtHinge.Vt; }
        }
        public double DistanceToPlasticHinge
        {
            get
            {
                // An explicitly set hinge distance wins; only when it is zero and both a and b are
                // nonzero is it derived, e.g. a = 5, b = 20, support offset 7 gives 5 + 10 + 7 =
                // 22.
                if (!MathExtensions.MathEx.IsZero(RBSa) && !MathExtensions.MathEx.IsZero(RBSb) && MathExtensions.MathEx.IsZero(mDistanceToPlasticHinge))
                    return RBSa + RBSb / 2.0 + DistanceFromSupportFaceToSupportAxis;
                return mDistanceToPlasticHinge;
            }
            set { mDistanceToPlasticHinge = value; }
        }

        /// <summary>
        /// Added to the RBS-derived hinge distance, so it must be in the same length units as RBSa
        /// and RBSb.
        /// </summary>
        public double DistanceFromSupportFaceToSupportAxis
        {
            get { return mDistanceFromSupportFaceToSupportAxis; }
            set { mDistanceFromSupportFaceToSupportAxis = value; }
        }
    }
}
