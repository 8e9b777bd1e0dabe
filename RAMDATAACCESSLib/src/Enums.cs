#pragma warning disable CS1591

// Interop declarations of the data-access API: the enums the link plug-in names that the type
// library dump above does not hold. Where the plug-in spells one member in several ways, the other
// spellings are aliases of equal value.
namespace RAMDATAACCESSLib
{
    /// <summary>Interfaces handed out by RamDataAccess1Class.GetInterfacePointerByEnum.</summary>
    public enum EINTERFACES
    {
        IDBIO = 0,
        IRamDataAccess2 = 1,
        IModel = 2,
        IModelData1 = 3,
        IModelGeometry2 = 4,
        IGravityLoads1 = 5,
        IConcColModState1 = 6,
        IConcBeamState1 = 7,
        IMemberData = 8,
        IMemberData2 = 9,
    }

    /// <summary>Material of a member.</summary>
    public enum EMATERIALTYPES
    {
        ESteelMat = 0,
        IN_STEEL = ESteelMat, eSteelMaterial = ESteelMat, EMAT_STEEL = ESteelMat, emtSteel = ESteelMat, EMT_STEEL = ESteelMat,
        STEEL = ESteelMat, emtsteel = ESteelMat, ksMTSteel = ESteelMat, eMAT_STEEL = ESteelMat, E_MB_STEEL = ESteelMat,
        EConcreteMat = 1,
        IN_CONCRETE = EConcreteMat, eConcreteMaterial = EConcreteMat, EMAT_CONCRETE = EConcreteMat, emtConcrete = EConcreteMat,
        EMT_CONCRETE = EConcreteMat, CONC = EConcreteMat, emtconcrete = EConcreteMat, ksMTConcrete = EConcreteMat,
        eMAT_CONCRETE = EConcreteMat, E_MB_CONCRETE = EConcreteMat,
        /// <summary>Walls are written with the wall-prop names and switched on the plain ones, so they are one value.</summary>
        EWallPropConcreteMat = EConcreteMat, eMAT_WALLPROP_CONCRETE = EConcreteMat,
        EOtherMat = 2,
        IN_OTHER = EOtherMat, eOtherMaterial = EOtherMat, EMAT_OTHER = EOtherMat, OTHER = EOtherMat, eMAT_OTHER = EOtherMat,
        EMT_USER = EOtherMat, E_MB_USER1 = EOtherMat,
        EWallPropOtherMat = EOtherMat, eMAT_WALLPROP_OTHER = EOtherMat,
        EJoistMat = 3,
        EMT_JOIST = EJoistMat, E_MB_JOIST = EJoistMat,
    }

    /// <summary>Orientation of a grid system (an enum despite the S prefix).</summary>
    public enum SGridSysType
    {
        SGridSysCartesian = 0,
        SGridSys_CART = SGridSysCartesian,
        SGridSysPolar = 1,
        SGridSys_RADLIN = SGridSysPolar,
    }

    /// <summary>Axis of a grid line: X (or the radial angle), Y (or the radial distance).</summary>
    public enum EGridAxis
    {
        eGridAxisX = 0,
        Axis_R_or_Degree = eGridAxisX,
        eGridAxisY = 1,
        Axis_S_or_Distance = eGridAxisY,
    }

    /// <summary>Which line of a beam IBeam.GetCoordinates returns.</summary>
    public enum EBeamCoordLoc
    {
        ALGN_GLOBAL_CART = 0,
        BC_ONGRID_TOP_CENTER = 1,
        E_BEAMCOORDLOC_SHEAR = 2,
    }

    /// <summary>Framing type of beams, columns and walls; the read-side and write-side names are distinct values.</summary>
    public enum EFRAMETYPE
    {
        E_FRAMING_LGRAV = 0,
        E_FRAMING_FULLMOMENT = 1,
        E_FRAMING_IMF = 2,
        EFRMT_CANT = 3,
        EFRMT_TUBLAT = 4,
        EFRMT_BRACE = 5,
        EFRMT_KBRACE = 6,
        eFRM_STEELSTUDFRAMED = 7,
        eFRM_SHEARWALL = 8,
        eFRM_CURTAINWALL = 9,
    }

