// Stand-in for the host analysis program's data-access API (RAMDATAACCESSLib): beams, columns,
// horizontal and vertical braces, walls and footings. Layout collections belong to a floor type
// and take Z relative to a story; a member read through a story (a view sharing the layout
// member's uid and values) gives absolute coordinates.
using System;
using System.Collections.Generic;
using System.Linq;
using RAMDATAACCESSLib;

namespace RamDataAccess
{
    /// <summary>A member of a floor type's layout; as a view it also knows the story it is read on.</summary>
    public abstract class Member : Element
    {
        internal Story Story;

        internal T On<T>(Story story) where T : Member
        {
            var view = View<T>();
            view.Story = story;
            return view;
        }

        /// <summary>The story a layout member is read on: its view's story, else the first story using its floor type.</summary>
        internal Story At => Story ?? M.Stories.Items.FirstOrDefault(s => s.Floor != null && Owned(s.Floor));

        internal abstract bool Owned(FloorType floorType);

        public EMATERIALTYPES eMaterial { get => G<EMATERIALTYPES>(); set => S(value); }
        public int lMaterialID { get => G<int>(); set => S(value); }

        /// <summary>A new member gets a material of its own of the given type.</summary>
        internal void NewMaterial(EMATERIALTYPES type)
        {
            eMaterial = type;
            lMaterialID = M.Materials.New(new Material { eMaterial = type }).lUID;
        }

        internal static SCoordinate Point(double x, double y, double z) => new SCoordinate { dXLoc = x, dYLoc = y, dZLoc = z };
    }

    /// <summary>A framing member with the fixities and section of beams and braces.</summary>
    public abstract class Frame : Member
    {
        public int lSectionID { get => G<int>(); set => S(value); }
        public string strSectionLabel { get => G<string>(); set => S(value); }
        public int bTorFixedStart { get => G<int>(); set => S(value); }
        public int bTorFixedEnd { get => G<int>(); set => S(value); }
        public int bMajAxisBendFixedStart { get => G<int>(); set => S(value); }
        public int bMajAxisBendFixedEnd { get => G<int>(); set => S(value); }
        public int bMinAxisBendFixedStart { get => G<int>(); set => S(value); }
        public int bMinAxisBendFixedEnd { get => G<int>(); set => S(value); }
        public double x1 { get => G<double>(); set => S(value); }
        public double y1 { get => G<double>(); set => S(value); }
        public double z1 { get => G<double>(); set => S(value); }
        public double x2 { get => G<double>(); set => S(value); }
        public double y2 { get => G<double>(); set => S(value); }
        public double z2 { get => G<double>(); set => S(value); }

        public void SetLayoutCoordinates(double sx, double sy, double sz, double ex, double ey, double ez)
        {
            x1 = sx; y1 = sy; z1 = sz; x2 = ex; y2 = ey; z2 = ez;
        }

        public void GetEndCoordinates(ref SCoordinate start, ref SCoordinate end)
        {
            double elevation = At?.dElevation ?? 0;
            start = Point(x1, y1, elevation + z1);
            end = Point(x2, y2, elevation + z2);
        }
    }

    public class LayoutBeams : Coll<ILayoutBeam, Beam>, ILayoutBeams
    {
        public ILayoutBeam Add(EMATERIALTYPES type, double x1, double y1, double z1, double x2, double y2, double z2) =>
            Add(type, x1, y1, z1, x2, y2, z2, 0);

        public ILayoutBeam AddStubCantilever(EMATERIALTYPES type, double x1, double y1, double z1, double x2, double y2, double z2) =>
            Add(type, x1, y1, z1, x2, y2, z2, 1);

        ILayoutBeam Add(EMATERIALTYPES type, double x1, double y1, double z1, double x2, double y2, double z2, int stub)
        {
            var beam = New(new Beam { bStubCantilever = stub, lBeamLineNumber = Items.Count + 1 });
            beam.NewMaterial(type);
            beam.SetLayoutCoordinates(x1, y1, z1, x2, y2, z2);
            return beam;
        }
    }

    public class Beams : Coll<IBeam, Beam>, IBeams
    {
        public IPropertyDefinitions GetPropertyDefinitions(string filter = "") => M.GetDefinitions("Beam");
    }

