// Stand-in for the model-repository API (namespace Bentley.Structural.Ism.Api_3_0): the interfaces of the
// object model, with the members that the link plug-in and its filter call. Implementations: Objects.cs, Geometry.cs, Model.cs.
using System.Collections.Generic;

namespace Bentley.Structural.Ism.Api_3_0
{
    public interface IIsmApi {
      object Command(string command, params object[] args);
      IIsmModel CreateModel();
      bool CreateRepositoryWithUi(string repositoryPath, IIsmModel model, string applicationInfo);
      void CreateRepositoryWithoutUi(string repositoryPath, IIsmModel model, string changeDescription);
      IIsmAxesOrientation3D NewAxesOrientation3D(IIsmPoint3D rAxis, IIsmPoint3D sAxis);
      IIsmSurface2D NewCircle2D(IIsmPoint2D center, double radius);
      IIsmCurve3D NewClosedPolyline3D(IIsmPoint3D[] points);
      IIsmCoordinateSystem3D NewCoordinateSystem3D(IIsmPoint3D origin, IIsmAxesOrientation3D axes);
      IIsmLineSegment2D NewLineSegment2D(IIsmPoint2D start, IIsmPoint2D end);
      IIsmLineSegment3D NewLineSegment3D(IIsmPoint3D start, IIsmPoint3D end);
      IIsmLineSegment3D NewLineSegment3D(double x1, double y1, double z1, double x2, double y2, double z2);
      IIsmPoint2D NewPoint2D(double x, double y);
      IIsmPoint3D NewPoint3D(double x, double y, double z);
      IIsmPolyline2D NewPolyline2D(IIsmPoint2D[] points);
      IIsmCurve3D NewPolyline3D(IIsmPoint3D[] points);
      IIsmVolumeExtrusion3D NewSolidExtrusion3D(IIsmCoordinateSystem3D cs, IIsmShape2D baseShape, double depth, IsmExtrusionPlacement placement);
      IIsmSurface2D NewSurface2D(IIsmCurve2D boundary);
      IIsmVolumeExtrusion3D NewVolumeExtrusion3D(IIsmCoordinateSystem3D cs, IIsmShape2D baseShape, double depth, IsmExtrusionPlacement placement);
      IIsmModel ReadRepository(string repositoryPath, string filterDllPath, string filterClassName, string filterInitializer);
      IIsmModel ReadRepositoryWithoutUi(string repositoryPath, string filterDllPath, string filterClassName, string filterInitializer);
      void SetUserUnits(IsmUserUnits units);
      IIsmUpdateApplicationInfo UpdateApplicationWithUi(string repositoryPath, IIsmModel model, string filterDllPath, string filterClassName, string filterInitializer, string applicationInfo);
      bool UpdateRepositoryWithUi(string repositoryPath, IIsmModel model, string filterDllPath, string filterClassName, string filterInitializer, string applicationInfo);
      void UpdateRepositoryWithoutUi(string repositoryPath, IIsmModel model, string filterDllPath, string filterClassName, string filterInitializer, IsmChangeMagnitude magnitude, string applicationInfo);
    }
    public interface IIsmAreaSurfaceRebar : IIsmObject {
      IIsmPoint3D BarDirection { get; set; }
      double BarSpacing { get; set; }
      bool ConsiderMemberOpenings { get; set; }
      IsmRebarHook EndHook { get; set; }
      double EndHookDirection { get; set; }
      IIsmCurve3D LayoutBoundary { get; set; }
      IIsmRebarMaterial Material { get; set; }
      void PutInStandardForm();
      IsmRebarHook StartHook { get; set; }
      double StartHookDirection { get; set; }
      IsmRebarUse Use { get; set; }
    }
    public interface IIsmAxesOrientation3D : IIsmGeometric {
    }
    public interface IIsmCartesianGrid : IIsmGrid {
      IIsmCartesianGridLine AddRGridLine(string id);
      IIsmCartesianGridLine AddSGridLine(string id);
      bool IsOrthogonal { get; }
    }
    public interface IIsmCartesianGridLine : IIsmGridLine {
      double? Coordinate { get; set; }
      void CopyShadowId(double tolerance);
      bool IsRGridLine { get; }
      double? MaximumExtent { get; set; }
      double? MinimumExtent { get; set; }
    }
    public interface IIsmCircleParallelRebar : IIsmParallelRebar {
      int? BarCount { get; set; }
      double? Diameter { get; set; }
    }
    public interface IIsmCircleTieRebar : IIsmPerpendicularRebar {
      double? Diameter { get; set; }
    }
    public interface IIsmCircularArc2D : IIsmCurve2D {
      IIsmPoint2D Center { get; }
      double Radius { get; }
    }
    public interface IIsmCircularGridLine : IIsmGridLine {
      void CopyShadowId(double tolerance);
      double? MaximumAngle { get; set; }
      double? MinimumAngle { get; set; }
      double? Radius { get; set; }
    }
    public interface IIsmCompositeDeck : IIsmSurfaceMemberMaterial {
      IIsmConcrete Concrete { get; set; }
      IIsmSteelDeck SteelDeck { get; set; }
    }
    public interface IIsmConcentratedSurfaceRebar : IIsmObject {
      int? BarCount { get; set; }
      IIsmPoint3D BarDirection { get; set; }
      double BarLength { get; set; }
      double BarSpacing { get; set; }
      IsmRebarHook EndHook { get; set; }
      int EndHookDirection { get; set; }
      IIsmPoint3D LayoutDirection { get; set; }
      IIsmPoint3D LayoutPoint { get; set; }
      IIsmRebarMaterial Material { get; set; }
      void PutInStandardForm();
      IsmRebarHook StartHook { get; set; }
      int StartHookDirection { get; set; }
      IsmRebarUse Use { get; set; }
    }
    public interface IIsmConcrete : IIsmCurveMemberMaterial, IIsmSurfaceMemberMaterial {
      double? CompressiveStrength { get; set; }
      IsmConcretePropertyCalc? ElasticModulusCalc { get; set; }
      double? PoissonsRatio { get; set; }
      double? SpecifiedElasticModulus { get; set; }
      double? SpecifiedTensileStrength { get; set; }
      IsmConcretePropertyCalc? TensileStrengthCalc { get; set; }
      double? UnitMass { get; set; }
      List<IIsmCurveMember> UsedByCurveMembers { get; }
    }
    public interface IIsmCoordinateSystem3D : IIsmGeometric {
      IIsmPoint3D Origin { get; }
      IIsmPoint3D RAxis { get; }
      IIsmPoint3D SAxis { get; }
      IIsmPoint3D ToLocalVector(IIsmPoint3D globalVector);
    }
    public interface IIsmCurve2D : IIsmGeometric {
      IsmCurve2DType CurveType { get; }
    }
    public interface IIsmCurve3D : IIsmGeometric {
      IIsmPoint3D ClosestPoint(IIsmPoint3D point);
      IIsmPoint3D ControlPoint(int index);
      List<IIsmPoint3D> ControlPoints();
      IsmCurve3DType CurveType { get; }
      IIsmPoint3D DirectionAlongLength(double length);
      IIsmPoint3D EndPoint { get; }
      bool IsPlanar(double tolerance);
      double Length { get; }
      IIsmCurve3D Offset(IIsmPoint3D vector);
      IIsmPoint3D PointAlongLength(double a0);
      IIsmPoint3D PointAlongRatio(double ratio);
      IIsmPoint3D StartDirection { get; }
      IIsmPoint3D StartPoint { get; }
      IIsmPoint3D UnitVector();
      IIsmPoint3D Vector();
    }
    public interface IIsmCurveChain2D : IIsmCurve2D {
      IIsmCurve2D Curve(int a0);
      int CurveCount { get; }
    }
    public interface IIsmCurveForceMemberLoad : IIsmObject {
      object Command(string command, params object[] args);
      IIsmCurve3D Location { get; set; }
      void SetUniformForceAndMoment(IIsmPoint3D force, IIsmPoint3D moment);
      bool? UseProjectedScale { get; set; }
    }
    public interface IIsmCurveMember : IIsmSpanningMember {
      IIsmCircleParallelRebar AddCircleParallelRebar(string id);
      IIsmCircleTieRebar AddCircleTieRebar(string id);
      IIsmConcentratedSurfaceRebar AddConcentratedSurfaceRebar(string id);
      IIsmFeatureAddition AddFeatureAddition();
      IIsmFeatureSubtraction AddFeatureSubtraction();
      IIsmOpenUTieRebar AddOpenUTieRebar(string id);
      IIsmRectangleParallelRebar AddRectangleParallelRebar(string id);
      IIsmRectangleTieRebar AddRectangleTieRebar(string id);
      IIsmShearStudZone AddShearStudZone();
      IIsmSpiralTieRebar AddSpiralTieRebar(string id);
      IIsmStraightPerpendicularRebar AddStraightPerpendicularRebar(string id);
      double? Camber { get; set; }
      IIsmCoordinateSystem3D CoordinateSystemAtStart();
      void CopyShadowMirrorAndAdjustAll();
      void CopyShadowPlacementPointAndAdjustLocation();
      void CopyShadowProperty(string propertyName);
      bool CopyShadowShearStudZones(int studCount);
      List<IIsmObject> Features { get; }
      IIsmNode FirstNode { get; }
      IIsmNode LastNode { get; }
      IIsmCurve3D Location { get; set; }
      IIsmCurveMemberMaterial Material { get; set; }
      bool? MirrorShapeAboutYAxis { get; set; }
      List<IIsmNode> Nodes { get; }
      List<IIsmNode> NodesInOrder { get; }
      IIsmPoint3D Orientation { get; set; }
      IsmSectionPlacementPoint? PlacementPoint { get; set; }
      bool? RAxisRotationFixity1 { get; set; }
      bool? RAxisRotationFixity2 { get; set; }
      double ReactionForceAtEnd { get; set; }
      double ReactionForceAtStart { get; set; }
      IsmLimitState ReactionLimitState { get; set; }
      bool? SAxisRotationFixity1 { get; set; }
      bool? SAxisRotationFixity2 { get; set; }
      IIsmSection Section { get; set; }
      void SetPlacementPointAndAdjustLocation(IsmSectionPlacementPoint placementPoint);
      void SetUseBasedOnLocation();
      IIsmObject ShadowObject { get; }
      List<IIsmShearStudZone> ShearStudZones { get; }
      List<IIsmShearStudZone> ShearStudZonesInOrder { get; }
      IIsmStory Story { get; set; }
      IsmCurveMemberSystemKind? SystemKind { get; set; }
      bool? TAxisRotationFixity1 { get; set; }
      bool? TAxisRotationFixity2 { get; set; }
      IsmCurveMemberUse? Use { get; set; }
    }
    public interface IIsmCurveMemberMaterial : IIsmMaterial {
    }
    public interface IIsmFeatureAddition : IIsmObject {
      void CopyShadowId();
      IIsmGeometric Geometry { get; set; }
      IIsmMaterial Material { get; set; }
      IsmFeatureAdditionUse Use { get; set; }
    }
    public interface IIsmFeatureSubtraction : IIsmObject {
      void CopyShadowId();
      IIsmGeometric Geometry { get; set; }
    }
    public interface IIsmFixedParametricSection : IIsmSection {
      void GetCShapeDimensions(ref double depth, ref double flangeThickness, ref double flangeWidth, ref double webThickness);
      void GetDoubleLShapeDimensions(ref double depth, ref double width, ref double thickness, ref double gap);
      void GetHollowCircleDimensions(ref double diameter, ref double thickness);
      void GetHollowRectangleDimensions(ref double depth, ref double width, ref double thickness);
      void GetIShapeDimensions(ref double depth, ref double flangeThickness, ref double flangeWidth, ref double webThickness);
      void GetLShapeDimensions(ref double depth, ref double width, ref double thickness);
      void GetRoundedHollowRectangleDimensions(ref double depth, ref double width, ref double thickness, ref double radius);
      void GetSolidCircleDimensions(out double diameter);
      void GetSolidRectangleDimensions(out double depth, out double width);
      void GetTShapeDimensions(out double depth, out double flangeThickness, out double flangeWidth, out double webThickness);
      IsmParametricShapeKind? ParametricShapeKind();
    }
    public interface IIsmGeometric {
    }
    public interface IIsmGrid : IIsmObject {
      bool IsPlanGrid { get; }
      string Name { get; set; }
      IIsmPoint3D Origin { get; set; }
      IIsmPoint3D RAxis { get; }
      void SetRAxisSAxis(IIsmPoint3D rAxis, IIsmPoint3D sAxis);
      List<IIsmStory> UsedByStories { get; }
    }
    public interface IIsmGridLine : IIsmObject {
      bool? EndBubble { get; set; }
      IIsmGrid Grid { get; }
      string Name { get; set; }
      bool? StartBubble { get; set; }
    }
    public interface IIsmLayerParallelRebar : IIsmParallelRebar {
      int BarCount { get; set; }
      void SetUniformEndHookDirection(double direction);
      void SetUniformStartHookDirection(double direction);
      double Width { get; set; }
    }
    public interface IIsmLineSegment2D : IIsmCurve2D {
      double DistanceFromSegment(IIsmPoint2D a0);
      IIsmPoint2D EndPoint { get; }
      double Length { get; }
      double Ratio(IIsmPoint2D point);
      IIsmPoint2D StartPoint { get; }
    }
    public interface IIsmLineSegment3D : IIsmCurve3D {
      double DistanceFromSegment(IIsmPoint3D point);
    }
    public interface IIsmLoadCase : IIsmObject {
      IIsmCurveForceMemberLoad AddCurveForce(IIsmSpanningMember a0, string a1);
      IIsmPointForceMemberLoad AddPointForce(IIsmSpanningMember a0, string a1);
      IIsmSurfaceForceMemberLoad AddSurfaceForce(IIsmSurfaceMember a0, string a1);
    }
    public interface IIsmMaterial : IIsmObject {
      void CopyShadowProperty(string propertyName);
      string Name { get; set; }
    }
    public interface IIsmMember : IIsmObject {
    }
    public interface IIsmModel {
      IIsmCartesianGrid AddCartesianGrid(string id);
      IIsmCompositeDeck AddCompositeDeck(string id);
      IIsmConcrete AddConcrete(string id);
      IIsmCurveMember AddCurveMember(string a0);
      IIsmLoadCase AddLoadCase(string a0);
      List<IIsmNode> AddMissingNodes(double connectionProximity, double nodeMergingTolerance);
      IIsmParametricSection AddParametricSection(string id, IsmParametricShapeKind kind);
      IIsmRadialGrid AddRadialGrid(string id);
      IIsmRebarMaterial AddRebarMaterial(string a0);
      IIsmTableSteelJoist AddShadowTableSteelJoist(string joistName, IsmSteelJoistBearing bearing);
      IIsmSjiParallelChordJoistGirder AddSjiParallelChordJoistGirder(string id);
      IIsmSteel AddSteel(string id);
      IIsmStory AddStory(string a0);
      IIsmSurfaceMember AddSurfaceMember(string a0);
      IIsmTableSection AddTableSection(string standardsOrganization, string sectionName);
      IIsmTableSteelDeck AddTableSteelDeck(string organization, string revision, string profileName, double thickness);
      IIsmTableSteelJoist AddTableSteelJoist(string standard, string joistName, IsmSteelJoistBearing bearing);
      void AlignNodes(List<IIsmNode> nodes, bool alignCurveMembers, bool alignSurfaceMembers);
      IIsmCurveMember FindCurveMember(string id);
      IIsmObject FindObject(string id);
      IIsmParametricSection FindParametricSection(string id);
      IIsmStory FindStory(string id);
      IIsmSurfaceMember FindSurfaceMember(string id);
      List<IIsmNode> FixNodes(double connectionProximity, double nodeMergingTolerance, double nodeMemberSeparationFactor);
      List<IIsmCompositeDeck> GetCompositeDecks();
      List<IIsmConcrete> GetConcretes();
      List<IIsmCurveMember> GetCurveMembers();
      List<IIsmNode> GetNodes();
      List<IIsmObject> GetObjects();
      List<IIsmParametricSection> GetParametricSections();
      List<IIsmRebarMaterial> GetRebarMaterials();
      List<IIsmSjiParallelChordJoistGirder> GetSjiParallelChordJoistGirders();
      List<IIsmSteel> GetSteels();
      List<IIsmStory> GetStories();
      List<IIsmSurfaceMember> GetSurfaceMembers();
      List<IIsmTableSection> GetTableSections();
      List<IIsmTableSteelDeck> GetTableSteelDecks();
      bool IsShadowTableSteelJoistSupported(string a0, IsmSteelJoistBearing a1);
      bool IsTableSectionSupported(string a0, string a1);
      bool IsTableSteelJoistSupported(ref string standard, ref string joistName);
      void MoveNodesIntoSimplifiedPlanes(List<IIsmNode> nodes, double planeTolerance, double nodeMergingTolerance);
      void RemoveUnusedMaterials();
      void RemoveUnusedNodes();
      void RemoveUnusedRebarMaterials();
      void RemoveUnusedSections();
      void RemoveUnusedTableSteelDecks();
      void RemoveUnusedTableSteelJoists();
      IIsmModel ShadowModel { get; set; }
      void ToGlobalCoordinates(IIsmCoordinateSystem3D cs);
      void ToLocalCoordinates(IIsmCoordinateSystem3D cs);
    }
    public interface IIsmNode : IIsmObject {
      void CopyShadowId(double tolerance);
      IIsmPoint3D Location { get; }
      List<IIsmMember> Members { get; }
      void RemoveMember(IIsmMember member);
    }
    public interface IIsmObject {
      void CopyAllShadowProperties();
      string Id { get; }
      IsmObjectType IsmType { get; }
      string ShortId { get; }
    }
    public interface IIsmOpenUTieRebar : IIsmPerpendicularRebar {
      double? Depth { get; set; }
      double? Width { get; set; }
    }
    public interface IIsmParallelRebar : IIsmObject {
      IsmRebarHook EndHook { get; set; }
      IIsmCurve3D LayoutPath { get; set; }
      IIsmRebarMaterial Material { get; set; }
      void PutInStandardForm();
      void SetEndHookDirectionsInward();
      void SetEndHookDirectionsOutward();
      void SetStartHookDirectionsOutward();
      IsmRebarHook StartHook { get; set; }
      IIsmPoint3D TAxis { get; set; }
      IsmRebarUse Use { get; set; }
    }
    public interface IIsmParametricSection : IIsmFixedParametricSection {
      void SetCShapeDimensions(double depth, double flangeThickness, double flangeWidth, double webThickness);
      void SetDoubleLShapeDimensions(double depth, double width, double thickness, double gap);
      void SetHollowCircleDimensions(double diameter, double thickness);
      void SetHollowRectangleDimensions(double depth, double width, double thickness);
      void SetIShapeDimensions(double depth, double flangeThickness, double flangeWidth, double webThickness);
      void SetLShapeDimensions(double depth, double width, double thickness);
      void SetSolidCircleDimensions(double diameter);
      void SetSolidRectangleDimensions(double depth, double width);
      void SetTShapeDimensions(double depth, double flangeThickness, double flangeWidth, double webThickness);
    }
    public interface IIsmParametricSteelDeck : IIsmSteelDeck {
      void GetSineWaveDeckDimensions(ref double depth, ref double pitch);
      void GetStandardDeckDimensions(ref double depth, ref double pitch, ref double topWidth, ref double bottomWidth);
    }
    public interface IIsmParametricSteelJoist : IIsmSteelJoist {
      void GetSjiGirderParallelChord(ref double depth, ref int spaces, ref double pointLoad, ref IsmLimitState loadKind, ref IsmSteelJoistBearing bearing);
    }
    public interface IIsmPerpendicularRebar : IIsmObject {
      IsmRebarHook EndHook { get; set; }
      int EndHookDirection { get; set; }
      IIsmCurve3D LayoutPath { get; set; }
      IIsmRebarMaterial Material { get; set; }
      void PutInStandardForm();
      void SetSAxisTAxis(IIsmPoint3D sAxis, IIsmPoint3D tAxis);
      double? Spacing { get; set; }
      IsmRebarHook StartHook { get; set; }
      int StartHookDirection { get; set; }
      IsmRebarUse Use { get; set; }
    }
    public interface IIsmPoint2D : IIsmGeometric {
      double X { get; }
      double Y { get; }
    }
    public interface IIsmPoint3D : IIsmGeometric {
      IIsmPoint3D CrossProduct(IIsmPoint3D other);
      double Distance(IIsmPoint3D other);
      double DotProduct(IIsmPoint3D other);
      bool Equals(IIsmPoint3D other, double relativeTolerance, double absoluteTolerance);
      double Magnitude();
      IIsmPoint3D Minus(IIsmPoint3D other);
      IIsmPoint3D Offset(IIsmPoint3D vector);
      IIsmPoint3D Plus(IIsmPoint3D other);
      IIsmPoint3D Times(double factor);
      IIsmPoint3D UnitVector();
      double X { get; }
      double Y { get; }
      double Z { get; }
    }
    public interface IIsmPointForceMemberLoad : IIsmObject {
      object Command(string command, params object[] args);
      IIsmPoint3D Force { get; set; }
      IIsmPoint3D Location { get; set; }
    }
    public interface IIsmPolyline2D : IIsmCurve2D {
      bool IsClosed(int index, double tolerance);
      IIsmPoint2D Point(int index);
      int PointCount { get; }
    }
    public interface IIsmRadialGrid : IIsmGrid {
      IIsmCircularGridLine AddCircularGridLine(string id);
      IIsmRadialGridLine AddRadialGridLine(string id);
    }
    public interface IIsmRadialGridLine : IIsmGridLine {
      double? Angle { get; set; }
      void CopyShadowId(double tolerance);
      double? MaximumRadius { get; set; }
      double? MinimumRadius { get; set; }
    }
    public interface IIsmRebar : IIsmObject {
      void AddMember(IIsmSpanningMember member);
    }
    public interface IIsmRebarMaterial : IIsmMaterial {
      double? Area { get; set; }
      double? Diameter { get; set; }
      IsmRebarSurface? Surface { get; set; }
      double? YieldStress { get; set; }
    }
    public interface IIsmRectangleParallelRebar : IIsmParallelRebar {
      List<IIsmPoint2D> BarPositions { get; }
      int? BottomBarCount { get; set; }
      int? CornerBarCount { get; set; }
      double? Depth { get; set; }
      int? LeftBarCount { get; set; }
      int? RightBarCount { get; set; }
      int? TopBarCount { get; set; }
      double? Width { get; set; }
    }
    public interface IIsmRectangleTieRebar : IIsmPerpendicularRebar {
      double? Depth { get; set; }
      double? Width { get; set; }
    }
    public interface IIsmSection : IIsmObject {
      string Name { get; set; }
      List<IIsmCurveMember> UsedByCurveMembers { get; }
    }
    public interface IIsmShape2D : IIsmGeometric {
      IIsmSurface2D Surface(int index);
    }
    public interface IIsmShearStudZone : IIsmObject {
      int Index { get; }
      int? StudCount { get; set; }
      double? StudDiameter { get; set; }
      double? StudLength { get; set; }
      double? StudTensileStrength { get; set; }
      double? ZoneLength { get; set; }
    }
    public interface IIsmSjiParallelChordJoistGirder : IIsmParametricSteelJoist {
      IsmSteelJoistBearing Bearing { get; set; }
      double Depth { get; set; }
      IsmSteelJoistKind? JoistKind { get; }
      IsmLimitState LoadKind { get; set; }
      double PointLoad { get; set; }
      void SetStandardSjiName();
      int Spaces { get; set; }
    }
    public interface IIsmSpanningMember : IIsmMember {
      IsmLoadResistance? LoadResistance { get; set; }
    }
    public interface IIsmSpiralTieRebar : IIsmPerpendicularRebar {
      double? Diameter { get; set; }
    }
    public interface IIsmSteel : IIsmCurveMemberMaterial, IIsmSurfaceMemberMaterial {
      double? ElasticModulus { get; set; }
      bool IsFeatureMaterial { get; }
      double? PoissonsRatio { get; set; }
      List<IIsmCurveMember> UsedByCurveMembers { get; }
      double? YieldStress { get; set; }
    }
    public interface IIsmSteelDeck : IIsmSurfaceMemberMaterial {
    }
    public interface IIsmSteelJoist : IIsmSection {
    }
    public interface IIsmStory : IIsmObject {
      void AddGrid(IIsmGrid grid);
      string Name { get; set; }
      double? ReferenceElevation { get; set; }
    }
    public interface IIsmStraightPerpendicularRebar : IIsmPerpendicularRebar {
      double Length { get; set; }
    }
    public interface IIsmSurface2D : IIsmShape2D {
      IIsmSurface2D Offset(IIsmPoint2D vector);
      IIsmCurve2D Perimeter { get; }
    }
    public interface IIsmSurfaceForceMemberLoad : IIsmObject {
      object Command(string command, params object[] args);
      IIsmCurve3D Location { get; set; }
      void SetUniformForceAndMoment(IIsmPoint3D force, IIsmPoint3D moment);
      bool? UseProjectedScale { get; set; }
    }
    public interface IIsmSurfaceMember : IIsmSpanningMember, IIsmSurfaceMemberRegion {
      IIsmAreaSurfaceRebar AddAreaSurfaceRebar(string id);
      IIsmConcentratedSurfaceRebar AddConcentratedSurfaceRebar(string id);
      IIsmLayerParallelRebar AddLayerParallelRebar(string id);
      IIsmSurfaceMemberModifier AddModifier(string a0);
      IIsmSurfaceMemberOpening AddOpening(string a0);
      IIsmRectangleTieRebar AddRectangleTieRebar(string id);
      IIsmCurve3D Boundary { get; set; }
      void CopyCompatibleShadowSystemKind();
      void CopyShadowBoundaryPointOrderAndAdjustAll();
      void CopyShadowPlacementSurfaceAndAdjustAll();
      bool HasUniformThickness { get; }
      List<IIsmSurfaceMemberModifier> Modifiers { get; }
      string Name { get; set; }
      List<IIsmMember> NodeConnectedMembers { get; }
      List<IIsmNode> Nodes { get; }
      List<IIsmSurfaceMemberOpening> Openings { get; }
      IsmPlacementSurface PlacementSurface { get; set; }
      void PutInStandardForm();
      List<IIsmRebar> Rebars { get; }
      void SetPlacementSurfaceAndAdjustAll(IsmPlacementSurface a0);
      void SetUniformOffset(double offset);
      IIsmObject ShadowObject { get; }
      IIsmStory Story { get; set; }
      IsmSurfaceMemberSystemKind SystemKind { get; set; }
      double[] Thickness { get; }
      IsmSurfaceMemberUse? Use { get; set; }
    }
    public interface IIsmSurfaceMemberMaterial : IIsmMaterial {
    }
    public interface IIsmSurfaceMemberModifier : IIsmSurfaceMemberRegion {
      IIsmCurve3D Boundary { get; set; }
      void CopyShadowBoundaryPointOrderAndAdjustAll();
      void CopyShadowId();
      IsmPlacementSurface PlacementSurface { get; set; }
      void SetPlacementSurfaceAndAdjustOffset(IsmPlacementSurface a0);
      IIsmSurfaceMember SurfaceMember { get; }
      IsmSurfaceMemberModifierUse? Use { get; set; }
    }
    public interface IIsmSurfaceMemberOpening : IIsmObject {
      IIsmCurve3D Boundary { get; set; }
      void CopyShadowBoundaryPointOrder();
      void CopyShadowId();
      void ForceBoundaryToBeInSurfaceMemberSurface();
      IIsmSurfaceMember SurfaceMember { get; }
    }
    public interface IIsmSurfaceMemberRegion : IIsmObject {
      double? AverageThickness { get; }
      IsmSurfaceMemberBendingBehavior? BendingBehavior { get; set; }
      IIsmSurfaceMemberMaterial Material { get; set; }
      IIsmPoint3D RAxisOrientation { get; set; }
      void SetUniformThickness(double thickness);
    }
    public interface IIsmTableSection : IIsmFixedParametricSection {
      string SectionName { get; }
      string StandardsOrganization { get; }
    }
    public interface IIsmTableSteelDeck : IIsmSteelDeck {
      IsmSteelDeckKind DeckKind { get; }
      string Organization { get; }
      string ProfileName { get; }
      string Revision { get; }
      double? Thickness { get; }
      List<IIsmCompositeDeck> UsedByCompositeDecks { get; }
      List<IIsmSurfaceMemberModifier> UsedBySurfaceMemberModifiers { get; }
      List<IIsmSurfaceMember> UsedBySurfaceMembers { get; }
    }
    public interface IIsmTableSteelJoist : IIsmSteelJoist {
      IsmSteelJoistBearing Bearing { get; }
    }
    public interface IIsmUpdateApplicationInfo {
      List<IIsmObject> AddedObjects { get; }
      List<IIsmObject> ModifiedObjects { get; }
      List<IIsmObject> RemovedObjects { get; }
      IIsmModel UpdatedModel { get; }
    }
    public interface IIsmVolumeExtrusion3D : IIsmGeometric {
      IIsmShape2D BaseShape { get; }
      IIsmCoordinateSystem3D CoordinateSystem { get; }
    }
}