    public enum EAnalyzeFlag
    {
        E_AF_ANALYZE = 0,
        E_AF_NOANALYZE = 1,
        E_AF_ANALYZEMASS = 2,
    }

    public enum EJoistType
    {
        E_LHJOISTS = 0,
        E_LHSERIES = 1,
        E_LHDEEPSERIES = 2,
    }

    /// <summary>Kind of isolated footing; a footing added by its center location is an isolated footing.</summary>
    public enum EIsolatedFndType
    {
        IFND_ISOLATEDFOOTING = 0,
        eCENTER_LOCATION = IFND_ISOLATEDFOOTING,
        IFND_PILECAP = 1,
    }

    /// <summary>Corner of a wall a raw opening is measured from.</summary>
    public enum EDA_MEMBER_LOC
    {
        DA_MEMBER_LOC_TOP_LEFT = 0,
        DA_MEMBER_LOC_TOP_RIGHT = 1,
        DA_MEMBER_LOC_LOWER_LEFT = 2,
        eBOT_LEFT = DA_MEMBER_LOC_LOWER_LEFT,
        DA_MEMBER_LOC_LOWER_RIGHT = 3,
    }

    /// <summary>Which property table IDeck.lPropID refers to.</summary>
    public enum EDeckType
    {
        eDeckComposite = 0,
        DT_COMPOSITE = eDeckComposite, eCompositeDeck = eDeckComposite, eCompDeck = eDeckComposite, eDT_Floor = eDeckComposite,
        eDeckConcrete = 1,
        DT_CONCRETE_FILL = eDeckConcrete,
        eDeckNoncomposite = 2,
        DT_NONCOMPOSITE = eDeckNoncomposite, eNonCompositeDeck = eDeckNoncomposite, eNonCompDeck = eDeckNoncomposite,
        eDT_Form = eDeckNoncomposite,
    }

    /// <summary>Shape of a concrete (or other) section.</summary>
    public enum ECONC_OTHER_SEC
    {
        RECTANGLE = 0,
        CONC_RECT_SEC = RECTANGLE, ksCOSRectangle = RECTANGLE,
        CIRCULAR = 1,
        CONC_CIRC_SEC = CIRCULAR, ksCOSRound = CIRCULAR, ECOTHER_CIR_SEC = CIRCULAR,
        TEE = 2,
        CONC_T_SEC = TEE, ksCOSTSection = TEE, ECOTHER_RECT_T_SEC = TEE,
    }

    /// <summary>Live load type of a load property set; the name becomes a load-case name.</summary>
    public enum ELoadCaseType
    {
        ReducibleLive = 0,
        UnreducibleLive = 1,
        StorageLive = 2,
        RoofLive = 3,
        SnowLive = 4,
    }

    /// <summary>Value type of a user property.</summary>
    public enum EDBFieldType
    {
        edbString = 0,
        edbInteger = 1,
        edbDouble = 2,
        edbBoolean = 3,
    }

    /// <summary>How a wall panel reinforcement zone was laid out.</summary>
    public enum EBoundaryFlags
    {
        BF_REGION_DESIGN_LAYOUT = 0,
        BF_REGION_FINISH_LAYOUT = 1,
    }

    /// <summary>Layer of isolated-footing reinforcement.</summary>
    public enum EFndReinfLoc
    {
        RESDA_Fnd_Iso_Rein_Bottom_As = 0,
        RESDA_Fnd_Iso_Rein_Bottom_Ad = 1,
        RESDA_Fnd_Iso_Rein_Top_As = 2,
        RESDA_Fnd_Iso_Rein_Top_Ad = 3,
    }

    public enum PolyEdgeType
    {
    }

    public enum COMBO_MATERIAL_TYPE
    {
    }
}
