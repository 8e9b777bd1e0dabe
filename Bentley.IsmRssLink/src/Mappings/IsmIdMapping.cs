namespace Bentley.IsmRssLink.Mappings {
    using Bentley.IsmRssLink.RssHandlers;
    using Bentley.Structural.Ism.Api_3_0;
    using RAMDATAACCESSLib;
    using System.Collections.Generic;
    using System.Linq;

    #region Description
    /* How it works:
     * This base class will manage all TABLES that stores mapping of RAM and ISM ids.
     * It has protected field "m_Mapping" that is a Dictionary<string,string> that GENERALLY stores a mapping to RAM ids as KEYS and ISM ids as VALUES.
     * It also maintains a protected field "m_MappingInversed" which will simply be "m_Mapping" inversed.
     * 
     * Never set this field anywhere else! This field and "m_MappingInversed" MUST be consistent. Use provided access methods:
     *  - SetIsmId(...) sets a mapping between passed Ids. Do not set this pair manualy. If you sets just one element,
     *    the other will become inconsistent. If there was any other ISM id for that RAM id before setting, it will be replaced with given ism id.
     *  - GetIsmId(...) allows you to query ISM id for given RAM id
     *  - GetlUID(...) allows you to query RAM id for given ISM id
     *  - RemoveIsmId(...) removes a pain of id mappings containing given RAM id
     * 
     * To get mapping dictionary, simply pass a "m_Mapping" private field to where you need it.
     * 
     * Derived classes, instances of which manage mapping of each corresponding RAM-ISM categories (sections, slabs, shearwalls etc) can do customizations:
     *   Constructors:
     *   	Ctor reads the mapping from the given TABLE and field immediately.
     * 
     *   GetlUID(string ismId):
     *      Returns RAM unique id int for given ISM id string
     * 
     *   GetIsmId(int lUID):
     *      Returns ISM id string for given RAM unique id int
     * 
     *   SetIsmId(int lUID, string ismId):
     *      Sets mapping between given RAM id and ISM id  
     *      
     *   RemoveIsmId(int lUID):
     *      Removed mapping between givne RAM id and whatever was the Ism id for that RAM id
     *      
     *   StoreMapping():
     *   Writes data from "m_Mapping" to TABLES. This method must be called to get them recorded in RAM's TABLE.
     * 
     */
    #endregion
    internal abstract class IsmIdMapping {
        private readonly string m_TableName;
        private readonly string m_TableFieldName;
        private RssData m_RssData;
        private IsmData m_IsmData;
        /// <summary>
        /// Stores mapping of RssIds and corresponding IsmIds
        /// The KEY is RAM unique id, and VALUE is ISM id.
        /// </summary>
        protected Dictionary<string, string> m_Mapping = new Dictionary<string, string>();
        /// <summary>
        /// Stores inversed mapping of RssIds and corresponding IsmIds
        /// The KEY is ISM id, and VALUE is RAM unique id.
        /// Each time we change/delete/add a mapping to m_Mapping
        /// we should change the content of this dictionary with corresponding data
        /// </summary>
        protected Dictionary<string, string> m_MappingInversed = new Dictionary<string, string>();

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="rssData">RssData instance</param>
        /// <param name="ismData">IsmData instance</param>
        /// <param name="tableName">Table name in RAM ModelTables</param>
        /// <param name="fieldName">Field name in RAM ModelTable <see cref="tableName"/></param>
        protected IsmIdMapping(RssData rssData, IsmData ismData, string tableName, string fieldName) {
            m_RssData = rssData;
            m_IsmData = ismData;
            m_TableName = tableName;
            m_TableFieldName = fieldName;
            // The inverse map is built only after the stored pairs have been read, so both maps
            // start consistent.
            GenericTableUtils.ReadIdMapping(m_RssData, m_TableName, m_TableFieldName, m_Mapping);
            m_MappingInversed = GenericTableUtils.SwapKeyValues(m_Mapping);
        }

        /// <summary>
        /// GetlUID
        /// </summary>
        /// <param name="ismId">An Id of ISM element to look up in <see cref="m_Mapping"/></param>
        /// <returns>RAM unique id corresponding to this ISM id, -1 if not found</returns>
        public virtual int GetlUID(string ismId) {
            if (m_MappingInversed.ContainsKey(ismId)) {
                // Keys are written from int values, so parsing back to int holds as long as
                // entries come only through SetIsmId.
                return int.Parse(m_MappingInversed[ismId]);
            }
            return -1;
        }

        /// <summary>
        /// GetIsmId
        /// </summary>
        /// <param name="lUID">RAM unique id int of object to look up in <see cref="m_Mapping"/></param>
        /// <returns>Corresponding ISM id of corresponding ISM element, null if not found</returns>
        public virtual string GetIsmId(int lUID) {
            return GenericTableUtils.FindCorrespondingId(lUID.ToString(), m_Mapping);
        }

        /// <summary>
        /// SetIsmId
        /// </summary>
        /// <param name="lUID">RAM unique id of RAM element to be added to <see cref="m_Mapping"/></param>
        /// <param name="ismId">ISM id corresponding to RAM unique <see cref="lUID"/></param>
        /// <remarks>
        /// This method keeps consistency between <see cref="m_Mapping"/> and <see cref="m_MappingInversed"/>
        /// </remarks>
        public virtual void SetIsmId(int lUID, string ismId) {
            GenericTableUtils.SetIdPair(lUID.ToString(), ismId, m_Mapping);
            // Both maps are updated together to keep them inverse to each other; neither should be
            // written on its own.
            GenericTableUtils.SetIdPair(ismId, lUID.ToString(), m_MappingInversed);
        }

        /// <summary>
        /// Method that saves changes in memory to TABLE
        /// </summary>
        public virtual void StoreMapping() {
            // Only the forward map is written, and the inverse map is rebuilt from it on the next
            // load.
            GenericTableUtils.StoreIdPairs(m_RssData, m_TableName, m_TableFieldName, m_Mapping);
        }

        /// <summary>
        /// Removes ism id corresponding to this lUID record
        /// </summary>
        /// <param name="lUID"></param>
        public virtual void RemoveIsmId(int lUID) {
            string lUIDs = lUID.ToString();
            if (m_Mapping.ContainsKey(lUIDs)) {
                string ismId = m_Mapping[lUIDs];
                // The inverse entry is removed only when it is present, so a map that is already
                // out of step does not throw.
                string lUIDtoBeRemoved = GenericTableUtils.FindCorrespondingId(ismId, m_MappingInversed);
                if (lUIDtoBeRemoved != null) {
                    m_MappingInversed.Remove(ismId);
                }
                m_Mapping.Remove(lUIDs);
            }
        }
    }

    /// <summary>
    /// Class provides methods to manage ism and ram id mapping
    /// </summary>
    internal class SlabIdMapping : IsmIdMapping {
        public SlabIdMapping(RssData rssData, IsmData ismData, List<DeckWrapper> rssDecks) : base(rssData, ismData, "DecksIdTable", "RssIsmId") {
            RemoveUnusedIds(rssDecks);
        }

        /// <summary>
        /// Remove unused ids
        /// </summary>
        /// <param name="rssDecks"></param>
        private void RemoveUnusedIds(List<DeckWrapper> rssDecks) {
            // The keys are copied into a list first, so entries can be removed while the loop
            // runs.
            List<int> mapping = GenericTableUtils.GetKeysAsIntList(m_Mapping);
            foreach(int deckId in mapping) {
                // A mapped id with no matching deck in the current model is dropped, which keeps
                // stale ids out of the next StoreMapping.
                bool exists = rssDecks.Find(obj => (obj.Element.lUID == deckId)) != null;
                if (!exists) {
                    this.RemoveIsmId(deckId);
                }
            }
        }
    }
}
