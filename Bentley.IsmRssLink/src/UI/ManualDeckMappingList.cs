/*
 * Builds the editable list of steel deck mappings between the RSS model and the ISM model for one
 * transfer direction. The constructor loads the stored mappings from the RSS data, drops entries
 * whose deck no longer exists on the side being read, then appends a new entry for each deck that
 * no surviving mapping matches. OnImport picks the ISM-side or RSS-side versions of both steps.
 * HasUnmapped reports entries still missing one side, and SaveMappings writes the whole list back
 * to the RSS data.
 */
using System.Collections.Generic;
using System.Linq;
using Bentley.IsmRssLink.Mappings;
using System.Windows.Forms;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.UI
{
    internal class ManualDeckMappingList
    {
        /// <summary>
        /// Fixed at construction; chooses which model's decks drive the prune and add steps.
        /// </summary>
        public bool OnImport { get; private set; }

        private readonly RssData m_rssData;
        private readonly IsmData m_ismData;

        ///<summary>List of mappings. Meaningless properties should be '-1'.</summary>   
        public List<TableSteelDeckMapping> Mappings { get; private set; }

        /// <summary>
        /// True when at least one mapping lacks its RSS or ISM side; an empty list gives false.
        /// </summary>
        public bool HasUnmapped()
        {
            return (Mappings.Find(x => (!x.RssDataPresent || !x.IsmDataPresent)) != null);
        }

        public ManualDeckMappingList(RssData rssData, IsmData ismData, bool onImport)
        {
            m_ismData = ismData;
            m_rssData = rssData;
            OnImport = onImport;

            // Both directions start from the mappings stored in the RSS data.
            Mappings = rssData.GetTableSteelDeckMapping();

            // Pruning runs first, so the add steps compare each deck only against mappings that
            // passed the usage check.
            RemoveUnusedItems();
            AddUnmappedItems();
        }

        /// <summary>
        /// Adds a composite-type mapping for each ISM deck referenced by composite decks that has
        /// no composite-type mapping yet.
        /// </summary>
        private void AddUnmappedItemsImportCompDecks()
        {
            IList<IIsmTableSteelDeck> ismDecks = m_ismData.Model.GetTableSteelDecks();

            foreach (IIsmTableSteelDeck ismDeck in ismDecks)
            {
                if (ismDeck.UsedByCompositeDecks.Count == 0) continue; //This is not checking that these decks are actually used inside the Diaphragm Material Listing.
                //TFS# 182181 - Cannot actually check for usage in Diaphragm Material Listing.
                if (Mappings.Find(x => x.IsmDataMatch(ismDeck) && x.RssDeckType == EDeckType.eCompDeck) == null)
                {
                    Mappings.Add(new TableSteelDeckMapping(EDeckType.eCompDeck, ismDeck));
                }
            }
        }

        /// <summary>
        /// Adds a noncomposite-type mapping for each ISM deck used by a surface member or a surface
        /// member modifier; decks used by neither are skipped.
        /// </summary>
        private void AddUnmappedItemsImportNoncompDecks()
        {
            IList<IIsmTableSteelDeck> ismDecks = m_ismData.Model.GetTableSteelDecks();

            foreach (IIsmTableSteelDeck ismDeck in ismDecks)
            {
                if (ismDeck.UsedBySurfaceMembers.Count == 0 && ismDeck.UsedBySurfaceMemberModifiers.Count == 0) continue;

                // As in the composite check, a match also needs the deck type, here noncomposite, so a deck
                // already paired as composite still gets its own noncomposite entry.
                if (Mappings.Find(x => x.IsmDataMatch(ismDeck) && x.RssDeckType == EDeckType.eNonCompDeck) == null)
                {
                    Mappings.Add(new TableSteelDeckMapping(EDeckType.eNonCompDeck, ismDeck));
                }
            }
        }

        /// <summary>
        /// Each pass searches only for entries of its own deck type, so neither pass affects what
        /// the other adds.
        /// </summary>
        private void AddUnmappedItemsImport()
        {
            AddUnmappedItemsImportCompDecks();
            AddUnmappedItemsImportNoncompDecks();
        }

        /// <summary>
        /// For each RSS composite deck property with no mapping that RssDataMatch accepts, adds an
        /// entry keyed by its deck type string.
        /// </summary>
        private void AddUnmappedItemsExportCompDecks()
        {
            List<int> rssDecks = m_rssData.Model.GetCompDeckPropIdsList();
            foreach (int propId in rssDecks)
            {
                ICompDeckProp deck = m_rssData.Model.GetCompositeDeckProp(propId);

                if (Mappings.Find(x => x.RssDataMatch(deck)) == null)
                {
                    Mappings.Add(new TableSteelDeckMapping(deck.strDeckType, EDeckType.eCompDeck));
                }
            }
        }
        /// <summary>
        /// Same as the composite pass, but keys the new entry by the noncomposite property's label.
        /// </summary>
        private void AddUnmappedItemsExportNoncompDecks()
        {
            List<int> rssDecks = m_rssData.Model.GetNoncompDeckPropIdsList();
            foreach (int propId in rssDecks)
            {
                INonCompDeckProp deck = m_rssData.Model.GetNonCompDeckProp(propId);

                if (Mappings.Find(x => x.RssDataMatch(deck)) == null)
                {
                    Mappings.Add(new TableSteelDeckMapping(deck.strLabel, EDeckType.eNonCompDeck));
                }
            }
        }

        private void AddUnmappedItemsExport()
        {
            AddUnmappedItemsExportCompDecks();
            AddUnmappedItemsExportNoncompDecks();
        }

        /// <summary>
        /// Drops every mapping, of either deck type, whose ISM side matches none of the decks read
        /// here; the shadow model's decks are used when it exists, although the add step always
        /// reads the model's own decks.
        /// </summary>
        private void RemoveUnusedItemsImport()
        {
            IList<IIsmTableSteelDeck> ismDecks;
            
            //Check all if decks are used by the materials that we are importing (tfs#169170)
            ismDecks = m_ismData.Model.ShadowModel != null
                ? m_ismData.Model.ShadowModel.GetTableSteelDecks()
                : m_ismData.Model.GetTableSteelDecks();

            Mappings.RemoveAll(x => (!ismDecks.Any(x.IsmDataMatch))); 
        }

        /// <summary>
        /// Drops composite mappings whose RSS side matches no current composite deck property;
        /// mappings of other types return false and are kept. The properties are fetched again for
        /// each mapping checked.
        /// </summary>
        private void RemoveUnusedItemsExportCompDecks()
        {
            List<int> rssDecksPropIds = m_rssData.Model.GetCompDeckPropIdsList();
                        Mappings.RemoveAll(x =>
                        {
                            if (x.RssDeckType == EDeckType.eCompDeck)
                            {
                                return !rssDecksPropIds.
                                                    Select(
                                                        propId => m_rssData.Model.GetCompositeDeckProp(propId)
                                                    ).
                                                    Any(
                                                        x.RssDataMatch
                                                    );
                            }
                            return false;
                        });
        }

        /// <summary>
        /// Mirror of the composite prune for noncomposite mappings; composite entries are left
        /// alone.
        /// </summary>
        private void RemoveUnusedItemsExportNoncompDecks()
        {
            List<int> rssDecksPropIds = m_rssData.Model.GetNoncompDeckPropIdsList();

            Mappings.RemoveAll(
                            x => 
                            {
                                if (x.RssDeckType == EDeckType.eNonCompDeck)
                                {
                                    return
                                        !rssDecksPropIds.
                                            Select(
                                                propId => m_rssData.Model.GetNonCompDeckProp(propId)
                                            ).
                                            Any(
                                                x.RssDataMatch
                                            );
                                }
                                else
                                    return false;
                            }
                    );
        }

        private void RemoveUnusedItemsExport()
        {
            RemoveUnusedItemsExportCompDecks();
            RemoveUnusedItemsExportNoncompDecks();
        }

        private void AddUnmappedItems()
        {
            if (OnImport)
            {
                AddUnmappedItemsImport();
            }
            else
            {
                AddUnmappedItemsExport();
            }
        }

        private void RemoveUnusedItems()
        {
            if (OnImport)
            {
                RemoveUnusedItemsImport();
            }
            else
            {
                RemoveUnusedItemsExport();
            }
        }

        /// <summary>
        /// Writes the whole list, including entries still missing a side, back through the RSS
        /// data.
        /// </summary>
        public void SaveMappings()
        {
            m_rssData.SaveTableSteelDeckMapping(Mappings);
        }
    }
}
