/*
 * Declares the root and engine parts of the data-access API as COM interfaces bound by their
 * GUIDs. They cover database create, load, save and close; version; model settings and tables;
 * column support; gravity beam reactions; concrete bar data; member penetrations; and a generic
 * array. The EINTERFACES enum holds ids, mostly named like these interfaces, for fetching them
 * through GetInterfacePointerByEnum. Most results come back through ref parameters, so a caller
 * passes variables to be filled. The IntPtr parameters are raw pointers that the marshaler passes
 * through unconverted.
 */
#pragma warning disable CS1591

// Interop declarations of the data-access API: root and engine.
// The interfaces the link plug-in calls, with the members it calls.
namespace RAMDATAACCESSLib
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3ACE792D-6A3E-47D8-889F-17FE1A565DF0"), TypeLibType((short)4160)]
    public interface IDBIO1
    {
        /// <summary>
        /// Takes a path without extension, unlike LoadDataBase2, which takes a full file path.
        /// </summary>
        void CreateNewDatabase(string rssFilePathNoExt, EUnits units);
        void SaveDatabase();
        void CloseDatabase();
        int LoadDataBase2(string rssFilePath, string p1);
    }

    [ComImport, Guid("FDDBA3B9-AE9B-451D-939E-D8D1B4594FDB"), TypeLibType((short)4160)]
    public interface IRamDataAccess2
    {
        double GetVersion();
    }

    [ComImport, Guid("7BA50C24-34BB-41F7-8664-311D79397D3C"), TypeLibType((short)4160)]
    public interface IModelData1
    {
        /// <summary>
        /// Writes the unit system as a plain int, whereas CreateNewDatabase takes the EUnits enum,
        /// so a cast is needed to compare them.
        /// </summary>
        void GetUnits(ref int eUnits);
        void GetLiveLoadReductionInfo(ref string organizationName, ref int editNumber, ref int settingIndex);
        void GetLastError(ref string lastErrorCode, ref string lastErrorMessage, ref int errorVal);
        void GetBuildingCodeAsString(ref string buildingCode);
        void GetPathToTableDirectory(ref string tableDirectory);
        void GetSelectedTables(ref string masterTable, ref string deckTable, ref string frameTable, ref string dxTable, ref string handbook, ref string weight, ref string nos, ref string rotation, ref string nus);
        void GetRebarTable_ConcBeam(ref int rebarTableExists, IntPtr ppProps);
        void GetPathToDataDirectory(ref string dataDir);
    }

    [ComImport, Guid("7C85DFA1-0643-4118-91B1-C4CDCE85952A"), TypeLibType((short)4160)]
    public interface IModelGeometry2
    {
        void GetColumnSupportInfo(int columnUid, ref int numVert, ref EUniqueMemberTypeID memType, ref int numHor);
    }

    [ComImport, Guid("3346F64D-3E33-4C72-9D52-18812A68EBD0"), TypeLibType((short)4160)]
    public interface IGravityLoads1
    {
        void GetMaxFactoredGravityBeamReact(int beamUid, ref double Rfe, ref double Rfv, ref double Rimine, ref double Rimini);
        void GetGravityBeamReact(int beamUid, ref double Rimltel, ref double Rimltgl, ref double Rfe, ref double Rfv, ref double Rimldel, ref double Rimldgl, ref double Rimltscl, ref double Rimldol, ref double Rimltol, ref double Rimltrl, ref double Rimldrl, ref double Rimldscl);
    }

    [ComImport, Guid("4E695C0F-F1C1-4979-98E5-166D0665497C"), TypeLibType((short)4160)]
    public interface IConcColModState1
    {
        /// <summary>
        /// numGroups reports how many bar groups the column has; GetBarGroup then reads one group
        /// by its number gNum.
        /// </summary>
        void GetFinalBarData(int columnUid, ref SBAR_PATTERN barPattern, ref int numGroups, IntPtr pBarGroupInfos, IntPtr bBarGroupsCovered);
        void GetBarGroup(int gNum, ref string gReiForceLabel, ref string lPenetratedMemberLabel, ref string gLtr1, ref string gLtr2, ref string gLong, ref int gTotalBars, ref int gBarsFlatDir, ref int gBarsLineDir, ref int gBarsCorner, ref int gBarArrangement, ref int gBarFlatDir, ref int gBarLineDir);
    }

    [ComImport, Guid("32117701-64C2-4718-A3B2-23EB0A9B4748"), TypeLibType((short)4160)]
    public interface IConcBeamState1
    {
        /// <summary>
        /// Returns three bar sets (shear, top flexural and bottom flexural), each as a pair of raw
        /// pointers plus a count written through ref.
        /// </summary>
        void GetBeamBarSets2(int lStoryID, int lLineNumber, IntPtr ppShearBarSet, IntPtr ppShearBarSetStr, ref int lShearBarSet, IntPtr ppTopFlxBarSet, IntPtr ppTopFlxSetStr, ref int lTopBarSet, IntPtr ppBotFlxBarSet, IntPtr ppBotFlxSetStr, ref int lBotBarSet);
    }

    [ComImport, Guid("4722B5ED-28D0-4B75-9095-B6BDF7B12236"), TypeLibType((short)4160)]
    public interface IMemberData1
    {
        void GetConcColShearLegs(int columnUid, ref int numMinLegs, ref int numMajLegs, ref int bottomReinStatus, ref int topReinStatus);
    }

    [ComImport, Guid("A6AEC041-3729-4AC5-91EE-32F1CC6CDE45"), TypeLibType((short)4160)]
    public interface IMemberData2
    {
        void GetNumPensForBeamID(int beamUid, ref int numWebPennings);
        /// <summary>
        /// firstId is passed by ref to a single int, and numWebPennings is named like the count
        /// GetNumPensForBeamID writes for the same beam.
        /// </summary>
        void GetPenetrationsIDArray(int beamUid, int numWebPennings, ref int firstId);
        void GetPenetrationInfo(int beamUid, int penetrationUid, ref double dWidth, ref double dHeight, ref int iShape, ref double dDist, ref double dHalfHeight, ref int iExtend, ref double dHalfWidth, ref double dRadius, ref double dSecondHalfHeight, ref double dSecondRadius);
    }

    [ComImport, Guid("6AE3CF58-224E-4AF6-8C3B-6A9943C2DA03"), TypeLibType((short)4160)]
    public interface DAArray
    {
        void GetSize(ref int size);
        /// <summary>
        /// Hands the element back through a ref object, so the caller casts or unboxes it to the
        /// element type.
        /// </summary>
        void GetAt(int j, ref object gridSystemIdObj);
        /// <summary>
        /// Takes the new entry by ref and writes the position it was placed at into pos.
        /// </summary>
        void Add(ref object newEntry, ref int pos);
        void RemoveAt(int k);
        void SetSize(int n);
    }
}
