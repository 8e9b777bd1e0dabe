/*
 * Shows one row per ManualMappingListItem of the list given to InitData, keeps the item in the
 * row's Tag, and writes the user's choice back to its MappedSection. Map, whether from the button
 * or a double-click, opens the concrete or steel choice through the ManualMappingList; Unmap sets
 * the mapping back to null. After InitData, only the fourth column ever changes.
 */
using System;
using System.Windows.Forms;
using Bentley.IsmRssLink.Mappings;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.UI
{
    /// <summary>
    /// The sections tab of the manual mapping dialog: lists the repository sections that found no
    /// model section and lets the user map each one (concrete or steel mapping dialog).
    /// </summary>
    internal class ManualMappingsListView : UserControl
    {
        private readonly ListView m_List = new ListView();
        private readonly Button m_MapButton = new Button();
        private readonly Button m_ClearButton = new Button();

        public ManualMappingsListView()
        {
            m_List.Dock = DockStyle.Fill;
            m_List.View = View.Details;
            m_List.FullRowSelect = true;
            m_List.HideSelection = false;
            m_List.MultiSelect = false;
            m_List.Columns.Add("Section", 160);
            m_List.Columns.Add("Material", 140);
            m_List.Columns.Add("Use", 120);
            m_List.Columns.Add("Mapped to", 200);
            m_List.DoubleClick += (s, e) => MapSelected();

            m_MapButton.Text = "Map...";
            m_MapButton.Click += (s, e) => MapSelected();
            m_ClearButton.Text = "Unmap";
            m_ClearButton.Click += (s, e) => UnmapSelected();

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(m_ClearButton);
            buttons.Controls.Add(m_MapButton);
            Controls.Add(m_List);
            Controls.Add(buttons);
        }

        public ManualMappingList MappingList { get; private set; }

        public void InitData(RssData rssData, IsmData ismData, ManualMappingList mappingList)
        {
            MappingList = mappingList;
            m_List.Items.Clear();
            foreach (var item in mappingList.Items)
            {
                // A section without a material shows an empty material cell; the fourth cell is
                // filled by ShowMapping.
                var row = new ListViewItem(new[] { item.Section.Name, item.Material == null ? "" : item.Material.Name, item.MemberUse.ToString(), "" }) { Tag = item };
                m_List.Items.Add(row);
                ShowMapping(row);
            }
        }

        public bool HasItems()
        {
            return MappingList != null && MappingList.Items.Count > 0;
        }

        private void MapSelected()
        {
            if (m_List.SelectedItems.Count == 0)
                return;
            var row = m_List.SelectedItems[0];
            var item = (ManualMappingListItem)row.Tag;
            // A concrete material takes the concrete route. Every other material, and a missing
            // one, takes the steel route with the current steel mapping passed along, which is
            // null if the item is unmapped or mapped to concrete.
            var mapped = item.Material is IIsmConcrete
                ? (object)MappingList.GetConcreteSection(item, true)
                : MappingList.GetSteelSection(item, item.MappedSection as SectionShape, true);
            // A null result keeps the previous mapping rather than clearing it; only Unmap clears
            // it.
            if (mapped != null)
                item.MappedSection = mapped;
            ShowMapping(row);
        }

        private void UnmapSelected()
        {
            if (m_List.SelectedItems.Count == 0)
                return;
            var row = m_List.SelectedItems[0];
            ((ManualMappingListItem)row.Tag).MappedSection = null;
            ShowMapping(row);
        }

        private static void ShowMapping(ListViewItem row)
        {
            var mapped = ((ManualMappingListItem)row.Tag).MappedSection;
            var concrete = mapped as IConcSectProp;
            var steel = mapped as SectionShape;
            // A concrete mapping shows its strLabel, a steel one its section size, and anything
            // else shows as (unmapped).
            row.SubItems[3].Text = concrete != null ? concrete.strLabel : steel != null ? steel.GetSectionSize() : "(unmapped)";
        }
    }
}