    public class Beam : Frame, IBeam, ILayoutBeam
    {
        public WebOpenings WebOpenings = new WebOpenings();
        public SteelDesignResult SteelDesignResult = new SteelDesignResult();

        internal override bool Owned(FloorType f) => f.LayoutBeams.Items.Exists(x => x.lUID == lUID);

        public int bStubCantilever { get => G<int>(); set => S(value); }
        public int lBeamLineNumber { get => G<int>(); set => S(value); }
        public EFRAMETYPE eFramingType { get => G<EFRAMETYPE>(); set => S(value); }
        public int bComposite { get => G<int>(); set => S(value); }
        public EJoistType eMemberJoistType { get => G<EJoistType>(); set => S(value); }
        public EAnalyzeFlag EAnalyzeFlag { get => G<EAnalyzeFlag>(); set => S(value); }
        public double dStartCantilever { get => G<double>(); set => S(value); }
        public double dEndCantilever { get => G<double>(); set => S(value); }
        public double dWebDepth { get => G<double>(); set => S(value); }
        public double dWebWidth { get => G<double>(); set => S(value); }
        public double dFlangeWidthTop { get => G<double>(); set => S(value); }
        public double dCamber { get => G<double>(); set => S(value); }
        public double dStudDiameter { get => G<double>(); set => S(value); }
        public double dStudLength { get => G<double>(); set => S(value); }
        public double dStudTensileStrength { get => G<double>(); set => S(value); }
        public double dStudSegment1Length { get => G<double>(); set => S(value); }
        public double dStudSegment2Length { get => G<double>(); set => S(value); }
        public double dStudSegment3Length { get => G<double>(); set => S(value); }
        public double dStudSegment4Length { get => G<double>(); set => S(value); }
        public double dStudSegment5Length { get => G<double>(); set => S(value); }
        public double dStartRigidLinkX { get => G<double>(); set => S(value); }
        public double dStartRigidLinkY { get => G<double>(); set => S(value); }
        public double dEndRigidLinkX { get => G<double>(); set => S(value); }
        public double dEndRigidLinkY { get => G<double>(); set => S(value); }
        // Kept for the plug-in, which carries them by name across a delete and re-create.
        public int lFrameNumber { get => G<int>(); set => S(value); }
        public int bUseRBS { get => G<int>(); set => S(value); }
        public int eSharingLoadType { get => G<int>(); set => S(value); }
        public int eSteelTable { get => G<int>(); set => S(value); }
        public int lManufacturerID { get => G<int>(); set => S(value); }
        public double dManufacturerSelfWeight { get => G<double>(); set => S(value); }
        public int eSmartBeamSubType { get => G<int>(); set => S(value); }
        public double dCastellatedDt { get => G<double>(); set => S(value); }
        public double dCastellatedE { get => G<double>(); set => S(value); }
        public double dCellularS { get => G<double>(); set => S(value); }
        public double dCellularDo { get => G<double>(); set => S(value); }
        public double dCastellatedTopDt { get => G<double>(); set => S(value); }
        public double dCastellatedBottomDt { get => G<double>(); set => S(value); }
        public double dCastellatedMaxE { get => G<double>(); set => S(value); }
        public double dCastellatedMinE { get => G<double>(); set => S(value); }
        public double dCellularMaxS { get => G<double>(); set => S(value); }
        public double dCellularMinS { get => G<double>(); set => S(value); }
        public double dCastellatedPhiTop { get => G<double>(); set => S(value); }
        public double dCastellatedPhiBot { get => G<double>(); set => S(value); }
        // Gravity reactions (results of the host's analysis, read from the model file).
        public double Rfe { get => G<double>(); set => S(value); }
        public double Rfv { get => G<double>(); set => S(value); }
        public double Rimine { get => G<double>(); set => S(value); }
        public double Rimini { get => G<double>(); set => S(value); }
        public double Rimltel { get => G<double>(); set => S(value); }
        public double Rimltgl { get => G<double>(); set => S(value); }
        public double Rimldel { get => G<double>(); set => S(value); }
        public double Rimldgl { get => G<double>(); set => S(value); }
        public double Rimltscl { get => G<double>(); set => S(value); }
        public double Rimldol { get => G<double>(); set => S(value); }
        public double Rimltol { get => G<double>(); set => S(value); }
        public double Rimltrl { get => G<double>(); set => S(value); }
        public double Rimldrl { get => G<double>(); set => S(value); }
        public double Rimldscl { get => G<double>(); set => S(value); }

