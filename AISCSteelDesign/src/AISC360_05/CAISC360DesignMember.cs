/*
 * Wraps one steel section and material with the section classification, member capacities and
 * design criteria built for it, and turns a set of design forces into a results object. The member
 * holds references to these objects, not copies. The criteria that Design passes on is therefore
 * the same instance the capacities were built with. The tapered subclass gives its tapered
 * capacities and criteria to the base constructor and also keeps them under their tapered types,
 * so both typed views point at one instance each.
 */
using AISCSteelDesign.AISC360_05;
using AISCSteelDesign.AISC360_05.Tapered;


namespace AISCSteelDesign.AISC360_05
{
    internal class CAISC360DesignMember : CAISCDesignMember, IAISC360DesignMember
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Section">The section associated to the member according AISC 360-05.</param>
        /// <param name="Material">The material associated to the member.</param>
        /// <param name="SectionClassification">The AISC section classification status.</param>
        /// <param name="MemberCapacities">The AISC Capacities that should be defined for the member.</param>
        /// <param name="DesignCriteria">The specific design criteria that should be defined for the member.</param>
        public CAISC360DesignMember(SteelCollection.ISteelSection Section, SteelCollection.ISteelMaterial Material, CAISC360SectionClassification SectionClassification, CAISC360MemberCapacities MemberCapacities, CAISC360DesignCriteria DesignCriteria)
            : base(Section, Material)
        {
            mSectionClassification = SectionClassification;
            mDesignCriteria = DesignCriteria;
            mCapacities = MemberCapacities;
        }
        #region Variables

        /// <summary>
        /// Internal variable to contain the design criteria.
        /// </summary>
        private CAISC360DesignCriteria mDesignCriteria;

        private CAISC360SectionClassification mSectionClassification;
        private CAISC360MemberCapacities mCapacities;
        #endregion

        #region Methods
        /// <summary>
        /// Gives the base class the criteria object received at construction; because it is a
        /// reference, changes made through any holder are seen by all of them.
        /// </summary>
        protected override CAISC360DesignCriteria GetDesignCriteria()
        {
            return mDesignCriteria;
        }

        #endregion
        #region IAISC360DesignMember Members

        public IAISC360SectionClassification SectionClassification
        {
            get
            {
               return mSectionClassification;
            }
        }

        public IAISC360MemberCapacities Capacities
        {
            get { return mCapacities; }
        }

        /// <summary>
        /// Each call builds a new results object from the stored criteria, capacities and section
        /// plus the given forces; nothing is cached between calls.
        /// </summary>
        public IAISC360MemberDesignResults Design(IAISCDesignForces Forces, AISCSteelDesign.IReportLog ReportLog)
        {
            // A null force set gives a null result rather than an exception, so callers must check
            // the return value.
            if (Forces == null)
            {
                return null;
            }
            return new CAISC360MemberDesignResults(mDesignCriteria, mCapacities, mSection, Forces, ReportLog);
        }

        #endregion
    }

    /// <summary>
    /// The base keeps the capacities and criteria typed as their prismatic bases, while this class
    /// keeps the tapered-typed references needed by the tapered interface.
    /// </summary>
    internal class CAISC360DesignTaperedMember : CAISC360DesignMember, IAISC360DesignTaperedMember
    {
        private CAISC360TaperedDesignCriteria mTaperedDesignCriteria;

        public CAISC360DesignTaperedMember(SteelCollection.ISteelSection Section, SteelCollection.ISteelMaterial Material, CAISC360SectionClassification SectionClassification, CAISC360TaperedMemberCapacities TaperedMemberCapacities, CAISC360TaperedDesignCriteria TaperedDesignCriteria)
            : base(Section, Material, SectionClassification, TaperedMemberCapacities, TaperedDesignCriteria)
        {
            mTaperedCapacities = TaperedMemberCapacities;
            mTaperedDesignCriteria = TaperedDesignCriteria;
        }
        #region Variables

        /// <summary>
        /// Internal variable to contain the tapered member capacities.
        /// </summary>
        private CAISC360TaperedMemberCapacities mTaperedCapacities;

        #endregion

        #region IAISC360DesignMember Members

        public IAISC360TaperedDesignCriteria TaperedDesignCriteria
        {
            get
            {
                return mTaperedDesignCriteria;
            }
        }

        public IAISC360TaperedMemberCapacities TaperedCapacities
        {
            get { return mTaperedCapacities; }
        }

        #endregion   
        
    }
}
