/*
 * Wraps one RAM Data Access database (an RSS file) for the ISM link. It creates or opens the
 * database through the DataAccess helper, caches the interface pointers it needs, and sets up the
 * steel and concrete mappings from the file's table directory and units. It reads design and
 * master table lists from that directory and bar data from the reinforcement table file. It also
 * stores the base story id and the steel deck mappings as rows of a generic table inside the
 * model. Either CreateFile or Open must run before any model-dependent member is used, and Close
 * clears the model again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Bentley.IsmRssLink.Mappings;
using Bentley.IsmRssLink.UI;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink {

    /// <summary>
    /// Class used to manage working with RAM Data Access RSS files.
    /// </summary>
    internal sealed class RssData {
        /// <summary>
        /// Name of the string property that SetupIsmIds adds to stories, members, foundations and
        /// section collections; IsmIdParameterDefValue is the default value of each property it
        /// adds.
        /// </summary>
        public static readonly string IsmIdParameterName = "IsmId";
        public static readonly string IsmIdParameterDefValue = "n/a";
        /// <summary>
        /// Extra string property that SetupIsmIds adds only to the wall collection, next to the ISM
        /// id property.
        /// </summary>
        public static readonly string WallOpeningsMapping = "WallOpeningsMapping";

        /// <summary>
        /// Generic-table name and field that hold the base story id; SetBaseStoryId writes them and
        /// GetBaseStoryId reads them.
        /// </summary>
        private const string StoryIdTableName = "StoryIsmIdTable";
        private const string StoryIdTableFieldName = "BaseStory";
        /// <summary>
        /// Generic-table name and field that hold one comma-joined row per mapped steel deck;
        /// SaveTableSteelDeckMapping writes them and GetTableSteelDeckMapping reads them.
        /// </summary>
        private const string TableSteelDeckMappingTable = "SteelDeckMappingTable";
        private const string DeckMapping = "DeckMapping";

        /// <summary>
        /// Set only when Open reaches its last step, so it stays null after CreateFile or after an
        /// Open that throws.
        /// </summary>
        private string m_rssFilePath;

        // RSS File Members
        private RssGenericTable m_genericTable;
        /// <summary>
        /// Interface pointers fetched from RAMDA by CreateFile or Open; m_gravityLoads1 stays null
        /// if fetching it throws.
        /// </summary>
        private IGravityLoads1 m_gravityLoads1;
        private IModelGeometry2 m_modelGeometry2;
        private IModelData1 m_modelData1;
        private IConcColModState1 m_concreteModule;
        private IConcBeamState1 m_concreteBeamModule;

        // Access Object Model
        private DataAccess m_dataAccess;
        /// <summary>
        /// Null until CreateFile or Open runs, and set back to null by a Close that succeeds.
        /// </summary>
        private IModel m_model;

        /// <summary>
        /// Bar caches filled by GetBarDesignationData: the map and the data list take only lines
        /// whose numbers parse, while m_barDesignationList takes every designation from a line with
        /// at least three tokens.
        /// </summary>
        private readonly Dictionary<string, double[]> m_barDesignationDataMap = new Dictionary<string, double[]>();
        private readonly List<double[]> m_barDesignationDataList = new List<double[]>();
        private readonly List<string> m_barDesignationList = new List<string>();

        /// <summary>
        /// Null until a file is created or opened and after a Close that succeeds, so the base
        /// story and deck mapping methods need an open model.
        /// </summary>
        internal RssGenericTable GenericTable {
            get { return m_genericTable; }
        }

        /// <summary>
        /// Create a new Gts+Rss data set.
        /// </summary>
        public RssData() {
            // Only prepares data access; no database is loaded, so CreateFile or Open must follow
            // before the model members are used.
            InitDataAccess();
        }

        /// <summary>
        /// Create a new Gts+Rss data set with given file path.
        /// </summary>
        public RssData(string rssFilePath) {
            // Opens the file at once; any exception thrown by Open reaches the caller of the
            // constructor.
            InitDataAccess();
            Open(rssFilePath);
        }

        /// <summary>
        /// Closes the models to be imported for Gts, Dxf and Rss.
        /// </summary>
        public void Close(bool flush) {
            // Saving comes before closing so that pending changes are written while the database
            // is still loaded.
            if (flush) {
                Save();
            }

            Close();
        }

        #region Overloads

        /// <summary>
        /// Creates the file in English units.
        /// </summary>
        public void CreateFile(string rssFilePath) {
            CreateFile(rssFilePath, EUnits.eU_English);
        }

        /// <summary>
        /// The filter must have the form "*.ext": Substring(1) turns "*.dck" into ".dck", and only
        /// files whose extension equals that string, ignoring case, are kept. Full paths are
        /// returned.
        /// </summary>
        public List<string> GetTableNamePathsList(string filter) {
            var tableDirectory = new DirectoryInfo(GetPathToTableDirectory());
            return tableDirectory.GetFiles(filter).Where(file => Path.GetExtension(file.Name).Equals(filter.Substring(1), StringComparison.InvariantCultureIgnoreCase)).Select(file => file.FullName).ToList();
        }

        /// <summary>
        /// Returns design table names without directory or extension, e.g. "C:\Tables\Std.dck"
        /// gives "Std". The column, beam, joist and constant shear joist methods below work the
        /// same way for their own extensions.
        /// </summary>
        public List<string> GetDeckDesignTableList() {
            var tables = GetTableNamePathsList("*.dck");
            return tables.Select(Path.GetFileNameWithoutExtension).ToList();
        }

        public List<string> GetColumnDesignTableList() {
            var tables = GetTableNamePathsList("*.col");
            return tables.Select(Path.GetFileNameWithoutExtension).ToList();
        }

        public List<string> GetBeamDesignTableList() {
            var tables = GetTableNamePathsList("*.bms");
            return tables.Select(Path.GetFileNameWithoutExtension).ToList();
        }

        public List<string> GetJoistDesignTableList() {
            var tables = GetTableNamePathsList("*.jst");
            return tables.Select(Path.GetFileNameWithoutExtension).ToList();
        }

        public List<string> GetConstantShearJoistDesignTableList() {
            var tables = GetTableNamePathsList("*.csj");
            return tables.Select(Path.GetFileNameWithoutExtension).ToList();
        }

        /// <summary>
        /// Fills two parallel lists, so tableUnits[i] is the unit of tableNames[i]. Empty table
        /// files are left out of both lists.
        /// </summary>
        public void GetMasterTables(out List<string> tableNames, out List<EUnits> tableUnits) {
            var tables = GetTableNamePathsList("*.tab");

            tableUnits = new List<EUnits>();
            tableNames = new List<string>();

            foreach (var table in tables) {
                var extension = Path.GetExtension(table);
                if (null == extension || !extension.Equals(".tab", StringComparison.InvariantCultureIgnoreCase))
                    continue;

                var tableLines = FileUtils.ReadTextFile(table);
                if (tableLines.Count == 0)
                    continue;


                // The unit comes from the first line alone: a line that trims to "E" means
                // English, and anything else, such as "S" or "M", means metric.
                var tableUnit = tableLines.Count > 0 && tableLines[0].Trim().Equals("E") ? EUnits.eU_English : EUnits.eU_Metric;

                tableNames.Add(Path.GetFileNameWithoutExtension(table));
                tableUnits.Add(tableUnit);
            }
        }

        /// <summary>
        /// Shows the table selection dialog modally, then copies the chosen tables and display
        /// units into the model's steel criteria. An exception part way through is swallowed, so
        /// the values assigned before it are kept.
        /// </summary>
        public void SetupTables() {
            var form = new MasterTableSelectionForm();
            form.SetTable(this);
            form.ShowDialog();

            try {
                var steelCriteria = m_model.GetSteelCriteria();
                steelCriteria.strMasterSteelTable = form.GetSelectedMasterTable();
                steelCriteria.strSteelColumnTable = form.GetColumnDesignSteelTable();
                steelCriteria.strDefSteelBeamTable = form.GetDefaultBeamDesignSteelTable();
                steelCriteria.strJstDefUniformStdJstTable = form.GetDefaultJoistDesignSteelTable();
                steelCriteria.strJstDefUniformCSJstTable = form.GetConstantShearJoistDesignSteelTable();
                m_model.eDisplayUnits = form.GetDisplayUnits();
            } catch {
                // sometime the model isn't fully initialized while testing, we just ignore this.
            }
        }

        /// <summary>
        /// Replaces any existing file at the path with a new database in the given units. Returns
        /// without doing anything when Path.GetDirectoryName gives null, as it does for a root
        /// path.
        /// </summary>
        public void CreateFile(string rssFilePath, EUnits units) {
            var directory = Path.GetDirectoryName(rssFilePath);
            var fileName = Path.GetFileNameWithoutExtension(rssFilePath);

            if (null == directory)
                return;

            // Example: "C:\Models\Bldg.rss" gives "C:\Models\Bldg". That path without extension is
            // what CreateNewDatabase receives and what File.Delete adds ".rss" to.
            var rssFilePathNoExt = Path.Combine(directory, fileName);

            // delete the file if it's already present
            File.Delete(rssFilePathNoExt + ".rss");

            m_dataAccess.IDBIO.CreateNewDatabase(rssFilePathNoExt, units);

            // IModel and IModelData1 must be fetched before SetupTables, because SetupTables
            // writes the steel criteria through m_model and the mapping set-up below reads the
            // chosen tables back.
            m_model = m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IModel) as IModel;
            m_modelData1 = m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IModelData1) as IModelData1;
            SetupTables();

            m_modelGeometry2 = m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IModelGeometry2) as IModelGeometry2;
            // If this fetch throws, m_gravityLoads1 keeps its previous value, so GravityLoads1 may
            // return null.
            try { m_gravityLoads1 = m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IGravityLoads1) as IGravityLoads1; } catch { /* Suppress Access Violation Catch. */ }
            m_concreteModule = m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IConcColModState1) as IConcColModState1;
            m_concreteBeamModule = m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IConcBeamState1) as IConcBeamState1;

            m_genericTable = new RssGenericTable(m_model);

            // Runs after SetupTables so the mappings see the master and joist tables chosen in the
            // dialog; Units reads m_modelData1, which was fetched above.
            SteelMappings.Init(GetPathToTableDirectory(), GetMasterTable(), GetJoistTable(), GetConstantShearJoistTable(), Units);
            ConcreteMappings.Init(Units);
        }

        /// <summary>
        /// Does nothing when IDBIO could not be obtained.
        /// </summary>
        public void Save() {
            if (null != m_dataAccess.IDBIO) {
                m_dataAccess.IDBIO.SaveDatabase();
            }
        }

        /// <summary>
        /// m_model and m_genericTable are cleared only when CloseDatabase succeeds. The other
        /// cached interface pointers keep their values.
        /// </summary>
        public void Close() {
            if (null == m_dataAccess.IDBIO)
                return;

            try {
                m_dataAccess.IDBIO.CloseDatabase();
                m_model = null;
                m_genericTable = null;
            } catch {
                // if the closes fails while testing we don't care.
            }
        }

        /// <summary>
        /// Throws when the data access interfaces are missing or when loading fails; in the second
        /// case the message is RAMDA's last error message.
        /// </summary>
        public void Open(string rssFilePath) {
            if (null == m_dataAccess.IDBIO) {
                throw new Exception(StringTable.ids_UninitializedIDBIO);
            }
            if (null == m_dataAccess.RAMDA) {
                throw new Exception(StringTable.ids_UninitializedRAMDA);
            }

            // A nonzero return from LoadDataBase2 counts as failure.
            int returnFlag = m_dataAccess.IDBIO.LoadDataBase2(rssFilePath, "");
            if (returnFlag != 0) {
                string lastErrorCode = null;
                string lastErrorMessage = null;
                int errorVal = 0;
                m_dataAccess.RAMDA.GetLastError(ref lastErrorCode, ref lastErrorMessage, ref errorVal);
                throw new Exception(lastErrorMessage);
            }

            // The generic table needs the model, so IModel is fetched first.
            m_model = m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IModel) as IModel;
            m_genericTable = new RssGenericTable(m_model);

            m_modelData1 = m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IModelData1) as IModelData1;
            m_concreteModule = m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IConcColModState1) as IConcColModState1;
            m_concreteBeamModule = m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IConcBeamState1) as IConcBeamState1;
            m_modelGeometry2 = m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IModelGeometry2) as IModelGeometry2;

            try { m_gravityLoads1 = m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IGravityLoads1) as IGravityLoads1; } catch { /* Suppress Access Violation Catch. */ }

            // Prompts for a standards organization only when the master table has no mapping yet.
            // "AISC" is preset, so closing the dialog without a choice stores "AISC".
            if (!SteelMappings.IsMasterTableMapped(GetMasterTable())) {
                var masterTableToStandardMapForm = new MasterTableToStandardMapForm {MasterTable = GetMasterTable(), StandardsOrganization = "AISC"};
                masterTableToStandardMapForm.ShowDialog();

                // if the form read cancel, the organization will be set to the default above.
                SteelMappings.SetStandardsMapping(GetMasterTable(), masterTableToStandardMapForm.StandardsOrganization);
            }

            // The file path is recorded last, so RssFilePath is set only when every step before it
            // has succeeded.
            SteelMappings.Init(GetPathToTableDirectory(), GetMasterTable(), GetJoistTable(), GetConstantShearJoistTable(), Units);
            ConcreteMappings.Init(Units);
            m_rssFilePath = rssFilePath;
        }

        /// <summary>
        /// Adds the ISM id string property to the story collection when it is missing, so calling
        /// it again adds nothing twice. When GetPropertyDefinitions throws or returns null, the
        /// method returns without changes.
        /// </summary>
        public void SetupIsmIds(ref IStories rStories) {
            var idName = IsmIdParameterName;
            IPropertyDefinitions propDefs = null;
            try {
                propDefs = rStories.GetPropertyDefinitions("");
            } catch {
                // sometimes, when importing dxf and there are no parts in a story, this will throw.
            }
            if (null == propDefs)
                return;

            var editParam = propDefs.Get(IsmIdParameterName);
            if (null == editParam)
                propDefs.AddPropString(idName, "The ID value assigned a story in ISM.", IsmIdParameterDefValue);
        }

        /// <summary>
        /// Adds the ISM id property, if it is missing, to each element collection of the story,
        /// then to the model-wide vertical braces and the concrete and other section properties.
        /// Any exception outside the inner try blocks ends the method, so later collections may
        /// stay without the property.
        /// </summary>
        public void SetupIsmIds(ref IStory rssStory) {
            try {
                // Apply same logic as when first loading from Dxf a RSS File is created for the first time.
                // This is to add ISM specific related properties to elements before they are exported.
                var idName = IsmIdParameterName;

                IPropertyDefinitions propDefs = null;
                IPropertyDefinition editParam;

                var rssBeams = rssStory.GetBeams();
                try { propDefs = rssBeams.GetPropertyDefinitions(""); } catch { /* Suppress Access Violation Catch. */ }
                if (null != propDefs) {
                    editParam = propDefs.Get(IsmIdParameterName);
                    if (null == editParam) {
                        const string propertyValue = "The ID value assigned a beam in ISM.";
                        propDefs.AddPropString(idName, propertyValue, IsmIdParameterDefValue);
                    }
                }

                var rssColumns = rssStory.GetColumns();
                try { propDefs = rssColumns.GetPropertyDefinitions(""); } catch { /* Suppress Access Violation Catch. */ }
                if (null != propDefs) {
                    editParam = propDefs.Get(IsmIdParameterName);
                    if (null == editParam) {
                        var propertyValue = "The ID value assigned a column in ISM.";
                        propDefs.AddPropString(idName, propertyValue, IsmIdParameterDefValue);
                    }
                }

                var rssHorizBraces = rssStory.GetHorizBraces();
                try { propDefs = rssHorizBraces.GetPropertyDefinitions(""); } catch { /* Suppress Access Violation Catch. */ }
                if (null != propDefs) {
                    editParam = propDefs.Get(IsmIdParameterName);
                    if (null == editParam) {
                        var propertyValue = "The ID value assigned a horizontal brace in ISM.";
                        propDefs.AddPropString(idName, propertyValue, IsmIdParameterDefValue);
                    }
                }

                var rssWalls = rssStory.GetWalls();
                try { propDefs = rssWalls.GetPropertyDefinitions(""); } catch { /* Suppress Access Violation Catch. */ }
                if (null != propDefs) {
                    editParam = propDefs.Get(IsmIdParameterName);
                    if (null == editParam) {
                        var propertyValue = "The ID value assigned a wall in ISM.";
                        propDefs.AddPropString(idName, propertyValue, IsmIdParameterDefValue);
                    }

                    // Walls also get the opening mapping property, which starts at the same
                    // default value as the ISM id.
                    editParam = propDefs.Get(WallOpeningsMapping);
                    if (null == editParam) {
                        propDefs.AddPropString(WallOpeningsMapping, "Wall Opening Ism Rss mapping", IsmIdParameterDefValue);
                    }
                }

                var rssContinuousFnds = rssStory.GetContinuousFnds();
                try { propDefs = rssContinuousFnds.GetPropertyDefinitions(""); } catch { /* Suppress Access Violation Catch. */ }
                if (null != propDefs) {
                    editParam = propDefs.Get(IsmIdParameterName);
                    if (null == editParam) {
                        const string propertyValue = "The ID value assigned a continuous foundation in ISM.";
                        propDefs.AddPropString(idName, propertyValue, IsmIdParameterDefValue);
                    }
                }

                var rssIsolatedFnds = rssStory.GetIsolatedFnds();
                try { propDefs = rssIsolatedFnds.GetPropertyDefinitions(""); } catch { /* Suppress Access Violation Catch. */ }
                if (null != propDefs) {
                    editParam = propDefs.Get(IsmIdParameterName);
                    if (null == editParam) {
                        const string propertyValue = "The ID value assigned a isolated foundation in ISM.";
                        propDefs.AddPropString(idName, propertyValue, IsmIdParameterDefValue);
                    }
                }

                // Vertical braces and section properties come from the model, not the story, so
                // each call checks them again; the existing-property check keeps them from getting
                // the property twice.
                var rVertBraces = Model.GetVerticalBraces();
                try { propDefs = rVertBraces.GetPropertyDefinitions(""); } catch { /* Suppress Access Violation Catch. */ }
                if (null != propDefs) {
                    editParam = propDefs.Get(IsmIdParameterName);
                    if (null == editParam) {
                        const string propertyValue = "The ID value assigned a vertical brace in ISM.";
                        propDefs.AddPropString(idName, propertyValue, IsmIdParameterDefValue);
                    }
                }

                var rssConcSectProps = m_model.GetConcreteSectionProps();
                try { propDefs = rssConcSectProps.GetPropertyDefinitions(""); } catch { /* Suppress Access Violation Catch. */ }
                if (null != propDefs) {
                    editParam = propDefs.Get(IsmIdParameterName);
                    if (null == editParam) {
                        const string propertyValue = "The ID value assigned a concrete section in ISM.";
                        propDefs.AddPropString(idName, propertyValue, IsmIdParameterDefValue);
                    }
                }

                var rssOthetSectProps = m_model.GetOtherSectionProps();
                try { propDefs = rssOthetSectProps.GetPropertyDefinitions(""); } catch { /* Suppress Access Violation Catch. */ }
                if (null != propDefs) {
                    editParam = propDefs.Get(IsmIdParameterName);
                    if (null == editParam) {
                        const string propertyValue = "The ID value assigned a other material section in ISM.";
                        propDefs.AddPropString(idName, propertyValue, IsmIdParameterDefValue);
                    }
                }
            } catch (Exception) {
                // DO NOTHING
            }
        }

        #endregion Overloads

        #region Properties

        /// <summary>
        /// Converts the raw unit code from IModelData1; any code other than Both or Metric is read
        /// as English. It needs m_modelData1, so it fails before a file is created or opened.
        /// </summary>
        public EUnits Units {
            get {
                int eUnits = 0;
                m_modelData1.GetUnits(ref eUnits);

                switch (eUnits) {
                    case (int) EUnits.eU_Both:
                        return EUnits.eU_Both;
                    case (int) EUnits.eU_Metric:
                        return EUnits.eU_Metric;
                    default:
                        return EUnits.eU_English;
                }
            }
        }

        /// <summary>
        /// Each access asks RAMDA again for the interface; nothing is cached, and MemberData2 works
        /// the same way.
        /// </summary>
        public IMemberData1 MemberData {
            get { return m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IMemberData) as IMemberData1; }
        }

        public IMemberData2 MemberData2 {
            get {
                return m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IMemberData2) as IMemberData2;
            }
        }

        public IGravityLoads1 GravityLoads1 {
            get {
                return m_gravityLoads1;
            }
        }

        public IModelGeometry2 ModelGeometry2 {
            get {
                return m_modelGeometry2;
            }
        }

        /// <summary>
        /// Fetched on first use when CreateFile or Open has not set it yet.
        /// </summary>
        public IModelData1 ModelData {
            get {
                return m_modelData1 ?? (m_modelData1 = m_dataAccess.RAMDA.GetInterfacePointerByEnum(EINTERFACES.IModelData1) as IModelData1);
            }
        }

        public IConcColModState1 ConcreteModule {
            get {
                return m_concreteModule;
            }
        }

        public IConcBeamState1 ConcreteBeamModule {
            get {
                return m_concreteBeamModule;
            }
        }

        public string RssFilePath {
            get {
                return m_rssFilePath;
            }
        }
        /// <summary>
        /// Only the organization name is returned; the edit number and setting index are dropped.
        /// </summary>
        public string GetCodeForLiveLoadReduction() {
            string organizationName = null;
            int editNumber = 0;
            int settingIndex = 0;
            ModelData.GetLiveLoadReductionInfo(ref organizationName, ref editNumber, ref settingIndex);

            return organizationName;
        }

        /// <summary>
        /// Reuses the cache when it holds entries. Otherwise it parses the reinforcement table,
        /// which also fills the data list and the map; a table that gives no bars is read again on
        /// every call.
        /// </summary>
        public List<string> GetBarDesignationList() {
            if (m_barDesignationList.Count > 0)
                return m_barDesignationList;

            GetBarDesignationData();

            return m_barDesignationList;
        }

        public List<double[]> GetBarDesignationDataList() {
            if (m_barDesignationDataList.Count > 0)
                return m_barDesignationDataList;

            GetBarDesignationData();

            return m_barDesignationDataList;
        }

        /// <summary>
        /// Reads the reinforcement table named in the concrete criteria from the table directory.
        /// Each line that keeps at least three space-separated tokens becomes a designation with an
        /// area and a diameter. Later calls return the cached map once it holds any entry.
        /// </summary>
        public Dictionary<string, double[]> GetBarDesignationData() {
            if (m_barDesignationDataMap.Count > 0)
                return m_barDesignationDataMap;

            var concreteCriteria = Model.GetConcreteCriteria();
            var barTableName = concreteCriteria.strReinforcementTable;

            var pathToTable = Path.Combine(GetPathToTableDirectory(), barTableName + ".ren");
            var tableLines = FileUtils.ReadTextFile(pathToTable);

            double scale = 1;
            // When the first line trims to "S", both numbers on every line are multiplied by this
            // factor; otherwise they are used unchanged.
            if (tableLines.Count > 0 && tableLines[0].Trim().Equals("S")) {
                // metric
                scale = 0.03937007874015748;
            }

            foreach (var line in tableLines) {
                var lineValue = line.Trim();
                // Text from "//" onward is a comment and is removed before splitting.
                var commentIndex = lineValue.IndexOf("//", StringComparison.Ordinal);
                if (commentIndex != -1) {
                    lineValue = lineValue.Remove(commentIndex);
                }
                // The split is on spaces, and runs of spaces give no empty tokens, so aligned
                // columns keep the area and diameter in place.
                var barDataLine = lineValue.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
                // Lines with fewer than three tokens are skipped, such as blank lines, comment
                // lines or a units line like "S".
                if (barDataLine.Length < 3)
                    continue;

                var barDesignation = barDataLine[0].Trim();
                var area = barDataLine[1];
                var diam = barDataLine[2];

                m_barDesignationList.Add(barDesignation);

                try {
                    // The invariant culture makes "0.31" parse the same in every locale. Example:
                    // "#4 0.20 0.500" with scale 1 gives {0.20, 0.500}. When either number fails
                    // to parse, the line is skipped after its designation has already been added
                    // to m_barDesignationList.
                    var barModifier = scale * double.Parse(area, CultureInfo.InvariantCulture.NumberFormat);
                    var diameterModifier = scale * double.Parse(diam, CultureInfo.InvariantCulture.NumberFormat);

                    var data = new[] {barModifier, diameterModifier};

                    m_barDesignationDataList.Add(data);

                    // For a repeated designation the map keeps the first entry, while the data
                    // list keeps every one.
                    if (!m_barDesignationDataMap.ContainsKey(barDesignation))
                        m_barDesignationDataMap.Add(barDesignation, data);
                } catch {
                    // ignore the line.
                }
            }

            return m_barDesignationDataMap;
        }

        /// <summary>
        /// Returns only the message text; the error code and value are dropped.
        /// </summary>
        public string GetLastError() {
            string lastErrorCode = null;
            string lastErrorMessage = null;
            int errorVal = 0;
            ModelData.GetLastError(ref lastErrorCode, ref lastErrorMessage, ref errorVal);

            return lastErrorMessage;
        }

        public string GetBuildingCode() {
            string buildingCode = null;
            ModelData.GetBuildingCodeAsString(ref buildingCode);

            return buildingCode;
        }

        /// <summary>
        /// Resets the model base story id.
        /// </summary>
        public void ClearBaseStoryId() {
            // Passing null makes SetBaseStoryId clear the table and write nothing.
            SetBaseStoryId(null);
        }

        /// <summary>
        /// Sets the story id to be used as the base story for importing gts with the given id.
        /// </summary>
        /// <param name="id">The name of the story in the gts model to be imported that should be used as the 0 base story in the rss model.</param>
        public void SetBaseStoryId(string id) {
            // The table is cleared first, so a null id leaves no base story stored.
            GenericTable.ClearTableValues(StoryIdTableName, StoryIdTableFieldName, RssGenericTable.TableDefaultFieldValue);

            if (null == id) {
                return;
            }

            var values = new List<string> {id};

            // this will create the table, or overwrite any existing table.
            GenericTable.SetTableValues(StoryIdTableName, StoryIdTableFieldName, values, RssGenericTable.TableDefaultFieldValue);
        }

        /// <summary>
        /// Gets the story id that should be used as the base story when importing gts.
        /// </summary>
        public string GetBaseStoryId() {
            List<string> values;
            GenericTable.GetTableValues(StoryIdTableName, StoryIdTableFieldName, out values, RssGenericTable.TableDefaultFieldValue);

            // Returns the first stored value, or null when none is stored.
            return values.Count > 0 ? values[0] : null;
        }

        /// <summary>
        /// Saves the given mapping data to the rss file.
        /// </summary>
        public void SaveTableSteelDeckMapping(List<TableSteelDeckMapping> mappings) {
            // The old rows are cleared, then one row is written per mapped entry only. Each row
            // has the form "type,name,organization,revision,profile,thickness", where type is the
            // integer of RssDeckType.eFormDeck for form deck and of eFloorDeck for every other
            // deck type, and thickness is written with the invariant culture.
            GenericTable.ClearTableValues(TableSteelDeckMappingTable, DeckMapping, RssGenericTable.TableDefaultFieldValue);

            var persistedMappings = mappings.Where(mapping => mapping.IsMapped).Select(mapping => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", mapping.RssDeckType == EDeckType.eDT_Form ? (int) RssDeckType.eFormDeck : (int) RssDeckType.eFloorDeck,
                mapping.DeckTypeName, mapping.Organization, mapping.Revision, mapping.Profile, mapping.Thickness)).ToList();

            // this will create the table, or overwrite any existing table.
            GenericTable.SetTableValues(TableSteelDeckMappingTable, DeckMapping, persistedMappings, RssGenericTable.TableDefaultFieldValue);
        }

        /// <summary>
        /// Gets the deck mapping this rss model using the mapped deck names from the inventory table for this particular model.
        /// </summary>
        public List<TableSteelDeckMapping> GetTableSteelDeckMapping() {
            List<string> values;
            GenericTable.GetTableValues(TableSteelDeckMappingTable, DeckMapping, out values, RssGenericTable.TableDefaultFieldValue);

            var mappings = new List<TableSteelDeckMapping>();

            // A row is read back only when it splits into exactly six fields, so a name or value
            // that contains a comma makes its row be skipped. int.Parse throws when the first
            // field is not an integer.
            foreach (var table in values) {
                var split = table.Split(',');
                if (split.Length != 6)
                    continue;

                var rssDeckType = int.Parse(split[0]);
                // Any type value other than the form deck code is read as floor deck.
                var deckType = rssDeckType == (int) RssDeckType.eFormDeck ? EDeckType.eDT_Form : EDeckType.eDT_Floor;
                var deckName = split[1];
                var organization = split[2];
                var revision = split[3];
                var profile = split[4];

                double thickness;
                if (!double.TryParse(split[5], NumberStyles.Float, CultureInfo.InvariantCulture, out thickness))
                    continue;

                // Rows with an unreadable thickness or an empty organization or profile are
                // skipped; the deck name and revision may be empty.
                if (string.IsNullOrEmpty(organization) || string.IsNullOrEmpty(profile))
                    continue;

                mappings.Add(new TableSteelDeckMapping(deckType, deckName, organization, revision, profile, thickness));
            }

            return mappings;
        }

        public string GetPathToTableDirectory() {
            string tableDirectory = null;
            ModelData.GetPathToTableDirectory(ref tableDirectory);

            return tableDirectory;
        }

        /// <summary>
        /// Index 0 of the GetSelectedTables array is the master table; GetDeckTable below uses
        /// index 1, the deck table.
        /// </summary>
        public string GetMasterTable() {
            var tables = GetSelectedTables();
            return tables[0];
        }

        /// <summary>
        /// The criteria hold the joist table name without extension, so ".jst" is appended here and
        /// ".csj" in the method below.
        /// </summary>
        public string GetJoistTable() {
            return m_model.GetSteelCriteria().strJstDefUniformStdJstTable + ".jst";
        }

        public string GetConstantShearJoistTable() {
            return m_model.GetSteelCriteria().strJstDefUniformCSJstTable + ".csj";
        }

        public string GetDeckTable() {
            var tables = GetSelectedTables();
            return tables[1];
        }

        /// <summary>
        /// Returns the first comma field of each line of the selected deck table that has at least
        /// two fields.
        /// </summary>
        public List<string> GetDeckTypeList() {
            var pathToDeckTable = Path.Combine(GetPathToTableDirectory(), GetDeckTable());
            var deckTableLines = FileUtils.ReadTextFile(pathToDeckTable);

            return deckTableLines.Select(l => l.Split(',')).Where(s => s.Length >= 2).Select(s => s[0]).ToList();
        }

        /// <summary>
        /// The array order follows the arguments of GetSelectedTables: master, deck, frame, dx,
        /// handbook, weight, nos, rotation, nus. GetMasterTable and GetDeckTable rely on this
        /// order.
        /// </summary>
        public string[] GetSelectedTables() {
            string masterTable = null;
            string deckTable = null;
            string frameTable = null;
            string dxTable = null;
            string handbook = null;
            string weight = null;
            string nos = null;
            string rotation = null;
            string nus = null;

            ModelData.GetSelectedTables(ref masterTable, ref deckTable, ref frameTable, ref dxTable, ref handbook, ref weight, ref nos, ref rotation, ref nus);

            return new[] {masterTable, deckTable, frameTable, dxTable, handbook, weight, nos, rotation, nus};
        }

        /// <summary>
        /// Z coordinate of the model origin; it needs an open model, because m_model is null
        /// otherwise.
        /// </summary>
        public double OriginZ {
            get {
                return m_model.sOrigin.dZLoc;
            }
        }

        /// <summary>
        /// Returns a pointer to the IModel iterface.
        /// </summary>
        public IModel Model {
            get {
                return m_model;
            }
        }

        /// <summary>
        /// Column Splice attribute.
        /// </summary>
        public double ColumnSpliceOffset { get; set; }

        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Concrete mappings start in English units; CreateFile and Open set them up again with the
        /// file's own units.
        /// </summary>
        private void InitDataAccess() {
            m_dataAccess = new DataAccess();

            ConcreteMappings.Init(EUnits.eU_English);
        }

        #endregion Private Methods
    }

    /// <summary>
    /// Creates one RamDataAccess1Class and fetches the IDBIO and IRamDataAccess2 interfaces from it
    /// once, in the constructor.
    /// </summary>
    internal class DataAccess {
        private IDBIO1 m_IDBIO;

        public IDBIO1 IDBIO {
            get { return m_IDBIO; }
        }

        public RamDataAccess1Class RAMDA {
            get { return m_RAMDA; }
        }

        private RamDataAccess1Class m_RAMDA;
        private IRamDataAccess2 m_iDA2;

        public DataAccess() {
            m_RAMDA = new RamDataAccess1Class();
            // The as casts give null when an interface is not returned, and RssData checks IDBIO
            // and RAMDA for null before it loads or saves.
            m_IDBIO = m_RAMDA.GetInterfacePointerByEnum(EINTERFACES.IDBIO) as IDBIO1;
            m_iDA2 = m_RAMDA.GetInterfacePointerByEnum(EINTERFACES.IRamDataAccess2) as IRamDataAccess2;
        }

        /// <summary>
        /// Formatted with the current culture.
        /// </summary>
        public string VersionAsString {
            get { return VersionAsDouble.ToString(); }
        }

        /// <summary>
        /// Returns 0 when the IRamDataAccess2 interface could not be obtained.
        /// </summary>
        public double VersionAsDouble {
            get {
                if (null != m_iDA2)
                    return m_iDA2.GetVersion();

                return 0;
            }
        }
    }
}