        /// <summary>
        /// The location argument is ignored here: every location gives the same end points, the
        /// layout coordinates raised by the story elevation, whereas in the library the location
        /// picks which points of the beam are returned.
        /// </summary>
        public void GetCoordinates(EBeamCoordLoc location, ref SCoordinate start, ref SCoordinate end) => GetEndCoordinates(ref start, ref end);

        public void SetLayoutCoordinates(double startX, double startY, double startZ, double endX, double endY, double endZ, int p6, int p7) =>
            SetLayoutCoordinates(startX, startY, startZ, endX, endY, endZ);

        public void SetStartRigidLink(double dx, double dy) { dStartRigidLinkX = dx; dStartRigidLinkY = dy; }
        public void SetEndRigidLink(double dx, double dy) { dEndRigidLinkX = dx; dEndRigidLinkY = dy; }
        public ILWebOpening GetWebOpenings() => WebOpenings;
        public ISteelBeamDesignResult GetSteelDesignResult() => SteelDesignResult;
    }

    /// <summary>Stud counts per segment of a composite beam.</summary>
    public class SteelDesignResult : Element, ISteelBeamDesignResult
    {
        public IdArray NumStudsInSegments = new IdArray();

        public DAArray GetNumStudsInSegments() => NumStudsInSegments;

        public int SetNumStudsInSegments(DAArray counts)
        {
            if (counts != NumStudsInSegments) NumStudsInSegments.CopyFrom(counts);
            return 0;
        }
    }

    public class WebOpenings : Coll<IWebOpening, WebOpening>, ILWebOpening
    {
        public IWebOpening Add(double relativeHorDist, EWebOpenShape shape, double dHeight, double dWidth) =>
            New(new WebOpening { dRelativeHorDist = relativeHorDist, eShape = shape, dHeight = dHeight, dWidth = dWidth });
    }

    public class WebOpening : Element, IWebOpening
    {
        public double dRelativeHorDist { get => G<double>(); set => S(value); }
        public EWebOpenShape eShape { get => G<EWebOpenShape>(); set => S(value); }
        public double dHeight { get => G<double>(); set => S(value); }
        public double dWidth { get => G<double>(); set => S(value); }
        public EWebOpenPosition ePositionInWeb { get => G<EWebOpenPosition>(); set => S(value); }
        public double dDistFromTop { get => G<double>(); set => S(value); }
    }

    public class LayoutColumns : Coll<ILayoutColumn, Column>, ILayoutColumns
    {
        /// <summary>Adds a column; for a hanger (last argument 1) the second offset is from the story above.</summary>
        public ILayoutColumn Add3(EMATERIALTYPES type, double xTop, double yTop, double xBot, double yBot, double zTopOff, double zBotOff, int hanger)
        {
            var column = New(new Column { xTop = xTop, yTop = yTop, xBot = xBot, yBot = yBot, zTopOff = zTopOff, zBotOff = zBotOff, bHanger = hanger });
            column.NewMaterial(type);
            return column;
        }

        ILayoutColumn ILayoutColumns.Get(int uid) => Get(uid);
    }

    public class Columns : Coll<IColumn, Column>, IColumns
    {
        public IPropertyDefinitions GetPropertyDefinitions(string filter = "") => M.GetDefinitions("Column");
    }

    public class Column : Member, IColumn, ILayoutColumn
    {
        public ColumnBars Bars = new ColumnBars();

        internal override bool Owned(FloorType f) => f.LayoutColumns.Items.Exists(x => x.lUID == lUID);

