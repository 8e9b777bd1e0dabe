/*
 * Fills a list with the model's table shapes, filtered by the section's parametric kind, and
 * preselects one. The choice is settled in OnFormClosing and read afterwards from SelectedSection,
 * which starts as the default so it holds a value even before the form closes.
 */
using System.Linq;
using System.Windows.Forms;
using Bentley.IsmRssLink.Mappings;
using Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink.UI
{
    /// <summary>
    /// Lets the user pick the model's table steel shape for a repository section that matched
    /// none: the shapes of the section's kind (all shapes when its kind is unknown), the default
    /// or the closest shape selected first. Cancel leaves the default section.
    /// </summary>
    internal class ManualSteelMappingForm : Form
    {
        private readonly ListBox lstShapes = new ListBox { Name = "lstShapes", Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Button btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = StringTable.ids_Cancel, DialogResult = DialogResult.Cancel };
        private readonly SectionShape m_DefaultSection;

        public ManualSteelMappingForm(IIsmSection ismSection, SectionShape defaultSection)
        {
            m_DefaultSection = defaultSection;
            SelectedSection = defaultSection;
            Text = "Steel section mapping: " + ismSection.Name;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(360, 420);

            var fixedSection = ismSection as IIsmFixedParametricSection;
            var kind = fixedSection == null ? null : fixedSection.ParametricShapeKind();
            // A section that is not fixed parametric has a null kind, so every shape is listed.
            var shapes = SteelMappings.TableData.Where(s => kind == null || s.GetIsmParametricShapeKind() == kind).ToList();
            lstShapes.DisplayMember = "Name";
            lstShapes.Items.AddRange(shapes.Select(s => (object)new ShapeItem(s)).ToArray());
            // The closest shape is looked up only when there is no default. If the preselected
            // shape is not among the filtered ones, IndexOf gives -1 and nothing is selected.
            var preselected = defaultSection ?? SteelMappings.GetClosestSectionName(ismSection);
            lstShapes.SelectedIndex = shapes.IndexOf(preselected);
            // Setting DialogResult closes a form shown with ShowDialog as if OK were pressed; a
            // double-click with nothing selected does nothing.
            lstShapes.DoubleClick += (s, e) => { if (lstShapes.SelectedIndex >= 0) { DialogResult = DialogResult.OK; } };

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Controls.Add(lstShapes);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The chosen shape after OK; the default section otherwise.
        /// </summary>
        public SectionShape SelectedSection { get; private set; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            var item = lstShapes.SelectedItem as ShapeItem;
            // Closing by OK with a shape selected returns that shape. OK with no selection,
            // Cancel, Escape or the close box all return the default, which may be null.
            SelectedSection = DialogResult == DialogResult.OK && item != null ? item.Shape : m_DefaultSection;
        }

        private class ShapeItem
        {
            public ShapeItem(SectionShape shape) { Shape = shape; }
            public SectionShape Shape { get; private set; }
            /// <summary>
            /// The list shows this text through DisplayMember, and ToString gives the same text.
            /// </summary>
            public string Name { get { return Shape.GetSectionSize(); } }
            public override string ToString() { return Name; }
        }
    }
}
