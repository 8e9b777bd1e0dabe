/*
 * Builds one list row per mapping of a ManualDeckMappingList, keeps the mapping itself in the
 * row's Tag, and edits that mapping in place when Map or Unmap is pressed. InitData must run
 * first: it sets MappingList, fills the choice box and, on export, fills m_IsmDecks in the same
 * order as the box items, which ShowIsmDeck relies on to read a deck by index. On export, choosing
 * a deck only fills the text fields; Map then reads those fields, so the user can edit them before
 * mapping.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Bentley.IsmRssLink.Mappings;
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink.UI
{
    /// <summary>
    /// The decks tab of the manual mapping dialog: lists the deck pairs that lack one side and
    /// lets the user choose the missing side: the model's deck type on import; on export the
    /// repository's table deck (organization, revision, profile, thickness), typed or taken from
    /// a deck the repository already has.
    /// </summary>
    internal class ManualDeckMappingListView : UserControl
    {
        private readonly ListView m_List = new ListView();
        private readonly ComboBox m_Choices = new ComboBox();
        private readonly Button m_MapButton = new Button();
        private readonly Button m_ClearButton = new Button();
        private readonly TextBox m_Organization = new TextBox { Width = 70 };
        private readonly TextBox m_Revision = new TextBox { Width = 50 };
        private readonly TextBox m_Profile = new TextBox { Width = 90 };
        private readonly TextBox m_Thickness = new TextBox { Width = 50 };
        private readonly FlowLayoutPanel m_IsmDeckFields = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30, Visible = false };
        /// <summary>
        /// Filled only on export, where it holds exactly the decks offered in m_Choices, in the
        /// same order.
        /// </summary>
        private List<IIsmTableSteelDeck> m_IsmDecks = new List<IIsmTableSteelDeck>();

        public ManualDeckMappingListView()
        {
            m_List.Dock = DockStyle.Fill;
            m_List.View = View.Details;
            m_List.FullRowSelect = true;
            m_List.HideSelection = false;
            m_List.MultiSelect = false;
            m_List.Columns.Add("Deck type", 160);
            m_List.Columns.Add("Organization", 100);
            m_List.Columns.Add("Revision", 80);
            m_List.Columns.Add("Profile", 140);
            m_List.Columns.Add("Thickness", 80);

            m_Choices.DropDownStyle = ComboBoxStyle.DropDownList;
            m_Choices.Width = 300;
            m_Choices.SelectedIndexChanged += (s, e) => ShowIsmDeck();
            m_MapButton.Text = "Map";
            m_MapButton.Click += (s, e) => MapSelected();
            m_ClearButton.Text = "Unmap";
            m_ClearButton.Click += (s, e) => UnmapSelected();

            // Right to left puts the first added control at the right edge: Unmap, then Map, then
            // the choice box.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(m_ClearButton);
            buttons.Controls.Add(m_MapButton);
            buttons.Controls.Add(m_Choices);
            m_IsmDeckFields.Controls.AddRange(new Control[] {
                new Label { Text = "Organization", AutoSize = true }, m_Organization, new Label { Text = "Revision", AutoSize = true }, m_Revision,
                new Label { Text = "Profile", AutoSize = true }, m_Profile, new Label { Text = "Thickness", AutoSize = true }, m_Thickness });
            // Docking runs from the last added control back: the buttons take the bottom, the deck
            // fields sit above them, and the list fills what is left.
            Controls.Add(m_List);
            Controls.Add(m_IsmDeckFields);
            Controls.Add(buttons);
        }

        public ManualDeckMappingList MappingList { get; private set; }

        public void InitData(RssData rssData, IsmData ismData, ManualDeckMappingList mappingList)
        {
            MappingList = mappingList;
            m_Choices.Items.Clear();
            if (mappingList.OnImport)
            {
                m_Choices.Items.AddRange(rssData.GetDeckTypeList().Cast<object>().ToArray());
            }
            else
            {
                m_IsmDecks = new List<IIsmTableSteelDeck>(ismData.Model.GetTableSteelDecks());
                if (ismData.Model.ShadowModel != null)
                    m_IsmDecks.AddRange(ismData.Model.ShadowModel.GetTableSteelDecks());
                // Decks without a thickness are dropped before the items are built, which keeps
                // the indices aligned and lets ShowIsmDeck read Thickness.Value.
                m_IsmDecks.RemoveAll(d => !d.Thickness.HasValue);
                m_Choices.Items.AddRange(m_IsmDecks.Select(d => (object)string.Format(CultureInfo.CurrentCulture, "{0} {1} {2} {3}", d.Organization, d.Revision, d.ProfileName, d.Thickness)).ToArray());
                m_IsmDeckFields.Visible = true;
            }
            m_List.Items.Clear();
            foreach (var mapping in mappingList.Mappings)
            {
                // Five empty cells are created up front because ShowMapping writes SubItems 0 to
                // 4.
                var row = new ListViewItem(new[] { "", "", "", "", "" }) { Tag = mapping };
                m_List.Items.Add(row);
                ShowMapping(row);
            }
        }

        public bool HasItems()
        {
            return MappingList != null && MappingList.Mappings.Count > 0;
        }

        private void MapSelected()
        {
            if (m_List.SelectedItems.Count == 0)
                return;
            var row = m_List.SelectedItems[0];
            var mapping = (TableSteelDeckMapping)row.Tag;
            if (MappingList.OnImport)
            {
                // With no deck type chosen, the press does nothing.
                if (m_Choices.SelectedIndex < 0)
                    return;
                // The cast relies on the import items being the strings added from
                // GetDeckTypeList.
                mapping.DeckTypeName = (string)m_Choices.SelectedItem;
            }
            else
            {
                double thickness;
                // An empty organization, a thickness that does not parse in the current culture,
                // or a thickness of zero or below leaves the mapping unchanged without any
                // message; revision and profile may stay empty. Under a comma-decimal culture
                // "0,9" parses, but "0.9" fails, because NumberStyles.Float allows no group
                // separator.
                if (m_Organization.Text.Trim().Length == 0 || !double.TryParse(m_Thickness.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out thickness) || thickness <= 0)
                    return;
                mapping.Organization = m_Organization.Text.Trim();
                mapping.Revision = m_Revision.Text.Trim();
                mapping.Profile = m_Profile.Text.Trim();
                mapping.Thickness = thickness;
            }
            ShowMapping(row);
        }

        private void UnmapSelected()
        {
            if (m_List.SelectedItems.Count == 0)
                return;
            var row = m_List.SelectedItems[0];
            var mapping = (TableSteelDeckMapping)row.Tag;
            if (MappingList.OnImport)
                mapping.ResetRssMapping();
            else
                mapping.ResetIsmMapping();
            // Unmapping keeps the row in the list; only its shown values change after the reset.
            ShowMapping(row);
        }

        private void ShowIsmDeck()
        {
            // On import m_IsmDecks is not filled for this list, so returning early keeps the index
            // from reading into it.
            if (MappingList == null || MappingList.OnImport || m_Choices.SelectedIndex < 0)
                return;
            var deck = m_IsmDecks[m_Choices.SelectedIndex];
            m_Organization.Text = deck.Organization;
            m_Revision.Text = deck.Revision;
            m_Profile.Text = deck.ProfileName;
            m_Thickness.Text = deck.Thickness.Value.ToString(CultureInfo.CurrentCulture);
        }

        private static void ShowMapping(ListViewItem row)
        {
            var mapping = (TableSteelDeckMapping)row.Tag;
            // A null deck type or organization shows as (unmapped); the thickness shows only while
            // IsmDataPresent is set.
            row.SubItems[0].Text = mapping.DeckTypeName ?? "(unmapped)";
            row.SubItems[1].Text = mapping.Organization ?? "(unmapped)";
            row.SubItems[2].Text = mapping.Revision ?? "";
            row.SubItems[3].Text = mapping.Profile ?? "";
            row.SubItems[4].Text = mapping.IsmDataPresent ? mapping.Thickness.ToString(CultureInfo.CurrentCulture) : "";
        }
    }
}