        public double xTop { get => G<double>(); set => S(value); }
        public double yTop { get => G<double>(); set => S(value); }
        public double zTopOff { get => G<double>(); set => S(value); }
        public double xBot { get => G<double>(); set => S(value); }
        public double yBot { get => G<double>(); set => S(value); }
        public double zBotOff { get => G<double>(); set => S(value); }
        public int bHanger { get => G<int>(); set => S(value); }
        public int lSectionID { get => G<int>(); set => S(value); }
        public string strSectionLabel { get => G<string>(); set => S(value); }
        public double dOrientation { get => G<double>(); set => S(value); }
        public EFRAMETYPE eFramingType { get => G<EFRAMETYPE>(); set => S(value); }
        public ESTEEL_SEC eOptimizeShape { get => G<ESTEEL_SEC>(); set => S(value); }
        public EAnalyzeFlag EAnalyzeFlag { get => G<EAnalyzeFlag>(); set => S(value); }
        public int bTorFixedTop { get => G<int>(); set => S(value); }
        public int bTorFixedBot { get => G<int>(); set => S(value); }
        public int bMajAxisBendFixedTop { get => G<int>(); set => S(value); }
        public int bMajAxisBendFixedBot { get => G<int>(); set => S(value); }
        public int bMinAxisBendFixedTop { get => G<int>(); set => S(value); }
        public int bMinAxisBendFixedBot { get => G<int>(); set => S(value); }
        public double dRigidLinkX { get => G<double>(); set => S(value); }
        public double dRigidLinkY { get => G<double>(); set => S(value); }
        // Kept for the plug-in, which carries them by name across a delete and re-create.
        public int lFrameNumber { get => G<int>(); set => S(value); }
        public int lUserBracedMajorAxis { get => G<int>(); set => S(value); }
        public int lUserBracedMinorAxis { get => G<int>(); set => S(value); }
        public string strTrialSizeUsed1 { get => G<string>(); set => S(value); }
        public string strTrialSizeUsed2 { get => G<string>(); set => S(value); }
        public string strTrialSizeUsed3 { get => G<string>(); set => S(value); }
        public int eUserSpliceLevel { get => G<int>(); set => S(value); }
        public double dUnityForSizeSelected { get => G<double>(); set => S(value); }
        public double dStressRatio { get => G<double>(); set => S(value); }
        public int lDxfElevNumber { get => G<int>(); set => S(value); }
        public double dLoadSharingFactor { get => G<double>(); set => S(value); }
        public int lDesignStatus { get => G<int>(); set => S(value); }
        public int bKinked { get => G<int>(); set => S(value); }
        public int eSharingLoadType { get => G<int>(); set => S(value); }
        // Tie legs (results of the host's concrete column design, read from the model file).
        public int lNumMinLegs { get => G<int>(); set => S(value); }
        public int lNumMajLegs { get => G<int>(); set => S(value); }
        public int lBottomReinStatus { get => G<int>(); set => S(value); }
        public int lTopReinStatus { get => G<int>(); set => S(value); }

        public int lStoryID => At?.lUID ?? -1;

        /// <summary>The column ending where this one starts, on the story below, or -1.</summary>
        public int lMemberBelowUID => Neighbour(At?.Below, c => Same(c.Top, Bottom));

        /// <summary>The column starting where this one ends, on the story above, or -1.</summary>
        public int lColumnAboveUID => Neighbour(At?.Above, c => Same(c.Bottom, Top));

        int Neighbour(Story story, Func<Column, bool> joins)
        {
            if (story == null || story.lUID == -1) return -1;
            var column = story.Floor?.LayoutColumns.Items.Select(c => c.On<Column>(story)).FirstOrDefault(joins);
            return column?.lUID ?? -1;
        }

        static bool Same(SCoordinate a, SCoordinate b) =>
            Math.Abs(a.dXLoc - b.dXLoc) < 1e-3 && Math.Abs(a.dYLoc - b.dYLoc) < 1e-3 && Math.Abs(a.dZLoc - b.dZLoc) < 1e-3;

        /// <summary>Absolute top: the offset is from the column's story (for a hanger, the second offset is from the story above).</summary>
        internal SCoordinate Top => bHanger == 1
            ? Point(xTop, yTop, (At?.Above.dElevation ?? 0) + zBotOff)
            : Point(xTop, yTop, (At?.dElevation ?? 0) + zTopOff);

        internal SCoordinate Bottom => bHanger == 1
            ? Point(xBot, yBot, (At?.dElevation ?? 0) + zTopOff)
            : Point(xBot, yBot, (At?.Below.dElevation ?? 0) + zBotOff);

        public int GetEndCoordinates(ref SCoordinate top, ref SCoordinate bottom)
        {
            top = Top;
            bottom = Bottom;
            return 0;
        }

        public void GetLayoutCoordinates2(ref double dStartX, ref double dStartY, ref double dStartOffset, ref double dEndX, ref double dEndY, ref double dEndOffset)
        {
            dStartX = xBot; dStartY = yBot; dStartOffset = zBotOff;
            dEndX = xTop; dEndY = yTop; dEndOffset = zTopOff;
        }

