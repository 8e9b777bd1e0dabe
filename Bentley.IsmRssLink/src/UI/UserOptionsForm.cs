/*
 * A dialog that loads the link options from UserOptions into its controls when it is built and
 * writes them back only when it closes with OK. The units passed to the constructor fix one
 * factor, m_MinimumFactor, which is used in both directions. Stored kips are multiplied by it for
 * display, and the edited value is divided by it on save, so an untouched value round-trips
 * unchanged. The reactions checkbox enables or disables the three reaction controls below it.
 */
using System;
using System.Windows.Forms;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.UI
{
    /// <summary>
    /// Options of the link: rebar export and the export of beam reactions (enabled, factored,
    /// scale factor, minimum). OK saves them in the registry through UserOptions. The minimum is
    /// stored in kips, the force unit of the analysis model's data access; in Metric it is shown
    /// and edited in kN.
    /// </summary>
    internal class UserOptionsForm : Form
    {
        /// <summary>
        /// Converts kips to kilonewtons through pounds-force and newtons. Kips times pounds-force
        /// per kip gives pounds-force; times newtons per pound-force gives newtons; divided by
        /// newtons per kilonewton gives kilonewtons.
        /// </summary>
        private const double KilonewtonsPerKip = UnitConversion.cNewtonPerPoundF * UnitConversion.cPoundFPerKip / UnitConversion.cNewtonPerKiloNewton;

        private readonly double m_MinimumFactor;
        private readonly CheckBox chkExportRebar = new CheckBox { Name = "chkExportRebar", Text = "Export rebar", AutoSize = true };
        private readonly CheckBox chkReactionsEnabled = new CheckBox { Name = "chkReactionsEnabled", Text = "Export beam end reactions", AutoSize = true };
        private readonly CheckBox chkReactionsFactored = new CheckBox { Name = "chkReactionsFactored", Text = "Factored reactions", AutoSize = true };
        private readonly NumericUpDown numScaleFactor = new NumericUpDown { Name = "numScaleFactor", DecimalPlaces = 3, Minimum = 0, Maximum = 1000000, Increment = 0.1m };
        private readonly NumericUpDown numMinimum = new NumericUpDown { Name = "numMinimum", DecimalPlaces = 3, Minimum = 0, Maximum = 1000000 };
        private readonly Button btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = StringTable.ids_Cancel, DialogResult = DialogResult.Cancel };

        public UserOptionsForm(EUnits units)
        {
            // Any unit other than English is treated as Metric. With English the factor is 1, so
            // kips are shown unchanged.
            m_MinimumFactor = units == EUnits.eUnits_English ? 1.0 : KilonewtonsPerKip;
            Text = "ISM RSS Link Options";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            grid.Controls.Add(chkExportRebar, 0, 0);
            grid.SetColumnSpan(chkExportRebar, 2);
            grid.Controls.Add(chkReactionsEnabled, 0, 1);
            grid.SetColumnSpan(chkReactionsEnabled, 2);
            grid.Controls.Add(chkReactionsFactored, 0, 2);
            grid.SetColumnSpan(chkReactionsFactored, 2);
            grid.Controls.Add(new Label { Text = "Reaction scale factor", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 3);
            grid.Controls.Add(numScaleFactor, 1, 3);
            // The caption follows the same rule as the factor: kips only for English, kN for every
            // other unit.
            grid.Controls.Add(new Label { Text = "Minimum reaction (" + (units == EUnits.eUnits_English ? "kips" : "kN") + ")", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 4);
            grid.Controls.Add(numMinimum, 1, 4);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Controls.Add(grid);
            Controls.Add(buttons);
            ClientSize = new System.Drawing.Size(340, 200);

            chkExportRebar.Checked = UserOptions.RebarExportEnabled;
            chkReactionsEnabled.Checked = UserOptions.BeamReactionsExportEnabled;
            chkReactionsFactored.Checked = UserOptions.BeamReactionsExportFactored;
            // Stored values are clamped to the box's range before assignment, because
            // NumericUpDown.Value throws for a value outside Minimum..Maximum. A stored scale
            // factor of 2,000,000 shows as 1,000,000, and a negative one shows as 0.
            numScaleFactor.Value = Clamp(numScaleFactor, UserOptions.BeamReactionsExportScaleFactor);
            // The value is converted before clamping, so in Metric the range limits apply to the
            // displayed kN value.
            numMinimum.Value = Clamp(numMinimum, UserOptions.BeamReactionsExportMinimum * m_MinimumFactor);
            // The handler is attached after the initial values are set. The explicit call below
            // then matches the enabled state to the loaded checkbox.
            chkReactionsEnabled.CheckedChanged += (s, e) => EnableReactionOptions();
            EnableReactionOptions();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call runs the FormClosing handlers first, so a handler that sets e.Cancel
            // stops the save.
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK || e.Cancel)
                return;
            UserOptions.RebarExportEnabled = chkExportRebar.Checked;
            UserOptions.BeamReactionsExportEnabled = chkReactionsEnabled.Checked;
            UserOptions.BeamReactionsExportFactored = chkReactionsFactored.Checked;
            UserOptions.BeamReactionsExportScaleFactor = (double)numScaleFactor.Value;
            // Dividing by the factor turns the displayed kN back into stored kips; in English it
            // divides by 1.
            UserOptions.BeamReactionsExportMinimum = (double)numMinimum.Value / m_MinimumFactor;
        }

        private void EnableReactionOptions()
        {
            // The chained assignment gives all three controls the checkbox state. Unchecking grays
            // out the factored, scale factor and minimum controls, but their values are kept and
            // still saved on OK.
            chkReactionsFactored.Enabled = numScaleFactor.Enabled = numMinimum.Enabled = chkReactionsEnabled.Checked;
        }

        private static decimal Clamp(NumericUpDown box, double value)
        {
            // The double is converted to decimal and then limited to the box's Minimum and
            // Maximum.
            return Math.Max(box.Minimum, Math.Min(box.Maximum, (decimal)value));
        }
    }
}
