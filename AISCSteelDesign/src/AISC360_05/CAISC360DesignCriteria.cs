/*
 * Holds the per-member inputs for the AISC 360 checks, namely unbraced lengths, effective length
 * factors, stiffener spacing and behaviour flags, together with the force currently being checked.
 * The setters store values as given, so the >= 0 limits noted beside them rest on the caller. Each
 * force-derived getter reads the current force and returns zero (or true, for PositiveMoment) when
 * none is set, so checks can run before a force is assigned. PushCurrentForce and PopCurrentForce
 * save and restore one force around a temporary substitution.
 */
using SteelCollection;

namespace AISCSteelDesign.AISC360_05
{
    /// <summary>
    /// In CAISC341DesignMember one instance is shared by reference with that member's
    /// classification, intermediate results and capacities, so a value changed here is seen by all
    /// of them.
    /// </summary>
    internal class CAISC360DesignCriteria
    {
        protected double mLbTop;        // top flange laterally unbraced length
        protected double mLbBot;        // bottom flange laterally unbraced length
        protected double mLr;
        protected double mLt;
        protected double mKr;
        protected double mKt;
        protected double mKTorsion;     // effective length factor per Table C-4.1 in AISC 2010 Spec
        protected double mTorsionLength;// unbraced length in the member axis (for tortional buckling calculations)
        protected double mLength;       // laterally unsupported member length
        protected double mClearDistanceBetweenTransverseStiffeners;
        protected bool mTensionFieldAction;
        protected bool mConnectedThroughWidth;
        protected bool mPlanarElement;
        protected bool mContinuousLateralTorsionalRestraint;
        /// <summary>
        /// This is the only flag that starts true; every other bool field starts false.
        /// </summary>
        protected bool mConsiderTorsionalBucklingInSymmetricShapes = true;  // when false (assume transverse loading) the flexural torsional buckling calculation (AISC360 E4) is not added
        protected bool mNodalBracing;
        protected bool mDoubleCurvature;
        protected EMemberType mMemberType;
        /// <summary>
        /// This is write-only from outside; it is read back only through Cbr, Cbt, PositiveMoment
        /// and the CurrentForce* getters.
        /// </summary>
        protected IAISCDesignForce mCurrentForce;
        protected bool mPreviousForceAssigned;
        /// <summary>
        /// A single saved slot, not a stack.
        /// </summary>
        protected IAISCDesignForce mPreviousForce;