        /// <summary>Moves the column; on the lowest story the bottom offset is given with its sign flipped.</summary>
        public void SetLayoutCoordinates2(double topX, double topY, double topZ, double bottomX, double bottomY, double bottomZ)
        {
            xTop = topX; yTop = topY; zTopOff = topZ;
            xBot = bottomX; yBot = bottomY; zBotOff = At?.lLevel == 1 ? -bottomZ : bottomZ;
        }

        public int GetFinalSpliceSetting() => eUserSpliceLevel;

        public void SetRigidLink(double dx, double dy) { dRigidLinkX = dx; dRigidLinkY = dy; }
    }

    public class LayoutHorizBraces : Coll<ILayoutHorizBrace, HorizBrace>, ILayoutHorizBraces
    {
        public ILayoutHorizBrace Add(EMATERIALTYPES type, double x1, double y1, double z1, double x2, double y2, double z2)
        {
            var brace = New(new HorizBrace());
            brace.NewMaterial(type);
            brace.SetLayoutCoordinates(x1, y1, z1, x2, y2, z2);
            return brace;
        }
    }

    public class HorizBraces : Coll<IHorizBrace, HorizBrace>, IHorizBraces
    {
        public IPropertyDefinitions GetPropertyDefinitions(string filter = "") => M.GetDefinitions("HorizBrace");
    }

    public class HorizBrace : Frame, IHorizBrace, ILayoutHorizBrace
    {
        internal override bool Owned(FloorType f) => f.LayoutHorizBraces.Items.Exists(x => x.lUID == lUID);

        public int eAnalysisType { get => G<int>(); set => S(value); }
        public int bDblAngleLLBacktoBack { get => G<int>(); set => S(value); }
        public int bDblAngleSnugTightBolt { get => G<int>(); set => S(value); }
        public double dDblAngleBackSpacing { get => G<double>(); set => S(value); }
        public int bSglAngleLLHorizontal { get => G<int>(); set => S(value); }
    }

    public class VerticalBraces : Coll<IVerticalBrace, VerticalBrace>, IVerticalBraces
    {
        public IPropertyDefinitions GetPropertyDefinitions(string filter = "") => M.GetDefinitions("VerticalBrace");

        /// <summary>Adds a brace between two stories (-1 is the ground); offsets are from each story.</summary>
        public IVerticalBrace Add(EMATERIALTYPES type, int topStoryUID, double xTop, double yTop, double zTopOff, int botStoryUID, double xBot, double yBot, double zBotOff)
        {
            var brace = New(new VerticalBrace());
            brace.NewMaterial(type);
            brace.SetEndCoordinates(topStoryUID, xTop, yTop, zTopOff, botStoryUID, xBot, yBot, zBotOff);
            return brace;
        }
    }

    public class VerticalBrace : Member, IVerticalBrace
    {
        internal override bool Owned(FloorType f) => false;

        public int lStoryAtTopID { get => G<int>(); set => S(value); }
        public double xTop { get => G<double>(); set => S(value); }
        public double yTop { get => G<double>(); set => S(value); }
        public double zTopOff { get => G<double>(); set => S(value); }
        public int lStoryAtBotID { get => G<int>(); set => S(value); }
        public double xBot { get => G<double>(); set => S(value); }
        public double yBot { get => G<double>(); set => S(value); }
        public double zBotOff { get => G<double>(); set => S(value); }
        public int lSectionID { get => G<int>(); set => S(value); }
        public string strSectionLabel { get => G<string>(); set => S(value); }
        public int bTorFixedTop { get => G<int>(); set => S(value); }
        public int bTorFixedBot { get => G<int>(); set => S(value); }
        public int bMajAxisBendFixedTop { get => G<int>(); set => S(value); }
        public int bMajAxisBendFixedBot { get => G<int>(); set => S(value); }
        public int bMinAxisBendFixedTop { get => G<int>(); set => S(value); }
        public int bMinAxisBendFixedBot { get => G<int>(); set => S(value); }
        public int eAnalysisType { get => G<int>(); set => S(value); }
        public int bDblAngleLLBacktoBack { get => G<int>(); set => S(value); }
        public int bDblAngleSnugTightBolt { get => G<int>(); set => S(value); }
        public double dDblAngleBackSpacing { get => G<double>(); set => S(value); }
        public int bSglAngleLLHorizontal { get => G<int>(); set => S(value); }

