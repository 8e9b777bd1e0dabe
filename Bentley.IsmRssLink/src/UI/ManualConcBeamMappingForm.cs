/*
 * Lists the model's concrete tee and solid-rectangle sections for either beams or horizontal
 * braces, shows the ISM section's shape beside them, and lets the user pick one or choose no
 * mapping. The constructor sets unit headers and the length divisor, records the default section,
 * then fills the list. The add and double-click handlers open AddNewConcSectionForm and rebuild
 * the list when it returns OK. Selection changes update m_CurrentSection, and the OK handler
 * copies it into m_SelectedSection, which SelectedSection exposes once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;
using Bentley.IsmRssLink.Mappings;

namespace Bentley.IsmRssLink.UI
{
    /// <summary>
    /// This form allows the user to manually map an ISM concrete section to a concrete section in RSS
    /// </summary>
    internal partial class ManualConcBeamMappingForm : Form
    {
        /// <summary>
        /// Indexes into the designer's image list: 1 is the "rec.PNG" entry used for rectangle
        /// rows, 2 is the "tee.PNG" entry used for tee rows.
        /// </summary>
        const int m_RectanglePicIndex = 1;
        const int m_TeePicIndex = 2;
        /// <summary>
        /// Shows one to three decimals: 12 becomes "12.0" and 12.34567 becomes "12.346".
        /// </summary>
        private const string m_DefaultFormatPattern = "{0:0.0##}";

        private RssData m_rssData;
        /// <summary>
        /// The dialog's result. It starts as the default section passed in and is replaced only
        /// when OK is accepted.
        /// </summary>
        private IConcSectProp m_SelectedSection;
        /// <summary>
        /// Follows the list selection while the dialog is open; null means nothing is selected.
        /// </summary>
        private IConcSectProp m_CurrentSection;
        private EUniqueMemberTypeID m_MemType = EUniqueMemberTypeID.emtUMT_Beam;
        /// <summary>
        /// Stored lengths are divided by this before display. Outside English units it is 1 /
        /// cMillimeterPerInch, so dividing multiplies by millimetres per inch: with 25.4, a depth
        /// of 20 shows as "508.0" under a mm header.
        /// </summary>
        private double m_ConvUnits = 1.0;

        public IConcSectProp SelectedSection
        {
            get { return m_SelectedSection; }
        }

        /// <summary>
        /// Rebuilds the list from the model, tee sections first and then solid rectangles. Each row
        /// is tagged with its IConcSectProp so the handlers can recover it. Clearing first keeps
        /// reloads after an add or modify from duplicating rows.
        /// </summary>
        private void LoadAllConcreteSectionList()
        {
            List<IConcSectProp> allConcreteSections = new List<IConcSectProp>();
            // Any member type other than beam is treated as a horizontal brace, here and for the
            // rectangle query below.
            if (m_MemType == EUniqueMemberTypeID.emtUMT_Beam)
            {
                allConcreteSections = ConcreteMappings.GetAllTBeamSections(m_rssData.Model);
            }
            else
            {
                allConcreteSections = ConcreteMappings.GetAllTHorizontalBraceSections(m_rssData.Model);
            }   

            lstRssSectionsBeamsHBraces.Items.Clear();
            ListViewItem item;
            foreach (IConcSectProp section in allConcreteSections)
            {
                
                // Cells follow the designer's column order: Section, Depth, Width, F-Thick,
                // W-Thick, then axial, flex and torsion factors. For tees the Width cell shows
                // left+right overhang, so 6 and 8 give "6.0+8.0". A negative overhang or flange
                // thickness on either side shows "Calc" instead. Only the left flange thickness is
                // shown. Cracked factors are unitless and are not divided by m_ConvUnits.
                item = new ListViewItem(new string[] {section.strLabel,
                                                      String.Format(m_DefaultFormatPattern, section.dDepth / m_ConvUnits),
                                                      (section.dFlangeOverhangLeft < 0 || section.dFlangeOverhangRight < 0) ? "Calc" : String.Format("{0:0.0##}+{1:0.0##}", section.dFlangeOverhangLeft / m_ConvUnits, section.dFlangeOverhangRight/m_ConvUnits),
                                                      (section.dFlangeThickLeft < 0 || section.dFlangeThickRight < 0) ? "Calc" : String.Format(m_DefaultFormatPattern, section.dFlangeThickLeft/m_ConvUnits),
                                                      String.Format(m_DefaultFormatPattern, section.dWebWidth / m_ConvUnits),
                                                      String.Format(m_DefaultFormatPattern, section.dCrackedAxialFactor),
                                                      String.Format(m_DefaultFormatPattern, section.dCrackedFactor),
                                                      String.Format(m_DefaultFormatPattern, section.dCrackedTorsionFactor)}, m_TeePicIndex);
                item.Tag = section;
                lstRssSectionsBeamsHBraces.Items.Add(item);
            }


            //add the basic rectangle beams.
            {
                List<IConcSectProp> solidRectangleBeams = new List<IConcSectProp>();
                if (m_MemType == EUniqueMemberTypeID.emtUMT_Beam)
                {
                    solidRectangleBeams = ConcreteMappings.GetAllSolidRectangleBeamSections(m_rssData.Model);
                }
                else
                {
                    solidRectangleBeams = ConcreteMappings.GetAllSolidRectangleHorizontalBraceSections(m_rssData.Model);
                }

                foreach (IConcSectProp section in solidRectangleBeams)
                {

                    // Rectangle rows put the web width in the Width column and leave both
                    // thickness columns blank.
                    item = new ListViewItem(new string[] {section.strLabel,
                                                      String.Format(m_DefaultFormatPattern, section.dDepth / m_ConvUnits),
                                                      String.Format(m_DefaultFormatPattern, section.dWebWidth / m_ConvUnits),
                                                      "",
                                                      "",
                                                      String.Format(m_DefaultFormatPattern, section.dCrackedAxialFactor),
                                                      String.Format(m_DefaultFormatPattern, section.dCrackedFactor),
                                                      String.Format(m_DefaultFormatPattern, section.dCrackedTorsionFactor)}, m_RectanglePicIndex);
                    item.Tag = section;
                    lstRssSectionsBeamsHBraces.Items.Add(item);
                }

                //Make all widths fit.
                foreach (ColumnHeader col in lstRssSectionsBeamsHBraces.Columns)
                {
                    // Runs after every row has been added; -2 is the ListView value that autosizes
                    // a column using its header.
                    col.Width = -2;
                }
            }
        }

        public ManualConcBeamMappingForm(IIsmSection ismSection, IConcSectProp defaultSection,
                                RssData rssData, EUniqueMemberTypeID memType, String message)
        {
            InitializeComponent();

            chDepth.Text = "Depth (in)";
            chWidth.Text = "Width (in)";
            chFThick.Text = "F-Thick (in)";
            chWThick.Text = "W-Thick (in)";
            // Headers default to inches. Any unit system other than English switches them to
            // millimetres and sets the divisor.
            bool inEnglish = (ConcreteMappings.Units == EUnits.eUnitsEnglish);
            if (!inEnglish)
            {
                m_ConvUnits = 1.0 / UnitConversion.cMillimeterPerInch;
                chDepth.Text = "Depth (mm)";
                chWidth.Text = "Width (mm)";
                chFThick.Text = "F-Thick (mm)";
                chWThick.Text = "W-Thick (mm)";
            }

            m_rssData = rssData;
            m_SelectedSection = defaultSection;
            // A null default starts with the no-mapping box checked. That fires
            // chkNoMapping_CheckedChanged, which disables the section group.
            chkNoMapping.Checked = (defaultSection == null);
            // Seeding the current section with the default means OK without touching the list
            // keeps the default.
            m_CurrentSection = m_SelectedSection;

            m_MemType = memType;
            if (m_MemType == EUniqueMemberTypeID.emtUMT_Beam)
            {
                this.Text = StringTable.ids_ConcreteSecMappingBeams;
            }
            else
            {
                this.Text = StringTable.ids_ConcreteSecMappingHorizBraces;
            }


            // The ISM shape is drawn before the list loads. LoadAllConcreteSectionList depends on
            // m_MemType, which is assigned above.
            ismParametricShapeViewBeamsHBraces.SetShape(ismSection, rssData.Units);
            LoadAllConcreteSectionList();

            // A null or empty message leaves the label's resource text in place.
            if (!string.IsNullOrEmpty(message))
            {
                lblMessage.Text = message;
            }
        }

        /// <summary>
        /// User can double click a section, and it will allow the user to modify it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstRssSectionsB_DoubleClick(object sender, EventArgs e)
        {
            if (lstRssSectionsBeamsHBraces.SelectedItems.Count <= 0)
            {
                return;
            }

            IConcSectProp section = lstRssSectionsBeamsHBraces.SelectedItems[0].Tag as IConcSectProp;
            if (section == null)
            {
                return;
            }

            // The editor gets the section's own member type. Reloading on OK makes the edited
            // values appear in the rows.
            AddNewConcSectionForm modify = new AddNewConcSectionForm(m_rssData, section.eMemType, section);
            if (modify.ShowDialog(this) == DialogResult.OK)
            {
                LoadAllConcreteSectionList();
            }
        }

        /// <summary>
        /// This allows the user to add a new section.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddB_Click(object sender, EventArgs e)
        {
            // A new section takes the form's member type and passes null where the modify path
            // passes the existing section.
            AddNewConcSectionForm add = new AddNewConcSectionForm(m_rssData, m_MemType, null);
            if (add.ShowDialog(this) == DialogResult.OK)
            {
                LoadAllConcreteSectionList();
            }
        }

        /// <summary>
        /// Keep track of the selection item in the list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstRssSectionsBeams_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one item is selected.
            if (lstRssSectionsBeamsHBraces.SelectedItems.Count > 0)
            {
                m_CurrentSection = lstRssSectionsBeamsHBraces.SelectedItems[0].Tag as IConcSectProp;
            }
            else
            {
                m_CurrentSection = null;
            }
        }

        /// <summary>
        /// Make the selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOkBeams_Click(object sender, EventArgs e)
        {
            // OK needs either a selected section or the no-mapping box.
            if (m_CurrentSection == null && !chkNoMapping.Checked)
            {
                MessageBox.Show(StringTable.ids_PleaseSelectSection, StringTable.ids_IsmLink, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // No mapping overrides any selection, so the result becomes null.
            if (chkNoMapping.Checked)
            {
                m_CurrentSection = null;
            }

            this.DialogResult = DialogResult.OK;

            // Either way, m_SelectedSection ends up equal to the current section, which is null
            // for no mapping.
            if (m_CurrentSection != m_SelectedSection)
            {
                m_SelectedSection = m_CurrentSection;
            }

            this.Close();
        }

        private void btnCancelBeams_Click(object sender, EventArgs e)
        {
            // The button already carries DialogResult.Cancel and is the form's CancelButton, so
            // Esc behaves the same. SelectedSection keeps the default passed in.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// If the check is checked, turn off the list box so that it is clear what will be happening.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkNoMapping_CheckedChanged(object sender, EventArgs e)
        {
            // The list and the Add button are both children of this group, so one flag disables
            // both.
            grpRssBeams.Enabled = !chkNoMapping.Checked;
        }
    }
}
