/*
 * Floor-type layout members come in pairs of interfaces: a collection that adds and deletes, and a
 * member that exposes its uid, framing, section and coordinate setters. The kinds are beams,
 * columns, horizontal braces, walls, isolated footings and continuous footings. Add returns the
 * new member, and that member's lUID is the value that Delete and the model-level GetLayout… (uid)
 * calls take. Layout beams lead on to web openings, and layout walls to their associated story
 * walls. Declaration order fixes each member's call slot, so members must not be rearranged.
 */
#pragma warning disable CS1591

// Interop declarations of the data-access API: floor-type layout members.
// The interfaces the link plug-in calls, with the members it calls.
namespace RAMDATAACCESSLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("A07E04E2-86FC-4C4E-8504-78A485A1C5C2"), TypeLibType((short)4160)]
    public interface ILayoutBeams
    {
        /// <summary>
        /// None of the layout collections here has a count or position accessor, so the uid passed
        /// to Delete has to come from some member's lUID.
        /// </summary>
        void Delete(int uid);
        /// <summary>
        /// Add and AddStubCantilever share one argument list: the material, then the start x, y, z
        /// and the end x, y, z. Both return the new beam, so its framing type, cantilevers and
        /// section can be set straight after.
        /// </summary>
        ILayoutBeam Add(EMATERIALTYPES rssMaterialType, double x1, double y1, double z1, double x2, double y2, double z2);
        ILayoutBeam AddStubCantilever(EMATERIALTYPES rssMaterialType, double x1, double y1, double z1, double x2, double y2, double z2);
    }

    [ComImport, Guid("B9995E83-A596-4DE8-A264-3FA150E24A3E"), TypeLibType((short)4160)]
    public interface ILayoutBeam
    {
        int lUID { get; }
        EFRAMETYPE eFramingType { get; set; }
        double dStartCantilever { get; set; }
        double dEndCantilever { get; set; }
        int lSectionID { get; set; }
        EMATERIALTYPES eMaterial { get; set; }
        EJoistType eMemberJoistType { get; set; }
        EAnalyzeFlag EAnalyzeFlag { get; set; }
        /// <summary>
        /// The two trailing int arguments are named only p6 and p7. They are not optional, so every
        /// call must supply them.
        /// </summary>
        void SetLayoutCoordinates(double startX, double startY, double startZ, double endX, double endY, double endZ, int p6, int p7);
        void SetStartRigidLink(double dx, double dy);
        void SetEndRigidLink(double dx, double dy);
        ILWebOpening GetWebOpenings();
    }

    [ComImport, Guid("2E4BDB14-9938-45F9-9752-3BF5C6E112BB"), TypeLibType((short)4160)]
    public interface ILayoutColumns
    {
        void Delete(int uid);
        /// <summary>
        /// Add3 lists the top point before the bottom point, whereas the beam and brace Add calls
        /// go start then end. isHanger is declared int, so a C# bool needs an explicit conversion.
        /// </summary>
        ILayoutColumn Add3(EMATERIALTYPES rssMaterialType, double xTop, double yTop, double xBot, double yBot, double zTopOffset, double zBotOffset, int isHanger);
        ILayoutColumn Get(int uid);
    }

    [ComImport, Guid("2C8B21D7-A66B-41AE-B479-37EC8A30B27C"), TypeLibType((short)4160)]
    public interface ILayoutColumn
    {
        int lUID { get; }
        EFRAMETYPE eFramingType { get; set; }
        double dOrientation { get; set; }
        string strSectionLabel { get; set; }
        int lSectionID { get; set; }
        void SetLayoutCoordinates2(double topLocationX, double topLocationY, double topLocationZ, double bottomLocationX, double bottomLocationY, double bottomLocationZ);
        /// <summary>
        /// C# requires each ref argument to be definitely assigned before the call, so callers
        /// initialise six doubles and read the results out of them afterwards.
        /// </summary>
        void GetLayoutCoordinates2(ref double dStartX, ref double dStartY, ref double dStartOffset, ref double dEndX, ref double dEndY, ref double dEndOffset);
    }

    [ComImport, Guid("ADC374F0-CBC5-482F-BF58-27432BE0D042"), TypeLibType((short)4160)]
    public interface ILayoutHorizBraces
    {
        void Delete(int uid);
        ILayoutHorizBrace Add(EMATERIALTYPES rssMaterialType, double x1, double y1, double z1, double x2, double y2, double z2);
    }

    [ComImport, Guid("F7C81837-A1E1-4B44-B199-C1C637299E29"), TypeLibType((short)4160)]
    public interface ILayoutHorizBrace
    {
        int lUID { get; }
        void SetLayoutCoordinates(double sx, double sy, double sz, double ex, double ey, double ez);
    }

    [ComImport, Guid("1B5A130B-F1CF-41BA-AFDD-34962E4AA97D"), TypeLibType((short)4160)]
    public interface ILayoutWalls
    {
        void Delete(int uid);
        /// <summary>
        /// Each wall end takes x, y, a top offset and a bottom offset, in that order, and a single
        /// thickness follows for the whole wall, giving ten arguments.
        /// </summary>
        ILayoutWall Add(EMATERIALTYPES rssMaterialType, double x1, double y1, double topOff1, double botOff1, double x2, double y2, double topOff2, double botOff2, double thickness);
    }

    [ComImport, Guid("E6446694-BE9D-495D-996C-BFA0E0C17E60"), TypeLibType((short)4160)]
    public interface ILayoutWall
    {
        int lUID { get; }
        EFRAMETYPE eFramingType { get; set; }
        /// <summary>
        /// After each x, y pair come old and new values. Going by the parameter names, the first
        /// end takes top values and the second end takes bottom values, which is a different
        /// grouping from Add, where each end carries its own top and bottom offsets.
        /// </summary>
        void SetLayoutCoordinates(double x1, double y1, double oldTopVal, double newTopVal, double x2, double y2, double oldBottomVal, double newBottomVal);
        IWalls GetAssociatedStoryWalls();
    }

    [ComImport, Guid("17C47B8F-49A2-41BA-AFBC-79E608B40DA8"), TypeLibType((short)4160)]
    public interface ILayoutIsolatedFnds
    {
        void Delete(int uid);
        /// <summary>
        /// An isolated footing is placed by one centre point and an elevation. The returned
        /// object's dLeft, dRight, dTop, dBottom, dThickness and dOrientation setters are the only
        /// way this declaration offers to set the remaining values.
        /// </summary>
        ILayoutIsolatedFnd Add(EIsolatedFndType type, double xCenter, double yCenter, double dRssElevation);
    }

    [ComImport, Guid("7E1F459E-012E-433A-BA81-15C8A129A850"), TypeLibType((short)4160)]
    public interface ILayoutIsolatedFnd
    {
        double dBottom { get; set; }
        double dTop { get; set; }
        double dLeft { get; set; }
        double dRight { get; set; }
        double dThickness { get; set; }
        double dOrientation { get; set; }
        int lUID { get; }
    }

    [ComImport, Guid("22CF91B5-0A88-466C-8ADB-A55F80BA6CC4"), TypeLibType((short)4160)]
    public interface ILayoutContinuousFnds
    {
        void Delete(int uid);
        /// <summary>
        /// Unlike the other layout Add calls, this one takes no material argument. It takes two x,
        /// y points and one elevation.
        /// </summary>
        ILayoutContinuousFnd Add(double dX1, double dY1, double dX2, double dY2, double dRssElevation);
    }

    [ComImport, Guid("E72BA772-7163-405A-9C29-5DC8A444BCF6"), TypeLibType((short)4160)]
    public interface ILayoutContinuousFnd
    {
        double dBottom { get; set; }
        double dTop { get; set; }
        double dLeft { get; set; }
        double dRight { get; set; }
        double dThickness { get; set; }
        int lUID { get; }
    }
}
