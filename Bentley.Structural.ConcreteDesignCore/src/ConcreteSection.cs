/*
 * Builds a concrete cross section from one or more components and keeps the data derived from
 * them. The constructor unions the component shapes into the section shape and offsets that shape
 * by the smallest torsion cover to get the core. It then asks the derived class for section
 * properties and precomputes biaxial interaction surfaces and a centroid for each requested
 * strain-state type. Afterwards the surfaces and centroid are only looked up by type. Elastic
 * solvers are built on first request for each thread and type. Shear and torsion subsections are
 * built through the derived NewConcreteSection and stored for reuse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using BiaxialInteraction.Calculator;
using BiaxialInteraction.Sections;
using BiaxialInteraction.Stresses;

using Bentley.Structural.GeometryApi1;

using MathExtensions.XYZ;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// The many type parameters only carry the concrete, rebar and design types through to
    /// BiaxialInteractionCalculations.ConcreteSection and to the subsections made by
    /// NewConcreteSection.
    /// </summary>
    public abstract class ConcreteSection<ConcSect, ConcSectComp, ConcMat, ConcSectProp, SectForce, 
        RebSect, RebSectComp, SectDesSpec, SectDesData, RebDesSpec, RebDesData, IndRebSect, RebMat, 
        SSD, SD, FD, Crits, BarPos, SSCType, ShpType>
        : IConcreteSection<ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, SSCType, ShpType>

        where ConcSect : IConcreteSection<ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, SSCType, ShpType>
        where ConcSectComp : IConcreteSectionComponent<ConcMat>
        where ConcMat : IConcreteMaterial<SSCType>
        where ConcSectProp : IConcreteSectionProperties
        where SectForce : ICrossSectionForce<SectForce>
        where RebSect : IRebarSection<SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec, 
            RebDesData, Crits, BarPos, SSCType>
        where RebSectComp : IRebarSectionComponent<RebSectComp, RebDesSpec, IndRebSect, BarPos, Crits>
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, 
            BarPos, SSCType>
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
        where IndRebSect : IIndividualRebarSection<RebMat>
        where RebMat : IRebarMaterial<SSCType>
    {
        /// <summary>
        /// This is the same list object passed to the list constructor, not a copy, and Components
        /// exposes it as read-only.
        /// </summary>
        private readonly List<ConcSectComp> m_concreteComponents;
        private readonly double m_leftTorsionCover;
        private readonly double m_rightTorsionCover;
        private readonly double m_topTorsionCover;
        private readonly double m_bottomTorsionCover;

        private readonly SSD m_spanSegmentData;
        private readonly SD m_spanData;
        private readonly FD m_frameData;


        private readonly ConcSectProp m_sectionProperties;

        private readonly ShpType m_shapeType;

        /// <summary>
        /// This is the union of every component shape, or null when there are no components.
        /// </summary>
        private readonly IShape2D m_cachedSectionShape;

        /// <summary>
        /// This is the section shape offset by the negative of the smallest torsion cover, or null
        /// when the section shape is null.
        /// </summary>
        private readonly IShape2D m_cachedCoreShape;

        /// <summary>
        /// These three fields start at default and are filled by ConcreteSubSection the first time
        /// each core type is requested.
        /// </summary>
        ConcSect m_concreteShearCoreX = default(ConcSect);

        ConcSect m_concreteShearCoreY = default(ConcSect);

        ConcSect m_concreteTorsionCore = default(ConcSect);

        /// <summary>
        /// Each of the three dictionaries gets exactly one entry per type given to the constructor,
        /// and all three entries are added together.
        /// </summary>
        [XmlIgnore]
        Dictionary<SSCType, xyz[,]> m_concreteSurfaceCompressionOnly = new Dictionary<SSCType, xyz[,]>();

        [XmlIgnore]
        Dictionary<SSCType, xyz[,]> m_concreteSurfaceCompressionAndTension = new Dictionary<SSCType, xyz[,]>();

        [XmlIgnore]
        Dictionary<SSCType, IPoint2D> m_interactionSurfaceCentroid = new Dictionary<SSCType, IPoint2D>();

        /// <summary>
        /// Each thread gets its own dictionary, so a solver built on one thread is never returned
        /// to another, and each thread builds its own solver per type.
        /// </summary>
        [XmlIgnore]
        System.Threading.ThreadLocal<Dictionary<SSCType, ElasticSectionSolver>> m_elasticSolverConcreteCache = new System.Threading.ThreadLocal<Dictionary<SSCType, ElasticSectionSolver>>(() => new Dictionary<SSCType, ElasticSectionSolver>());

        /// <summary>
        /// The parameterless constructor leaves the component list and the caches it depends on
        /// null, so the lookups that read them cannot run on such an instance.
        /// </summary>
        protected ConcreteSection()
        {
        }

        /// <summary>
        /// This constructor wraps the single component in a one-element list and forwards every
        /// other argument to the list constructor.
        /// </summary>
        protected ConcreteSection(ConcSectComp singleComponent, double leftTorsionCover, 
            double rightTorsionCover, double topTorsionCover, double bottomTorsionCover,
            SSD spanSegmentData, SD spanData, FD frameData, ShpType shapeType,
             IStrainDistributionSteps strainDistribution, IEnumerable<SSCType> interactionSurfaceCacheTypes, IEnumerable<SSCType> elasticSolverCacheTypes)
             : this(SingleComponentList(singleComponent), leftTorsionCover, rightTorsionCover, topTorsionCover, 
                    bottomTorsionCover, spanSegmentData, spanData, frameData, shapeType,
                    strainDistribution, interactionSurfaceCacheTypes, elasticSolverCacheTypes)
        {
        }

        private static List<ConcSectComp> SingleComponentList( ConcSectComp singleComponent )
        {
            return new List<ConcSectComp>() { singleComponent };
        }

        /// <summary>
        /// The order of assignments here matters: components, covers, shapes and span/frame data
        /// must be set before CalculatedSectionProperties runs, and the properties must exist
        /// before the interaction surfaces are built.
        /// </summary>
        protected ConcreteSection(List<ConcSectComp> sectionComponents, double leftTorsionCover, 
            double rightTorsionCover, double topTorsionCover, double bottomTorsionCover,
            SSD spanSegmentData, SD spanData, FD frameData, ShpType shapeType, IStrainDistributionSteps strainDistribution, IEnumerable<SSCType> interactionSurfaceCacheTypes, IEnumerable<SSCType> elasticSolverCacheTypes)
        {

            m_concreteComponents = sectionComponents;
            m_leftTorsionCover = leftTorsionCover;
            m_rightTorsionCover = rightTorsionCover;
            m_topTorsionCover = topTorsionCover;
            m_bottomTorsionCover = bottomTorsionCover;

            // The shape starts null, and each component's shape is unioned into the running result
            // in list order.
            m_cachedSectionShape = null;
            foreach (var component in sectionComponents)
                m_cachedSectionShape = component.Shape.Union(m_cachedSectionShape);


            // The core uses the smallest of the four covers. For example, covers of 40, 50, 40 and
            // 30 give x = 30, so the section shape is offset by -30.
            double x = Math.Min(leftTorsionCover, rightTorsionCover);
            x = Math.Min(x, topTorsionCover);
            x = Math.Min(x, bottomTorsionCover);
            m_cachedCoreShape = m_cachedSectionShape == null ? null : m_cachedSectionShape.Offset(-x);

            m_spanSegmentData = spanSegmentData;
            m_spanData = spanData;
            m_frameData = frameData;

            // The derived override runs here, before m_shapeType is assigned, so ShapeType still
            // holds its default while it runs.
            m_sectionProperties = CalculatedSectionProperties();

            m_shapeType = shapeType;

            // With a null list no surfaces are cached, and ConcreteSurfaceCompressionOnly,
            // ConcreteSurfaceCompressionAndTension and InteractionSurfaceCentroid then throw for
            // every type.
            if (interactionSurfaceCacheTypes != null)
            {
                foreach (var type in interactionSurfaceCacheTypes)
                {
                    CalcBiaxialInteractionDataCache(type, strainDistribution);
                }
            }
        }

        /// <summary>
        /// Builds both interaction surfaces and the gravity centre for one strain-state type and
        /// stores them under that type.
        /// </summary>
        private void CalcBiaxialInteractionDataCache( SSCType sscType, IStrainDistributionSteps strainDistribution )
        {
            // A type that is already cached throws, so a type repeated in
            // interactionSurfaceCacheTypes stops construction.
            if (m_concreteSurfaceCompressionAndTension.ContainsKey(sscType))
                throw new Exception();

            // With no components nothing is stored, so later lookups for this type throw.
            if (m_concreteComponents.Count <= 0)
                return;

            IList<Section> concreteSections = BiaxialInteractionCalculations<ConcSect, ConcSectComp, ConcSectProp, ConcMat, SectForce, RebSect, RebSectComp,
                SectDesSpec, SectDesData, RebDesSpec, RebDesData, IndRebSect, RebMat, SSD, SD, FD, Crits, BarPos, SSCType, ShpType>.ConcreteSection(m_concreteComponents, m_sectionProperties, sscType);

            SectionsCalculator calculator = new SectionsCalculator();

            var concreteSectionsGeometry = new SectionsGeometry(concreteSections.ToArray());

            // The surfaces are swept over the full circle, from 0 to 360 degrees, in
            // cNumThetaAngles steps.
            double theta_X = 0;
            double theta_Y = 360;

            int numPointsAngle = BiaxialInteractionConstants.cNumThetaAngles;

            // Both surfaces use the same sections, strain steps and angles and differ only in the
            // final flag: true fills the compression-only dictionary and false fills the
            // compression-and-tension one.
            var concreteInteractionSurfaceCompressionOnly =
               calculator.CalculateConcreteInteractionSurface(
                                concreteSections.ToArray(),
                                strainDistribution, theta_X, theta_Y, numPointsAngle, 
                                true);

            var concreteInteractionSurfaceCompressionAndTension =
               calculator.CalculateConcreteInteractionSurface(
                                concreteSections.ToArray(),
                                strainDistribution, theta_X, theta_Y, numPointsAngle,
                                false );

            // The centroid is the gravity centre of the calculator's section geometry, and its z
            // component is dropped.
            xyz concreteSectionGravityCenter = concreteSectionsGeometry.GravityCenter;

            // Nothing is stored until both surfaces have been computed, so an exception during the
            // calculation leaves this type out of all three dictionaries.
            m_concreteSurfaceCompressionOnly.Add(sscType, concreteInteractionSurfaceCompressionOnly);
            m_concreteSurfaceCompressionAndTension.Add(sscType, concreteInteractionSurfaceCompressionAndTension);
            m_interactionSurfaceCentroid.Add( sscType, GeometryApi1.Create.Point2D(concreteSectionGravityCenter.x, concreteSectionGravityCenter.y));
        }

        /// <summary>
        /// Returns the stored array for the type and throws a plain Exception when that type was
        /// not precomputed in the constructor.
        /// </summary>
        public xyz[,] ConcreteSurfaceCompressionOnly(SSCType sscType)
        {
            if (!m_concreteSurfaceCompressionOnly.ContainsKey(sscType))
                throw new Exception();

            return m_concreteSurfaceCompressionOnly[sscType];
        }

        public xyz[,] ConcreteSurfaceCompressionAndTension(SSCType sscType)
        {
            if (!m_concreteSurfaceCompressionAndTension.ContainsKey(sscType))
                throw new Exception();

            return m_concreteSurfaceCompressionAndTension[sscType];
        }

        /// <summary>
        /// Like the surface lookups, this throws for any type that was not precomputed.
        /// </summary>
        public IPoint2D InteractionSurfaceCentroid(SSCType sscType)
        {
            if (!m_interactionSurfaceCentroid.ContainsKey(sscType))
                throw new Exception();

            return m_interactionSurfaceCentroid[sscType];
        }

        /// <summary>
        /// Returns this thread's solver for the type, building it from the concrete sections the
        /// first time it is asked for.
        /// </summary>
        public ElasticSectionSolver ElasticSolver(SSCType sscType)
        {
            var cache = m_elasticSolverConcreteCache.Value;

            if (cache.ContainsKey(sscType))
                return cache[sscType];

            // calculate precision required for calculations of this solver
            var bb = ((IGeometric2D)this.SectionShape).BoundingBox();
            // The precision is one tenth of the smaller bounding-box side. For example, a 300 by
            // 600 box gives a precision of 30.
            double min = Math.Min(bb.Width(), bb.Height());
            double precision = min / 10;

            // Calculate the elastic solver
            var concreteSections =
                BiaxialInteractionCalculations<ConcSect, ConcSectComp, ConcSectProp, ConcMat, SectForce, RebSect, RebSectComp,
                SectDesSpec, SectDesData, RebDesSpec, RebDesData, IndRebSect, RebMat, SSD, SD, FD, Crits, BarPos, SSCType, ShpType>.ConcreteSection(
                m_concreteComponents, m_sectionProperties, sscType);

            // The reference point is the Ec-weighted centroid from the section properties, not the
            // gravity centre stored with the interaction surfaces.
            var elasticSolver = new ElasticSectionSolver(precision, new xyz(m_sectionProperties.Centroid.X, m_sectionProperties.Centroid.Y), concreteSections.ToArray());

            // The solver is stored only in the current thread's dictionary.
            cache[sscType] = elasticSolver;
            return elasticSolver;

        }

        /// <summary>
        /// The three core subsections are built once and then reused; any other subsection type is
        /// rebuilt on every call.
        /// </summary>
        public ConcSect ConcreteSubSection(SubsectionType type)
        {
            if (type == SubsectionType.ShearCoreX && m_concreteShearCoreX != null)
                return m_concreteShearCoreX;

            if (type == SubsectionType.ShearCoreY && m_concreteShearCoreY != null)
                return m_concreteShearCoreY;

            if (type == SubsectionType.TorsionCore && m_concreteTorsionCore != null)
                return m_concreteTorsionCore;
            
            // Must make new concrete subsections thusly:
            List<ConcSectComp> inShearCore = new List<ConcSectComp>(2);
            // The components are filtered by IsInSubsection, so the Gross type keeps every
            // component, and a core type with no flagged components gives a section with an empty
            // list.
            foreach (var component in m_concreteComponents)
                if (component.IsInSubsection(type))
                    inShearCore.Add(component);

            // The subsection gets the same covers, span, frame and shape data as this section, so
            // its shape, core and properties are derived again from the filtered components alone.
            ConcSect concreteSectionOfType =
                NewConcreteSection(inShearCore, m_leftTorsionCover, m_rightTorsionCover, m_topTorsionCover, m_bottomTorsionCover, m_spanSegmentData, m_spanData, m_frameData, m_shapeType);

            // Only ShearCoreX, ShearCoreY and TorsionCore are stored here.
            if (type == SubsectionType.ShearCoreX)
                m_concreteShearCoreX = concreteSectionOfType;

            if (type == SubsectionType.ShearCoreY)
                m_concreteShearCoreY = concreteSectionOfType;

            if (type == SubsectionType.TorsionCore)
                m_concreteTorsionCore = concreteSectionOfType;

            return concreteSectionOfType;

        }

        /// <summary>
        /// Derived classes create the subsection object used by ConcreteSubSection from the
        /// filtered components and the inherited settings.
        /// </summary>
        protected abstract ConcSect NewConcreteSection(List<ConcSectComp> sectionComponents, double leftTorsionCover, double rightTorsionCover, double topTorsionCover, double bottomTorsionCover,
            SSD spanSegmentData, SD spanData, FD frameData, ShpType shapeType);

        /// <summary>
        /// This is called once from the list constructor, while the section is only partly set up
        /// (see the note above the call).
        /// </summary>
        protected abstract ConcSectProp CalculatedSectionProperties();

        public ConcSectProp SectionProperties { get { return m_sectionProperties; } }

        public double LeftTorsionCover { get { return m_leftTorsionCover; } }
        public double RightTorsionCover { get { return m_rightTorsionCover; } }
        public double TopTorsionCover { get { return m_topTorsionCover; } }
        public double BottomTorsionCover { get { return m_bottomTorsionCover; } }

        /// <summary>
        /// The Shape2D that represents the entire section of this section. 
        /// See CoreShape for the Shape2D that represents the core (m/n/s/k) of this concrete section
        /// </summary>
        public IShape2D SectionShape { get { return m_cachedSectionShape; } }

        /// <summary>
        /// The Shape2D that represents the core (m/n/s/k) of this section. 
        /// See SectionShape for the Shape2D that represents the overall of this concrete section
        /// </summary>
        public IShape2D CoreShape { get { return m_cachedCoreShape; } }

        public IReadOnlyList<ConcSectComp> Components { get { return m_concreteComponents; } }
        public int ComponentCount { get { return m_concreteComponents.Count; } }

        /// <summary>
        /// An index outside 0 to ComponentCount - 1 throws from the list indexer.
        /// </summary>
        public ConcSectComp Component(int componentIndex)
        {
            return m_concreteComponents[componentIndex];
        }

        public SSD SpanSegmentData { get { return m_spanSegmentData; } }
        public SD SpanData { get { return m_spanData; } }
        public FD FrameData { get { return m_frameData; } }

        public ShpType ShapeType { get { return m_shapeType; } }
    }
}
