/*
 * Pairs a RAM deck type name and kind with an ISM table steel deck identified by organization,
 * revision, profile and thickness. Each side can be cleared on its own, and IsMapped needs both.
 * The match methods test the RAM side against a composite or noncomposite deck property, and the
 * ISM side against a table deck.
 */
using System;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.Mappings
{
    internal class TableSteelDeckMapping
    {
        private const double TOLERANCE = 0.0001;

        public void ResetIsmMapping()
        {
            Organization = null;
            Revision = null;
            Profile = null;
            Thickness = 0;
        }

        /// <summary>
        /// The RAM side counts as present with a non-empty name, the ISM side with a non-empty
        /// organization; revision, profile and thickness are not checked here.
        /// </summary>
        public bool IsMapped
        {
            get { return RssDataPresent && IsmDataPresent; }
        }

        public EDeckType RssDeckType { get; private set; }

        public void ResetRssMapping()
        {
            DeckTypeName = null;
        }

        public bool RssDataPresent
        {
            get { return !string.IsNullOrEmpty(DeckTypeName); }
        }

        public bool IsmDataPresent
        {
            get { return !string.IsNullOrEmpty(Organization); }
        }

        public string DeckTypeName { get; set; }
        
        public string Organization { get; set; }

        public string Revision { get; set; }
        
        public string Profile { get; set; }
        
        public double Thickness { get; set; }


        /// <summary>
        /// Both overloads also require the stored deck kind to match: composite decks compare
        /// strDeckType, noncomposite decks compare strLabel.
        /// </summary>
        public bool RssDataMatch(ICompDeckProp comp)
        {
            return RssDataPresent && DeckTypeName.Equals(comp.strDeckType) && RssDeckType == EDeckType.eCompositeDeck;
        }

        public bool RssDataMatch(INonCompDeckProp nonComp)
        {
            return RssDataPresent && DeckTypeName.Equals(nonComp.strLabel) && RssDeckType == EDeckType.eNonCompositeDeck;
        }

        /// <summary>
        /// A deck without a thickness never matches. The strings compare exactly and
        /// case-sensitively, and the thickness must agree within 0.0001.
        /// </summary>
        public bool IsmDataMatch(IIsmTableSteelDeck deck)
        {
            if (deck.Thickness.HasValue)
            {
                return Organization.Equals(deck.Organization) && Revision.Equals(deck.Revision) && Profile.Equals(deck.ProfileName) && Math.Abs(Thickness - deck.Thickness.Value) < TOLERANCE;
            }
            return false;
        }

        public TableSteelDeckMapping(EDeckType deckType, string deckTypeName, string org, string rev, string prof,
            double thickness)
        {
            DeckTypeName = deckTypeName;
            RssDeckType = deckType;
            Organization = org;
            Revision = rev;
            Profile = prof;
            Thickness = thickness;
        }

        /// <summary>
        /// Builds a mapping with only the ISM side present; RssDataPresent stays false until
        /// DeckTypeName is set. It reads deck.Thickness.Value, so the deck must have a thickness.
        /// </summary>
        public TableSteelDeckMapping(EDeckType type, IIsmTableSteelDeck deck) : this(type, null, deck.Organization, deck.Revision, deck.ProfileName, deck.Thickness.Value)
        {
        }

        /// <summary>
        /// Builds a mapping with only the RAM side present; IsmDataPresent stays false until
        /// Organization is set.
        /// </summary>
        public TableSteelDeckMapping(string deckTypeName, EDeckType deckType)
        {
            Thickness = 0;
            Profile = null;
            Revision = null;
            Organization = null;
            DeckTypeName = deckTypeName;
            RssDeckType = deckType;
        }
    }
}