        public double LbTop      // top flange laterally unbraced length must be >= 0
        {
            get { return mLbTop; }
            set { mLbTop = value; }
        }
        public double LbBot      // bottom flange laterally unbraced length must be >= 0
        {
            get { return mLbBot; }
            set { mLbBot = value; }
        }
        /// <summary>
        /// The moment-gradient factors come from the current force rather than being stored here;
        /// they are zero when no force is set.
        /// </summary>
        public double Cbr
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.Cbr; }
        }
        public double Cbt
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.Cbt; }
        }
        public double Lr
        {
            get { return mLr; }
            set { mLr = value; }
        }
        public double Lt
        {
            get { return mLt; }
            set { mLt = value; }
        }
        public double Kr    // effective length factor must be >= 0
        {
            get { return mKr; }
            set { mKr = value; }
        }
        public double Kt    // effective length factor must be >= 0
        {
            get { return mKt; }
            set { mKt = value; }
        }
        public double KTorsion  // effective length factor (C-4.1 AISC 2010 - torsional buckling) must be >= 0
        {
            get { return mKTorsion; }
            set { mKTorsion = value; }
        }
        public double TorsionLength  // unbraced length (torsional buckling) must be >= 0
        {
            get { return mTorsionLength; }
            set { mTorsionLength = value; }
        }
        public double Length       // laterally unsupported member length must be >= 0
        {
            get { return mLength; }
            set { mLength = value; }
        }
        public double ClearDistanceBetweenTransverseStiffeners       // clear distance between transverse stiffeners must be >= 0
        {
            get { return mClearDistanceBetweenTransverseStiffeners; }
            set { mClearDistanceBetweenTransverseStiffeners = value; }
        }
        public bool TensionFieldAction
        {
            get { return mTensionFieldAction; }
            set { mTensionFieldAction = value; }
        }
        public bool ConnectedThroughWidth
        {
            get { return mConnectedThroughWidth; }
            set { mConnectedThroughWidth = value; }
        }
        public bool PlanarElement
        {
            get { return mPlanarElement; }
            set { mPlanarElement = value; }
        }
        public bool PositiveMoment
        {
            // A missing force, or a moment down to −MathEx.ZERO, counts as positive, so a zero
            // moment takes the positive branch.
            get { return mCurrentForce == null || mCurrentForce.Mr > -MathExtensions.MathEx.ZERO; }
        }
        public bool ContinuousLateralTorsionalRestraint
        {
            get { return mContinuousLateralTorsionalRestraint; }
            set { mContinuousLateralTorsionalRestraint = value; }
        }
        public bool ConsiderTorsionalBucklingInSymmetricShapes
        {
            get { return mConsiderTorsionalBucklingInSymmetricShapes; }
            set { mConsiderTorsionalBucklingInSymmetricShapes = value; }
        }
        public EMemberType MemberType
        {
            get { return mMemberType; }
            set { mMemberType = value; }
        }
        public bool NodalBracing
        {
            get { return mNodalBracing; }
            set { mNodalBracing = value; }
        }
        public bool DoubleCurvature
        {
            get { return mDoubleCurvature; }
            set { mDoubleCurvature = value; }
        }
        public IAISCDesignForce CurrentForce
        {
            set { mCurrentForce = value; }
        }
        #region Temporary Variables
        /// <summary>
        /// Each pass-through below yields zero when no force is set, so callers need no null check
        /// of their own.
        /// </summary>
        public double CurrentForcePs
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.Ps; }
        }
        public double CurrentForcePsCompression
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.PsCompression; }
        }
        public double CurrentForceMr
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.Mr; }
        }
        public double CurrentForceMt
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.Mt; }
        }
        /// <summary>
        /// Only one force is saved, so a second push overwrites the first; pushes and pops must
        /// pair one to one.
        /// </summary>
        public void PushCurrentForce()
        {
            mPreviousForceAssigned = true;
            mPreviousForce = mCurrentForce; 
        }
        public void PopCurrentForce()
        {
            // Pop does not clear the saved slot, so a repeated pop restores the same force again;
            // a pop before any push sets the current force to null.
            mCurrentForce = mPreviousForce;
            mPreviousForceAssigned = false;
        }
        public double CurrentForcePer
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.Per; }
        }
        public double CurrentForceMaximimumCompressiveStress
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.MaximimumCompressiveStress; }
        }
        public double CurrentForceSectionAreaAtMaximumCompressiveStress
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.SectionAreaAtMaximumCompressiveStress; }
        }
        public double CurrentForceTopFlangeMomentAtMaxSection
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.TopFlangeMomentAtMaxSection; }
        }
        public double CurrentForceTopFlangeMomentAtMidSection
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.TopFlangeMomentAtMidSection; }
        }
        public double CurrentForceTopFlangeMomentAtMinSection
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.TopFlangeMomentAtMinSection; }
        }
        public double CurrentForceBottomFlangeMomentAtMaxSection
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.BottomFlangeMomentAtMaxSection; }
        }
        public double CurrentForceBottomFlangeMomentAtMidSection
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.BottomFlangeMomentAtMidSection; }
        }
        public double CurrentForceBottomFlangeMomentAtMinSection
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.BottomFlangeMomentAtMinSection; }
        }
        public double CurrentForceCbAASHTOr
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.CbAASHTOr; }
        }
        public double CurrentForceTopFlangeMaximumFlexuralStress
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.TopFlangeMaximumFlexuralStress; }
        }
        public double CurrentForceBottomFlangeMaximumFlexuralStress
        {
            get { return mCurrentForce == null ? 0.0 : mCurrentForce.BottomFlangeMaximumFlexuralStress; }
        }
        #endregion
    }
}
