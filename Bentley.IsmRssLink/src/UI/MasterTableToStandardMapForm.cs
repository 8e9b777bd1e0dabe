/*
 * A small dialog that shows a master table name and lets the user pick or type the standards
 * organization for it. The caller sets MasterTable and StandardsOrganization before showing it and
 * reads StandardsOrganization afterwards. m_StandardsOrganization takes the combo's text only when
 * the form closes with OK.
 */
using System.Windows.Forms;

namespace Bentley.IsmRssLink.UI
{
    /// <summary>
    /// Asks which standards organization the sections of a master steel table belong to. Cancel
    /// keeps the organization set before.
    /// </summary>
    internal class MasterTableToStandardMapForm : Form
    {
        private readonly Label lblMasterTable = new Label { Name = "lblMasterTable", AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(8) };
        /// <summary>
        /// The combo keeps the default editable drop-down style, so its text can be a listed item
        /// or anything typed.
        /// </summary>
        private readonly ComboBox cmbOrganization = new ComboBox { Name = "cmbOrganization", Dock = DockStyle.Top };
        private readonly Button btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = StringTable.ids_Cancel, DialogResult = DialogResult.Cancel };
        private string m_StandardsOrganization;

        public MasterTableToStandardMapForm()
        {
            Text = "Standards organization";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(320, 110);
            // The organizations of the built-in table map; another name can be typed.
            cmbOrganization.Items.AddRange(new object[] { "AISC", "AISCM", "BSI", "CEN" });

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            // Top-docked controls are stacked in reverse order of addition. The label, added after
            // the combo, therefore sits above it, and the button panel, added last, docks at the
            // bottom first.
            Controls.Add(cmbOrganization);
            Controls.Add(lblMasterTable);
            Controls.Add(buttons);
        }

        public string MasterTable
        {
            // Write-only; it only sets the caption.
            set { lblMasterTable.Text = "Standards organization of the sections of master table " + value + ":"; }
        }

        public string StandardsOrganization
        {
            get { return m_StandardsOrganization; }
            // Also shows the value in the combo, so it is preselected when the dialog opens.
            set { m_StandardsOrganization = value; cmbOrganization.Text = value; }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // The text is trimmed before use: "  BSI " is stored as "BSI". Blank or all-space text
            // keeps the earlier value, even on OK.
            if (DialogResult == DialogResult.OK && !string.IsNullOrEmpty(cmbOrganization.Text.Trim()))
                m_StandardsOrganization = cmbOrganization.Text.Trim();
        }
    }
}