        public void SetEndCoordinates(int topStoryUID, double xTop, double yTop, double zTopOff, int botStoryUID, double xBot, double yBot, double zBotOff)
        {
            lStoryAtTopID = topStoryUID; this.xTop = xTop; this.yTop = yTop; this.zTopOff = zTopOff;
            lStoryAtBotID = botStoryUID; this.xBot = xBot; this.yBot = yBot; this.zBotOff = zBotOff;
        }

        public void GetEndCoordinates(ref SCoordinate top, ref SCoordinate bottom)
        {
            top = Point(xTop, yTop, M.GetStory(lStoryAtTopID).dElevation + zTopOff);
            bottom = Point(xBot, yBot, M.GetStory(lStoryAtBotID).dElevation + zBotOff);
        }
    }

    public class LayoutWalls : Coll<ILayoutWall, Wall>, ILayoutWalls
    {
        /// <summary>Adds a wall; tops are from the wall's story, bottoms from the story below.</summary>
        public ILayoutWall Add(EMATERIALTYPES type, double x1, double y1, double topOff1, double botOff1, double x2, double y2, double topOff2, double botOff2, double thickness)
        {
            var wall = New(new Wall { dThickness = thickness });
            wall.NewMaterial(type);
            wall.SetLayoutCoordinates(x1, y1, topOff1, botOff1, x2, y2, topOff2, botOff2);
            return wall;
        }
    }

    public class Walls : Coll<IWall, Wall>, IWalls
    {
        public IPropertyDefinitions GetPropertyDefinitions(string filter = "") => M.GetDefinitions("Wall");
    }

    public class Wall : Member, IWall, ILayoutWall
    {
        public RawWallOpenings RawOpenings = new RawWallOpenings();

        internal override bool Owned(FloorType f) => f.LayoutWalls.Items.Exists(x => x.lUID == lUID);

        public double x1 { get => G<double>(); set => S(value); }
        public double y1 { get => G<double>(); set => S(value); }
        public double zTop1 { get => G<double>(); set => S(value); }
        public double zBot1 { get => G<double>(); set => S(value); }
        public double x2 { get => G<double>(); set => S(value); }
        public double y2 { get => G<double>(); set => S(value); }
        public double zTop2 { get => G<double>(); set => S(value); }
        public double zBot2 { get => G<double>(); set => S(value); }
        public double dThickness { get => G<double>(); set => S(value); }
        public EFRAMETYPE eFramingType { get => G<EFRAMETYPE>(); set => S(value); }
        // Kept for the plug-in, which carries them by name across a delete and re-create.
        public int lFrameNumber { get => G<int>(); set => S(value); }
        public double dCrackedFactor { get => G<double>(); set => S(value); }
        public int eSharingLoadType { get => G<int>(); set => S(value); }

        public void SetLayoutCoordinates(double x1, double y1, double top1, double bot1, double x2, double y2, double top2, double bot2)
        {
            this.x1 = x1; this.y1 = y1; zTop1 = top1; zBot1 = bot1;
            this.x2 = x2; this.y2 = y2; zTop2 = top2; zBot2 = bot2;
        }

        /// <summary>Absolute corners: start top, end top, start bottom, end bottom.</summary>
        public void GetEndCoordinates(ref SCoordinate startTop, ref SCoordinate endTop, ref SCoordinate startBottom, ref SCoordinate endBottom)
        {
            double top = At?.dElevation ?? 0, bottom = At?.Below.dElevation ?? 0;
            startTop = Point(x1, y1, top + zTop1);
            endTop = Point(x2, y2, top + zTop2);
            startBottom = Point(x1, y1, bottom + zBot1);
            endBottom = Point(x2, y2, bottom + zBot2);
        }

        public IRawWallOpenings GetRawOpenings()
        {
            RawOpenings.Wall = this;
            return RawOpenings;
        }

        /// <summary>This wall as read on each story using its floor type.</summary>
        public IWalls GetAssociatedStoryWalls()
        {
            var walls = new Walls { M = M };
            walls.Items.AddRange(M.Stories.Items.Where(s => s.Floor != null && Owned(s.Floor)).Select(s => On<Wall>(s)));
            return walls;
        }
    }

