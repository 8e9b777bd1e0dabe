using System;
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_3_0;
using Bentley.IsmRssLink.Mappings;
using System.Collections;
using System.Linq;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.UI
{
    /// <summary>
    /// Keeps only the ISM sections whose automatic lookup found no RSS section, so the user can map
    /// them by hand; choices persist in the RSS mapping id table.
    /// </summary>
    internal class ManualMappingList
    {
        #region ID Mapping Assist //
        //----------------------------//
        // ID Mapping Assist
        //----------------------------//
        // IDMapping table of the RSS model is used to store essential param information, which seemed unavailable elsewhere.

        /// <summary>
        /// RSS' IdMapping table that translates RSS element IDs to the corresponding ISM IDs
        /// </summary>
        private const string m_MappingIDTableName = "MappingIdTable";

        /// <summary>
        /// The name of the RSS' column name where the manual mappings are stored
        /// </summary>
        private const string m_MappingIDTableFieldName = "RssIsmId";

        /// <summary>
        /// The id separator used in the RSS IdMapping table
        /// </summary>
        private const char m_MappingIDTableSeparator = (char)0x1E;

        /// <summary>
        /// Internal RSS data used for the manual mappings
        /// </summary>
        private RssData m_RssData;

        /// <summary>
        /// Internal ISM data used for the manual mappings
        /// </summary>
        private IsmData m_IsmData;

        /// <summary>
        /// The section mappings list items - [ISM] to [RSS]
        /// </summary>
        private List<ManualMappingListItem> m_SectionMappings = new List<ManualMappingListItem>();

        /// <summary>
        /// Exposes the manual mappings as a list for user manipulation
        /// </summary>
        public List<ManualMappingListItem> Items { get { return m_SectionMappings; } }

        public ManualMappingList(RssData rssData, IsmData ismData, bool useShadowModel)
        {
            m_RssData = rssData;
            m_IsmData = ismData;

            // converts IIsmTableSection and IIsmParametricSession lists into IIsmSection
            List<IIsmTableSection> ismTableSections = new List<IIsmTableSection>(
                useShadowModel
                    ? ismData.Model.ShadowModel.GetTableSections()
                    : ismData.Model.GetTableSections());
            List<IIsmParametricSection> ismParametricSections = new List<IIsmParametricSection>(
                useShadowModel
                    ? ismData.Model.ShadowModel.GetParametricSections()
                    : ismData.Model.GetParametricSections());

            // Table sections are added before parametric ones, so list order follows that.
            InitializeSections(ismTableSections.ConvertAll<IIsmSection>(x => { return x; }));
            InitializeSections(ismParametricSections.ConvertAll<IIsmSection>(x => { return x; }));

            // Must run after both InitializeSections calls, since stored mappings are applied only
            // to items already in the list.
            LoadStoredMapping();
        }

        /// <summary>
        /// Returns true if any ISM section is marked as unmapped
        /// </summary>
        /// <returns></returns>
        public bool HasUnmapped()
        {
            // An item counts as unmapped until the user or a stored mapping sets MappedSection.
            return m_SectionMappings.Find(x => x.MappedSection == null) != null;
        }

        /// <summary>
        /// Returns the concrete section associated with a given mapping item
        /// </summary>
        /// <param name="mapItem"></param>
        /// <param name="map"></param>
        public IConcSectProp GetConcreteSection(ManualMappingListItem mapItem, bool map)
        {
            // Use values other than the four listed give null, which InitializeSections treats as
            // unmapped.
            switch (mapItem.MemberUse)
            {
                case IsmCurveMemberUse.Column: return ConcreteMappings.GetColumnSection(m_RssData, mapItem.Section, (IConcSectProp)mapItem.MappedSection, map);
                case IsmCurveMemberUse.Beam: return ConcreteMappings.GetBeamSection(m_RssData, mapItem.Section, (IConcSectProp)mapItem.MappedSection, map);
                case IsmCurveMemberUse.HorizontalBrace: return ConcreteMappings.GetHorizontalBraceSection(m_RssData, mapItem.Section, (IConcSectProp)mapItem.MappedSection, map);
                case IsmCurveMemberUse.VerticalBrace: return ConcreteMappings.GetVerticalBracesSection(m_RssData, mapItem.Section, (IConcSectProp)mapItem.MappedSection, map);
                default: return null;
            }
        }

        /// <summary>
        /// Returns the steel section associated with a given mapping item
        /// </summary>
        /// <param name="mapItem"></param>
        /// <param name="defaultSection"></param>
        /// <param name="map"></param>
        public SectionShape GetSteelSection(ManualMappingListItem mapItem, SectionShape defaultSection, bool map)
        {
            return SteelMappings.GetSectionName(mapItem.Section, defaultSection, map);
        }

        /// <summary>
        /// Initializes the list given all the sections {concrete and steel}
        /// </summary>
        /// <param name="ismSections"></param>
        private void InitializeSections(IEnumerable<IIsmSection> ismSections)
        {
            // One item is made per material and use pair found among a section's members, so a
            // section can give up to eight items sharing its Id.
            foreach (IIsmSection ismSection in ismSections)
            {

                List<IIsmCurveMember> usedByCurveMembers = new List<IIsmCurveMember>(ismSection.UsedByCurveMembers);

                // find concrete and steel materials
                List<IIsmCurveMember> concreteAndSteelCurve = new List<IIsmCurveMember>()
                {
                    usedByCurveMembers.Find(x => x.Material is IIsmConcrete && x.Use == IsmCurveMemberUse.Beam),
                    usedByCurveMembers.Find(x => x.Material is IIsmSteel && x.Use == IsmCurveMemberUse.Beam),
                    usedByCurveMembers.Find(x => x.Material is IIsmConcrete && x.Use == IsmCurveMemberUse.Column),
                    usedByCurveMembers.Find(x => x.Material is IIsmSteel && x.Use == IsmCurveMemberUse.Column),
                    usedByCurveMembers.Find(x => x.Material is IIsmConcrete && x.Use == IsmCurveMemberUse.HorizontalBrace),
                    usedByCurveMembers.Find(x => x.Material is IIsmSteel && x.Use == IsmCurveMemberUse.HorizontalBrace),
                    usedByCurveMembers.Find(x => x.Material is IIsmConcrete && x.Use == IsmCurveMemberUse.VerticalBrace),
                    usedByCurveMembers.Find(x => x.Material is IIsmSteel && x.Use == IsmCurveMemberUse.VerticalBrace),
                };
                // Find returns null when no member matches that pair; those entries are dropped
                // here.
                concreteAndSteelCurve.RemoveAll(x => x == null);

                foreach (IIsmCurveMember curveMember in concreteAndSteelCurve)
                {
                    bool isConcrete = curveMember.Material is IIsmConcrete;
                    ManualMappingListItem item = new ManualMappingListItem()
                    {
                        Section = ismSection,
                        Material = curveMember.Material,
                        MemberUse = curveMember.Use.Value
                    };

                    // Looks up without mapping (map is false) only to test whether an automatic
                    // match exists.
                    bool itemIsMapped = isConcrete
                        ? GetConcreteSection(item, false) != null
                        : GetSteelSection(item, null, false) != null;

                    if (!itemIsMapped)
                        m_SectionMappings.Add(item);
                }
            }
        }

        /// <summary>
        /// Loads the concrete and steel mapped sections from the RSS ID Mappping table
        /// </summary>
        private void LoadStoredMapping()
        {
            // load stored mappings
            Dictionary<string, string> storedMappings = GetIdMapping(m_RssData);
            foreach (KeyValuePair<string, string> pair in storedMappings)
            {
                string ismId = pair.Key;
                string rssItem = pair.Value;

                // Stored values look like "0_W12X26" for steel or "3_42" for concrete; anything
                // not splitting into exactly two parts is skipped.
                string[] rssMapping = rssItem.Split('_');
                if (rssMapping.Length != 2)
                    continue;

                int materialType = -1;
                if (!Int32.TryParse(rssMapping[0], out materialType))
                    continue;

                object mappedSection = null;

                // Any type other than 0 is concrete; the 1 to 4 written by SaveMappings only
                // record member use and are not checked here.
                if (materialType == 0)
                {
                    // steel
                    mappedSection = SteelMappings.FindSectionShapeByName(rssMapping[1]);
                }
                else
                {
                    // concrete
                    int sectionType = -1;
                    if (!Int32.TryParse(rssMapping[1], out sectionType))
                        continue;

                    // For concrete the second part is the section property id written from lUID.
                    mappedSection = m_RssData.Model.GetConcreteSectionProp(sectionType);
                }

                if (mappedSection != null)
                {
                    // Applies to every item for this ISM section of the stored material, whatever its use.
                    var list = m_SectionMappings.FindAll(x => x.Section.Id == ismId && (x.Material is IIsmConcrete) == (materialType != 0));
                    list.ForEach(x => { x.MappedSection = mappedSection; });
                }
            }
        }

        // internal helpers

        private static Dictionary<string, string> GetIdMapping(RssData rssData)
        {
            var idMapping = new Dictionary<string, string>(); // [ISM] -> [RSS]
            GenericTableUtils.ReadIdMapping(rssData, m_MappingIDTableName, m_MappingIDTableFieldName, idMapping, m_MappingIDTableSeparator);
            return idMapping;
        }

        private static void SetIdMapping(RssData rssData, Dictionary<string, string> idPairs)
        {
            GenericTableUtils.StoreIdPairs(rssData, m_MappingIDTableName, m_MappingIDTableFieldName, idPairs, m_MappingIDTableSeparator);
        }
        #endregion //

        /// <summary>
        /// Matches on section Id ignoring case, member use and material kind. GetHashCode uses the section object rather than the
        /// Id, so only items with the same hash are grouped as duplicates.
        /// </summary>
        class SectionMappingComparer : IEqualityComparer<ManualMappingListItem>
        {
            public bool Equals(ManualMappingListItem x, ManualMappingListItem y)
            {
                return x.Section.Id.Equals(y.Section.Id, StringComparison.InvariantCultureIgnoreCase)
                    && x.MemberUse == y.MemberUse
                    && (x.Material is IIsmConcrete) == (y.Material is IIsmConcrete);
            }

            public int GetHashCode(ManualMappingListItem obj)
            {
                return obj.Section.GetHashCode();
            }
        }

        /// <summary>
        /// Writes each mapped item to the mapping caches and the RSS id table. Items left unmapped
        /// still reach the cache calls with a null section but are not stored in the table, which
        /// keeps one entry per section: that of its first mapped item.
        /// </summary>
        public void SaveMappings()
        {
            Dictionary<string, string> idPairs = new Dictionary<string, string>();

            //Remove Duplicates
            m_SectionMappings = m_SectionMappings.Distinct(new SectionMappingComparer()).ToList();

            m_SectionMappings.ForEach(x =>
            {
                string typeAndSize = string.Empty;

                if (x.Material is IIsmConcrete)
                {
                    IConcSectProp concreteSection = (IConcSectProp)x.MappedSection;
                    switch (x.MemberUse)
                    {
                        case IsmCurveMemberUse.Column:
                        case IsmCurveMemberUse.VerticalBrace:
                            ConcreteMappings.SaveColumnVertBraceSectionIdInCache(x.MemberUse == IsmCurveMemberUse.Column, x.Section, concreteSection);
                            // Prefix codes: 0 steel, 1 column, 2 vertical brace, 3 beam, 4
                            // horizontal brace. Loading reads 0 as steel and the rest as concrete.
                            typeAndSize = x.MemberUse == IsmCurveMemberUse.Column ? "1_" : "2_";
                            break;

                        case IsmCurveMemberUse.Beam:
                        case IsmCurveMemberUse.HorizontalBrace:
                            {
                                ConcreteMappings.SaveBeamHorizBraceSectionIdInCache(x.MemberUse == IsmCurveMemberUse.Beam, x.Section, concreteSection);
                                typeAndSize = x.MemberUse == IsmCurveMemberUse.Beam ? "3_" : "4_";
                            }
                            break;
                    }
                    if (concreteSection != null && !idPairs.ContainsKey(x.Section.Id))
                        idPairs.Add(x.Section.Id, (typeAndSize + concreteSection.lUID));
                }
                else
                {
                    SectionShape steelSection = (SectionShape)x.MappedSection;
                    SteelMappings.SaveSteelSectionIdInCache(x.Section, steelSection);
                    typeAndSize = "0_";
                    if (steelSection != null && !idPairs.ContainsKey(x.Section.Id))
                        idPairs.Add(x.Section.Id, (typeAndSize + steelSection.GetSectionSize()));
                }
            });

            // Passes only the pairs built here.
            SetIdMapping(m_RssData, idPairs);
        }
    }
}
