/*
 * Holds the extra design inputs for tapered members on top of the base AISC 360 criteria:
 * middle-section properties for the compressive minor-axis and torsional checks, minimum, maximum
 * and middle section properties for each flange, an in-plane buckling inertia, a height value and
 * two shear depths. The section objects are created once in the constructor and each getter
 * returns that same object, so none is null. Only the four double values have setters, and they
 * read 0.0 until assigned.
 */
namespace AISCSteelDesign.AISC360_05.Tapered
{
    internal class CAISC360TaperedDesignCriteria : CAISC360DesignCriteria,
                                                   IAISC360TaperedDesignCriteria
    {
        /// <summary>
        /// Separate middle-section properties for the minor-axis and the torsional compression
        /// checks, never reassigned after the constructor.
        /// </summary>
        private CTaperedMiddleSection mCompressiveMinorAxisMiddleSectionProperties;
        private CTaperedMiddleSection mCompressiveTorsionalMiddleSectionProperties;

        /// <summary>
        /// Both doubles have plain setters with no range check and default to 0.0.
        /// </summary>
        private double mInPlaneElasticFlexuralBucklingInertia;
        private double mPurlingGravityCenterHeigth;

        /// <summary>
        /// Bottom-flange properties at the minimum and maximum end sections plus the middle; the
        /// top flange below uses the same three-part layout.
        /// </summary>
        private CTaperedEndSection mBottomFlangeMinimumSectionProperties;
        private CTaperedEndSection mBottomFlangeMaximumSectionProperties;
        private CTaperedMiddleSection mBottomFlangeMiddleSectionProperties;

        private CTaperedEndSection mTopFlangeMinimumSectionProperties;
        private CTaperedEndSection mTopFlangeMaximumSectionProperties;
        private CTaperedMiddleSection mTopFlangeMiddleSectionProperties;

        /// <summary>
        /// Maximum and minimum depths for the shear check; nothing here enforces that the maximum
        /// is at least the minimum.
        /// </summary>
        private double mShearMaximumDepth;
        private double mShearMinimumDepth;

        /// <summary>
        /// Builds all eight section objects up front, so every section getter returns an object
        /// even before any values are filled in.
        /// </summary>
        public CAISC360TaperedDesignCriteria() 
        {
            mCompressiveMinorAxisMiddleSectionProperties = new CTaperedMiddleSection();
            mCompressiveTorsionalMiddleSectionProperties = new CTaperedMiddleSection();

            mTopFlangeMinimumSectionProperties = new CTaperedEndSection();
            mTopFlangeMaximumSectionProperties = new CTaperedEndSection();
            mTopFlangeMiddleSectionProperties = new CTaperedMiddleSection();

            mBottomFlangeMinimumSectionProperties = new CTaperedEndSection();
            mBottomFlangeMaximumSectionProperties = new CTaperedEndSection();
            mBottomFlangeMiddleSectionProperties = new CTaperedMiddleSection();
        }

        public ITaperedMiddleSection CompressiveMinorAxisMiddleSectionProperties
        {
            get
            {
                return mCompressiveMinorAxisMiddleSectionProperties;
            }
        }

        public ITaperedMiddleSection CompressiveTorsionalMiddleSectionProperties
        {
            get
            {
                return mCompressiveTorsionalMiddleSectionProperties;
            }
        }

        public double InPlaneElasticflexuralBucklingInertia
        {
            get
            {
                return mInPlaneElasticFlexuralBucklingInertia;
            }
            set
            {
                mInPlaneElasticFlexuralBucklingInertia = value;
            }
        }

        public double PurlingGravityCenterHeigth
        {
            get
            {
                return mPurlingGravityCenterHeigth;
            }
            set
            {
                mPurlingGravityCenterHeigth = value;
            }
        }

        /// <summary>
        /// Top-flange counterparts of the bottom-flange end and middle sections, each returned as
        /// the object built in the constructor.
        /// </summary>
        public ITaperedEndSection TopFlangeMinimumSectionProperties
        {
            get
            {
                return mTopFlangeMinimumSectionProperties;
            }
        }

        public ITaperedEndSection TopFlangeMaximumSectionProperties
        {
            get
            {
                return mTopFlangeMaximumSectionProperties;
            }
        }

        public ITaperedMiddleSection TopFlangeMiddleSectionProperties
        {
            get
            {
                return mTopFlangeMiddleSectionProperties;
            }
        }

        public ITaperedEndSection BottomFlangeMinimumSectionProperties
        {
            get
            {
                return mBottomFlangeMinimumSectionProperties;
            }
        }

        public ITaperedEndSection BottomFlangeMaximumSectionProperties
        {
            get
            {
                return mBottomFlangeMaximumSectionProperties;
            }
        }

        public ITaperedMiddleSection BottomFlangeMiddleSectionProperties
        {
            get
            {
                return mBottomFlangeMiddleSectionProperties;
            }
        }

        public double ShearMaximumDepth
        {
            get
            {
                return mShearMaximumDepth;
            }
            set
            {
                mShearMaximumDepth = value;
            }
        }

        public double ShearMinimumDepth
        {
            get
            {
                return mShearMinimumDepth;
            }
            set
            {
                mShearMinimumDepth = value;
            }
        }        
    }
}