    public class RawWallOpenings : Coll<IRawWallOpening, RawWallOpening>, IRawWallOpenings
    {
        internal Wall Wall;

        /// <summary>Adds an opening measured from a corner of the wall.</summary>
        public IRawWallOpening Add(EDA_MEMBER_LOC corner, double horizontal, double vertical, double width, double height) =>
            New(new RawWallOpening { eWallRefCorner = corner, dHorizontalLoc = horizontal, dVerticalLoc = vertical, dOpeningWidth = width, dOpeningHeight = height });

        public new IRawWallOpening GetAt(int index) => Own(base.GetAt(index));
        public new IRawWallOpening Get(int uid) => Own(base.Get(uid));

        IRawWallOpening Own(IRawWallOpening opening)
        {
            if (opening != null) ((RawWallOpening)opening).Wall = Wall;
            return opening;
        }
    }

    public class RawWallOpening : Element, IRawWallOpening
    {
        internal Wall Wall;

        public EDA_MEMBER_LOC eWallRefCorner { get => G<EDA_MEMBER_LOC>(); set => S(value); }
        public double dHorizontalLoc { get => G<double>(); set => S(value); }
        public double dVerticalLoc { get => G<double>(); set => S(value); }
        public double dOpeningWidth { get => G<double>(); set => S(value); }
        public double dOpeningHeight { get => G<double>(); set => S(value); }

        /// <summary>The opening's corners in the plane of the wall (absolute), from its lower left.</summary>
        public IPoints GetOpeningVertices()
        {
            var points = new Points { M = M };
            if (Wall == null) return points;
            SCoordinate startTop = default(SCoordinate), endTop = default(SCoordinate), startBottom = default(SCoordinate), endBottom = default(SCoordinate);
            Wall.GetEndCoordinates(ref startTop, ref endTop, ref startBottom, ref endBottom);
            double dx = endBottom.dXLoc - startBottom.dXLoc, dy = endBottom.dYLoc - startBottom.dYLoc;
            double length = Math.Sqrt(dx * dx + dy * dy), height = startTop.dZLoc - startBottom.dZLoc;
            bool right = eWallRefCorner == EDA_MEMBER_LOC.DA_MEMBER_LOC_TOP_RIGHT || eWallRefCorner == EDA_MEMBER_LOC.DA_MEMBER_LOC_LOWER_RIGHT;
            bool top = eWallRefCorner == EDA_MEMBER_LOC.DA_MEMBER_LOC_TOP_LEFT || eWallRefCorner == EDA_MEMBER_LOC.DA_MEMBER_LOC_TOP_RIGHT;
            double s = right ? length - dHorizontalLoc - dOpeningWidth : dHorizontalLoc;
            double z = top ? height - dVerticalLoc - dOpeningHeight : dVerticalLoc;
            foreach (var (along, up) in new[] { (s, z), (s + dOpeningWidth, z), (s + dOpeningWidth, z + dOpeningHeight), (s, z + dOpeningHeight) })
                points.Add2(startBottom.dXLoc + dx / length * along, startBottom.dYLoc + dy / length * along, startBottom.dZLoc + up);
            return points;
        }
    }

    public class LayoutIsolatedFnds : Coll<ILayoutIsolatedFnd, IsolatedFnd>, ILayoutIsolatedFnds
    {
        /// <summary>Adds a footing at its center; the elevation is from the story below.</summary>
        public ILayoutIsolatedFnd Add(EIsolatedFndType type, double xCenter, double yCenter, double elevation)
        {
            var footing = New(new IsolatedFnd { eType = type, x = xCenter, y = yCenter, z = elevation });
            footing.NewMaterial(EMATERIALTYPES.EConcreteMat);
            return footing;
        }
    }

    public class IsolatedFnds : Coll<IIsolatedFnd, IsolatedFnd>, IIsolatedFnds
    {
        public IPropertyDefinitions GetPropertyDefinitions(string filter = "") => M.GetDefinitions("IsolatedFnd");
    }

    public class IsolatedFnd : Footing, IIsolatedFnd, ILayoutIsolatedFnd
    {
        public Coll<Element, FndReinforcement> Reinforcement = new Coll<Element, FndReinforcement>();

        internal override bool Owned(FloorType f) => f.LayoutIsolatedFnds.Items.Exists(x => x.lUID == lUID);

