// Stand-in for the host analysis program's data-access API (RAMDATAACCESSLib): the root object.
// It opens, creates, saves and closes the model file (plain XML, see ModelFile) and answers the
// engine interfaces: model data, geometry, gravity loads, concrete column and beam results and
// member data. Table and data directories come from the settings RAMDATAACCESS_TABLES and
// RAMDATAACCESS_DATA (environment), by default folders beside this assembly.
using System;
using System.IO;
using System.Linq;
using RamDataAccess;

namespace RAMDATAACCESSLib
{
    public class RamDataAccess1Class : IDBIO1, IRamDataAccess2, IModelData1, IModelGeometry2, IGravityLoads1,
        IConcColModState1, IConcBeamState1, IMemberData1, IMemberData2
    {
        Model model;
        string modelPath;
        string lastError = "";
        int lastErrorCode;

        /// <summary>The model for IModel, this object for every other interface.</summary>
        public object GetInterfacePointerByEnum(EINTERFACES which) => which == EINTERFACES.IModel ? (object)model : this;

        public void GetLastError(ref string code, ref string message, ref int value)
        {
            code = lastErrorCode.ToString();
            message = lastError;
            value = lastErrorCode;
        }

        /// <summary>
        /// This stub always reports version 1.0, whereas the real API reports the version of the
        /// installed analysis program.
        /// </summary>
        public double GetVersion() => 1.0;

        // IDBIO1: the model file

        /// <summary>Starts an empty model; it is written to path + ".rss" only by SaveDatabase.</summary>
        public void CreateNewDatabase(string pathWithoutExtension, EUnits units)
        {
            model = new Model { eUnits = units, eDisplayUnits = units, strMasterTable = "ramaisc.tab", strDeckTable = "deck.dck" };
            model.SteelCriteria.strMasterSteelTable = "ramaisc";
            model.SteelCriteria.strJstDefUniformStdJstTable = "joists";
            model.SteelCriteria.strJstDefUniformCSJstTable = "csjoists";
            model.ConcreteCriteria.strReinforcementTable = "rebar";
            modelPath = pathWithoutExtension + ".rss";
        }

        /// <summary>Loads a model file; 0 on success, else 1 with the reason kept for GetLastError.</summary>
        public int LoadDataBase2(string path, string p1)
        {
            try
            {
                model = ModelFile.Load(path);
                modelPath = path;
                return 0;
            }
            catch (Exception e)
            {
                model = null;
                lastErrorCode = 1;
                lastError = "Cannot load the model file " + path + ": " + e.Message;
                return 1;
            }
        }

        public void SaveDatabase()
        {
            if (model != null) ModelFile.Save(model, modelPath);
        }

        /// <summary>Drops the model without writing it.</summary>
        public void CloseDatabase()
        {
            model = null;
            modelPath = null;
        }

        // IModelData1: units and tables (answers before a model is open too)

        public void GetUnits(ref int units) => units = (int)(model?.eUnits ?? EUnits.eUnitsEnglish);

        public void GetBuildingCodeAsString(ref string buildingCode) => buildingCode = model?.strBuildingCode ?? "";

        public void GetLiveLoadReductionInfo(ref string organizationName, ref int editNumber, ref int settingIndex)
        {
            organizationName = model?.strLiveLoadReductionCode ?? "";
            editNumber = model?.lLiveLoadReductionEdition ?? 0;
            settingIndex = model?.lLiveLoadReductionSetting ?? 0;
        }

        public void GetPathToTableDirectory(ref string tableDirectory) => tableDirectory = Directory("RAMDATAACCESS_TABLES", "RamDataAccessTables");

        public void GetPathToDataDirectory(ref string dataDir) => dataDir = Directory("RAMDATAACCESS_DATA", "RamDataAccessData");

        static string Directory(string setting, string folder)
        {
            var path = Environment.GetEnvironmentVariable(setting);
            if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetDirectoryName(typeof(RamDataAccess1Class).Assembly.Location), folder);
            System.IO.Directory.CreateDirectory(path);
            return path + Path.DirectorySeparatorChar;
        }

        public void GetSelectedTables(ref string masterTable, ref string deckTable, ref string frameTable, ref string dxTable, ref string handbook,
            ref string weight, ref string nos, ref string rotation, ref string nus)
        {
            // Only the master and deck table names are set in this stub; the other seven arguments
            // keep whatever the caller passed in, whereas the real API fills each of them with the
            // model's selected table.
            masterTable = model?.strMasterTable ?? "ramaisc.tab";
            deckTable = model?.strDeckTable ?? "deck.dck";
        }

