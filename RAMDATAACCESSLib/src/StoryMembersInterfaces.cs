/*
 * Story-level beams, columns, horizontal braces, walls and footings are read from a story, and
 * vertical braces from the model. Each collection gives a count, access by position and property
 * definitions. Each member gives its uid, material, values, a property by name, a filtered
 * property list, and coordinates filled through ref parameters. Fixity flags are declared as int.
 * Vertical braces span a top story and a bottom story, and they are the only kind here that can be
 * added, deleted and have their ends reset.
 */
#pragma warning disable CS1591

// Interop declarations of the data-access API: story-level members.
// The interfaces the link plug-in calls, with the members it calls.
namespace RAMDATAACCESSLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("98BA0A29-FAF5-4984-8CFC-DD57B44D2DC6"), TypeLibType((short)4160)]
    public interface IBeams
    {
        IPropertyDefinitions GetPropertyDefinitions(string filter = "");
        int GetCount();
        /// <summary>
        /// GetAt walks by position alongside GetCount, while Get takes a uid such as one read from
        /// lUID.
        /// </summary>
        IBeam GetAt(int j);
        IBeam Get(int uid);
    }

    [ComImport, Guid("479ACF3F-6D42-43D0-B87F-10BCE1582056"), TypeLibType((short)4160)]
    public interface IBeam
    {
        int lUID { get; }
        int lSectionID { get; }
        double dWebDepth { get; }
        EMATERIALTYPES eMaterial { get; }
        int lMaterialID { get; }
        /// <summary>
        /// The six fixity flags are int, not bool. C# has no implicit conversion between the two,
        /// so callers write and test integer values.
        /// </summary>
        int bMajAxisBendFixedStart { get; set; }
        int bMajAxisBendFixedEnd { get; set; }
        int bMinAxisBendFixedStart { get; set; }
        int bMinAxisBendFixedEnd { get; set; }
        int bTorFixedStart { get; set; }
        int bTorFixedEnd { get; set; }
        int lBeamLineNumber { get; }
        string strSectionLabel { get; set; }
        double dStudDiameter { get; set; }
        double dStudLength { get; set; }
        double dStudTensileStrength { get; set; }
        /// <summary>
        /// The stud segment lengths are five separate properties rather than an array, so code that
        /// handles every segment must touch each one by name.
        /// </summary>
        double dStudSegment1Length { get; set; }
        double dStudSegment2Length { get; set; }
        double dStudSegment3Length { get; set; }
        double dStudSegment4Length { get; set; }
        double dStudSegment5Length { get; set; }
        double dFlangeWidthTop { get; }
        double dWebWidth { get; }
        EFRAMETYPE eFramingType { get; }
        /// <summary>
        /// Of the two beam interfaces, only ILayoutBeam has a setter for eFramingType. Here it is
        /// read-only, as is bComposite.
        /// </summary>
        int bComposite { get; }
        double dCamber { get; set; }
        IProperty GetProperty(string name);
        /// <summary>
        /// The EBeamCoordLoc argument comes first. start and end are filled through ref arguments,
        /// which must be assigned before the call.
        /// </summary>
        void GetCoordinates(EBeamCoordLoc beamCoordLoc, ref SCoordinate start, ref SCoordinate end);
        IProperties GetProperties(string filter = "");
        ISteelBeamDesignResult GetSteelDesignResult();
    }

    [ComImport, Guid("FA339F18-7588-4D18-B3CB-F85432E8F3D4"), TypeLibType((short)4160)]
    public interface IColumns
    {
        IPropertyDefinitions GetPropertyDefinitions(string filter = "");
        int GetCount();
        IColumn GetAt(int j);
    }

    [ComImport, Guid("686C85CC-AB23-4A67-A11B-5FB6D3B6D405"), TypeLibType((short)4160)]
    public interface IColumn
    {
        int lUID { get; }
        int lSectionID { get; }
        int lMemberBelowUID { get; }
        int lColumnAboveUID { get; }
        int bMajAxisBendFixedTop { get; set; }
        int bMajAxisBendFixedBot { get; set; }
        int bMinAxisBendFixedTop { get; set; }
        int bMinAxisBendFixedBot { get; set; }
        int bTorFixedTop { get; set; }
        int bTorFixedBot { get; set; }
        int lStoryID { get; }
        EMATERIALTYPES eMaterial { get; }
        int lMaterialID { get; }
        double dOrientation { get; }
        string strSectionLabel { get; }
        EFRAMETYPE eFramingType { get; }
        /// <summary>
        /// bHanger has no setter here. The only hanger input among these interfaces is isHanger on
        /// ILayoutColumns.Add3.
        /// </summary>
        int bHanger { get; }
        ESTEEL_SEC eOptimizeShape { get; set; }
        EAnalyzeFlag EAnalyzeFlag { get; set; }
        IProperty GetProperty(string name);
        /// <summary>
        /// This version returns an int as well as filling start and end, whereas the brace, wall
        /// and footing coordinate getters return void.
        /// </summary>
        int GetEndCoordinates(ref SCoordinate start, ref SCoordinate end);
        IProperties GetProperties(string filter = "");
        int GetFinalSpliceSetting();
        /// <summary>
        /// A story column takes one dx, dy pair, while a layout beam takes separate start and end
        /// pairs.
        /// </summary>
        void SetRigidLink(double dx, double dy);
    }

    [ComImport, Guid("0635101D-3493-48D5-952B-D66F81DB6EC5"), TypeLibType((short)4160)]
    public interface IHorizBraces
    {
        IPropertyDefinitions GetPropertyDefinitions(string filter = "");
        int GetCount();
        IHorizBrace GetAt(int j);
        IHorizBrace Get(int uid);
    }

    [ComImport, Guid("DF8AD888-E0AA-4D59-A2C5-3968695AC7E4"), TypeLibType((short)4160)]
    public interface IHorizBrace
    {
        int lUID { get; }
        EMATERIALTYPES eMaterial { get; }
        int lMaterialID { get; }
        int bTorFixedStart { get; set; }
        int bTorFixedEnd { get; set; }
        int bMajAxisBendFixedStart { get; set; }
        int bMajAxisBendFixedEnd { get; set; }
        int bMinAxisBendFixedStart { get; set; }
        int bMinAxisBendFixedEnd { get; set; }
        /// <summary>
        /// Unlike IBeam and IColumn, the horizontal brace's lSectionID has a setter, so its section
        /// can be changed from the story-level object.
        /// </summary>
        int lSectionID { get; set; }
        string strSectionLabel { get; set; }
        double dDblAngleBackSpacing { get; set; }
        /// <summary>
        /// dDblAngleBackSpacing is a double and bDblAngleLLBacktoBack an int flag. IVerticalBrace
        /// declares both in the same form.
        /// </summary>
        int bDblAngleLLBacktoBack { get; set; }
        IProperty GetProperty(string name);
        void GetEndCoordinates(ref SCoordinate startCoord, ref SCoordinate endCoord);
        IProperties GetProperties(string filter = "");
    }

    [ComImport, Guid("3FE3D413-CA3B-4F17-8BFB-597BBB56DAA1"), TypeLibType((short)4160)]
    public interface IVerticalBraces
    {
        IPropertyDefinitions GetPropertyDefinitions(string filter = "");
        int GetCount();
        IVerticalBrace GetAt(int i);
        void Delete(int uid);
        /// <summary>
        /// Add takes the material, then the top story uid, x, y and z offset, then the same four
        /// values for the bottom. Both story uids are IStory.lUID values.
        /// </summary>
        IVerticalBrace Add(EMATERIALTYPES rssMaterialType, int topStoryUID, double xTop, double yTop, double zTopOff, int botStoryUID, double xBot, double yBot, double zBotOff);
    }

    [ComImport, Guid("0F5B3091-C14D-4AF7-ACC3-1A332B8A88FB"), TypeLibType((short)4160)]
    public interface IVerticalBrace
    {
        int bTorFixedTop { get; set; }
        int bTorFixedBot { get; set; }
        int bMajAxisBendFixedTop { get; set; }
        int bMajAxisBendFixedBot { get; set; }
        int bMinAxisBendFixedTop { get; set; }
        int bMinAxisBendFixedBot { get; set; }
        EMATERIALTYPES eMaterial { get; }
        int lMaterialID { get; }
        int lSectionID { get; set; }
        string strSectionLabel { get; set; }
        double dDblAngleBackSpacing { get; set; }
        int bDblAngleLLBacktoBack { get; set; }
        int lUID { get; }
        int lStoryAtTopID { get; }
        int lStoryAtBotID { get; }
        IProperty GetProperty(string name);
        void GetEndCoordinates(ref SCoordinate start, ref SCoordinate end);
        /// <summary>
        /// SetEndCoordinates takes the same top-then-bottom order of story uid, x, y and offset as
        /// IVerticalBraces.Add, so a brace's ends can be reset without deleting it and adding it
        /// again.
        /// </summary>
        void SetEndCoordinates(int topStoryUID, double x, double y, double zOff, int botStoryUID, double x2, double y2, double zOff2);
        IProperties GetProperties(string filter = "");
    }

    [ComImport, Guid("12DAFF32-36E6-439B-83F0-E9EE33BC2AAA"), TypeLibType((short)4160)]
    public interface IWalls
    {
        int GetCount();
        IWall GetAt(int i);
        IPropertyDefinitions GetPropertyDefinitions(string filter = "");
    }

    [ComImport, Guid("430C420E-C4FB-4A0A-8494-0669ED047B52"), TypeLibType((short)4160)]
    public interface IWall
    {
        /// <summary>
        /// dThickness is the only settable property on the story wall.
        /// </summary>
        double dThickness { get; set; }
        int lUID { get; }
        EMATERIALTYPES eMaterial { get; }
        int lMaterialID { get; }
        EFRAMETYPE eFramingType { get; }
        IProperty GetProperty(string name);
        /// <summary>
        /// Four points are filled in argument order: top start, top end, bottom start, bottom end.
        /// All four must be assigned before the call.
        /// </summary>
        void GetEndCoordinates(ref SCoordinate startTop, ref SCoordinate endTop, ref SCoordinate startBottom, ref SCoordinate endBottom);
        IRawWallOpenings GetRawOpenings();
        IProperties GetProperties(string filter = "");
    }

    [ComImport, Guid("DC6586FE-9D8E-4505-8CD2-81AE1A251E85"), TypeLibType((short)4160)]
    public interface IIsolatedFnds
    {
        IPropertyDefinitions GetPropertyDefinitions(string filter = "");
        int GetCount();
        IIsolatedFnd GetAt(int j);
    }

    [ComImport, Guid("0CE25256-3C15-48F9-93CE-E0AF08F452D0"), TypeLibType((short)4160)]
    public interface IIsolatedFnd
    {
        double dLeft { get; }
        double dRight { get; }
        double dBottom { get; }
        double dTop { get; }
        double dOrientation { get; }
        EIsolatedFndType eType { get; }
        int lMaterialID { get; }
        /// <summary>
        /// The six dimension values are read-only here, while ILayoutIsolatedFnd declares setters
        /// under the same six names. bDimensionsFromDesign is an int flag.
        /// </summary>
        int bDimensionsFromDesign { get; }
        int lUID { get; }
        double dThickness { get; }
        IProperty GetProperty(string name);
        /// <summary>
        /// GetCoordinate fills a single point through ref, whereas continuous footings fill a start
        /// point and an end point.
        /// </summary>
        void GetCoordinate(ref SCoordinate coord);
        SFND_REINF_OTHER_DATA GetReinforcementOtherData();
        /// <summary>
        /// GetReinforcement takes an EFndReinfLoc argument. The remaining reinforcement values come
        /// from the separate GetReinforcementOtherData call.
        /// </summary>
        SFND_ISO_REINF GetReinforcement(EFndReinfLoc loc);
        IProperties GetProperties(string filter = "");
    }

    [ComImport, Guid("300D064A-8212-45DA-BCB4-868587671056"), TypeLibType((short)4160)]
    public interface IContinuousFnds
    {
        IPropertyDefinitions GetPropertyDefinitions(string filter = "");
        int GetCount();
        IContinuousFnd GetAt(int j);
    }

    [ComImport, Guid("30741641-EB76-4E9B-9AC0-3F9FBA3DFAFF"), TypeLibType((short)4160)]
    public interface IContinuousFnd
    {
        double dLeft { get; }
        double dRight { get; }
        double dBottom { get; }
        double dTop { get; }
        double dOrientation { get; }
        int lMaterialID { get; }
        int bDimensionsFromDesign { get; }
        int lUID { get; }
        double dThickness { get; }
        IProperty GetProperty(string name);
        /// <summary>
        /// Start and End are capitalised, unlike the other coordinate getters; this matters only to
        /// callers that use named arguments.
        /// </summary>
        void GetCoordinates(ref SCoordinate Start, ref SCoordinate End);
        IProperties GetProperties(string filter = "");
    }
}
