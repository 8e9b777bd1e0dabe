/*
 * Static process-wide state that maps RAM steel section tables to ISM sections and back. Init
 * clears all per-table state, then loads the section rows, the joist names and the standards
 * organization for the chosen table. The table-to-standard dictionary starts from built-in
 * defaults, is merged with an XML file and is then written back. GetSection turns an RSS size into
 * a table section when the standard supports it; otherwise it finds or creates a parametric
 * section, checking the shadow model too. GetSectionName goes the other way through a per-Id
 * cache, name matching, parameter matching and an optional dialog. Joists and SJI girders follow
 * the same two directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using Bentley.Structural.Ism.Api_3_0;
using Bentley.IsmRssLink.UI;
using RAMDATAACCESSLib;
using Bentley.IsmRssLink.Settings;

namespace Bentley.IsmRssLink.Mappings
{
    internal static class SteelMappings
    {
        /// <summary>
        /// Name of the XML file with the table-to-standard map. It is read and written in
        /// MasterTableToStandardsMappingDirectory, or in the folder of the executing assembly when
        /// that is empty.
        /// </summary>
        private const string MasterTableToStandardsMappingFile = "rsstablestandardmap.xml";
        private const string MasterTableToStandardsFileNameAttr = "rssTableFileName";
        private const string MasterTableToStandardsStandardAttr = "standard";
        private const string MasterTableToStandardsElementName = "map";
        /// <summary>
        /// Absolute tolerance used only for comparing SJI girder depths in SjiGirdersMatch.
        /// </summary>
        private const double TOLERANCE = 0.0001;

        /// <summary>
        /// Static field initializers run before this body, so the mapping directory is still empty
        /// here and the XML file resolves next to the assembly.
        /// </summary>
        static SteelMappings()
        {
            InitializeStandardsMap(null);
        }

        public static List<SectionShape> TableData
        {
            get { return s_tableData; }
        }

        /// <summary>
        /// Rebuilds the dictionary from the five built-in entries, lets the XML file add or
        /// override entries, then saves the merged result. For example, if the file maps
        /// ramaisc.tab to another value, that value wins. It also clears s_standard, so GetSection
        /// creates only parametric sections until Init runs again.
        /// </summary>
        public static void InitializeStandardsMap(RssData rssData)
        {
            s_tablesToStandards = new Dictionary<string, string>
                {
                    {"ramaisc.tab", "AISC"},
                    {"ramcan.tab", "AISCM"},
                    {"ramaiscm.tab", "AISCM"},
                    {"ramuk.tab", "BSI"},
                    {"rameuro.tab", "CEN"}
                };
            // Only a non-empty data directory reported by the RAM model replaces the current
            // directory, which is then used for both the load and the save below.
            if (rssData != null)
            {
                string dataDir = null;
                rssData.ModelData.GetPathToDataDirectory(ref dataDir);
                if (!string.IsNullOrEmpty(dataDir))
                    MasterTableToStandardsMappingDirectory = dataDir;
            }

            LoadTableToStandardMapping(s_tablesToStandards);
            SaveStandardsMapping(s_tablesToStandards);

            s_standard = String.Empty;
        }

        public static EUnits Units
        {
            get { return s_units; }
        }

        /// <summary>
        /// Keys from the defaults and the XML file are stored lowercased, so the lookup lowercases
        /// too; a null name throws.
        /// </summary>
        public static bool IsMasterTableMapped(string tableFileName)
        {
            return s_tablesToStandards.ContainsKey(tableFileName.ToLowerInvariant());
        }

        /// <summary>
        /// Returns an empty string for an unmapped table instead of throwing.
        /// </summary>
        public static string GetStandardForTable(string tableFileName)
        {
            if (!IsMasterTableMapped(tableFileName))
                return String.Empty;

            return s_tablesToStandards[tableFileName.ToLowerInvariant()];
        }

        /// <summary>
        /// Caches the units, which later pick the girder name patterns and the metric conversions.
        /// </summary>
        public static void Init(string pathToTablesDir, string tableFileName, string joistTable, string constantShearJoistTable, EUnits currUnits)
        {
            s_units = currUnits;

            var filePath = System.IO.Path.Combine(pathToTablesDir, tableFileName);
            // All four resets happen before the existence check, so a missing table file leaves no
            // shapes, no joists, no standard and an empty cache.
            s_tableData.Clear();
            s_steelJoists.Clear();
            s_standard = String.Empty;
            s_mappingDataCache.Clear();
            if (!System.IO.File.Exists(filePath))
                return;

            if (IsMasterTableMapped(tableFileName))
                s_standard = s_tablesToStandards[tableFileName.ToLowerInvariant()];

            // Joist names are loaded even when the section file read below returns null.
            LoadSteelJoists(System.IO.Path.Combine(pathToTablesDir, joistTable),
                System.IO.Path.Combine(pathToTablesDir, constantShearJoistTable));

            var fileContent = FileUtils.ReadTextFile(filePath);
            if (fileContent == null)
                return;

            // SectionTable parses the raw lines into typed shapes; their order sets which match
            // wins in the first-match searches.
            var steelSections = new SectionTable(fileContent);
            s_tableData.AddRange(steelSections.TableData);
        }

        /// <summary>
        /// Adds or overwrites the entry, then rewrites the whole file. The key is stored exactly as
        /// passed, without lowercasing.
        /// </summary>
        public static void SetStandardsMapping(string tableFile, string standardsOrganization)
        {
            if (!s_tablesToStandards.ContainsKey(tableFile))
                s_tablesToStandards.Add(tableFile, standardsOrganization);

            s_tablesToStandards[tableFile] = standardsOrganization;
            SaveStandardsMapping(s_tablesToStandards);
        }

        /// <summary>
        /// Returns the first table shape whose size text matches case-insensitively, or null.
        /// </summary>
        public static SectionShape FindSectionShapeByName(string secSize)
        {
            return TableData.Select(rssShape => new { rssShape, sectionSize = rssShape.GetSectionSize() }).
                Where(a => a.sectionSize.Equals(secSize, StringComparison.InvariantCultureIgnoreCase)).
                Select(a => a.rssShape).FirstOrDefault();
        }

        /// <summary>
        /// Backwards compatible function for getting Brace sections from RSS tables. This will be removed in next version when spacing for braces is exposed in the ISM 2.0 API.
        /// </summary>
        public static IIsmSection GetBraceSectionShape(IIsmModel ismModel, string secSize, double backSpacing, bool angleLLBacktoBack)
        {
            // Names not starting with "2L" go straight to GetSection. Otherwise the spacing and
            // orientation are appended: "2L4X4X1/4" with spacing 0.375 and long legs back to back
            // becomes "2L4X4X1/4X0.375LLBB", and 0.5 formats as "0.5".
            string tableSecSize = secSize;
            if (!tableSecSize.StartsWith("2L"))
            {
                return GetSection(ismModel, tableSecSize);
            }

            // Create Table section if needed
            tableSecSize = tableSecSize + "X" + backSpacing.ToString("0.0###") + (angleLLBacktoBack ? SString_LLBBAngle : SString_SLBBAngle);
            IIsmSection bracedShape = GetSection(ismModel, tableSecSize);
            if (bracedShape == null)
            {
                // The spacing is set on the shared DoubleLShape held in TableData only for this
                // one lookup. It is reset to 0 afterwards so later lookups of the same shape see
                // no spacing.
                var section = FindSectionShapeByName(secSize);
                var doubleAngle = section as DoubleLShape;
                // Non-double-angle rows, or sizes missing from the table, give null.
                if (doubleAngle == null)
                    return null;

                doubleAngle.SetParameterValue(ParameterMappings.IsmParameter.spacing, backSpacing);
                bracedShape = GetParametricSection(ismModel, doubleAngle);
                doubleAngle.SetParameterValue(ParameterMappings.IsmParameter.spacing, 0);

                return bracedShape;
            }
            return bracedShape;
        }

        /// <summary>
        /// Returns an equal parametric section already in the model. Failing that, it takes the Id
        /// of the first equal one in the shadow model so the created section links to it. With no
        /// shadow match it passes a null Id and GetIsmParametricSection creates an unlinked
        /// section.
        /// </summary>
        public static IIsmSection GetParametricSection(IIsmModel ismModel, SectionShape rssShape)
        {
            IList<IIsmParametricSection> parametricSections = ismModel.GetParametricSections();
            foreach (var cShape in parametricSections.Where(cShape => rssShape.EqualsTo(cShape)))
            {
                return cShape;
            }
            string parametricSectionShadowModelId = null;
            if (ismModel.ShadowModel != null)
            {
                IList<IIsmParametricSection> shadowParametricSections = ismModel.ShadowModel.GetParametricSections();
                foreach (var cShape in shadowParametricSections.Where(cShape => rssShape.EqualsTo(cShape)))
                {
                    parametricSectionShadowModelId = cShape.Id;
                    break;
                }
            }
            return rssShape.GetIsmParametricSection(ismModel, parametricSectionShadowModelId);
        }

        /// <summary>
        /// Null when the size is not in the loaded table.
        /// </summary>
        public static IIsmSection GetParametricSection(IIsmModel ismModel, string secSize)
        {
            var rssShape = FindSectionShapeByName(secSize);
            if (rssShape == null) return null;

            return GetParametricSection(ismModel, rssShape);
        }

        /// <summary>
        /// Resolves with no default and never opens the dialog.
        /// </summary>
        public static SectionShape GetSectionName(IIsmSection ismSection)
        {
            return GetSectionName(ismSection, null, false);
        }

        public static SectionShape GetSectionName(IIsmSection ismSection, SectionShape defaultSection)
        {
            return GetSectionName(ismSection, defaultSection, false);
        }

        /// <summary>
        /// Overwrites any earlier entry, so GetSectionName will return this shape for the section's
        /// Id until Init clears the cache.
        /// </summary>
        public static void SaveSteelSectionIdInCache(IIsmSection ismSection, SectionShape section)
        {
            if (!s_mappingDataCache.ContainsKey(ismSection.Id))
                s_mappingDataCache.Add(ismSection.Id, section);

            s_mappingDataCache[ismSection.Id] = section;
        }

        /// <summary>
        /// Blocks on a modal dialog and returns whatever the form holds as SelectedSection once it
        /// closes.
        /// </summary>
        public static SectionShape ManualMapping(IIsmSection ismSection, SectionShape defaultSection)
        {
            var manualMappingForm = new ManualSteelMappingForm(ismSection, defaultSection);
            manualMappingForm.ShowDialog();
            return manualMappingForm.SelectedSection;
        }

        /// <summary>
        /// Ranks every table shape by DistanceTo against the section cast to a fixed parametric
        /// section and takes the smallest. An empty table, or a best distance of double.MaxValue
        /// (no comparable shape), gives null.
        /// </summary>
        public static SectionShape GetClosestSectionName(IIsmSection ismSection)
        {
            if (ismSection == null)
                return null;

            var fixedIsmSection = ismSection as IIsmFixedParametricSection;
            var allRssShapesDists = TableData.Select(x => new { Dist = x.DistanceTo(fixedIsmSection), Shape = x }).ToList();
            allRssShapesDists.Sort((a, b) => a.Dist.CompareTo(b.Dist));
            if (allRssShapesDists.Count == 0)
                return null;

            //if the closest value is 'double.maxValue' then none of the shapes are close enough to the original
            if (allRssShapesDists.First().Dist != double.MaxValue)
                return allRssShapesDists.First().Shape;

            return null;
        }

        /// <summary>
        /// Lookup order: cache by Id, braced double-angle name, table-section name plus EqualsTo, a
        /// full EqualsTo scan, then the default or the dialog. Only the matches found in the table
        /// are cached; defaults and dialog results are not.
        /// </summary>
        public static SectionShape GetSectionName(IIsmSection ismSection, SectionShape defaultSection, bool manualMapping)
        {
            if (ismSection == null)
                return defaultSection;

            var fixedIsmSection = ismSection as IIsmFixedParametricSection;

            //if we've already discovered this one, just get it from the dictionary
            if (s_mappingDataCache.ContainsKey(ismSection.Id))
                return s_mappingDataCache[ismSection.Id];

            //if 2 angle braced section created from table, and we can find parameters in name, just take back spacing from the name...this can be removed in future version when we apply bracing to segments in RssLink.
            var isBrace = ismSection is IIsmTableSection && ismSection.Name.StartsWith("2L") && (ismSection.Name.EndsWith(SString_LLBBAngle) || ismSection.Name.EndsWith(SString_SLBBAngle));
            if (isBrace)
            {
                // Both suffixes are four characters, so one Remove length fits either. Trace:
                // "2L4X4X1/4X0.375LLBB" becomes "2L4X4X1/4X0.375", then cutting at the last 'X'
                // leaves "2L4X4X1/4".
                var nameRemainder = ismSection.Name;
                nameRemainder = nameRemainder.Remove(nameRemainder.Length - (SString_LLBBAngle.Length)); //remove LLBB string from name

                nameRemainder = nameRemainder.Remove(nameRemainder.LastIndexOf('X')); //remove spacing from name

                foreach (var section in TableData)
                {
                    if (section.GetIsmParametricShapeKind() == IsmParametricShapeKind.DoubleLShape && section.GetSectionSize().Equals(nameRemainder, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Add rather than the indexer is fine here, because the Id was checked as
                        // absent above.
                        s_mappingDataCache.Add(ismSection.Id, section);
                        return section;
                    }
                }
                return defaultSection;
            }

            // Table sections are compared with NoNames stringency; all other sections pass a null
            // stringency to EqualsTo.
            var matchType = ismSection is IIsmTableSection ? (MatchStringency?)MatchStringency.NoNames : null;
            if (ismSection is IIsmTableSection)
            {
                // A name match alone is not enough; the shape must also pass EqualsTo before it is
                // cached.
                var section = TableData.Find(x => x.GetSectionSize().Equals(ismSection.Name, StringComparison.InvariantCultureIgnoreCase));
                if (section != null && section.EqualsTo(fixedIsmSection, matchType))
                {
                    s_mappingDataCache.Add(ismSection.Id, section);
                    return section;
                }
            }

            // The first shape in table order that passes EqualsTo wins.
            foreach (var rssShape in TableData)
            {
                if (rssShape.EqualsTo(fixedIsmSection, matchType))
                {
                    s_mappingDataCache.Add(ismSection.Id, rssShape);
                    return rssShape;
                }
            }

            if (!manualMapping)
                return defaultSection;

            return ManualMapping(ismSection, defaultSection);
        }

        /// <summary>
        /// Reads the girder's parallel-chord parameters and compares them: depth within 0.0001,
        /// spaces exactly, point load through MathUtils.DoubleEquals, and load kind and bearing
        /// exactly.
        /// </summary>
        private static bool SjiGirdersMatch(IIsmParametricSteelJoist girderJoist, double depth, int spaces, double pointLoads, IsmLimitState joistLoadKind, IsmSteelJoistBearing joistBearing)
        {
            double girderDepth = 0;
            int girderSpaces = 0;
            double girderPointLoads = 0;
            IsmLimitState girderJoistLoadKind = default(IsmLimitState);
            IsmSteelJoistBearing girderJoistBearing = default(IsmSteelJoistBearing);

            girderJoist.GetSjiGirderParallelChord(ref girderDepth, ref girderSpaces, ref girderPointLoads, ref girderJoistLoadKind, ref girderJoistBearing);
            var depthEqual = Math.Abs(girderDepth - depth) < TOLERANCE;
            var spaceEqual = girderSpaces == spaces;
            var loadsEqual = MathUtils.DoubleEquals(girderPointLoads, pointLoads);
            var loadKindEqual = girderJoistLoadKind == joistLoadKind;
            var bearingEqual = girderJoistBearing == joistBearing;
            return depthEqual && spaceEqual && loadsEqual && loadKindEqual && bearingEqual;
        }

        /// <summary>
        /// Only joists with no kind set or with the Girder kind are tested; the first match in
        /// enumeration order is returned.
        /// </summary>
        private static IIsmSection FindSjiGirder(IEnumerable<IIsmSjiParallelChordJoistGirder> steelJoists, double depth, int spaces, double pointLoads, IsmLimitState joistLoadKind, IsmSteelJoistBearing joistBearing)
        {
            return steelJoists.Where(girderJoist => !girderJoist.JoistKind.HasValue || girderJoist.JoistKind.Value == IsmSteelJoistKind.Girder).FirstOrDefault(girderJoist => SjiGirdersMatch(girderJoist, depth, spaces, pointLoads, joistLoadKind, joistBearing));
        }

        /// <summary>
        /// English names read as depth G spaces N load K, so "16G10N60K" gives depth 16, spaces 10
        /// and load 60. Metric names end in "kN" instead.
        /// </summary>
        private static IIsmSection GetSjiGirder(IIsmModel ismModel, string secSize)
        {
            /*ex 16G10N60K, 36G11N8.8kN, 22G10N0GSP etc*/
            var regex = new Regex(@"([^G]+)G(\d+)N([^K]+)K");
            if (Units != EUnits.eUnitsEnglish)
                regex = new Regex(@"([^G]+)G(\d+)N([^K]+)kN");

            var joistMatcher = regex.Match(secSize);
            // GSP names such as "22G10N0GSP" fail the patterns and are handled below.
            var isGSP = secSize.EndsWith("GSP", StringComparison.InvariantCultureIgnoreCase);

            if (!joistMatcher.Success && !isGSP)
                return null;

            // Standard joists keep IsmLimitStateLast as their load kind; GSP switches to allowable
            // stress design.
            var sjiLoadKind = IsmLimitState.IsmLimitStateLast;
            double loads;
            var depth = loads = 0.0;
            var spacers = 0;

            if (joistMatcher.Success) //standard joist 
            {
                // Regex groups parse with the invariant culture, so "8.8" reads as 8.8 anywhere.
                depth = double.Parse(joistMatcher.Groups[1].ToString(), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                spacers = int.Parse(joistMatcher.Groups[2].ToString());
                loads = double.Parse(joistMatcher.Groups[3].ToString(), System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            }
            else //must be SJI GSP joist
            {
                // For GSP, everything except "GSP" must parse as one number in the current
                // culture; spaces and load stay 0.
                if (
                    !double.TryParse(secSize.Replace("GSP", ""),
                        out depth))
                    return null;
                sjiLoadKind = IsmLimitState.IsmLimitStateAllowableStressDesign;
            }

            // Divides the parsed values by the constants: depth 914.4 becomes 36, and a load of
            // 44.482216152605 becomes 10.
            if (Units != EUnits.eUnitsEnglish)
            {
                // If units are metric, convert depth and loads from mm and N to in and lbf.
                var nPerLbf = 4.4482216152605;
                var mmPerIn = 25.4;
                depth = depth / mmPerIn;
                loads = loads / nPerLbf;
            }

            // An equal girder already in the model is reused. Otherwise a new one is created,
            // linked to an equal shadow-model girder when one exists. Its shadow properties are
            // copied first, so the values set afterwards override them.
            var girder = FindSjiGirder(ismModel.GetSjiParallelChordJoistGirders(), depth, spacers, loads, sjiLoadKind,
                IsmSteelJoistBearing.IsmSteelJoistBearingEnd);
            if (girder != null)
                return girder;

            string sjiGirderShadowModelId = null;
            if (ismModel.ShadowModel != null)
            {
                girder = FindSjiGirder(ismModel.ShadowModel.GetSjiParallelChordJoistGirders(), depth, spacers, loads, sjiLoadKind,
                    IsmSteelJoistBearing.IsmSteelJoistBearingEnd);
                if (girder != null)
                    sjiGirderShadowModelId = girder.Id;
            }
            var steelSjiGirder = ismModel.AddSjiParallelChordJoistGirder(sjiGirderShadowModelId);
            steelSjiGirder.CopyAllShadowProperties();
            steelSjiGirder.Depth = depth;
            // Spaces and load are set only when positive, so a GSP girder keeps whatever the copy
            // or the defaults gave.
            if (spacers > 0)
                steelSjiGirder.Spaces = spacers;
            if (loads > 0)
                steelSjiGirder.PointLoad = loads;
            steelSjiGirder.Bearing = IsmSteelJoistBearing.IsmSteelJoistBearingEnd;
            // Allowable stress design is never written explicitly; the copied or default load kind
            // stays.
            if (sjiLoadKind != IsmLimitState.IsmLimitStateAllowableStressDesign)
                steelSjiGirder.LoadKind = sjiLoadKind;

            steelSjiGirder.SetStandardSjiName();

            return steelSjiGirder;
        }

        /// <summary>
        /// Strips a trailing "SP" (for example "22K5SP" becomes "22K5"). It then tries a shadow
        /// table joist, then a standard table joist. Otherwise it parses an SJI girder from the
        /// unstripped name, which may give null.
        /// </summary>
        public static IIsmSection GetJoistSection(IIsmModel ismModel, string secSize)
        {

            // request SJI joist
            var standard = "SJI";
            var joistNameWithoutBearing = secSize;
            // needs to be removed for shadow and standard joist tables, needs to be stored as parameter for
            // generic joist and girders
            if (joistNameWithoutBearing.EndsWith("SP", StringComparison.InvariantCultureIgnoreCase))
                joistNameWithoutBearing = joistNameWithoutBearing.Remove(joistNameWithoutBearing.Length - 2, 2);
            if (ismModel.IsShadowTableSteelJoistSupported(joistNameWithoutBearing,
                    IsmSteelJoistBearing.IsmSteelJoistBearingEnd))
                return ismModel.AddShadowTableSteelJoist(joistNameWithoutBearing,
                    IsmSteelJoistBearing.IsmSteelJoistBearingEnd);
            // Both arguments are passed by ref, so this call can change the standard and the name
            // that AddTableSteelJoist then receives.
            if (ismModel.IsTableSteelJoistSupported(ref standard, ref  joistNameWithoutBearing))
                return ismModel.AddTableSteelJoist(standard, joistNameWithoutBearing,
                    IsmSteelJoistBearing.IsmSteelJoistBearingEnd);

            return GetSjiGirder(ismModel, secSize);
        }

        /// <summary>
        /// Table joists with end bearing map to the spelling found in the loaded joist list; other
        /// bearings give null with isGirder false. Any other section is read as a parametric girder
        /// with isGirder true.
        /// </summary>
        public static string GetJoistSection(IIsmSection joistSection, out bool isGirder)
        {
            isGirder = false;
            var tableJoist = joistSection as IIsmTableSteelJoist;
            if (tableJoist != null)
            {
                if (tableJoist.Bearing != IsmSteelJoistBearing.IsmSteelJoistBearingEnd)
                    return null; // no end bearing, do not return for open web table

                return GetJoistSection(joistSection.Name);
            }
            isGirder = true;
            var girderJoist = joistSection as IIsmParametricSteelJoist;
            double depth = 0;
            int space = 0;
            double pointLoad = 0;
            IsmLimitState loadKind = default(IsmLimitState);
            IsmSteelJoistBearing bearing = default(IsmSteelJoistBearing);
            girderJoist.GetSjiGirderParallelChord(ref depth, ref space, ref pointLoad, ref loadKind, ref bearing);
            // "#.##" drops trailing zeros and prints zero as nothing: depth 36, 10 spaces and load
            // 8.8 give "36G10N8.8K", and a zero load gives "36G10NK".
            var girderFormat = "{0:#.##}G{1}N{2:#.##}K";
            if (Units != EUnits.eUnitsEnglish)
            {
                // Metric output multiplies depth by 25.4 and load by the same 4.4482216152605
                // factor GetSjiGirder divides by.
                const double nPerLbf = 4.4482216152605;
                depth = depth * 25.4;
                pointLoad = pointLoad * nPerLbf;
                girderFormat = "{0:#.##}G{1}N{2:#.##}kN";
            }
            return String.Format(girderFormat, depth, space, pointLoad);
        }

        /// <summary>
        /// Case-insensitive lookup in the loaded joist names; it returns the stored spelling, or
        /// null.
        /// </summary>
        public static string GetJoistSection(string secSize)
        {
            return s_steelJoists.Find(x => x.Equals(secSize, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// A table section is used only when Init set a standard and the model supports the size.
        /// Otherwise a parametric section is looked up or created, which is null if the size is not
        /// in the table.
        /// </summary>
        public static IIsmSection GetSection(IIsmModel ismModel, string secSize)
        {
            if (!String.IsNullOrEmpty(s_standard) && ismModel.IsTableSectionSupported(s_standard, secSize))
                return ismModel.AddTableSection(s_standard, secSize);
            return GetParametricSection(ismModel, secSize);
        }

        /// <summary>
        /// Merges every "map" element into the dictionary under a lowercased file name, with later
        /// elements overriding earlier ones. Elements with a blank attribute are skipped. Any
        /// exception stops reading quietly, and entries merged so far remain.
        /// </summary>
        public static void LoadTableToStandardMapping(Dictionary<string, string> tablesToStandards)
        {
            XmlReader reader = null;
            try
            {
                string dataDir = string.IsNullOrEmpty(MasterTableToStandardsMappingDirectory) ? System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) : MasterTableToStandardsMappingDirectory;
                reader = XmlReader.Create(System.IO.Path.Combine(dataDir, MasterTableToStandardsMappingFile));
                while (reader.Read())
                {
                    // Moves back to the owning element if the reader is on an attribute, so
                    // NodeType and Name describe the element.
                    reader.MoveToElement();
                    if (reader.NodeType != XmlNodeType.Element)
                        continue;

                    if (!reader.Name.Equals(MasterTableToStandardsElementName))
                        continue;

                    var fileName = reader.GetAttribute(MasterTableToStandardsFileNameAttr);
                    var standard = reader.GetAttribute(MasterTableToStandardsStandardAttr);

                    if (string.IsNullOrEmpty(fileName.Trim()) || string.IsNullOrEmpty(standard.Trim()))
                        continue;

                    if (!tablesToStandards.ContainsKey(fileName.ToLowerInvariant()))
                        tablesToStandards.Add(fileName.ToLowerInvariant(), standard);

                    tablesToStandards[fileName.ToLowerInvariant()] = standard;
                }
            }
            catch
            {
                //Ignore error
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// A missing default joist table becomes an empty list; a readable constant-shear table is
        /// appended after it.
        /// </summary>
        private static void LoadSteelJoists(string defaultSteelJoistTable, string constantShearJoistTable)
        {
            var fileContent = FileUtils.ReadTextFile(defaultSteelJoistTable) ?? new List<string>();
            var constantShearContent = FileUtils.ReadTextFile(constantShearJoistTable);
            if (constantShearContent != null)
                fileContent.AddRange(constantShearContent);
            LoadSteelJoists(fileContent);
        }

        /// <summary>
        /// Keeps the first space-separated token of each line when it contains digits, a joist
        /// series and digits (for example "18K3"). Tokens already present case-insensitively are
        /// not added again.
        /// </summary>
        private static void LoadSteelJoists(IEnumerable<string> tableFileContent)
        {
            s_steelJoists.Clear();
            var regex = new Regex(@"\d+(LH|K|KCS|DLH)\d+", RegexOptions.IgnoreCase);

            foreach (var line in tableFileContent)
            {
                var joistLine = line.Trim();
                if (string.IsNullOrEmpty(joistLine))
                    continue;

                var joistInfo = joistLine.Split(' ');
                if (joistInfo.Length == 0)
                    continue;

                var joistName = joistInfo[0];
                var joistMatcher = regex.Match(joistName);
                if (joistMatcher.Success && string.IsNullOrEmpty(GetJoistSection(joistName)))
                    s_steelJoists.Add(joistName);
            }
        }

        /// <summary>
        /// Replaces the file with a "mapping" root holding one "map" element per entry; write
        /// errors are swallowed.
        /// </summary>
        public static void SaveStandardsMapping(Dictionary<string, string> standardMappings)
        {
            try
            {
                string dataDir = string.IsNullOrEmpty(MasterTableToStandardsMappingDirectory) ? System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) : MasterTableToStandardsMappingDirectory;
                var writer = XmlWriter.Create(System.IO.Path.Combine(dataDir, MasterTableToStandardsMappingFile));
                writer.WriteStartElement("mapping");
                foreach (var mapping in standardMappings)
                {
                    writer.WriteStartElement(MasterTableToStandardsElementName);
                    writer.WriteAttributeString(MasterTableToStandardsFileNameAttr, mapping.Key);
                    writer.WriteAttributeString(MasterTableToStandardsStandardAttr, mapping.Value);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shapes parsed from the current table by Init; every section lookup searches this list.
        /// </summary>
        private static List<SectionShape> s_tableData = new List<SectionShape>();
        private static Dictionary<string, string> s_tablesToStandards = new Dictionary<string, string>();
        /// <summary>
        /// ISM section Id to resolved shape; cleared by Init and filled by GetSectionName and
        /// SaveSteelSectionIdInCache.
        /// </summary>
        private static Dictionary<string, SectionShape> s_mappingDataCache = new Dictionary<string, SectionShape>();
        /// <summary>
        /// Joist names from the joist tables, kept unique case-insensitively.
        /// </summary>
        private static List<string> s_steelJoists = new List<string>();
        /// <summary>
        /// Standards organization for the current table; empty means GetSection never requests
        /// table sections.
        /// </summary>
        private static string s_standard = String.Empty;
        /// <summary>
        /// Both angle suffixes are four characters long, which the single Remove in GetSectionName
        /// depends on.
        /// </summary>
        private const string SString_LLBBAngle = "LLBB";
        private const string SString_SLBBAngle = "SLBB";
        /// <summary>
        /// Empty means the mapping file sits beside the executing assembly.
        /// </summary>
        private static string MasterTableToStandardsMappingDirectory = "";
        private static EUnits s_units = EUnits.eUnitsEnglish;
    }
}