        public void GetRebarTable_ConcBeam(ref int rebarTableExists, IntPtr ppProps)
        {
            var table = model?.Results.RebarTable.Items.Select(r => r.ToStruct()).ToList();
            rebarTableExists = table?.Count ?? 0;
            if (table != null) Results.Out(ppProps, table);
        }

        // IModelGeometry2

        /// <summary>A column standing on an isolated footing gives the footing's uid and one horizontal support.</summary>
        public void GetColumnSupportInfo(int columnUid, ref int numVert, ref EUniqueMemberTypeID memType, ref int numHor)
        {
            numVert = 0; numHor = 0; memType = EUniqueMemberTypeID.eTypeNone;
            var column = model?.GetColumn(columnUid) as Column;
            if (column == null) return;
            var bottom = column.Bottom;
            foreach (var story in model.Stories.Items)
                foreach (var footing in story.Floor?.LayoutIsolatedFnds.Items ?? Enumerable.Empty<IsolatedFnd>())
                {
                    var c = default(SCoordinate);
                    footing.On<IsolatedFnd>(story).GetCoordinate(ref c);
                    if (Math.Abs(c.dXLoc - bottom.dXLoc) < 1e-3 && Math.Abs(c.dYLoc - bottom.dYLoc) < 1e-3 && Math.Abs(c.dZLoc - bottom.dZLoc) < 1e-3)
                    {
                        numVert = footing.lUID; numHor = 1; memType = EUniqueMemberTypeID.eTypeFoundation;
                        return;
                    }
                }
        }

        // IGravityLoads1: reactions kept on the beam

        public void GetMaxFactoredGravityBeamReact(int beamUid, ref double Rfe, ref double Rfv, ref double Rimine, ref double Rimini)
        {
            var b = model?.GetBeam(beamUid) as Beam;
            if (b == null) return;
            Rfe = b.Rfe; Rfv = b.Rfv; Rimine = b.Rimine; Rimini = b.Rimini;
        }

        public void GetGravityBeamReact(int beamUid, ref double Rimltel, ref double Rimltgl, ref double Rfe, ref double Rfv, ref double Rimldel,
            ref double Rimldgl, ref double Rimltscl, ref double Rimldol, ref double Rimltol, ref double Rimltrl, ref double Rimldrl, ref double Rimldscl)
        {
            var b = model?.GetBeam(beamUid) as Beam;
            if (b == null) return;
            Rimltel = b.Rimltel; Rimltgl = b.Rimltgl; Rfe = b.Rfe; Rfv = b.Rfv; Rimldel = b.Rimldel; Rimldgl = b.Rimldgl;
            Rimltscl = b.Rimltscl; Rimldol = b.Rimldol; Rimltol = b.Rimltol; Rimltrl = b.Rimltrl; Rimldrl = b.Rimldrl; Rimldscl = b.Rimldscl;
        }

        // IConcColModState1

        /// <summary>The column's bar pattern; its tie segments go out as two arrays of numGroups entries.</summary>
        public void GetFinalBarData(int columnUid, ref SBAR_PATTERN barPattern, ref int numGroups, IntPtr pBarGroupInfos, IntPtr bBarGroupsCovered)
        {
            var bars = (model?.GetColumn(columnUid) as Column)?.Bars;
            numGroups = bars?.Segments.Items.Count ?? 0;
            if (bars == null) return;
            barPattern = new SBAR_PATTERN { rpLongBarReinProp = bars.LongBar.ToStruct(), rpTieBarReinProp = bars.TieBar.ToStruct(), lGroupNumber = bars.lGroupNumber };
            Results.Out(pBarGroupInfos, bars.Segments.Items.Select(s => new EDA_SEG_SET_INFO { dStartSeg = s.dStartSeg, dEndSeg = s.dEndSeg }).ToList());
            Results.Out(bBarGroupsCovered, bars.Segments.Items.Select(s => new EDA_REIN_PLACE_SET { dBarSpacing = s.dBarSpacing }).ToList());
        }

