namespace RAMDATAACCESSLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Member Inside Polygon Category
    /// </summary>
    [Guid("FD2024B3-B98E-4539-A0A2-461ADFEAE974")]
    public enum EMemberInPolyCategory
    {
        eStartMemPolyCat = 0,
        eEndMemPolyCat = 1,
        eAboveMemPolyCat = 2,
        eBelowMemPolyCat = 3,
        ePassThroughMemPolyCat = 4,
    }

    /// <summary>
    /// Member Orientation
    /// </summary>
    [Guid("5E055A8E-B5F6-4D2D-A422-BA2818FC09A8")]
    public enum EMemberOrientation
    {
        /// <summary>
        /// eOrientUnknown is -1, so a default or unset value reads as eOrientVertical.
        /// </summary>
        eOrientUnknown = -1,
        eOrientVertical = 0,
        eOrientHorizontal = 1,
    }

    /// <summary>
    /// Member Side
    /// </summary>
    [Guid("4259BF53-F8BB-4DE5-BD8A-FD846D996D1E")]
    public enum EMemberSide
    {
        eMemLeftSide = 0,
        eMemRightSide = 1,
        eMemNoSide = 2,
        eMemBothSides = 3,
    }

    /// <summary>
    /// Merge State of a load case.
    /// </summary>
    [Guid("C10E267B-D3C4-4BD6-8535-F82CDCB29661")]
    public enum EMergeState
    {
        /// <summary>
        /// eMergedLdCase is negative, so a default value reads as eSingleLoadCase, not as a merged
        /// case.
        /// </summary>
        eMergedLdCase = -1,
        eSingleLoadCase = 0,
        eLoadCaseUsedInAMerge = 1,
    }

    /// <summary>
    /// Node Filter enumeration
    /// (Used by COM Only)
    /// </summary>
    [Guid("6363932A-FB41-42DA-8EC2-587429AD5376")]
    public enum ENodeFilter
    {
        eNFilter_NoFilter = 0,
        eNFilter_AtFoundation = 1,
    }

    /// <summary>
    /// OtherSectProps Filter enumeration
    /// (Used by COM Only)
    /// </summary>
    [Guid("60E0E1D4-F1B6-469E-A6EB-722F24C3A5CD")]
    public enum EOtherSectPropsFilter
    {
        eOSPFilter_NoFilter = 0,
        eOSPFilter_MemType = 1,
    }

    /// <summary>
    /// Open model as "ReloadMDF" or from the RAMFrameAnalysis folder
    /// </summary>
    [Guid("61DB41B2-BC74-4232-A0E9-89415276B8DB")]
    public enum EPartialReloadType
    {
        eReloadMDF = 0,
        eReloadRAMFrameAnalysis = 1,
    }

    /// <summary>
    /// Pile Configuration Type
    /// </summary>
    [Guid("DB2A5E1B-4153-4CCC-B296-5C25E6730E6C")]
    public enum EPileConfiguration
    {
        /// <summary>
        /// The names do not follow the pile count. Values 1, 4, 5 and 6 map to 5, 8, 2 and 5 piles,
        /// so pass the enum member and never a pile count.
        /// </summary>
        ePileConfigTriangular = 0,
        ePileConfig5PileGroup = 1,
        ePileConfig7PileGroup = 2,
        ePileConfigRectangular = 3,
        ePileConfig8PileGroup = 4,
        ePileConfig2PileGroup = 5,
        ePileConfig5SqrPileGroup = 6,
    }

    /// <summary>
    /// RawWallSectionCut Filter enumeration
    /// (Used by COM Only)
    /// </summary>
    [Guid("1855D841-D0E3-46D4-9DAC-339264D16121")]
    public enum ERawWallSectionCutFilter
    {
        /// <summary>
        /// In this filter 0 is the module filter and 1 is no filter, the reverse of the other
        /// filter enums where 0 means no filter.
        /// </summary>
        eRWSCFilter_Module = 0,
        eRWSCFilter_NoFilter = 1,
    }

    /// <summary>
    /// Reaction Node Filter enumeration
    /// (Used by COM Only)
    /// </summary>
    [Guid("2FD21B45-0E38-4246-8320-E1FA641AFBD1")]
    public enum EReactionNodeFilter
    {
        eRNFilter_NoFilter = 0,
        eRNFilterAtFoundation = 1,
        eRNFilterNodeInSlabEdge = 2,
        eRNFilterNodeSupportMember = 3,
    }

    /// <summary>
    /// RoofLoadType - Settings when roof loads are reducible
    /// </summary>
    [Guid("326BA6EC-0A47-43F0-A6A8-D1D3E2277ED9")]
    public enum ERoofLLType
    {
        eRoofLoadsAreSnow = 0,
        eRoofLoadsReducible = 1,
        eRoofLoadsUnReducible = 2,
    }

    /// <summary>
    /// Used to specify the Load Case Sidesway value for member design. (Integer Value)
    /// </summary>
    [Guid("94122977-CA8F-40C7-B99E-9A4681862153")]
    public enum ESIDESWAY_ASSIGN
    {
        /// <summary>
        /// The default 0 defers to the global setting. Only 1 and 2 force braced or unbraced.
        /// </summary>
        UseGlobalSS = 0, // No NL
        ItIsBraced = 1,  // NS
        ItIsUnbraced = 2, // NT
    }

    /// <summary>
    /// Type of the smartbeam.
    /// </summary>
    [Guid("EDBB9475-20B8-440D-8759-D0769AD24D66")]
    public enum ESMARTBEAMTYPE
    {
        SMARTBEAM_CAST = 0,
        SMARTBEAM_CELL = 1,
    }

    /// <summary>
    /// Different section types for Steel members
    /// </summary>
    [Guid("57049232-B35E-40CD-90B9-54686253D05A")]
    public enum ESTEEL_ROLLED_FLAG
    {
        EStlBuilt = 0,
        EStlRolled = 1,
    }

    /// <summary>
    /// Different section types for Steel members
    /// </summary>
    [Guid("3807DCB7-BD35-44F8-AB53-CD554811AE4E")]
    public enum ESTEEL_SEC
    {
        /// <summary>
        /// The values differ from ESteelShapes for the same kind of shape, for example EStlFlatBar
        /// 6 against eSSFlatBar 8. Convert by name, never by casting the number.
        /// </summary>
        EStlWF = 0,
        EStlTube = 1,
        EStlPipe = 2,
        EStlChannel = 3,
        EStlDoubleL = 4,
        EStlLSection = 5,
        EStlFlatBar = 6,
        EstlRoundBar = 7,
        EStlTSection = 8,
        /// <summary>
        /// EStlNone sits in the middle at 9, not at 0, so a default value reads as EStlWF.
        /// </summary>
        EStlNone = 9,
        EStlStar = 10,
        EStlCoreBrace = 11,
        // Spellings used by the link plug-in
        SHAPE_I = EStlWF,
        SHAPE_HOLLOW_RECT = EStlTube,
        SHAPE_HOLLOW_CIRCLE = EStlPipe,
        SHAPE_C = EStlChannel,
        SHAPE_DOUBLE_L = EStlDoubleL,
        SHAPE_SOLID_L = EStlLSection,
        SHAPE_SOLID_RECT = EStlFlatBar,
        SHAPE_SOLID_CIRCLE = EstlRoundBar,
        UNDEFINED_SHAPE = EStlNone,
    }

    /// <summary>
    /// Seismic Provisions Frame Type for Concrete Members
    /// </summary>
    [Guid("62721C83-ECF4-4AED-B94B-494A585A76A0")]
    public enum ESeismicProvFrameType
    {
        eSP_NoFrameType = 0,
        eSP_OMF = 1,
        eSP_IMF = 2,
        eSP_SMF = 3,
        eSP_CBF_V = 4,
        eSP_CBF_K = 5,
        eSP_CBF = 6,
        eSP_SCBF_V = 7,
        eSP_SCBF_K = 8,
        eSP_SCBF = 9,
        eSP_EBF = 10,
    }

    /// <summary>
    /// SlabActions type - same as SlabActions.
    /// </summary>
    [Guid("6721D8D4-761B-4DBF-B7E7-BDF9A5D3189E")]
    public enum ESlabActions
    {
        eDSATwoWay = 0,
        eDSAOneWay = 1,
        // Spellings used by the link plug-in
        saTwoWaySlab = eDSATwoWay,
        eTWO_WAY = eDSATwoWay,
        eONE_WAY = eDSAOneWay,
    }

    /// <summary>
    /// Snow Load Type
    /// </summary>
    [Guid("8F8EB744-0639-41A5-904E-C60066B8C3B4")]
    public enum ESnowLoadType
    {
        eSLTConstant = 0,
        eSLTDrift = 1,
    }

    /// <summary>
    /// Status of a take-off state
    /// </summary>
    [Guid("F7EC92D5-AFB6-4A5C-9F5B-D9B530BE7A5C")]
    public enum EStateStatus
    {
        /// <summary>
        /// The statuses ascend, so a status at or above eStateNotCurrent means state data exists
        /// even when it is stale.
        /// </summary>
        eStateNotAvail = 0,
        eStateNotCurrent = 1,
        eStateCurrent = 2,
    }

    /// <summary>
    /// Steel design code type.
    /// </summary>
    [Guid("12E9CA42-2659-41EF-85DB-4710EF65100C")]
    public enum ESteelDesignCode
    {
        /// <summary>
        /// The values here are not in order and have gaps. Each number is what the COM library
        /// exchanges, so renumbering or reordering any member changes which code is meant.
        /// </summary>
        eAICS36005ASD = 65, // Same as eASD
        eAISC36005LRFD = 66, // Same as eLRFD,
        eASD = 57,        // Same as eAICS36005ASD
        eLRFD = 76,        // Same as eAISC36005LRFD
        eCANCSA_1994 = 67,
        /// <summary>
        /// The value 71 is shared by both BS5950 members, so converting 71 back to a name yields
        /// only one of them, and a switch cannot have a case for each. Keep these numbers as they
        /// are: the library stores and returns them.
        /// </summary>
        eBS5950_1990 = 71, // These two numbers cannot change as the steel batch processor re-uses the old
        eBS5950_2000 = 71, // eSTLDesignCodeValues for BS5950_90 and BS5950_2000
        eEurocode3 = 69,
        eAS4100_99 = 75,
        eAICS36010ASD = 78, // Same as eAS_Spec_ASD
        eAISC36010LRFD = 79, // Same as eAS_Spec_LRFD
    };

    /// <summary>
    /// Steel Sections Shapes
    /// </summary>
    [Guid("CD468881-725E-46F0-B442-9DA7DE1E0651")]
    public enum ESteelShapes
    {
        /// <summary>
        /// eSSUnknown is -1, so an unset shape reads as eSSISection rather than unknown.
        /// </summary>
        eSSUnknown = -1,
        eSSISection = 0,
        eSSRectangularHS = 1,
        eSSRoundHS = 2,
        eSSChannel = 3,
        eSSSingleAngle = 4,
        eSSDoubleAngle = 5,
        eSSTee = 6,
        eSSRoundBar = 7,
        eSSFlatBar = 8,
    }

    /// <summary>
    /// load type
    /// </summary>
    [Guid("18E2CA12-3642-49DA-97EC-F2D225D95590")]
    public enum ESubLoadCaseType
    {
        eNoSubType = 0,
        eGravity = 1,
        eGeneratedStoryLoad = 50,
        /// <summary>
        /// eNodalLoad and eUserDefinedStoryLoad share 51. Comparing against either matches both,
        /// ToString may return either name, and only one of them can be a switch case label.
        /// </summary>
        eNodalLoad = 51,
        eUserDefinedStoryLoad = 51,
        eImportedLoad = 52,
        eEigen = 53,
        eResponseSpectra = 54,
        eCenterOfRigidity = 55,
    };

    /// <summary>
    /// Used to specify the member type.
    /// </summary>
    [Guid("34D88848-33C1-498A-8719-FCF36262DF06")]
    public enum ETensionCompressionMemType
    {
        ETensionCompressionMem = 0,
        ETensionOnlyMem = 1,
        ECompressionOnlyMem = 2,
    }

    /// <summary>
    /// TimeStamp Action
    /// </summary>
    [Guid("9F5F334D-DB82-41D1-9272-31B67F504845")]
    public enum ETimeStampAction
    {
        eTSAdd = 0,
        eTSDelete = 1,
        eTSChange = 2,
    }

    /// <summary>
    /// TimeStampProperty - legal values for setting time stamp to different member properties
    /// </summary>
    [Guid("B197FF1F-CFDE-45ED-A994-05376D5EF006")]
    public enum ETimeStampProperty
    {
        eTSNoProp = 0,
        eTSSize = 1,
        eTSReframeFlag = 2,
        eTSFloorType = 3,
    }

    /// <summary>
    /// The following member types cannot be intermixed with each other.
    /// </summary>
    public enum EUniqueMemberTypeID
    {
        /// <summary>
        /// This enum has no Guid, unlike the others. eTypeNone is 0, so a default or unset value
        /// reads as no type.
        /// </summary>
        eTypeNone = 0,  // To Support proper ITER operations.

        eTypeColumn = 1, // Column objects: Single component Column, Composite Columns.

        eTypeBeam = 2, // Beam objects: Single component Beam, Composite Beams

        eTypeWall = 3, // Wall objects: Single component Wall, Casted Walls.

        eTypeBrace = 4, // Brace objects: Horizontal Brace, Vertical Brace.

        eTypeFoundation = 5, // Foundation objects: Single component Foundation, Composite Footings

        eTypeNode = 6, // Floor objects: Single component Node, Casted Nodes.

        eTypeOther = 7, // Other objects: Single component other, Composite other

        /// <summary>
        /// eTypeAll is a selector for several types, not a type a member has. Check for it before
        /// treating a value as a single member type.
        /// </summary>
        eTypeAll = 8, // Use in command's list of the unique member types for writing commands that operate on members of multiple members.

        eTypePointLoading = 9,  // load object: Point Loading

        eTypeLineLoading = 10, // load Object: Line Loading

        eTypeSurfaceLoading = 11, // load Object: Surface Loading

        eTypeFoundationPointLoading = 12, // load Object: Foundation Point Loading

        eTypeFoundationLineLoading = 13, // load Object: Foundation Line Loading

        eTypeFoundationSurfaceLoading = 14, // load Object: Foundation Surface Loading

        eTypePointLoadSetProp = 15, // Properties for Point Loading: Includes Orientation and Coordinate System etc. (Global)

        eTypeLineLoadSetProp = 16, // Properties for LineLoading: Includes Orientation and Coordinate System etc. (Global)

        eTypeSurfaceLoadSetProp = 17, // Properties for Surface Loading: Includes Orientation and Coordinate System etc. (Global)

        eTypeFloorPerimeter = 18,

        eTypeFoundationMatPerimeter = 19,

        eTypeFloorOpening = 20, // Opening Floor

        eTypeFloorPenetrations = 21,

        eTypeDeckOrSlab = 22,

        eTypeNonComposite = 23,

        eTypeFoundationMatSlab = 24,

        eTypeDeckProp = 25, // Deck Properties

        eTypeSlabProp = 26, // Composite Slab Properties

        eTypeStory = 27, // Story of the Building

        eTypeFloorType = 28, // Floor Type as assigned to objects. It can be AllFloors, FloorBelow, and FloorAt

        eTypeLoadCase = 29, // LoadCase: The Load Object, 'This is a quad level object'

        eTypeAnalysisCase = 30, // Analysis Cases: Includes Set of List Load Cases, Load Combinations.

        eTypeNodalLoad = 31,

        eTypeNodalLoadProp = 32,  // Nodal Loads Assignment in 3D. ie. Object File

        eTypeConcSectionProp = 33, // Defines Concrete Section Properties for Concrete Slab & Others.

        eTypeOtherSectionProp = 34, // Defines Other Section Properties for Brace, Wall & Others.

        eTypePile = 35,

        eTypePileConfiguration = 36,

        eTypeGridSystem = 37,

        eTypeGrid = 38,

        eTypeHorizontalBrace = 39,

        eTypeWallOpening = 40,

        eTypeSnowLoadSetProp = 41,

        eTypeSnowLoad = 42,

        eTypeSectionCut = 43,

        eWallRebar = 44,

        eWallSectionDsnCut = 45,

        eTypeNonCompDeckProp = 46,

        eTypeSteelDeflCrit = 47,

        eTypeConcDeflCrit = 48,

        eTypeCouplingBeam = 49,

        eTypeSideplate = 50,

        eTypeMesh = 51,

        /// <summary>
        /// eTypeLastType is the count of the values before it. Loops and arrays sized by it assume
        /// 0 through 51 stay contiguous, so add new types just before it and raise it.
        /// </summary>
        eTypeLastType = 52,

        // Spellings used by the link plug-in
        NONE = eTypeNone,
        eOverallModel = eTypeAll,
        BEAM = eTypeBeam, maBeamSection = eTypeBeam, emtUMT_Beam = eTypeBeam, EBMTID_ConcreteBeamUnique = eTypeBeam,
        COLUMN = eTypeColumn, MT_COLUMN = eTypeColumn, maColumnSection = eTypeColumn, eColumns = eTypeColumn, ksUTColumn = eTypeColumn,
        CType_COLUMN = eTypeColumn,
        BRACE = eTypeBrace, MEMTYPE_VBRACE = eTypeBrace, maVerticalBrace = eTypeBrace,
        HROOFBRACE = eTypeHorizontalBrace, emtRegHorzBrace = eTypeHorizontalBrace, maHorizontalBeamBraceSection = eTypeHorizontalBrace,
        eutConcreteShearWall = eTypeWall,
        eIsolatedFnd = eTypeFoundation,
        UMT_MAT = eTypeFoundationMatSlab,
        eMemberTypeDeckMat = eTypeDeckOrSlab,
        eMemberTypeLSupportRebar = eWallRebar
    };

    /// <summary>
    /// Data Units
    /// </summary>
    [Guid("458755C7-D168-4C16-BC68-558444D19FC9")]
    public enum EUnits
    {
        /// <summary>
        /// These numbers are stored in model data. Adding a unit system must not renumber the
        /// existing three.
        /// </summary>
        eUnitsEnglish = 0, // English and EngRaster
        eUnitsSI = 1, // SI and SIRaster
        eUnitsMetric = 2, // Metric and MetRaster
        // Spellings used by the link plug-in
        eUnits_English = eUnitsEnglish, eU_English = eUnitsEnglish, UnitsEnglish = eUnitsEnglish, eUnitEnglish = eUnitsEnglish,
        eENGLISH = eUnitsEnglish, U_ENGLISH = eUnitsEnglish, EU_ENGLISH = eUnitsEnglish, eEnglish = eUnitsEnglish,
        eImperial = eUnitsEnglish, I = eUnitsEnglish,
        eUnits_Metric = eUnitsSI, eU_Metric = eUnitsSI, METRIC = eUnitsSI,
        eUnits_MetricCMkN = eUnitsMetric, eU_Both = eUnitsMetric,
    }

    /// <summary>
    /// Used to specify whether user has overridden the program assigned
    /// default setting.
    /// </summary>
    [Guid("57970565-D915-4DFC-83C7-4C2CAFB5F77C")]
    public enum EUserOverride
    {
        /// <summary>
        /// eUserYes is 0, so default(EUserOverride) and an unset field mean "overridden, yes", not
        /// "not overridden". Set eUserNA explicitly when no override is meant.
        /// </summary>
        eUserNA = -1,       // User has not overriden
        eUserYes = 0,       // User has overriden, value = yes
        eUserNo = 1,        // User has overriden, value = no
    }

    /// <summary>
    /// VerticalBrace Filter enumeration
    /// (Used by COM Only)
    /// </summary>
    [Guid("E5F7162F-A3FE-43C2-ACE1-A9BC585213BC")]
    public enum EVerticalBraceFilter
    {
        eVBFilter_NoFilter = 0,
        eVBFilter_Material = 1,
    }

    /// <summary>
    /// Wall Filter enumeration
    /// (Used by COM Only)
    /// </summary>
    [Guid("EFF17240-283A-44EF-AC06-3A85E60F2F89")]
    public enum EWallFilter
    {
        eWallFilter_NoFilter = 0,
        eWallFilter_Material = 1,
        eWallFilter_FrameType = 2,
    }

    /// <summary>
    /// Web opening position enumeration
    /// </summary>
    [Guid("351BC96F-C086-4E43-A7B6-6AAA89BF69D0")]
    public enum EWebOpenPosition
    {
        eWebOpenCentered = 0,
        eWebOpenOffsetToTop = 1,
        eWebOpenOffsetToCenter = 2,
        eWebOpenOffsetToBot = 3,
        // Spelling used by the link plug-in (written together with dDistFromTop)
        E_WEBOPEN_BOTH = eWebOpenOffsetToTop,
    }

    /// <summary>
    /// Web opening shape enumeration
    /// </summary>
    [Guid("D9C70726-AC9C-4253-B4DC-C83DE60EC3E5")]
    public enum EWebOpenShape
    {
        eRectOpening = 0,
        eCircularOpening = 1,
        // Spellings used by the link plug-in
        E_WEB_SHAPERT = eRectOpening,
        E_WEB_ROUND = eCircularOpening,
    }

    /// <summary>
    /// This enumeration is used by IWordItemFontAndColor interface only
    /// </summary>
    [Guid("4B43986B-7A28-4993-B0D6-B0DE603440C5")]
    public enum EWhichFontAndColor
    {
        TitleFontColor = 0,
        HeaderFontColor = 1,
        HeadingFontColor = 2,
        BodyFontColor = 3,
    }

    /// <summary>
    /// Concrete Slab Design User-Defined/Program Assigned Option for Bar Layer
    /// </summary>
    public enum E_BARLAYERS_OPTION
    {
        /// <summary>
        /// 0 in every E_..._OPTION enum below means the program default. Any other value means the
        /// user chose something.
        /// </summary>
        BarLayersUseDefault = 0,
        BarLayers1Only = 1,
        BarLayers2Allowed = 2,
    }

    /// <summary>
    /// Concrete Slab Design User-Defined/Program Assigned Option for Bar Size
    /// </summary>
    public enum E_BARSIZE_OPTION
    {
        BarSizeUseDefault = 0,
        BarSizeUserDefined = 1,
    }

    /// <summary>
    /// Concrete Slab Design User-Defined/Program Assigned Option for Cover
    /// </summary>
    public enum E_COVER_OPTION
    {
        CoverUseDefault = 0,
        CoverUserDefined = 1,
    }

    /// <summary>
    /// Concrete Slab Design User-Defined/Program Assigned Option for Gap between two
    /// layers of reinforcement
    /// </summary>
    public enum E_GAP_OPTION
    {
        GapUseDefault = 0,
        GapUserDefined = 1,
    }

    /// <summary>
    /// Concrete Slab Design User-Defined/Program Assigned Option for Stirrup Spacing
    /// </summary>
    public enum E_LINKSPC_OPTION
    {
        LinkSpacingUseDefault = 0,
        LinkSpacingUserDefined = 1,
    }

    /// <summary>
    /// Concrete Slab Design User-Defined/Program Assigned Option for Shear Bar
    /// </summary>
    public enum E_SHEARLEGS_OPTION
    {
        ShearLegsUseDefault = 0,
        ShearLegsUserDefined = 1,
    }

    /// <summary>
    /// Concrete Slab Design User-Defined/Program Assigned Option for Stirrup Type
    /// </summary>
    public enum E_STIRRUPS_OPTION
    {
        /// <summary>
        /// 0 keeps the program default. Values 1 to 4 pick a stirrup type; 3 and 4 are not numeric
        /// hook angles.
        /// </summary>
        StirrupsUseDefault = 0,
        StirrupsOpen = 1,
        StirrupsClose = 2,
        Stirrups135Hook = 3,
        StirrupsHoop = 4,
    }

    /// <summary>
    /// Analytical Results Interface
    /// </summary>
    [Guid("2B05149F-6676-493E-9C4E-79A432141364")]
    [TypeLibType((short)4160)]
    [ComImport]
    public interface IAnalyticalResult
    {
        /// <summary>
        /// The call goes straight to the COM object with no managed body. The result is an
        /// interface pointer that can be null if the library returns none. The eComboType argument
        /// selects which material's combinations are searched for the peak.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1)]
        IMemberForces GetMaximumComboReactions([In][ComAliasName("RAMDATAACCESSLib.COMBO_MATERIAL_TYPE")] COMBO_MATERIAL_TYPE eComboType);
    }

    /// <summary>
    /// BasePlate
    /// </summary>
    [Guid("51CDA6D8-AB3D-44CD-A7E8-0E1FEC6F339D")]
    [TypeLibType((short)4160)]
    [ComImport]
    public interface IBasePlate
    {
        /// <summary>
        /// 4160 is 0x1040, which marks the interface dual and dispatchable. A ComImport interface
        /// binds by member order, so keep these properties in their declared order and keep each
        /// DispId matching its getter.
        /// </summary>
        [DispId(1)]
        int lColumnID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }

        [DispId(2)]
        double dWidth { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

        [DispId(3)]
        double dLength { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }

        [DispId(4)]
        double dThickness { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; }

        /// <summary>
        /// The plate's angle is read-only like the dimensions. Treat its unit as whatever the
        /// library uses for angles.
        /// </summary>
        [DispId(5)]
        double dAngle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }
    }
}
