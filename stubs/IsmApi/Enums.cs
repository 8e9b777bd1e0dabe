// Stand-in for the model-repository API (namespace Bentley.Structural.Ism.Api_3_0): the enums the link plug-in
// and its filter use. The plug-in's handlers and the filter spell several members differently; names of one
// meaning are aliases of one value, so that what one side writes the other side finds.
namespace Bentley.Structural.Ism.Api_3_0
{
    public enum IsmChangeMagnitude { Unknown }

    // Several spellings per meaning: kDirectEntry (export), SPECIFIED (slab import); kDerivedMethod1, AS_CALCULATED, IsCalculated.
    public enum IsmConcretePropertyCalc
    {
        kDirectEntry, SPECIFIED = kDirectEntry,
        kDerivedMethod1, AS_CALCULATED = kDerivedMethod1, IsCalculated = kDerivedMethod1,
        DataProvidedInSetPropertyCommand,
    }

    public enum IsmCurve2DType { eLineSegment, ePolyline, eCircle, eRectangle }

    public enum IsmCurve3DType { eLineSegment, ePolyline }

    public enum IsmCurveMemberSystemKind
    {
        kReinforcedConcreteBeam, kReinforcedConcreteBrace, kReinforcedConcreteColumn, kReinforcedConcreteCorbel,
        kReinforcedConcreteCoupling, kReinforcedConcreteJoist, kReinforcedConcretePierPostBeam, kReinforcedConcreteWall,
        kSteelBeam, kSteelBeamJoist, kSteelColumn, kSteelColumnCrane, kSteelGirt, kSteelJoist, kSteelJoistGirder,
        kSteelLateralBrace, kSteelVerticalBrace,
    }

    // Export writes GeneralBeam and Brace; SetUseBasedOnLocation turns them into Beam / HorizontalBrace / VerticalBrace / Column.
    public enum IsmCurveMemberUse
    {
        UNDEFINED,
        Column, COLUMN = Column, ksCMUColumn = Column,
        Beam, ksCMUBeam = Beam,
        HorizontalBrace, ksCMUHorizBrace = HorizontalBrace,
        VerticalBrace, ksCMUVertBrace = VerticalBrace,
        GeneralBeam,
        Brace,
        EdgeMember,
    }

    public enum IsmExtrusionPlacement { AtEnd }

    public enum IsmFeatureAdditionUse { LoadResistingSystemEnum, OtherWebStiffener }

    public enum IsmLimitState { IsmLimitStateAllowableStressDesign, SLS, USL, IsmLimitStateLast }

    // Export names (end releases, brace and foundation kinds) share values with the import switches' names:
    // Simple = Gravity, FullyFixed = Moment, LoadResisting = Lateral, VerticalOnly = VERTICAL_ONLY.
    public enum IsmLoadResistance
    {
        None,
        Gravity, Simple = Gravity,
        Moment, FullyFixed = Moment,
        Lateral, LoadResisting = Lateral,
        Column,
        EndSeated, FullyContinuous, LoadBearing, WithinSurfaceMemberSurface, Base, NonStructural,
        VERTICAL_ONLY, VerticalOnly = VERTICAL_ONLY,
        VERTICAL_AND_THEIR_PERPENDICULAR, LATERAL_ONLY, LATERAL_AND_THEIR_PERPENDICULAR,
    }

    // The plug-in's handlers and the filter name the object kinds differently: one value per kind of object.
    public enum IsmObjectType
    {
        IsmFeatureCurveObj, eCurveMemberObject = IsmFeatureCurveObj,
        IsmFeatureAdditionObj, SURFACE_MEMBER = IsmFeatureAdditionObj,
        IsmFeatureBoundObj, SURFACE_MEMBER_MODIFIER = IsmFeatureBoundObj,
        IsmFeatureOpeningObj, SURFACE_MEMBER_OPENING = IsmFeatureOpeningObj,
        IsmGridlinesObj, Story = IsmGridlinesObj,
        IsmStoryObj, IsmCartesianGrid = IsmStoryObj,
        IsmLinearStoryGridLineObj, IsmRadialGrid = IsmLinearStoryGridLineObj,
        IsmLinearGridLineObj, IsmCartesianGridLine = IsmLinearGridLineObj,
        IsmRadialGridLineObj, IsmRadialGridLine = IsmRadialGridLineObj,
        IsmArclineGridLineObj, IsmCircularGridLine = IsmArclineGridLineObj,
        IsmMaterialObj, ksCurveMemberMaterialConcrete = IsmMaterialObj, kIsmConcreteType = IsmMaterialObj,
        IsmRebarMaterialObj, ksCurveMemberMaterialSteel = IsmRebarMaterialObj, kIsmSteelType = IsmRebarMaterialObj,
        IsmParametricShapeObj, ksSectionConcrete = IsmParametricShapeObj,
        IsmProfileObj, ksSectionSteel = IsmProfileObj,
        IsmRebarAreaDefnObj,
        IsmCompositeSteelDeckObj,
        IsmJoistObj,
        IsmJoistMemberObj,
        IsmSpaceObj,
        IsmCurveMemberObj,
        IsmCurveLoadObj,
        IsmPointLoadObj,
        IsmPointLoadOnSpectrumObj,
        IsmLoadCaseObj,
        IsmShearStudZoneObj,
        IsmStructureGroupObj,
        IsmRebarCageObj,
        IsmRebarCircleObj,
        IsmRebarHoopObj,
        IsmRebarLinearObj,
        IsmRebarRectangleObj,
        IsmRebarSpiralObj,
        IsmRebarSpiralLinearObj,
        IsmRebarSurfaceObj,
        IsmStraightRebarSurfaceObj,
    }

