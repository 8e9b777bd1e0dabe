/*
 * A fixed dialog that lists the steel tables an RssData reports and hands back the user's picks as
 * text. SetTable fills the lists and copies the units of the master tables into
 * m_MasterTableUnits, whose order matches the items of the master list. Picking a master table
 * sets the display units to that table's units through the SelectedIndexChanged handler, and the
 * user may still change them afterwards. The getters read the combo boxes when called; apart from
 * the units list, nothing is kept elsewhere.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.UI
{
    /// <summary>
    /// Chooses the master steel table and the design tables of a new model from the tables found
    /// in the table directory, and the display units (those of the chosen master table unless
    /// changed).
    /// </summary>
    internal class MasterTableSelectionForm : Form
    {
        /// <summary>
        /// Every list is a DropDownList, so only listed tables can be picked, and each getter's
        /// Text is the selected item, or empty when nothing is selected.
        /// </summary>
        private readonly ComboBox cmbMasterTable = NewList("cmbMasterTable");
        private readonly ComboBox cmbColumnTable = NewList("cmbColumnTable");
        private readonly ComboBox cmbBeamTable = NewList("cmbBeamTable");
        private readonly ComboBox cmbJoistTable = NewList("cmbJoistTable");
        private readonly ComboBox cmbConstantShearJoistTable = NewList("cmbConstantShearJoistTable");
        private readonly ComboBox cmbDisplayUnits = NewList("cmbDisplayUnits");
        private readonly Button btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK };
        /// <summary>
        /// Units of each master table, at the same index as its item in cmbMasterTable; SetTable
        /// replaces the list and the master list's handler reads it.
        /// </summary>
        private List<EUnits> m_MasterTableUnits = new List<EUnits>();

        public MasterTableSelectionForm()
        {
            Text = "Steel tables of the new model";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AcceptButton = btnOk;
            ClientSize = new System.Drawing.Size(420, 240);
            cmbDisplayUnits.Items.AddRange(new object[] { "English", "Metric" });
            // The units list and the master list must stay parallel: selecting item 2 reads
            // m_MasterTableUnits[2]. English maps to item 0, and any other unit maps to item 1
            // (Metric).
            cmbMasterTable.SelectedIndexChanged += (s, e) =>
            {
                // Clearing the list in Fill sets the index to -1, which can raise this event; the
                // guard skips that case instead of indexing the list with -1.
                if (cmbMasterTable.SelectedIndex >= 0)
                    cmbDisplayUnits.SelectedIndex = m_MasterTableUnits[cmbMasterTable.SelectedIndex] == EUnits.eU_English ? 0 : 1;
            };

            // AddRow grows RowCount one row at a time, so the captions come out in the order of
            // the calls below.
            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            AddRow(grid, "Master steel table", cmbMasterTable);
            AddRow(grid, "Column design table", cmbColumnTable);
            AddRow(grid, "Beam design table", cmbBeamTable);
            AddRow(grid, "Joist design table", cmbJoistTable);
            AddRow(grid, "Constant shear joist table", cmbConstantShearJoistTable);
            AddRow(grid, "Display units", cmbDisplayUnits);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnOk);
            // The grid is added before the Bottom-docked button panel. WinForms docks in reverse
            // order of addition, so the panel takes the bottom strip first and the grid fills the
            // rest.
            Controls.Add(grid);
            Controls.Add(buttons);
        }

        public void SetTable(RssData rssData)
        {
            List<string> names;
            // The units must be in place before the master list is filled, because filling selects
            // item 0 and the handler then reads m_MasterTableUnits.
            rssData.GetMasterTables(out names, out m_MasterTableUnits);
            Fill(cmbColumnTable, rssData.GetColumnDesignTableList());
            Fill(cmbBeamTable, rssData.GetBeamDesignTableList());
            Fill(cmbJoistTable, rssData.GetJoistDesignTableList());
            Fill(cmbConstantShearJoistTable, rssData.GetConstantShearJoistDesignTableList());
            // English is the fallback when there is no master table; when there is one, the Fill
            // below selects it and the handler overrides this.
            cmbDisplayUnits.SelectedIndex = 0;
            Fill(cmbMasterTable, names);
        }

        public string GetSelectedMasterTable() { return cmbMasterTable.Text; }

        public string GetColumnDesignSteelTable() { return cmbColumnTable.Text; }

        public string GetDefaultBeamDesignSteelTable() { return cmbBeamTable.Text; }

        public string GetDefaultJoistDesignSteelTable() { return cmbJoistTable.Text; }

        public string GetConstantShearJoistDesignSteelTable() { return cmbConstantShearJoistTable.Text; }

        /// <summary>
        /// Index 1 is Metric; index 0 and the unselected index -1 both give English.
        /// </summary>
        public EUnits GetDisplayUnits() { return cmbDisplayUnits.SelectedIndex == 1 ? EUnits.eUnits_Metric : EUnits.eUnits_English; }

        private static ComboBox NewList(string name)
        {
            return new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        }

        private static void AddRow(TableLayoutPanel grid, string caption, Control control)
        {
            // The post-increment returns the old count as this row's index and grows the table:
            // the third call uses row 2 and leaves RowCount at 3.
            int row = grid.RowCount++;
            grid.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            grid.Controls.Add(control, 1, row);
        }

        private static void Fill(ComboBox box, IEnumerable<string> items)
        {
            box.Items.Clear();
            // Items are cast to object because Items.AddRange takes an object array.
            box.Items.AddRange(items.Cast<object>().ToArray());
            // Selecting the first item gives every getter a value; an empty source leaves the list
            // unselected.
            if (box.Items.Count > 0)
                box.SelectedIndex = 0;
        }
    }
}
