/*
 * Defines the design-member types. A member holds a section and a material, and every
 * design-criteria property forwards to a criteria object that the subclass supplies through
 * GetDesignCriteria. The AISC 341 member owns one criteria instance and builds its section
 * classification, intermediate results and capacities from it in that order, each later object
 * receiving the earlier ones, so all three see any value set through the member afterwards. Design
 * wraps a force set in a new results object on each call, sharing the same criteria and
 * capacities.
 */
using SteelCollection;

// Define the basic class structure of the interface implementations.
// Common attributes for particular code versions are shared in the base classes.
namespace AISCSteelDesign
{
    internal abstract class CAISCDesignMember : IAISCDesignMember
    {
        protected SteelCollection.ISteelSection mSection;
        protected SteelCollection.ISteelMaterial mMaterial;
        /// <summary>
        /// This must return the same instance on every call; a fresh object would lose each value
        /// stored through the forwarding setters.
        /// </summary>
        protected abstract AISC360_05.CAISC360DesignCriteria GetDesignCriteria();

        public CAISCDesignMember(SteelCollection.ISteelSection Section, SteelCollection.ISteelMaterial Material)
        {
            mSection = Section;
            mMaterial = Material;
        }

        public ISteelSection Section
        {
            get { return mSection; }
        }

        public ISteelMaterial Material
        {
            get { return mMaterial; }
        }

        /// <summary>
        /// In LRFD reference "Torsion, flexure and axial force in rolled steel shapes": a value of Lb = 1.7Lx provides a more accurate approximation when AISC 360 equation F2-5 (Lr) governs.
        /// In ASD reference "Torsion, flexure, and axial force in rolled steel shapes": For use in the simplified approach, Lb = 1.7 Lx provides a conservative but more accurate factor when Eq. F2-5 (Lr) governs.
        /// A single brace at either the bottom or top flange will provide the lateral torsional buckling resistance.
        /// Lb must be a positive number
        /// </summary>
        public double LbTop
        {
            get { return GetDesignCriteria().LbTop; }
            set { GetDesignCriteria().LbTop = value; }
        }
        public double LbBot
        {
            get { return GetDesignCriteria().LbBot; }
            set { GetDesignCriteria().LbBot = value; }
        }
        /// <summary>
        /// Cbr and Cbt are read-only because they come from the force last assigned through
        /// CurrentForce; they are zero when none is assigned.
        /// </summary>
        public double Cbr
        {
            get { return GetDesignCriteria().Cbr; }
        }
        public double Cbt
        {
            get { return GetDesignCriteria().Cbt; }
        }
        public double Lr
        {
            get { return GetDesignCriteria().Lr; }
            set { GetDesignCriteria().Lr = value; }
        }
        public double Lt
        {
            get { return GetDesignCriteria().Lt; }
            set { GetDesignCriteria().Lt = value; }
        }
        public double Kr
        {
            get { return GetDesignCriteria().Kr; }
            set { GetDesignCriteria().Kr = value; }
        }
        public double Kt
        {
            get { return GetDesignCriteria().Kt; }
            set { GetDesignCriteria().Kt = value; }
        }
        /// <summary>
        /// AISC 2010 specification Table C-4.1 K factor for torsional buckling
        /// </summary>
        public double KTorsion
        {
            get { return GetDesignCriteria().KTorsion; }
            set { GetDesignCriteria().KTorsion = value; }
        }
        public double TorsionLength
        {
            get { return GetDesignCriteria().TorsionLength; }
            set { GetDesignCriteria().TorsionLength = value; }
        }
        /// <summary>
        /// AISC360 section F2.2
        /// </summary>
        public double Length
        {
            get { return GetDesignCriteria().Length; }
            set { GetDesignCriteria().Length = value; }
        }
        /// <summary>
        /// only used for AISC 360 Ch. G
        /// </summary>
        public double ClearDistanceBetweenTransverseStiffeners
        {
            get { return GetDesignCriteria().ClearDistanceBetweenTransverseStiffeners; }
            set { GetDesignCriteria().ClearDistanceBetweenTransverseStiffeners = value; }
        }
        public bool TensionFieldAction
        {
            get { return GetDesignCriteria().TensionFieldAction; }
            set { GetDesignCriteria().TensionFieldAction = value; }
        }
        public bool ConnectedThroughWidth
        {
            get { return GetDesignCriteria().ConnectedThroughWidth; }
            set { GetDesignCriteria().ConnectedThroughWidth = value; }
        }
        public bool PlanarElement
        {
            get { return GetDesignCriteria().PlanarElement; }
            set { GetDesignCriteria().PlanarElement = value; }
        }
        /// <summary>
        /// Used for design checks
        /// </summary>
        public bool PositiveMoment
        {
            // This depends on the force last assigned through CurrentForce, so that force must be
            // set before this is read.
            get { return GetDesignCriteria().PositiveMoment; }
        }
        public IAISCDesignForce CurrentForce
        {
            // The force is stored in the criteria and read back by Cbr, Cbt and PositiveMoment.
            set { GetDesignCriteria().CurrentForce = value; }
        }
        public bool ContinuousLateralTorsionalRestraint
        {
            get { return GetDesignCriteria().ContinuousLateralTorsionalRestraint; }
            set { GetDesignCriteria().ContinuousLateralTorsionalRestraint = value; }
        }
        public bool ConsiderTorsionalBucklingInSymmetricShapes
        {
            get { return GetDesignCriteria().ConsiderTorsionalBucklingInSymmetricShapes; }
            set { GetDesignCriteria().ConsiderTorsionalBucklingInSymmetricShapes = value; }
        }
        public AISC360_05.EMemberType MemberType
        {
            get { return GetDesignCriteria().MemberType; }
            set { GetDesignCriteria().MemberType = value; }
        }
        public bool NodalBracing
        {
            get { return GetDesignCriteria().NodalBracing; }
            set { GetDesignCriteria().NodalBracing = value; }
        }
        public bool DoubleCurvature
        {
            get { return GetDesignCriteria().DoubleCurvature; }
            set { GetDesignCriteria().DoubleCurvature = value; }
        }
    }
}