        /// <summary>A bar group by its 0-based index.</summary>
        public void GetBarGroup(int gNum, ref string gReiForceLabel, ref string lPenetratedMemberLabel, ref string gLtr1, ref string gLtr2, ref string gLong,
            ref int gTotalBars, ref int gBarsFlatDir, ref int gBarsLineDir, ref int gBarsCorner, ref int gBarArrangement, ref int gBarFlatDir, ref int gBarLineDir)
        {
            var g = model?.Results.BarGroups.GetAt(gNum) as BarGroup;
            if (g == null) return;
            gReiForceLabel = g.gReiForceLabel; lPenetratedMemberLabel = g.lPenetratedMemberLabel; gLtr1 = g.gLtr1; gLtr2 = g.gLtr2; gLong = g.gLong;
            gTotalBars = g.gTotalBars; gBarsFlatDir = g.gBarsFlatDir; gBarsLineDir = g.gBarsLineDir; gBarsCorner = g.gBarsCorner;
            gBarArrangement = g.gBarArrangement; gBarFlatDir = g.gBarFlatDir; gBarLineDir = g.gBarLineDir;
        }

        // IConcBeamState1

        public void GetBeamBarSets2(int lStoryID, int lLineNumber, IntPtr ppShearBarSet, IntPtr ppShearBarSetStr, ref int lShearBarSet,
            IntPtr ppTopFlxBarSet, IntPtr ppTopFlxSetStr, ref int lTopBarSet, IntPtr ppBotFlxBarSet, IntPtr ppBotFlxSetStr, ref int lBotBarSet)
        {
            var bars = model?.Results.BeamBars.Items.Find(b => b.lStoryID == lStoryID && b.lLineNumber == lLineNumber);
            lShearBarSet = BarSets(bars?.Shear, ppShearBarSet, ppShearBarSetStr);
            lTopBarSet = BarSets(bars?.Top, ppTopFlxBarSet, ppTopFlxSetStr);
            lBotBarSet = BarSets(bars?.Bottom, ppBotFlxBarSet, ppBotFlxSetStr);
        }

        static int BarSets(Coll<Element, BarSet> sets, IntPtr pSets, IntPtr pTexts)
        {
            if (sets == null) return 0;
            Results.Out(pSets, sets.Items.Select(s => s.ToStruct()).ToList());
            Results.Out(pTexts, sets.Items.Select(s => new SBM_BAR_SET_CHAR()).ToList());
            return sets.Items.Count;
        }

        // IMemberData1

        public void GetConcColShearLegs(int columnUid, ref int numMinLegs, ref int numMajLegs, ref int bottomReinStatus, ref int topReinStatus)
        {
            var c = model?.GetColumn(columnUid) as Column;
            if (c == null) return;
            numMinLegs = c.lNumMinLegs; numMajLegs = c.lNumMajLegs; bottomReinStatus = c.lBottomReinStatus; topReinStatus = c.lTopReinStatus;
        }

        // IMemberData2: beam web penetrations are the beam's web openings

        public void GetNumPensForBeamID(int beamUid, ref int numWebPennings) =>
            numWebPennings = (model?.GetBeam(beamUid) as Beam)?.WebOpenings.Items.Count ?? 0;

        /// <summary>Writes the uids of the beam's web openings into count ints starting at first.</summary>
        public unsafe void GetPenetrationsIDArray(int beamUid, int count, ref int first)
        {
            var openings = (model?.GetBeam(beamUid) as Beam)?.WebOpenings.Items;
            if (openings == null) return;
            fixed (int* ids = &first)
                for (int i = 0; i < count && i < openings.Count; i++) ids[i] = openings[i].lUID;
        }

        /// <summary>
        /// A web opening: horizontal distance, distance from the top, shape (0 rectangle, 1 circle),
        /// height (or diameter), width, then stiffener count and sizes (none here).
        /// </summary>
        public void GetPenetrationInfo(int beamUid, int penetrationUid, ref double horizontalDistance, ref double distanceFromTop, ref int shape,
            ref double height, ref double width, ref int numStiffeners, ref double stiffenerLength, ref double stiffenerWidth,
            ref double stiffenerThickness, ref double weldSize)
        {
            var opening = (model?.GetBeam(beamUid) as Beam)?.WebOpenings.Get(penetrationUid) as WebOpening;
            if (opening == null) return;
            horizontalDistance = opening.dRelativeHorDist;
            distanceFromTop = opening.dDistFromTop;
            shape = (int)opening.eShape;
            height = opening.dHeight;
            width = opening.dWidth;
            // This stub always reports no stiffeners, with zero length, width, thickness and weld
            // size, whereas the real API gives the stiffener data stored on the opening.
            numStiffeners = 0; stiffenerLength = 0; stiffenerWidth = 0; stiffenerThickness = 0; weldSize = 0;
        }
    }
}
