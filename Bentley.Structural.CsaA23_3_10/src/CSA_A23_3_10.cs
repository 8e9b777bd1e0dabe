using System;
using System.Collections.Generic;
using Bentley.Structural.GeometryApi1;
using Bentley.Structural.UnitsApi1;
using Bentley.Structural.Threading;
using System.Threading.Tasks;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Entry point for the engine. It creates materials, sections, spans, frames, forces and specs,
    /// then designs, details, analyzes and saves or reads them. Most operations come in pairs, a
    /// synchronous call and a matching Task-returning call.
    /// </summary>
    public interface ICsaCalculator
    {
        /// <summary>
        /// Ec is given explicitly here. The overload below takes no Ec.
        /// </summary>
        ICsaConcreteMaterial CreateConcreteMaterial(double fc, double Ec, double Wc, double maxAggregateSize);

        ICsaConcreteMaterial CreateConcreteMaterial(double fc, double Wc, double maxAggregateSize);

        ICsaConcreteSectionComponent CreateConcreteSectionComponent(IShape2D componentShape, ICsaConcreteMaterial concrete, bool shearCoreX, bool shearCoreY, bool torsionCore);

        /// <summary>
        /// frameData is optional and defaults to null. The section gets one material and one set of
        /// core flags here, while the overload below builds it from separate components.
        /// </summary>
        ICsaConcreteSection CreateConcreteSection(IShape2D shape, CsaShapeType shapeType, ICsaConcreteMaterial concrete, bool shearCoreX, bool shearCoreY, bool torsionCore, double topCover, double bottomCover, double leftCover, double rightCover, ICsaSpanSegmentData spanSegmentData, ICsaSpanData spanData, ICsaFrameData frameData = null);

        ICsaConcreteSection CreateConcreteSection(IEnumerable<ICsaConcreteSectionComponent> components, CsaShapeType shapeType, double topCover, double bottomCover, double leftCover, double rightCover, ICsaSpanSegmentData spanSegmentData, ICsaSpanData spanData, ICsaFrameData frameData = null);

        ICsaSpanSegmentData CreateSpanSegmentData(MemberType memberType, ExposureType exposureType);

        ICsaSpanData CreateSpanData(double spanLength, bool supportedAtStart, bool supportedAtEnd, double supportLengthStart, double supportLengthEnd, double transverseSupportWidthStart, double transverseSupportWidthEnd, bool isStartSpan, bool isEndSpan);

        /// <summary>
        /// Divides the span into numDivisions sections. The overload below takes explicit span
        /// ratios instead.
        /// </summary>
        ICsaSpan CreateSpan(ICsaConcreteSection concreteSection, ICsaSpanSegmentData spanSegmentData, ICsaSpanData spanData, int numDivisions);

        ICsaSpan CreateSpan(ICsaConcreteSection concreteSection, ICsaSpanSegmentData spanSegmentData, ICsaSpanData spanData, IEnumerable<double> spanRatios);

        ICsaFrame CreateFrame(IEnumerable<ICsaSpan> spans, ICsaFrameData frameData = null);

        /// <summary>
        /// My, Vx and Tz default to 0.0, so a force in one plane needs only Pz, Mx and Vy.
        /// </summary>
        ICsaCrossSectionForce CreateSectionForce(string name, IPoint2D forceLocation, double Pz, double Mx, double Vy, double My = 0.0, double Vx = 0.0, double Tz = 0.0);

        ICsaCrossSectionForceSet CreateSectionForceSet(string name, IEnumerable<ICsaCrossSectionForce> forces, IEnumerable<DesignRule> designRules);

        ICsaSpanForce CreateSpanForce(string name, bool areConsistentAlongSpan, IEnumerable<ICsaCrossSectionForce> sectionForces, IEnumerable<double> spanRatios);

        ICsaFrameForce CreateFrameForce(string name, bool areConsistentAlongFrame, IEnumerable<ICsaSpanForce> spanForces);

        /// <summary>
        /// Takes several frame forces and returns them as a list of frame forces.
        /// </summary>
        IList<ICsaFrameForce> EnvelopedForces(IEnumerable<ICsaFrameForce> frameForces);

        ICsaFrameForceSet CreateFrameForceSet(string name, IEnumerable<ICsaFrameForce> forces, IEnumerable<DesignRule> designRules);

        IList<double> CodeMinBarCenterSpacings(double maxAggregateSize, IEnumerable<ICsaIndividualRebarSection> rebars);

        IList<double> CodeMaxBarCenterSpacings(MemberType memberType, IEnumerable<ICsaIndividualRebarSection> rebars);

        /// <summary>
        /// At least two bars are required by default. A null fixedBarLocationRatios means no bar
        /// positions are fixed in advance.
        /// </summary>
        ICsaRebarDesignSpec CreateRebarDesignSpec(ICurve2D closedGeometric, BarPosition barPosition, IEnumerable<ICsaIndividualRebarSection> validRebar, IEnumerable<double> minCenterSpacings, IEnumerable<double> maxCenterSpacings, IEnumerable<DesignOption> designOptions, int designGroup, LateralOffset lateralOffset, int minNumBars = 2, IEnumerable<double> fixedBarLocationRatios = null);

        /// <summary>
        /// Besides the defaults it shares with the curve-based spec, this one allows at most two
        /// layers by default. By default it places bars at both ends, and endOffset defaults to In.
        /// </summary>
        ICsaRebarDesignSpec CreateLinearRebarDesignSpec(IPoint2D startPoint, IPoint2D endPoint, BarPosition barPosition, IEnumerable<ICsaIndividualRebarSection> validRebar, IEnumerable<double> minCenterSpacings, IEnumerable<double> maxCenterSpacings, IEnumerable<DesignOption> designOptions, int designGroup, LateralOffset lateralOffset, int minNumBars = 2, int maxNumLayers = 2, bool skipStartBar = false, bool skipEndBar = false, IEnumerable<double> fixedBarLocationRatios = null, Offset endOffset = Offset.In);

        /// <summary>
        /// Places bars along a circular arc given by centre, radius, start angle and sweep.
        /// skipStartBar and skipEndBar default to false, so bars sit at both ends of the sweep.
        /// </summary>
        ICsaRebarDesignSpec CreateCircularRebarDesignSpec(IPoint2D centerPoint, double radius, double startAngle, double sweepAngle, BarPosition barPosition, IEnumerable<ICsaIndividualRebarSection> validRebar, IEnumerable<double> minCenterSpacings, IEnumerable<double> maxCenterSpacings, IEnumerable<DesignOption> designOptions, int designGroup, Offset offset, int minNumBars = 2, bool skipStartBar = false, bool skipEndBar = false, IEnumerable<double> fixedBarLocationRatios = null);

        ICsaCrossSectionDesignSpec CreateCrossSectionDesignSpec(IEnumerable<ICsaRebarDesignSpec> rebarDesignSpecs, ICsaIndividualRebarSection transverseBarTypeX, ICsaIndividualRebarSection transverseBarTypeY, TransverseRebarType transverseRebarShape);

        ICsaSpanDesignSpec CreateSpanDesignSpec(ICsaSpan span, ICsaCrossSectionDesignSpec defaultSpec);

        ICsaFrameDesignSpec CreateFrameDesignSpec(ICsaFrame frame, IEnumerable<ICsaSpanDesignSpec> spanDesignSpecs);

        /// <summary>
        /// barCoating defaults to BarCoating.None.
        /// </summary>
        ICsaIndividualRebarSection CreateIndividualRebarSection(double As, ICsaRebarMaterial rebarMaterial, BarCoating barCoating = BarCoating.None);

        ICsaRebarMaterial CreateRebarMaterial(double fy, double Es);

        ICsaRebarSectionComponent CreateRebarSectionComponent(ICurve2D reinforcedGeometric, double AsDevTension, double AsRaw, ICsaIndividualRebarSection rebar, BarPosition barPosition, IEnumerable<double> fixedBarRatios = null);

        /// <summary>
        /// Only the components are required. The shear max spacings default to positive infinity,
        /// so leaving them out gives no finite spacing limit. The other transverse inputs default
        /// to null.
        /// </summary>
        ICsaRebarSection CreateRebarSection(IEnumerable<ICsaRebarSectionComponent> components, ICsaIndividualRebarSection transverseRebarMaterialX = null, ICsaIndividualRebarSection transverseRebarMaterialY = null, IEnumerable<double> AsvDensityX = null, IEnumerable<double> AsvDensityY = null, double shearMaxSpacingX = Double.PositiveInfinity, double shearMaxSpacingY = Double.PositiveInfinity, IEnumerable<TransverseRebarType> transverseTypeX = null, IEnumerable<TransverseRebarType> transverseTypeY = null);

        /// <summary>
        /// Combines two rebar sections into a new one, like ICsaRebarSection.WithOtherRebarAdded.
        /// </summary>
        ICsaRebarSection AddRebarSections(ICsaRebarSection rebarSection, ICsaRebarSection otherRebarSection);

        /// <summary>
        /// Combines two frame designs into a new one.
        /// </summary>
        ICsaFrameDesign AddFrameDesigns(ICsaFrameDesign frameDesign, ICsaFrameDesign otherFrameDesign);

        ICsaIndividualRebarGroup CreateIndividualRebarGroup(IEnumerable<IPoint2D> barLocationsXY, double startFrameRatio, double endFrameRatio, HookType startHook, HookType endHook, ICsaIndividualRebarSection individualRebarSection, BarPosition barPosition);

        ICsaTransverseRebarZone CreateTransverseRebarZone(double startFrameRatio, double endFrameRatio, IEnumerable<double> AsvDensityX, IEnumerable<double> AsvDensityY, IEnumerable<TransverseRebarType> transverseBarShape, double maxSpacing, ICsaIndividualRebarSection individualRebarSection);

        ICsaIndividualRebarDesign CreateIndividualRebarDesign(IEnumerable<ICsaIndividualRebarGroup> rebarGroups, IEnumerable<ICsaTransverseRebarZone> transverseRebarZones);

        // Design all criterion for a given design spec. Return a Task object.
        Task<ICsaCrossSectionDesign> DesignTask(IEnumerable<CsaCriterion> criteria, ICsaConcreteSection concreteSection, IEnumerable<ICsaCrossSectionForceSet> forceSets, ICsaCrossSectionDesignSpec designSpec, double spanRatio, ICsaRebarSection fixedRebar = null);

        // Design all criterion for a given design spec
        ICsaCrossSectionDesign Design(IEnumerable<CsaCriterion> criteria, ICsaConcreteSection concreteSection, IEnumerable<ICsaCrossSectionForceSet> forceSets, ICsaCrossSectionDesignSpec designSpec, double spanRatio, ICsaRebarSection fixedRebar = null);

        // Design all criterion for a given frame. Return a Task object.
        Task<ICsaFrameDesign> DesignTask(IEnumerable<CsaCriterion> criteria, ICsaFrame frame, IEnumerable<ICsaFrameForceSet> forceSets, ICsaFrameDesignSpec designSpec, ICsaFrameDesign fixedRebar = null);

        // Design all criterion for a given frame.
        ICsaFrameDesign Design(IEnumerable<CsaCriterion> criteria, ICsaFrame frame, IEnumerable<ICsaFrameForceSet> forceSets, ICsaFrameDesignSpec designSpec, ICsaFrameDesign fixedRebar = null);

        // Design all frames for a given criterion.
        ICsaFrameDesign[] DesignAll(IEnumerable<CsaCriterion>[] criteria, ICsaFrame[] frame, IEnumerable<ICsaFrameForceSet>[] forceSets, ICsaFrameDesignSpec[] designSpec, ICsaFrameDesign[] fixedRebar = null, ProgressReport progressReport = null);

        /// <summary>
        /// Runs design and bar detailing for several frames in one call. The criteria, frame,
        /// forceSets and designSpec arrays are parallel, so one index selects the inputs for one
        /// frame. longBarFraction defaults to 0.5, the same default as BarDetailedDesign.
        /// fixedRebar and progressReport are optional.
        /// </summary>
        ICsaIndividualRebarDesign[] DesignAndBarDetailAll(IEnumerable<CsaCriterion>[] criteria, ICsaFrame[] frame, IEnumerable<ICsaFrameForceSet>[] forceSets, ICsaFrameDesignSpec[] designSpec, double longBarFraction = 0.5, ICsaFrameDesign[] fixedRebar = null, ProgressReport progressReport = null);

        // BarDetailedDesign - return Task object
        Task<ICsaIndividualRebarDesign> BarDetailedDesignTask(ICsaFrame frame, ICsaFrameDesign frameDesign, ICsaFrameDesignSpec frameDesignSpec, double longBarFraction = 0.5);

        // BarDetailedDesign
        ICsaIndividualRebarDesign BarDetailedDesign(ICsaFrame frame, ICsaFrameDesign frameDesign, ICsaFrameDesignSpec frameDesignSpec, double longBarFraction = 0.5);

        // TransverseBarDetailedDesign - return Task object
        Task<List<ICsaTransverseRebarZone>> TransverseBarDetailedDesignTask(ICsaFrameDesign frameDesign);

        // TransverseBarDetailedDesign
        List<ICsaTransverseRebarZone> TransverseBarDetailedDesign(ICsaFrameDesign rebarDesign);

        // FrameDesign - return Task object
        Task<ICsaFrameDesign> FrameDesignTask(ICsaFrame frame, ICsaIndividualRebarDesign barDesign);

        // FrameDesign
        ICsaFrameDesign FrameDesign(ICsaFrame frame, ICsaIndividualRebarDesign barDesign);

        // Analyze a given frame forceSet. Return a Task object.
        Task<ICsaFrameAnalysis> AnalyzeTask(IEnumerable<CsaCriterion> criteria, ICsaFrame frame, ICsaFrameDesign rebar, IEnumerable<ICsaFrameForceSet> forceSets, bool includeEquations);

        // Analyze a given frame forceSet.
        ICsaFrameAnalysis Analyze(IEnumerable<CsaCriterion> criteria, ICsaFrame frame, ICsaFrameDesign rebar, IEnumerable<ICsaFrameForceSet> forceSets, bool includeEquations);

        // Analyze a given frame forceSet including individually detailed bar locations. Return a Task object.
        Task<ICsaFrameAnalysis> AnalyzeTask(IEnumerable<CsaCriterion> criteria, ICsaFrame frame, ICsaIndividualRebarDesign rebar, IEnumerable<ICsaFrameForceSet> forceSets, bool includeEquations);

        // Analyze a given frame forceSet individually detailed bar locations.
        ICsaFrameAnalysis Analyze(IEnumerable<CsaCriterion> criteria, ICsaFrame frame, ICsaIndividualRebarDesign rebar, IEnumerable<ICsaFrameForceSet> forceSets, bool includeEquations);

        // Analyze criteria for a design spec and frame forceSet. Return a Task object.
        Task<ICsaCrossSectionAnalysis> AnalyzeTask(IEnumerable<CsaCriterion> criteria, ICsaConcreteSection concreteSection, ICsaRebarSection rebar, IEnumerable<ICsaCrossSectionForceSet> forceSets, double spanRatio, bool includeEquations);

        // Analyze criteria for a given design spec and frame forceSet.
        ICsaCrossSectionAnalysis Analyze(IEnumerable<CsaCriterion> criteria, ICsaConcreteSection concreteSection, ICsaRebarSection rebar, IEnumerable<ICsaCrossSectionForceSet> forceSets, double spanRatio, bool includeEquations);

        // Analyze all frame
        ICsaFrameAnalysis[] AnalyzeAll(IEnumerable<CsaCriterion>[] criteria, ICsaFrame[] frame, ICsaFrameDesign[] rebar, IEnumerable<ICsaFrameForceSet>[] forceSets, bool includeEquations, ProgressReport progressReport = null);

        /// <summary>
        /// Same batch analysis as the overload above, but it takes individually detailed bar
        /// designs instead of frame designs. Overload resolution picks between the two by the
        /// element type of the rebar array.
        /// </summary>
        ICsaFrameAnalysis[] AnalyzeAll(IEnumerable<CsaCriterion>[] criteria, ICsaFrame[] frame, ICsaIndividualRebarDesign[] rebar, IEnumerable<ICsaFrameForceSet>[] forceSets, bool includeEquations, ProgressReport progressReport = null);

        // Return a development length for a given concrete section, frame description, rebar component at section ratio, and bar index.
        double TensionDevelopmentLength(HookType hookType, ICsaConcreteSection concreteSection, ICsaRebarSection rebarSection, ICsaRebarSectionComponent rebarSectionComponent, int barIndex);

        /// <summary>
        /// Sets the unit system the calculator works in.
        /// </summary>
        void SetCurrentUnitSystem(UnitSystemSpec unitSystem);

        /// <summary>
        /// There are several SaveData overloads, one for each kind of object, and the compiler
        /// picks one from the static type of the second argument.
        /// </summary>
        void SaveData(string fileName, ICsaFrame frame);

        // Save data to file
        void SaveData(string fileName, ICsaFrameDesign rebar);

        // Save data to file
        void SaveData(string fileName, IEnumerable<CsaCriterion> designCriteria, IEnumerable<ICsaFrameForceSet> forceSets);

        // Save data to file
        void SaveData(string fileName, ICsaFrameDesignSpec designSpec);

        // Save data to file
        void SaveData(string fileName, ICsaFrameAnalysis analysis);

        // Save data to file
        void SaveData(string fileName, ICsaIndividualRebarDesign design);

        /// <summary>
        /// The results come back through out parameters, so C# requires every overload to assign
        /// them before it returns normally. Each ReadData overload has the same shape as one
        /// SaveData overload.
        /// </summary>
        void ReadData(string fileName, out ICsaFrame frame);

        // Read data from file
        void ReadData(string fileName, out ICsaFrameDesign rebar);

        // Read data from file
        void ReadData(string fileName, out IEnumerable<CsaCriterion> designCriteria, out IEnumerable<ICsaFrameForceSet> forceSets);

        // Read data from file
        void ReadData(string fileName, out ICsaFrameDesignSpec designSpec);

        // Read data from file
        void ReadData(string fileName, out ICsaFrameAnalysis analysis);

        // Read data from file
        void ReadData(string fileName, out ICsaIndividualRebarDesign design);
    }

    /// <summary>
    /// Concrete properties. Stress depends on the curve type, Service or Strength.
    /// </summary>
    public interface ICsaConcreteMaterial
    {
        // Get stress
        double Stress(double strain, StressStrainCurveType stressStrainCurveType);

        // Get Ec
        double Ec { get; }

        // Get fc
        double Fc { get; }

        // Get MaxAggregateSize
        double MaxAggregateSize { get; }

        // Get wc
        double Wc { get; }
    }
    /// <summary>
    /// A concrete section, together with the span segment, span and frame data it was created with.
    /// </summary>
    public interface ICsaConcreteSection
    {
        // Get concrete section properties
        ICsaConcreteSectionProperties SectionProperties { get; }

        // Get shape
        IShape2D SectionShape { get; }

        // Get components
        IReadOnlyList<ICsaConcreteSectionComponent> Components { get; }

        // Get repeating segment description
        ICsaSpanSegmentData SpanSegmentData { get; }

        // Get span description
        ICsaSpanData SpanData { get; }

        // Get frame description
        ICsaFrameData FrameData { get; }

        // Get shape type
        CsaShapeType ShapeType { get; }
    }

    /// <summary>
    /// One part of a composite section. Each part has its own material, and its flags decide
    /// whether it counts toward the shear and torsion cores.
    /// </summary>
    public interface ICsaConcreteSectionComponent
    {
        // Get concrete
        ICsaConcreteMaterial Concrete { get; }

        // Get shape
        IShape2D Shape { get; }

        // Get shear core x
        bool ShearCoreX { get; }

        // Get shear core y
        bool ShearCoreY { get; }

        // Get torsion core
        bool TorsionCore { get; }
    }

    /// <summary>
    /// Derived section properties. Separate min, max and average fc and wc values exist because
    /// components may use different concretes.
    /// </summary>
    public interface ICsaConcreteSectionProperties
    {
        // Get Ac
        double Ac { get; }

        // Get AcE
        double AcE { get; }

        // Get centroid
        IPoint2D Centroid { get; }

        // Get fc average
        double FcAve { get; }

        // Get fc max
        double FcMax { get; }

        // Get fc min
        double FcMin { get; }

        // Get Ixx
        double Ixx { get; }

        // Get Ixy
        double Ixy { get; }

        // Get Iyy
        double Iyy { get; }

        // Get factored Ixx
        double IxxE { get; }

        // Get factored Ixy
        double IxyE { get; }

        // Get factored Iyy
        double IyyE { get; }

        // Get min section dimension
        double MinSectionDimension { get; }

        // Get max aggregate size
        double MaxAggregateSize { get; }

        // Get max x value of section
        double MaxX { get; }

        // Get max y value of section
        double MaxY { get; }

        // Get min x value of section
        double MinX { get; }

        // Get min y value of section
        double MinY { get; }

        // Get wc average
        double WcAve { get; }

        // Get wc max
        double WcMax { get; }

        // Get wc min
        double WcMin { get; }

        // Get torsionAc
        double TorsionAc { get; }

        // Get torsionPc
        double TorsionPc { get; }

        // Get torsionAoh
        double TorsionAoh { get; }

        // Get torsionAo
        double TorsionAo { get; }

        // Get torsionPh
        double TorsionPh { get; }

        // Get torsionPhX
        double TorsionPhX { get; }

        // Get torsionPhY
        double TorsionPhY { get; }
    }

    /// <summary>
    /// Redeclaring ToString does not change it, since every object already has one. It only
    /// documents it here.
    /// </summary>
    public interface ICsaCriteria
    {
        // Return a string representation of object
        string ToString();

        // Get design criterion list
        IReadOnlyList<CsaCriterion> CriterionList { get; }
    }

    // Analysis result is returned from analysis of a frame along with critical object (cross section, span, or frame).
    public interface ICsaCrossSectionAnalysis
    {
        // Return the data for a selected result name.
        ICsaCrossSectionDesignRuleAnalysis DesignRuleAnalysis(DesignRule designRule);

        // Get list of result names available - some may be erroneous
        IReadOnlyList<DesignRule> RuleTypes { get; }
        
        // Get the design criteria used for these results
        ICsaCriteria Criteria { get; }

        // Get a list of warning objects that record issues that did not prevent calculation completion.
        IReadOnlyList<CsaWarning> Warnings { get; }

        // Get a list of error objects that record issues that prevented normal calculation completion.
        IReadOnlyList<CsaError> Errors { get; }
        /// <summary>
        /// Returns the analysis for every design rule. DesignRuleAnalysis returns the one for a
        /// single rule.
        /// </summary>
        IReadOnlyList<ICsaCrossSectionDesignRuleAnalysis> DesignRuleAnalyses();
    }

    // Design result object.
    public interface ICsaCrossSectionDesign
    {
        // Get rebar section
        ICsaRebarSection Rebar { get; }

        // Get a list of error objects that record issues that prevented normal calculation completion.
        IReadOnlyList<CsaError> Errors { get; }

        // Get a list of warning objects that record issues that did not prevent calculation completion.
        IReadOnlyList<CsaWarning> Warnings { get; }

        // Get potential existence of longitudinal reinforcement
        bool HasLongitudinalRebar { get; }

        // Get potential existence of transverse reinforcement
        bool HasTransverseRebar { get; }
    }

    /// <summary>
    /// Results for one design rule. Only names in AvailableResults are offered, and some of them
    /// may be erroneous.
    /// </summary>
    public interface ICsaCrossSectionDesignRuleAnalysis
    {
        // Get list of result names available - some may be erroneous
        IReadOnlyList<CsaResultName> AvailableResults { get; }

        // Get the design criteria used for these results
        ICsaCriteria Criteria { get; }

        // Get a list of warning objects that record issues that did not prevent calculation completion.
        IReadOnlyList<CsaWarning> Warnings { get; }

        // Get a list of error objects that record issues that prevented normal calculation completion.
        IReadOnlyList<CsaError> Errors { get; }
        /// <summary>
        /// The envelope argument selects which envelope of the named result is returned.
        /// </summary>
        ICsaAnalysisResult GetAnalysisResult(CsaResultName resultName, Envelope envelope);
    }

    /// <summary>
    /// How the bars of a cross section may be laid out; a handle created by the calculator.
    /// </summary>
    public interface ICsaCrossSectionDesignSpec
    {
    }

    /// <summary>
    /// Forces at one cross section. My, Vx and Tz are zero unless they were given at creation.
    /// </summary>
    public interface ICsaCrossSectionForce
    {
        // Get name
        string Name { get; }

        // Get force location
        IPoint2D ForceLocation { get; }

        // Get Pz
        double Pz { get; }

        // Get Mx
        double Mx { get; }

        // Get My
        double My { get; }

        // Get Vy
        double Vy { get; }

        // Get Vx
        double Vx { get; }

        // Get Tz
        double Tz { get; }
    }

    public interface ICsaCrossSectionForceSet
    {
        // Get name
        string Name { get; }

        // Get section forces
        IReadOnlyList<ICsaCrossSectionForce> SectionForces { get; }

        // Get design rules
        IReadOnlyList<DesignRule> DesignRules { get; }
    }

    /// <summary>
    /// A frame is an ordered list of spans.
    /// </summary>
    public interface ICsaFrame
    {
        // Get span list
        IReadOnlyList<ICsaSpan> Spans { get; }
    }

    public interface ICsaFrameAnalysis
    {
        // Get span analyses
        IReadOnlyList<ICsaSpanAnalysis> SpanAnalyses { get; }

        // Get criteria used
        ICsaCriteria Criteria { get; }

        // Get a list of warning objects that record issues that did not prevent calculation completion.
        IReadOnlyList<CsaWarning> Warnings { get; }

        // Get a list of error objects that record issues that prevented normal calculation completion.
        IReadOnlyList<CsaError> Errors { get; }
    }

    public interface ICsaFrameDesign
    {
        // Get span designs
        IReadOnlyList<ICsaSpanDesign> SpanDesigns { get; }

        // Get a list of warning objects that record issues that did not prevent calculation completion.
        IReadOnlyList<CsaWarning> Warnings { get; }

        // Get a list of error objects that record issues that prevented normal calculation completion.
        IReadOnlyList<CsaError> Errors { get; }

        // Get existence of longitudinal reinforcement
        bool HasLongitudinalRebar { get; }

        // Get existence of transverse reinforcement
        bool HasTransverseRebar { get; }

        // Return a new design with longitudinal reinforcement of another design incorporated
        ICsaFrameDesign WithDesignIncorporated(ICsaFrameDesign otherDesign);

        // Return a new design with additional longitudinal reinforcement of another design added
        ICsaFrameDesign WithDesignAdded(ICsaFrameDesign otherDesign);
    }

    /// <summary>
    /// Frame-wide data; a handle created by the calculator.
    /// </summary>
    public interface ICsaFrameData
    {
    }

    /// <summary>
    /// The span design specs of a frame; a handle created by the calculator.
    /// </summary>
    public interface ICsaFrameDesignSpec
    {
    }

    /// <summary>
    /// Forces over a whole frame, as one span force per span.
    /// </summary>
    public interface ICsaFrameForce
    {
        // Get name
        string Name { get; }

        // Is cross section force a consistent data set. Perform equilibrium along Z direction.
        bool AreConsistentForces { get; }

        // Get span forces
        IReadOnlyList<ICsaSpanForce> SpanForces { get; }
    }

    public interface ICsaFrameForceSet
    {
        // Get name
        string Name { get; }

        // Get the force set
        IReadOnlyList<ICsaFrameForce> FrameForces { get; }

        // The design rules used
        IReadOnlyList<DesignRule> DesignRules { get; }
    }

    /// <summary>
    /// Detailed bars as groups plus transverse zones. CreateIndividualRebarDesign builds one, and
    /// FrameDesign converts one back to a frame design.
    /// </summary>
    public interface ICsaIndividualRebarDesign
    {
        // Get rebar groups
        IReadOnlyList<ICsaIndividualRebarGroup> RebarGroups { get; }

        // Get transverse rebar zones
        IReadOnlyList<ICsaTransverseRebarZone> TransverseRebarZones { get; }
    }

    /// <summary>
    /// StartRatio and EndRatio are frame ratios, as in CreateIndividualRebarGroup.
    /// </summary>
    public interface ICsaIndividualRebarGeometry
    {
        // Get end hook type
        HookType EndHookType { get; }

        // Get end frame ratio
        double EndRatio { get; }

        // Get x,y location
        IPoint2D Location { get; }

        // Get start hook type
        HookType StartHookType { get; }

        // Get start frame ratio
        double StartRatio { get; }
    }

    public interface ICsaIndividualRebarGroup
    {
        // Get bar geometry
        IReadOnlyList<ICsaIndividualRebarGeometry> BarGeometry { get; }

        // Get bar position
        BarPosition Position { get; }

        // Get rebar section used for design
        ICsaIndividualRebarSection IndividualRebarSection { get; }

        // Get rebar design spec that was used for this design
        ICsaRebarDesignSpec RebarDesignSpec { get; }
    }

    public interface ICsaIndividualRebarSection
    {
        // Get diameter
        double Diameter { get; }

        // Get rebar material
        ICsaRebarMaterial RebarMaterial { get; }

        // Get unit As
        double UnitAs { get; }

        // Get bar coating
        BarCoating BarCoating { get; }
    }

    /// <summary>
    /// How the bars along one line or curve may be laid out; a handle created by the calculator.
    /// </summary>
    public interface ICsaRebarDesignSpec
    {
    }

    public interface ICsaRebarMaterial
    {
        // Get typical rebar modulus
        double Es { get; }

        // Get yield strength of rebar
        double Fy { get; }

        // Get stress
        double Stress(double strain, StressStrainCurveType stressStrainCurveType);
    }

    /// <summary>
    /// Longitudinal and transverse reinforcement of one section. The combining methods return a new
    /// section rather than changing this one.
    /// </summary>
    public interface ICsaRebarSection
    {
        // Return a new rebar section with additional embedded rebar for both sections.
        ICsaRebarSection WithOtherRebarAdded(ICsaRebarSection otherRebarSection);

        // Return a new rebar section with a combination of embedded rebar of both sections (one takes precedent).
        ICsaRebarSection WithOtherRebarIncorporated(ICsaRebarSection otherRebarSection);

        // Get toriosnal transverse rebar density along section ratio
        IReadOnlyList<double> AsvDensityX { get; }

        // Get longitudinal transverse rebar density along section ratio
        IReadOnlyList<double> AsvDensityY { get; }

        // Get longitudinal reinforcement at section exterior bar position
        IReadOnlyList<ICsaRebarSectionComponent> RebarAtPosition(BarPosition barPosition);

        // Get potential existence of longitudinal reinforcement
        bool HasLongitudinalRebar { get; }
        
        // Get potential existence of transverse reinforcement
        bool HasTransverseRebar { get; }

        // Get HasRebar
        bool HasRebar { get; }

        // Get longitudinal rebar
        IReadOnlyList<ICsaRebarSectionComponent> LongitudinalBars { get; }

        // Get shearMaxSpacingX
        double ShearMaxSpacingX { get; }

        // Get shearMaxSpacingY
        double ShearMaxSpacingY { get; }

        // Get transverseBarTypeX
        IReadOnlyList<TransverseRebarType> TransverseBarTypeX { get; }

        // Get transverseBarTypeY
        IReadOnlyList<TransverseRebarType> TransverseBarTypeY { get; }

        // Get HasTransverseSpiralReinforcement
        bool HasTransverseSpiralReinforcement { get; }
    }

    /// <summary>
    /// AsDevTension and AsRaw are stored apart so that development-length checks can use an area
    /// other than the one given as input.
    /// </summary>
    public interface ICsaRebarSectionComponent
    {
        // Get As for development length calculations
        double AsDevTension { get; }

        // Get As as specified by input
        double AsRaw { get; }

        // Get the bar position
        BarPosition BarPosition { get; }

        // Return area of steel at a given index for a given development type
        double AsAtLocation(int index, DevelopmentType development);

        // Return the maximum rebar center spacing limit
        double MaxCenterSpacing();

        // Return the minimum rebar center spacing limit
        double MinCenterSpacing();

        // Get rebar material
        ICsaIndividualRebarSection IndividualRebarSection { get; }

        // Get reinforced geometric
        ICurve2D ReinforcedGeometric { get; }

        // Return a list of locations for the bars
        IReadOnlyList<IPoint2D> BarLocations();

        // Get CriteriaDevTension
        ICsaCriteria CriteriaDevTension { get; }

        // Get CriteriaRaw
        ICsaCriteria CriteriaRaw { get; }
    }

    /// <summary>
    /// SectionSpanRatios gives the positions of the sections in ConcreteSections.
    /// </summary>
    public interface ICsaSpan
    {
        // Get span data
        ICsaSpanData SpanData { get; }

        // Get section span ratios
        IReadOnlyList<double> SectionSpanRatios { get; }

        // Get concrete sections
        IReadOnlyList<ICsaConcreteSection> ConcreteSections { get; }
    }

    public interface ICsaSpanAnalysis
    {
        // Get section analyses
        IReadOnlyList<ICsaCrossSectionAnalysis> SectionAnalyses { get; }

        // Get span ratios
        IReadOnlyList<double> SpanRatios { get; }

        // Get criteria used
        ICsaCriteria Criteria { get; }

        // Get a list of warning objects that record issues that did not prevent calculation completion.
        IReadOnlyList<CsaWarning> Warnings { get; }

        // Get a list of error objects that record issues that prevented normal calculation completion.
        IReadOnlyList<CsaError> Errors { get; }
    }

    /// <summary>
    /// Support lengths are used for beam anchorage, and transverse widths for column anchorage.
    /// </summary>
    public interface ICsaSpanData
    {
        // Get span length
        double SpanLength { get; }

        // Get transverse support at span
        bool SupportedAtEnd { get; }

        // Get transverse support at span ratio=0.0
        bool SupportedAtStart { get; }

        // Get support length at the end of the span. Required for beam bar anchorage calculations.
        double SupportLengthEnd { get; }

        // Get support length at the start of the span. Required for beam bar anchorage calculations.
        double SupportLengthStart { get; }

        // Get support transverse width at the end of the frame. Required for column bar anchorage calculations.
        double SupportTransverseWidthEnd { get; }

        // Get support transverse width at the start of the frame. Required for column bar anchorage calculations.
        double SupportTransverseWidthStart { get; }

        // Get the is start span value
        bool IsStartSpan { get; }
        /// <summary>
        /// Marks the last span of the frame, the counterpart of IsStartSpan.
        /// </summary>
        bool IsEndSpan { get; }
    }

    /// <summary>
    /// SectionDesigns and SpanRatios describe the designs and their positions along the span.
    /// </summary>
    public interface ICsaSpanDesign
    {
        // Get a cross section design at a span ratio
        ICsaCrossSectionDesign SectionDesignAtSpanRatio(double spanRatio);

        // Get span ratio data for cross section designs
        IReadOnlyList<ICsaCrossSectionDesign> SectionDesigns { get; }

        // Get span ratios for section designs
        IReadOnlyList<double> SpanRatios { get; }

        // Get a list of warning objects that record issues that did not prevent calculation completion.
        IReadOnlyList<CsaWarning> Warnings { get; }

        // Get a list of error objects that record issues that prevented normal calculation completion.
        IReadOnlyList<CsaError> Errors { get; }

        // Get existence of longitudinal reinforcement
        bool HasLongitudinalRebar { get; }

        // Get existence of transverse reinforcement
        bool HasTransverseRebar { get; }
    }

    /// <summary>
    /// The cross-section design specs along a span; a handle created by the calculator.
    /// </summary>
    public interface ICsaSpanDesignSpec
    {
    }

    /// <summary>
    /// Forces along a span, each at a span ratio.
    /// </summary>
    public interface ICsaSpanForce
    {
        // Is span force a consistent data set. Perform equilibrium along XY directions.
        bool AreConsistentForces { get; }

        // Get section forces
        IReadOnlyList<ICsaCrossSectionForce> SectionForces { get; }

        // Get span ratios of force locations
        IReadOnlyList<double> SpanRatios { get; }
        /// <summary>
        /// Returns the cross section force at the given span ratio.
        /// </summary>
        ICsaCrossSectionForce SectionForceAtSpanRatio(double spanRatio);

        // Get name
        string Name { get; }

        // Get new span force transformed to the local coordinate system for the given location.
        ICsaSpanForce TransformedToLocation(IPoint2D location);
    }

    /// <summary>
    /// Sections and the span ratios they lie at.
    /// </summary>
    public interface ICsaSpanSegment
    {
        // Get span ratios
        IReadOnlyList<double> SpanRatios { get; }

        // Get concrete section definitions
        IReadOnlyList<ICsaConcreteSection> Sections { get; }
    }

    public interface ICsaSpanSegmentData
    {
        // Get exposure
        ExposureType Exposure { get; }

        // Get memberType
        MemberType SegMemberType { get; }
    }

    /// <summary>
    /// A transverse zone between two frame ratios. The density lists hold a starting value and an
    /// ending value.
    /// </summary>
    public interface ICsaTransverseRebarZone
    {
        // Get torsional transverse rebar density at frame ratio starting and ending density value
        IReadOnlyList<double> AsvDensityX { get; }

        // Get shear transverse rebar density at frame ratio starting and ending density value
        IReadOnlyList<double> AsvDensityY { get; }

        // Get end ratio
        double EndRatio { get; }

        // Get max spacing
        double MaxSpacing { get; }

        // Get rebar section used for design
        ICsaIndividualRebarSection IndividualRebarSection { get; }

        // Get start ratio
        double StartRatio { get; }

        // Get torsional and shear transverse reinforcing steel types.
        IReadOnlyList<TransverseRebarType> TransverseType { get; }
    }

    /// <summary>
    /// LateralOffset is used by linear rebar specs. Left is the first member, so it is the default
    /// value of the enum.
    /// </summary>
    public enum LateralOffset
    {
        Left,
        Right,
        Center
    }

    public enum MemberType
    {
        /// <summary>
        /// Beam and Column are given explicit values, so default(MemberType) is 0, which is not a
        /// named member.
        /// </summary>
        Beam = 1,
        Column = 2
    }

    public enum Offset
    {
        /// <summary>
        /// Out is the enum default, but CreateLinearRebarDesignSpec defaults its endOffset to In.
        /// </summary>
        Out,
        Center,
        In
    }

    public enum RebarCombinationType
    {
        /// <summary>
        /// Incorporation is the enum default.
        /// </summary>
        Incorporation,
        Addition
    }

    public enum StressStrainCurveType
    {
        /// <summary>
        /// Service is the enum default.
        /// </summary>
        Service,
        Strength
    }

    public enum SubsectionType
    {
        /// <summary>
        /// Gross is the enum default. The other members match the shear and torsion core flags on a
        /// section component.
        /// </summary>
        Gross,
        ShearCoreX,
        ShearCoreY,
        TorsionCore
    }

    public enum TransverseRebarType
    {
        /// <summary>
        /// Unset is the enum default, so an uninitialized transverse type reads as Unset.
        /// </summary>
        Unset,
        Open,
        Closed,
        Hoop,
        Spiral,
        // Cross ties do not confine: 7.6.5.2 counts only the types above CrossTie (Closed, Hoop, Spiral).
        CrossTie = Open
    }

}