namespace AISCSteelDesign.AISC341_05
{
    internal class CAISC341DesignMember : CAISCDesignMember, IAISC341DesignMember
    {
        /// <summary>
        /// The field initializer runs before the base constructor, so the criteria exists when the
        /// constructor body hands it to the three objects below.
        /// </summary>
        protected CAISC341DesignCriteria mDesignCriteria = new CAISC341DesignCriteria();
        protected CAISC341MemberIntermediateResults mIntermediateResults;
        protected CAISC341SectionClassification mSectionClassification;
        protected CAISC341MemberCapacities mCapacities;

        public CAISC341DesignMember(AISC341_05.DesignCode.CDesignCode341_05 DesignCode, SteelCollection.ISteelSection Section, SteelCollection.ISteelMaterial Material)
            : base(Section, Material)
        {
            // The order matters: intermediate results take the classification, and capacities take
            // both; reordering would pass null references.
            mSectionClassification = new CAISC341SectionClassification(DesignCode, Section, Material, mDesignCriteria);
            mIntermediateResults = new CAISC341MemberIntermediateResults(DesignCode, Section, Material, mSectionClassification, mDesignCriteria);
            mCapacities = new CAISC341MemberCapacities(DesignCode, Section, Material, mSectionClassification, mDesignCriteria, mIntermediateResults);
        }

        protected override AISC360_05.CAISC360DesignCriteria GetDesignCriteria()
        {
            return mDesignCriteria;
        }

        public IAISC341SectionClassification SectionClassification
        {
            get { return mSectionClassification; }
        }

        public IAISC341MemberCapacities Capacities
        {
            get { return mCapacities; }
        }

        /// <summary>
        /// when ReportLog is null, results are NOT written to the report log
        /// </summary>
        public IAISC341MemberDesignResults Design(IAISCDesignForces Forces, IReportLog ReportLog)
        {
            // Null forces yield null results rather than an exception, so callers must check the
            // return value.
            if (Forces == null)
                return null;
            // A new results object is built on each call; nothing is cached on the member.
            return new CAISC341MemberDesignResults(mDesignCriteria, mCapacities, mSection, Forces, ReportLog);
        }

        public double RBSa
        {
            get { return mDesignCriteria.RBSa; }
            set { mDesignCriteria.RBSa = value; }
        }
        public double RBSb
        {
            get { return mDesignCriteria.RBSb; }
            set { mDesignCriteria.RBSb = value; }
        }
        public double RBSc
        {
            get { return mDesignCriteria.RBSc; }
            set { mDesignCriteria.RBSc = value; }
        }
        public EFrameType FrameType
        {
            get { return mDesignCriteria.FrameType; }
            set { mDesignCriteria.FrameType = value; }
        }
        public IAISCDesignForce GravityForceAtHinge
        {
            // This is write-only; the criteria exposes only its shear, and that shear is zero
            // while unset.
            set { mDesignCriteria.GravityForceAtHinge = value; }
        }
        public IAISCDesignForce GravityForceAtSupport
        {
            set { mDesignCriteria.GravityForceAtSupport = value; }
        }
        public double DistanceToPlasticHinge
        {
            // When RBSa and RBSb are non-zero and no distance is stored, the criteria returns a +
            // b/2 + support offset; for example, a 6, b 18 and offset 7 give 22. Storing a
            // non-zero value overrides this.
            get { return mDesignCriteria.DistanceToPlasticHinge; }
            set { mDesignCriteria.DistanceToPlasticHinge = value; }
        }
        public double DistanceFromSupportFaceToSupportAxis
        {
            get { return mDesignCriteria.DistanceFromSupportFaceToSupportAxis; }
            set { mDesignCriteria.DistanceFromSupportFaceToSupportAxis = value; }
        }
    }
}