    // Four families (ISM_*, *_FIXED_PARAMETRIC_SECTION, Ism*Section, short table names): one value per shape.
    public enum IsmParametricShapeKind
    {
        ISM_SOLID_RECTANGLE, IsmSolidRectangleSection = ISM_SOLID_RECTANGLE, FlatBar = ISM_SOLID_RECTANGLE, RECTANGLE_FIXED_PARAMETRIC_SECTION = ISM_SOLID_RECTANGLE,
        ISM_SOLID_CIRCLE, IsmSolidCircleSection = ISM_SOLID_CIRCLE, RBar = ISM_SOLID_CIRCLE, Circular = ISM_SOLID_CIRCLE, SOLID_CIRCLE_FIXED_PARAMETRIC_SECTION = ISM_SOLID_CIRCLE,
        ISM_T_SHAPE, IsmTSection = ISM_T_SHAPE, Tee = ISM_T_SHAPE, TSection = ISM_T_SHAPE, T_SHAPE_FIXED_PARAMETRIC_SECTION = ISM_T_SHAPE,
        ISM_I_SHAPE, IsmISection = ISM_I_SHAPE, I = ISM_I_SHAPE, WShape = ISM_I_SHAPE,
        ISM_C_SHAPE, IsmChannelSection = ISM_C_SHAPE, Channel = ISM_C_SHAPE,
        ISM_L_SHAPE, IsmLSection = ISM_L_SHAPE, L = ISM_L_SHAPE,
        ISM_DOUBLE_L_SHAPE, IsmDoubleAngleSection = ISM_DOUBLE_L_SHAPE, LL = ISM_DOUBLE_L_SHAPE, DoubleLShape = ISM_DOUBLE_L_SHAPE,
        ISM_HOLLOW_CIRCLE, IsmHollowCircleSection = ISM_HOLLOW_CIRCLE, Pipe = ISM_HOLLOW_CIRCLE,
        ISM_HOLLOW_RECTANGLE, IsmHollowRectangleSection = ISM_HOLLOW_RECTANGLE, Rectangular = ISM_HOLLOW_RECTANGLE,
        ISM_ROUNDED_HOLLOW_RECTANGLE, IsmRoundedHollowRectangleSection = ISM_ROUNDED_HOLLOW_RECTANGLE,
        IsmBentPlateSection, IsmRoundedChannelSection, IsmRoundedLippedChannelSection, IsmRoundedLippedZSection,
        IsmRoundedZSection, IsmSchifflerizedLSection,
    }

    // Written only: BOTTOM = LowerSurface, CENTER = Centroid.
    public enum IsmPlacementSurface
    {
        LowerSurface, BOTTOM = LowerSurface,
        Centroid, CENTER = Centroid,
        UpperSurface, Top, BasePlate, CenterLine,
    }

    public enum IsmRebarHook { Straight, Hook90, Hook135, Hook180, Anchor, Continuous, Cranked }

    public enum IsmRebarSurface { RebarLong }

    public enum IsmRebarUse { Longitudinal, Shear }

    public enum IsmSectionPlacementPoint { Centroid, CentroidPlacementPoint, CentroidStart, BottomCenter, Steel_TShape_Top, WShape_2_4_0_AddValue }

    public enum IsmSteelDeckKind { Standard, SineWave }

    public enum IsmSteelJoistBearing { IsmSteelJoistBearingEnd }

    public enum IsmSteelJoistKind { Girder }

    public enum IsmSurfaceMemberBendingBehavior
    {
        OneWay, ONE_WAY_PRIMARY = OneWay,
        TwoWay, TWO_WAY = TwoWay,
    }

    public enum IsmSurfaceMemberModifierUse
    {
        ADD, Modifier = ADD,
        REMOVE,
    }

    public enum IsmSurfaceMemberSystemKind { CastInPlace, PouredConcrete, Wall }

    // Walls are written as Diaphragm, slabs as SurfaceMember, isolated and continuous footings as Foundation;
    // the import switches read them as BEARING_WALL, SUSPENDED and FOUNDATION.
    public enum IsmSurfaceMemberUse
    {
        UNDEFINED,
        BEARING_WALL, Wall = BEARING_WALL, Diaphragm = BEARING_WALL,
        SUSPENDED, SurfaceMember = SUSPENDED, Decking = SUSPENDED, HorizontalFloor = SUSPENDED,
        FOUNDATION, Foundation = FOUNDATION, MassDiaphragm = FOUNDATION,
        HorizontalRoof, SlopedRoof, InclinedOrSlopedFloor,
    }

    public enum IsmUserUnits { None, Us, Si, MetricCMkN }
}