        public EIsolatedFndType eType { get => G<EIsolatedFndType>(); set => S(value); }
        public double x { get => G<double>(); set => S(value); }
        public double y { get => G<double>(); set => S(value); }
        public double z { get => G<double>(); set => S(value); }
        public double dOrientation { get => G<double>(); set => S(value); }
        public int lPileID { get => G<int>(); set => S(value); }
        public int lPileConfigurationID { get => G<int>(); set => S(value); }
        // Reinforcement covers and hooks (results of the host's footing design).
        public double dCoverBottom { get => G<double>(); set => S(value); }
        public double dCoverTop { get => G<double>(); set => S(value); }
        public double dCoverSide { get => G<double>(); set => S(value); }
        public int bHooked { get => G<int>(); set => S(value); }

        public void GetCoordinate(ref SCoordinate coordinate) => coordinate = Point(x, y, (At?.Below.dElevation ?? 0) + z);

        public SFND_REINF_OTHER_DATA GetReinforcementOtherData() =>
            new SFND_REINF_OTHER_DATA { dCoverBottom = dCoverBottom, dCoverTop = dCoverTop, dCoverSide = dCoverSide, bHooked = bHooked };

        public SFND_ISO_REINF GetReinforcement(EFndReinfLoc location)
        {
            var layer = Reinforcement.Items.Find(r => r.eLocation == location);
            return layer == null ? default(SFND_ISO_REINF)
                : new SFND_ISO_REINF { lNumBars = layer.lNumBars, lReinIndexNum = layer.lReinIndexNum, dBarSpacing = layer.dBarSpacing };
        }
    }

    /// <summary>One layer of an isolated footing's reinforcement; lReinIndexNum points into the rebar table.</summary>
    public class FndReinforcement : Element
    {
        public EFndReinfLoc eLocation { get => G<EFndReinfLoc>(); set => S(value); }
        public int lNumBars { get => G<int>(); set => S(value); }
        public int lReinIndexNum { get => G<int>(); set => S(value); }
        public double dBarSpacing { get => G<double>(); set => S(value); }
    }

    public abstract class Footing : Member
    {
        public double dLeft { get => G<double>(); set => S(value); }
        public double dRight { get => G<double>(); set => S(value); }
        public double dTop { get => G<double>(); set => S(value); }
        public double dBottom { get => G<double>(); set => S(value); }
        public double dThickness { get => G<double>(); set => S(value); }
        public int bDimensionsFromDesign { get => G<int>(); set => S(value); }
    }

    public class LayoutContinuousFnds : Coll<ILayoutContinuousFnd, ContinuousFnd>, ILayoutContinuousFnds
    {
        /// <summary>Adds a footing along a line; the elevation is from the story below.</summary>
        public ILayoutContinuousFnd Add(double x1, double y1, double x2, double y2, double elevation)
        {
            var footing = New(new ContinuousFnd { x1 = x1, y1 = y1, x2 = x2, y2 = y2, z = elevation });
            footing.NewMaterial(EMATERIALTYPES.EConcreteMat);
            return footing;
        }
    }

    public class ContinuousFnds : Coll<IContinuousFnd, ContinuousFnd>, IContinuousFnds
    {
        public IPropertyDefinitions GetPropertyDefinitions(string filter = "") => M.GetDefinitions("ContinuousFnd");
    }

    public class ContinuousFnd : Footing, IContinuousFnd, ILayoutContinuousFnd
    {
        internal override bool Owned(FloorType f) => f.LayoutContinuousFnds.Items.Exists(x => x.lUID == lUID);

        public double x1 { get => G<double>(); set => S(value); }
        public double y1 { get => G<double>(); set => S(value); }
        public double x2 { get => G<double>(); set => S(value); }
        public double y2 { get => G<double>(); set => S(value); }
        public double z { get => G<double>(); set => S(value); }

        /// <summary>Direction of the footing line in degrees.</summary>
        public double dOrientation => Math.Atan2(y2 - y1, x2 - x1) * 180.0 / Math.PI;

        public void GetCoordinates(ref SCoordinate start, ref SCoordinate end)
        {
            double elevation = (At?.Below.dElevation ?? 0) + z;
            start = Point(x1, y1, elevation);
            end = Point(x2, y2, elevation);
        }
    }
}
