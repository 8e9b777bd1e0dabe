/*
 * Windows Forms dialog that creates a new solid concrete section in the RSS model, or edits one
 * passed in, for one member type. The constructor sets unit labels, the shape choices, default or
 * stored values and the title, and the shape combo then shows one geometry group and wires
 * validation to its text boxes only. On OK, btnOk_Click dispatches on the shape text to AddRect,
 * AddRound or AddTee. Each checks the label against existing sections, converts units, checks
 * ranges, then either adds a section through the model or updates the passed one, and finally
 * writes the cracked factors. The shared field m_ConcSection is null while adding; a successful
 * add stores the new section there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RAMDATAACCESSLib;
using Bentley.IsmRssLink.Mappings;

namespace Bentley.IsmRssLink.UI
{
    internal class AddNewConcSectionForm : Form
    {
        /// <summary>
        /// Shape names used as combo items and as the case labels in btnOk_Click, so the combo text
        /// must match these exactly for a shape to be saved.
        /// </summary>
        private const string m_Rectangle = @"Rectangle";
        private const string m_TSection = @"T-Section";
        private const string m_Circular = @"Circular";
        /// <summary>
        /// Shows at least one and at most three decimals: 0.35 gives "0.35", 1.0 gives "1.0", 0
        /// gives "0.0", 12.34567 gives "12.346".
        /// </summary>
        private const string m_DefaultFormatPattern = @"{0:0.0##}";
        /// <summary>
        /// Default cracked-section factors for beams and horizontal braces (axial, flexural,
        /// torsion) and, below, for columns and vertical braces; an edited section's stored factors
        /// replace them.
        /// </summary>
        private const double m_DefaultAxialBeam = 1.0;
        private const double m_DefaultFlexuralBeam = 0.35;
        private const double m_DefaultTorsionBeam = 0.1;
        private const double m_DefaultAxialColumn = 1.0;
        private const double m_DefaultFlexularColumn = 0.7;
        private const double m_DefaultTorsionColumn = 1.0;
        /// <summary>
        /// Factor between displayed units and stored inches: typed values are multiplied by it
        /// before saving and stored values are divided by it for display; it stays 1.0 unless the
        /// constructor finds non-imperial units.
        /// </summary>
        private readonly double m_ConvUnits = 1.0;
        private RssData m_rssData;
        /// <summary>
        /// Section being edited, or null while adding; a null value selects the add path in
        /// AddRect, AddRound and AddTee, and after a successful add it holds the new section.
        /// </summary>
        private IConcSectProp m_ConcSection;
        private EUniqueMemberTypeID m_memType;

        public AddNewConcSectionForm(RssData rssData, EUniqueMemberTypeID memType, RAMDATAACCESSLib.IConcSectProp concSection)
        {
            // Must run first, since every control touched below is created here.
            InitializeComponent();
            if (ConcreteMappings.Units != EUnits.I) // SI 
            {
                m_ConvUnits = UnitConversion.cInchPerMillimeter; // convert from mm to inch
                lblTDepth.Text = @"Depth (mm):";
                lblLeftOverhang.Text = @"Left Overhang (mm):";
                lblRightOverhang.Text = @"Right Overhang (mm):";
                lblFlangeThickness.Text = @"Flange Thickness (mm):";
                lblFlangeWidth.Text = @"Flange Width (mm):";
                lblWebThickness.Text = @"Web Thickness (mm):";
                lblSlabThickness.Text = @"Flange Thickness (mm):";
                lblHRect.Text = @"H (mm):";
                lblBRect.Text = @"B (mm):";
                lblDiameter.Text = @"Diameter (mm):";
            }
            m_rssData = rssData;
            m_ConcSection = concSection;
            m_memType = memType;
            // Placeholder image until the shape handler picks one for the chosen shape.
            pbShape.Image = imageListDimensions.Images[0];
            // All three geometry groups are stacked at the T group's position and width, so
            // whichever one is visible fills the same area.
            grpGeometryR.Location = grpGeometryT.Location;
            grpGeometryC.Location = grpGeometryT.Location;
            grpGeometryR.Width = grpGeometryT.Width;
            grpGeometryC.Width = grpGeometryT.Width;
            if (memType == EUniqueMemberTypeID.maBeamSection)
            {
                // Beams label the rectangle sides as depth and width instead of H and B, in the
                // same unit as the rest of the form.
                lblHRect.Text = StringTable.ids_Depth + " (in):";
                lblBRect.Text = StringTable.ids_Width + " (in):";
                if (ConcreteMappings.Units != EUnits.I) // SI 
                {
                    lblHRect.Text = StringTable.ids_Depth + " (mm):";
                    lblBRect.Text = StringTable.ids_Width + " (mm):";
                }
            }
            // The designer fills the combo with all three shapes; it is emptied so each member
            // type offers only its two shapes. A member type outside both branches is left with an
            // empty combo and no default factors.
            cmbShape.Items.Clear();
            if (memType == EUniqueMemberTypeID.maBeamSection ||
                memType == EUniqueMemberTypeID.maHorizontalBeamBraceSection)
            {
                cmbShape.Items.Add(m_Rectangle);
                cmbShape.Items.Add(m_TSection);
                // Setting Text on this drop-down list picks the matching item, so the first shape
                // (Rectangle) is selected and its geometry group is shown.
                cmbShape.Text = cmbShape.Items[0] as string;
                txtAxial.Text = string.Format(m_DefaultFormatPattern, m_DefaultAxialBeam);
                txtFlexural.Text = string.Format(m_DefaultFormatPattern, m_DefaultFlexuralBeam);
                txtTorsion.Text = string.Format(m_DefaultFormatPattern, m_DefaultTorsionBeam);
            }
            else if (memType == EUniqueMemberTypeID.maColumnSection ||
                memType == EUniqueMemberTypeID.maVerticalBrace)
            {
                cmbShape.Items.Add(m_Rectangle);
                cmbShape.Items.Add(m_Circular);
                cmbShape.Text = cmbShape.Items[0] as string;
                txtAxial.Text = string.Format(m_DefaultFormatPattern, m_DefaultAxialColumn);
                txtFlexural.Text = string.Format(m_DefaultFormatPattern, m_DefaultFlexularColumn);
                txtTorsion.Text = string.Format(m_DefaultFormatPattern, m_DefaultTorsionColumn);
            }
            // Every geometry box starts at "0.0", so each parses as a number even for shapes that
            // are never used.
            txtHRect.Text = string.Format(m_DefaultFormatPattern, 0);
            txtBRect.Text = string.Format(m_DefaultFormatPattern, 0);
            txtDiameter.Text = string.Format(m_DefaultFormatPattern, 0);
            txtTDepth.Text = string.Format(m_DefaultFormatPattern, 0);
            txtLeftOverhang.Text = string.Format(m_DefaultFormatPattern, 0);
            txtRightOverhang.Text = string.Format(m_DefaultFormatPattern, 0);
            txtFlangeThickness.Text = string.Format(m_DefaultFormatPattern, 0);
            txtWebThickness.Text = string.Format(m_DefaultFormatPattern, 0);
            // The cracked-factor boxes are always validated; geometry boxes are validated only
            // while their group is shown, through SetValidating.
            txtAxial.Validating += txt_Validating;
            txtFlexural.Validating += txt_Validating;
            txtTorsion.Validating += txt_Validating;
            // Edit mode: the label, title, shape and stored values are loaded, with lengths
            // divided by m_ConvUnits for display.
            if (concSection != null)
            {
                txtSectionLabel.Text = concSection.strLabel;
                Text = StringTable.ids_ChangeConcreteSection;
                switch (concSection.eShape)
                {
                    case ECONC_OTHER_SEC.CONC_RECT_SEC:
                        cmbShape.Text = m_Rectangle;
                        txtHRect.Text = string.Format(m_DefaultFormatPattern, concSection.dDepth / m_ConvUnits);
                        txtBRect.Text = string.Format(m_DefaultFormatPattern, concSection.dWebWidth / m_ConvUnits);
                        break;
                    case ECONC_OTHER_SEC.CONC_CIRC_SEC:
                        cmbShape.Text = m_Circular;
                        txtDiameter.Text = string.Format(m_DefaultFormatPattern, concSection.dDiameter / m_ConvUnits);
                        break;
                    case ECONC_OTHER_SEC.CONC_T_SEC:
                        cmbShape.Text = m_TSection;
                        txtTDepth.Text = string.Format(m_DefaultFormatPattern, concSection.dDepth / m_ConvUnits);
                        // A negative overhang on either side is stored for "use calculated", the
                        // same -1.0 value AddTee writes, so the check box is set and the overhang
                        // boxes keep "0.0".
                        if (concSection.dFlangeOverhangLeft < 0 || concSection.dFlangeOverhangRight < 0)
                        {
                            chkUseCalculated.Checked = true;
                        }
                        else
                        {
                            txtLeftOverhang.Text = string.Format(m_DefaultFormatPattern, concSection.dFlangeOverhangLeft / m_ConvUnits);
                            txtRightOverhang.Text = string.Format(m_DefaultFormatPattern, concSection.dFlangeOverhangRight / m_ConvUnits);
                        }
                        // A negative flange thickness likewise means "use slab thickness". Only
                        // the left thickness is shown, since AddTee writes one value to both
                        // sides.
                        if (concSection.dFlangeThickLeft < 0 || concSection.dFlangeThickRight < 0)
                        {
                            chkUseSlabThickness.Checked = true;
                        }
                        else
                        {
                            txtFlangeThickness.Text = string.Format(m_DefaultFormatPattern, concSection.dFlangeThickLeft / m_ConvUnits);
                        }
                        txtWebThickness.Text = string.Format(m_DefaultFormatPattern, concSection.dWebWidth / m_ConvUnits);
                        break;
                    default:
                        break;
                }
                // Stored factors override the member-type defaults set above.
                txtAxial.Text = string.Format(m_DefaultFormatPattern, concSection.dCrackedAxialFactor);
                txtFlexural.Text = string.Format(m_DefaultFormatPattern, concSection.dCrackedFactor);
                txtTorsion.Text = string.Format(m_DefaultFormatPattern, concSection.dCrackedTorsionFactor);
            }
            // The shape can only be picked for a new section; an edited section keeps its shape.
            cmbShape.Enabled = m_ConcSection == null;
            btnCancel.Select();
        }

        /// <summary>
        /// Disables the overhang boxes while calculated overhangs are chosen; AddTee still parses
        /// them but then replaces their values with -1.0.
        /// </summary>
        private void chkUseCalculated_CheckedChanged(object sender, EventArgs e)
        {
            txtLeftOverhang.Enabled = !chkUseCalculated.Checked;
            txtRightOverhang.Enabled = !chkUseCalculated.Checked;
        }

        private void chkUseSlabThickness_CheckedChanged(object sender, EventArgs e)
        {
            txtFlangeThickness.Enabled = !chkUseSlabThickness.Checked;
        }
        
        /// <summary>
        /// Adds or removes txt_Validating on every TextBox below c, recursing because the boxes sit
        /// inside a TableLayoutPanel rather than directly in the group.
        /// </summary>
        private void SetValidating(Control c, bool set)
        {
            foreach (Control subC in c.Controls)
            {
                SetValidating(subC, set);
                TextBox t = subC as TextBox;
                if (t != null)
                {
                    if (set)
                    {
                        t.Validating += txt_Validating;
                    }
                    else
                    {
                        t.Validating -= txt_Validating;
                    }
                }
            }
        }

        /// <summary>
        /// All groups are hidden and unhooked before one is shown and hooked again, so each box is
        /// subscribed by this method at most once and boxes of hidden shapes are not validated.
        /// </summary>
        private void cmbShape_SelectedIndexChanged(object sender, EventArgs e)
        {
            grpGeometryC.Visible = false;
            grpGeometryT.Visible = false;
            grpGeometryR.Visible = false;
            SetValidating(grpGeometryT, false);
            SetValidating(grpGeometryR, false);
            SetValidating(grpGeometryC, false);
            if (cmbShape.Text.Equals(m_Rectangle))
            {
                grpGeometryR.Visible = true;
                SetValidating(grpGeometryR, true);
                // Image index order follows the designer's image list: 0 circular, 1 rectangular
                // beam, 2 rectangular column, 3 tee. Any non-beam member type, horizontal braces
                // included, gets image 2.
                if (m_memType == EUniqueMemberTypeID.maBeamSection)
                {
                    pbShape.Image = imageListDimensions.Images[1];
                }
                else
                {
                    pbShape.Image = imageListDimensions.Images[2];
                }
            }
            else if (cmbShape.Text.Equals(m_TSection))
            {
                grpGeometryT.Visible = true;
                SetValidating(grpGeometryT, true);
                pbShape.Image = imageListDimensions.Images[3];
            }
            else if (cmbShape.Text.Equals(m_Circular))
            {
                grpGeometryC.Visible = true;
                SetValidating(grpGeometryC, true);
                pbShape.Image = imageListDimensions.Images[0];
            }
        }

        /// <summary>
        /// Find the section name in the collection
        /// </summary>
        private bool FindName(IEnumerable<IConcSectProp> sections, string name)
        {
            foreach (IConcSectProp item in sections)
            {
                // Only the searched name is trimmed and the comparison ignores case, so "B1 "
                // matches a stored "b1"; an empty collection gives false.
                if (item.strLabel.Equals(name.Trim(), StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes every entry whose lUID equals the edited section's, so a section keeps its own
        /// label without a clash; a null section, as when adding, removes nothing.
        /// </summary>
        private void ExcludeSection(List<IConcSectProp> sections, IConcSectProp cSection)
        {
            if (cSection == null)
            {
                return;
            }
            sections.RemoveAll(s => (s.lUID == cSection.lUID));
        }

        /// <summary>
        /// Returns false when another section in the same family already has the label. Columns and
        /// vertical braces are checked against circular and rectangular sections of their own type,
        /// beams and horizontal braces against rectangular and T sections of theirs, and any other
        /// member type always passes.
        /// </summary>
        private bool IsNameUnique(string name)
        {
            bool isColumn = m_memType == EUniqueMemberTypeID.maColumnSection;
            bool isVertBrace = m_memType == EUniqueMemberTypeID.maVerticalBrace;
            bool isBeam = m_memType == EUniqueMemberTypeID.maBeamSection;
            bool isHBrace = m_memType == EUniqueMemberTypeID.maHorizontalBeamBraceSection;
            if (isColumn || isVertBrace)
            {
                //Check in solid circle, solid rectangle and custom column sections except section being edited
                List<IConcSectProp> sections =
                    isColumn ? ConcreteMappings.GetAllSolidCircleColumnSections(m_rssData.Model)
                             : ConcreteMappings.GetAllSolidCircleVerticalBraceSections(m_rssData.Model);
                List<IConcSectProp> rectSections =
                    isColumn ? ConcreteMappings.GetAllSolidRectangleColumnSections(m_rssData.Model)
                             : ConcreteMappings.GetAllSolidRectangleVerticalBraceSections(m_rssData.Model);
                // Merges both lists before removing the edited section, so it is excluded from
                // either one.
                sections.AddRange(rectSections);
                ExcludeSection(sections, m_ConcSection);
                if (FindName(sections, name))
                {
                    return false;
                }
            }
            else if (isBeam || isHBrace)
            {
                //Check in solid rectangle, T-beam sections except section being edited
                List<IConcSectProp> sections =
                    isBeam ? ConcreteMappings.GetAllSolidRectangleBeamSections(m_rssData.Model)
                           : ConcreteMappings.GetAllSolidRectangleHorizontalBraceSections(m_rssData.Model);
                List<IConcSectProp> tBeamSections =
                    isBeam ? ConcreteMappings.GetAllTBeamSections(m_rssData.Model)
                           : ConcreteMappings.GetAllTHorizontalBraceSections(m_rssData.Model);
                sections.AddRange(tBeamSections);
                ExcludeSection(sections, m_ConcSection);
                if (FindName(sections, name))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Parses the three factor boxes into the section; validation only allows focus to leave a
        /// box holding text that parses. A null section is skipped.
        /// </summary>
        private void SetCrackedFactorParameters(IConcSectProp concSection)
        {
            if (concSection == null)
            {
                return;
            }
            concSection.dCrackedAxialFactor = Double.Parse(txtAxial.Text);
            concSection.dCrackedFactor = Double.Parse(txtFlexural.Text);
            concSection.dCrackedTorsionFactor = Double.Parse(txtTorsion.Text);
        }

        /// <summary>
        /// Order: label check, diameter parse and conversion, range check, then add or update. Any
        /// failure shows a message and returns false so the dialog stays open.
        /// </summary>
        private bool AddRound()
        {
            string name = txtSectionLabel.Text;
            if (!IsNameUnique(name))
            {
                MessageBox.Show(StringTable.ids_CannotAddSectionNameMustBeUnique, StringTable.ids_IsmLink,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            double diameter = Double.Parse(txtDiameter.Text) * m_ConvUnits;
            // The limit applies after conversion to inches, so a typed 0 or negative diameter is
            // rejected.
            if (diameter < 0.0001)
            {
                MessageBox.Show(StringTable.ids_ValueMustBeGreaterThanZero, StringTable.ids_IsmLink,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            bool addingnNew = m_ConcSection == null;
            if (addingnNew)
            {
                // A failed add shows the model's last error, and m_ConcSection is reset to null so
                // a later OK tries adding again.
                try
                {
                    m_ConcSection = m_rssData.Model.GetConcreteSectionProps().AddRound(name, m_memType, diameter);
                }
                catch
                {
                    MessageBox.Show(StringTable.ids_CannotAddSection + " " + m_rssData.GetLastError(), StringTable.ids_IsmLink, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    m_ConcSection = null;
                    return false;
                }
            }
            else
            {
                // Editing changes the existing section object directly; the label and diameter are
                // written before the cracked factors.
                m_ConcSection.strLabel = name;
                m_ConcSection.dDiameter = diameter;
            }
            SetCrackedFactorParameters(m_ConcSection);
            return true;
        }

        private bool AddRect()
        {
            string name = txtSectionLabel.Text;
            if (!IsNameUnique(name))
            {
                MessageBox.Show(StringTable.ids_CannotAddSectionNameMustBeUnique, StringTable.ids_IsmLink,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            double height = Double.Parse(txtHRect.Text) * m_ConvUnits;
            double width = Double.Parse(txtBRect.Text) * m_ConvUnits;
            // Either side below 0.0001 inch after conversion is rejected.
            if (height < 0.0001 || width < 0.0001)
            {
                MessageBox.Show(StringTable.ids_ValueMustBeGreaterThanZero, StringTable.ids_IsmLink,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Only columns require H at least B: H 12 and B 16 is refused, H 16 and B 12 is
            // accepted; beams and braces take any positive pair.
            if (m_memType == EUniqueMemberTypeID.maColumnSection && height < width)
            {
                MessageBox.Show(StringTable.ids_HMustBeGreaterThanOrEqualB, StringTable.ids_IsmLink,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            bool addingnNew = m_ConcSection == null;
            if (addingnNew)
            {
                try
                {
                    m_ConcSection = m_rssData.Model.GetConcreteSectionProps().AddRect(name, m_memType, height, width);
                }
                catch
                {
                    MessageBox.Show(StringTable.ids_CannotAddSection + " " + m_rssData.GetLastError(), StringTable.ids_IsmLink, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    m_ConcSection = null;
                    return false;
                }
            }
            else
            {
                m_ConcSection.strLabel = name;
                m_ConcSection.dDepth = height;
                m_ConcSection.dWebWidth = width;
            }
            SetCrackedFactorParameters(m_ConcSection);
            return true;
        }

        /// <summary>
        /// Same flow as AddRect, with extra T-section checks, and the -1.0 value standing for
        /// calculated overhangs or slab thickness.
        /// </summary>
        private bool AddTee()
        {
            string name = txtSectionLabel.Text;
            if (!IsNameUnique(name))
            {
                MessageBox.Show(StringTable.ids_CannotAddSectionNameMustBeUnique, StringTable.ids_IsmLink,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // All five boxes are parsed even when disabled; the check boxes then overwrite the
            // affected values with -1.0.
            double depth = Double.Parse(txtTDepth.Text) * m_ConvUnits;
            double overhangLeft = Double.Parse(txtLeftOverhang.Text) * m_ConvUnits;
            double overhangRight = Double.Parse(txtRightOverhang.Text) * m_ConvUnits;
            double flangeThickness = Double.Parse(txtFlangeThickness.Text) * m_ConvUnits;
            double webThickness = Double.Parse(txtWebThickness.Text) * m_ConvUnits;
            if (chkUseCalculated.Checked)
            {
                overhangLeft = -1.0;
                overhangRight = -1.0;
            }
            if (chkUseSlabThickness.Checked)
            {
                flangeThickness = -1.0;
            }
            if (depth < 0.0001)
            {
                MessageBox.Show(StringTable.ids_ValueMustBeGreaterThanZero, StringTable.ids_IsmLink,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Skipped when slab thickness is used, since the value is then -1.0. Depth 24 with
            // flange 30 is refused, while flange 24 is accepted.
            if (!chkUseSlabThickness.Checked && flangeThickness > depth)
            {
                MessageBox.Show(StringTable.ids_FlangeThicknessExceedsDepth, StringTable.ids_IsmLink,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Web width must lie between 0.0001 and 1000 inches after conversion.
            if (webThickness < 0.0001 || webThickness > 1000)
            {
                MessageBox.Show(StringTable.ids_ValueMustBeBetween, StringTable.ids_IsmLink,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            bool addingnNew = m_ConcSection == null;
            if (addingnNew)
            {
                try
                {
                    m_ConcSection = m_rssData.Model.GetConcreteSectionProps().AddTee(name, overhangLeft, overhangRight, flangeThickness, depth, webThickness);
                }
                catch (Exception)
                {
                    MessageBox.Show(StringTable.ids_CannotAddSection + " " + m_rssData.GetLastError(), StringTable.ids_IsmLink, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    m_ConcSection = null;
                    return false;
                }
            }
            else
            {
                // Both flange thickness fields get the same value, matching the single box read
                // back by the constructor.
                m_ConcSection.strLabel = name;
                m_ConcSection.dFlangeOverhangLeft = overhangLeft;
                m_ConcSection.dFlangeOverhangRight = overhangRight;
                m_ConcSection.dFlangeThickLeft = flangeThickness;
                m_ConcSection.dFlangeThickRight = flangeThickness;
                m_ConcSection.dDepth = depth;
                m_ConcSection.dWebWidth = webThickness;
            }
            SetCrackedFactorParameters(m_ConcSection);
            return true;
        }

        /// <summary>
        /// Event handler for Ok button
        /// The parameters are tested and then a new Concrete Section is added
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Reset first so that any failed Add method leaves the dialog open; only the success
            // path below sets OK and closes.
            DialogResult = DialogResult.None;
            switch (cmbShape.Text)
            {
                case m_Rectangle :
                    if (!AddRect())
                    {
                        return;
                    }
                    break;
                case m_Circular :
                    if (!AddRound())
                    {
                        return;
                    }
                    break;
                case m_TSection :
                    if (!AddTee())
                    {
                        return;
                    }
                    break;
                // A shape text matching no case, as with an empty combo, closes with OK without
                // changing any section.
                default :
                    break;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Cancelling keeps focus in a box whose text does not parse as a double, with the text
        /// selected for retyping.
        /// </summary>
        private void txt_Validating(object sender, CancelEventArgs e)
        {
            if (!(sender is TextBox))
            {
                return;
            }
            TextBox txt = sender as TextBox;
            try
            {
                Double.Parse(txt.Text);
            }
            catch
            {
                MessageBox.Show(StringTable.ids_ValueIsIncorrect, StringTable.ids_IsmLink,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                (sender as TextBox).SelectAll();
                e.Cancel = true;
            }
        }

        // enable the Ok button when label is entered
        private void txtSectionLabel_TextChanged(object sender, EventArgs e)
        {
            // A label of only spaces keeps OK disabled; in edit mode the loaded label enables it
            // at once.
            btnOk.Enabled = (txtSectionLabel.Text.Trim().Length > 0);
        }

        /// <summary> 
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNewConcSectionForm));
            this.cmbShape = new System.Windows.Forms.ComboBox();
            this.lblShape = new System.Windows.Forms.Label();
            this.lblDiameter = new System.Windows.Forms.Label();
            this.txtDiameter = new System.Windows.Forms.TextBox();
            this.grpGeometryC = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelCirc = new System.Windows.Forms.TableLayoutPanel();
            this.grpGeometryR = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelRect = new System.Windows.Forms.TableLayoutPanel();
            this.lblHRect = new System.Windows.Forms.Label();
            this.txtHRect = new System.Windows.Forms.TextBox();
            this.txtBRect = new System.Windows.Forms.TextBox();
            this.lblBRect = new System.Windows.Forms.Label();
            this.grpGeometryT = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelT = new System.Windows.Forms.TableLayoutPanel();
            this.txtFlangeThickness = new System.Windows.Forms.TextBox();
            this.chkUseSlabThickness = new System.Windows.Forms.CheckBox();
            this.txtRightOverhang = new System.Windows.Forms.TextBox();
            this.txtLeftOverhang = new System.Windows.Forms.TextBox();
            this.lblTDepth = new System.Windows.Forms.Label();
            this.txtTDepth = new System.Windows.Forms.TextBox();
            this.lblFlangeWidth = new System.Windows.Forms.Label();
            this.chkUseCalculated = new System.Windows.Forms.CheckBox();
            this.lblLeftOverhang = new System.Windows.Forms.Label();
            this.lblRightOverhang = new System.Windows.Forms.Label();
            this.lblFlangeThickness = new System.Windows.Forms.Label();
            this.lblSlabThickness = new System.Windows.Forms.Label();
            this.lblWebThickness = new System.Windows.Forms.Label();
            this.txtWebThickness = new System.Windows.Forms.TextBox();
            this.lblSectionLabel = new System.Windows.Forms.Label();
            this.txtSectionLabel = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelCommon = new System.Windows.Forms.TableLayoutPanel();
            this.grpCrackedSectionFactor = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelCracked = new System.Windows.Forms.TableLayoutPanel();
            this.lblAxial = new System.Windows.Forms.Label();
            this.lblFlexural = new System.Windows.Forms.Label();
            this.lblTorsion = new System.Windows.Forms.Label();
            this.txtAxial = new System.Windows.Forms.TextBox();
            this.txtFlexural = new System.Windows.Forms.TextBox();
            this.txtTorsion = new System.Windows.Forms.TextBox();
            this.pbShape = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.imageListDimensions = new System.Windows.Forms.ImageList(this.components);
            this.grpGeometryC.SuspendLayout();
            this.tableLayoutPanelCirc.SuspendLayout();
            this.grpGeometryR.SuspendLayout();
            this.tableLayoutPanelRect.SuspendLayout();
            this.grpGeometryT.SuspendLayout();
            this.tableLayoutPanelT.SuspendLayout();
            this.tableLayoutPanelCommon.SuspendLayout();
            this.grpCrackedSectionFactor.SuspendLayout();
            this.tableLayoutPanelCracked.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbShape)).BeginInit();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbShape
            // 
            this.cmbShape.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmbShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShape.FormattingEnabled = true;
            this.cmbShape.Items.AddRange(new object[] {
            m_Rectangle,
            m_TSection,
            m_Circular});
            this.cmbShape.Location = new System.Drawing.Point(84, 29);
            this.cmbShape.Name = "cmbShape";
            this.cmbShape.Size = new System.Drawing.Size(103, 21);
            this.cmbShape.TabIndex = 3;
            this.cmbShape.SelectedIndexChanged += new System.EventHandler(this.cmbShape_SelectedIndexChanged);
            // 
            // lblShape
            // 
            this.lblShape.AutoSize = true;
            this.lblShape.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblShape.Location = new System.Drawing.Point(37, 26);
            this.lblShape.Name = "lblShape";
            this.lblShape.Size = new System.Drawing.Size(41, 27);
            this.lblShape.TabIndex = 2;
            this.lblShape.Text = "Shape:";
            this.lblShape.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDiameter
            // 
            this.lblDiameter.AutoSize = true;
            this.lblDiameter.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblDiameter.Location = new System.Drawing.Point(37, 0);
            this.lblDiameter.Name = "lblDiameter";
            this.lblDiameter.Size = new System.Drawing.Size(69, 29);
            this.lblDiameter.TabIndex = 0;
            this.lblDiameter.Text = "Diameter (in):";
            this.lblDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDiameter
            // 
            this.txtDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDiameter.Location = new System.Drawing.Point(112, 3);
            this.txtDiameter.Name = "txtDiameter";
            this.txtDiameter.Size = new System.Drawing.Size(37, 20);
            this.txtDiameter.TabIndex = 1;
            // 
            // grpGeometryC
            // 
            this.grpGeometryC.Controls.Add(this.tableLayoutPanelCirc);
            this.grpGeometryC.Location = new System.Drawing.Point(426, 86);
            this.grpGeometryC.Name = "grpGeometryC";
            this.grpGeometryC.Size = new System.Drawing.Size(158, 48);
            this.grpGeometryC.TabIndex = 3;
            this.grpGeometryC.TabStop = false;
            this.grpGeometryC.Text = "Geometry";
            this.grpGeometryC.Visible = false;
            // 
            // tableLayoutPanelCirc
            // 
            this.tableLayoutPanelCirc.ColumnCount = 2;
            this.tableLayoutPanelCirc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 71.71717F));
            this.tableLayoutPanelCirc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.28283F));
            this.tableLayoutPanelCirc.Controls.Add(this.lblDiameter, 0, 0);
            this.tableLayoutPanelCirc.Controls.Add(this.txtDiameter, 1, 0);
            this.tableLayoutPanelCirc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCirc.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelCirc.Name = "tableLayoutPanelCirc";
            this.tableLayoutPanelCirc.RowCount = 1;
            this.tableLayoutPanelCirc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCirc.Size = new System.Drawing.Size(152, 29);
            this.tableLayoutPanelCirc.TabIndex = 0;
            // 
            // grpGeometryR
            // 
            this.grpGeometryR.Controls.Add(this.tableLayoutPanelRect);
            this.grpGeometryR.Location = new System.Drawing.Point(426, 12);
            this.grpGeometryR.Name = "grpGeometryR";
            this.grpGeometryR.Size = new System.Drawing.Size(158, 68);
            this.grpGeometryR.TabIndex = 2;
            this.grpGeometryR.TabStop = false;
            this.grpGeometryR.Text = "Geometry";
            this.grpGeometryR.Visible = false;
            // 
            // tableLayoutPanelRect
            // 
            this.tableLayoutPanelRect.ColumnCount = 2;
            this.tableLayoutPanelRect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 71.71717F));
            this.tableLayoutPanelRect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.28283F));
            this.tableLayoutPanelRect.Controls.Add(this.lblHRect, 0, 0);
            this.tableLayoutPanelRect.Controls.Add(this.txtHRect, 1, 0);
            this.tableLayoutPanelRect.Controls.Add(this.txtBRect, 1, 1);
            this.tableLayoutPanelRect.Controls.Add(this.lblBRect, 0, 1);
            this.tableLayoutPanelRect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRect.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelRect.Name = "tableLayoutPanelRect";
            this.tableLayoutPanelRect.RowCount = 2;
            this.tableLayoutPanelRect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelRect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelRect.Size = new System.Drawing.Size(152, 49);
            this.tableLayoutPanelRect.TabIndex = 0;
            // 
            // lblHRect
            // 
            this.lblHRect.AutoSize = true;
            this.lblHRect.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblHRect.Location = new System.Drawing.Point(71, 0);
            this.lblHRect.Name = "lblHRect";
            this.lblHRect.Size = new System.Drawing.Size(35, 24);
            this.lblHRect.TabIndex = 0;
            this.lblHRect.Text = "H (in):";
            this.lblHRect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtHRect
            // 
            this.txtHRect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHRect.Location = new System.Drawing.Point(112, 3);
            this.txtHRect.Name = "txtHRect";
            this.txtHRect.Size = new System.Drawing.Size(37, 20);
            this.txtHRect.TabIndex = 1;
            // 
            // txtBRect
            // 
            this.txtBRect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBRect.Location = new System.Drawing.Point(112, 27);
            this.txtBRect.Name = "txtBRect";
            this.txtBRect.Size = new System.Drawing.Size(37, 20);
            this.txtBRect.TabIndex = 3;
            // 
            // lblBRect
            // 
            this.lblBRect.AutoSize = true;
            this.lblBRect.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblBRect.Location = new System.Drawing.Point(72, 24);
            this.lblBRect.Name = "lblBRect";
            this.lblBRect.Size = new System.Drawing.Size(34, 25);
            this.lblBRect.TabIndex = 2;
            this.lblBRect.Text = "B (in):";
            this.lblBRect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpGeometryT
            // 
            this.grpGeometryT.Controls.Add(this.tableLayoutPanelT);
            this.grpGeometryT.Location = new System.Drawing.Point(203, 12);
            this.grpGeometryT.Name = "grpGeometryT";
            this.grpGeometryT.Size = new System.Drawing.Size(215, 228);
            this.grpGeometryT.TabIndex = 1;
            this.grpGeometryT.TabStop = false;
            this.grpGeometryT.Text = "Geometry";
            // 
            // tableLayoutPanelT
            // 
            this.tableLayoutPanelT.ColumnCount = 2;
            this.tableLayoutPanelT.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 71.71717F));
            this.tableLayoutPanelT.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.28283F));
            this.tableLayoutPanelT.Controls.Add(this.txtFlangeThickness, 1, 10);
            this.tableLayoutPanelT.Controls.Add(this.chkUseSlabThickness, 0, 9);
            this.tableLayoutPanelT.Controls.Add(this.txtRightOverhang, 1, 7);
            this.tableLayoutPanelT.Controls.Add(this.txtLeftOverhang, 1, 6);
            this.tableLayoutPanelT.Controls.Add(this.lblTDepth, 0, 0);
            this.tableLayoutPanelT.Controls.Add(this.txtTDepth, 1, 0);
            this.tableLayoutPanelT.Controls.Add(this.lblFlangeWidth, 0, 2);
            this.tableLayoutPanelT.Controls.Add(this.chkUseCalculated, 0, 3);
            this.tableLayoutPanelT.Controls.Add(this.lblLeftOverhang, 0, 6);
            this.tableLayoutPanelT.Controls.Add(this.lblRightOverhang, 0, 7);
            this.tableLayoutPanelT.Controls.Add(this.lblFlangeThickness, 0, 8);
            this.tableLayoutPanelT.Controls.Add(this.lblSlabThickness, 0, 10);
            this.tableLayoutPanelT.Controls.Add(this.lblWebThickness, 0, 11);
            this.tableLayoutPanelT.Controls.Add(this.txtWebThickness, 1, 11);
            this.tableLayoutPanelT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelT.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelT.Name = "tableLayoutPanelT";
            this.tableLayoutPanelT.RowCount = 12;
            this.tableLayoutPanelT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelT.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelT.Size = new System.Drawing.Size(209, 209);
            this.tableLayoutPanelT.TabIndex = 0;
            // 
            // txtFlangeThickness
            // 
            this.txtFlangeThickness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFlangeThickness.Location = new System.Drawing.Point(152, 153);
            this.txtFlangeThickness.Name = "txtFlangeThickness";
            this.txtFlangeThickness.Size = new System.Drawing.Size(54, 20);
            this.txtFlangeThickness.TabIndex = 13;
            // 
            // chkUseSlabThickness
            // 
            this.chkUseSlabThickness.AutoSize = true;
            this.chkUseSlabThickness.Location = new System.Drawing.Point(3, 130);
            this.chkUseSlabThickness.Name = "chkUseSlabThickness";
            this.chkUseSlabThickness.Size = new System.Drawing.Size(121, 17);
            this.chkUseSlabThickness.TabIndex = 11;
            this.chkUseSlabThickness.Text = "Use Slab Thickness";
            this.chkUseSlabThickness.UseVisualStyleBackColor = true;
            this.chkUseSlabThickness.CheckedChanged += new System.EventHandler(this.chkUseSlabThickness_CheckedChanged);
            // 
            // txtRightOverhang
            // 
            this.txtRightOverhang.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRightOverhang.Location = new System.Drawing.Point(152, 91);
            this.txtRightOverhang.Name = "txtRightOverhang";
            this.txtRightOverhang.Size = new System.Drawing.Size(54, 20);
            this.txtRightOverhang.TabIndex = 9;
            // 
            // txtLeftOverhang
            // 
            this.txtLeftOverhang.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLeftOverhang.Location = new System.Drawing.Point(152, 65);
            this.txtLeftOverhang.Name = "txtLeftOverhang";
            this.txtLeftOverhang.Size = new System.Drawing.Size(54, 20);
            this.txtLeftOverhang.TabIndex = 7;
            // 
            // lblTDepth
            // 
            this.lblTDepth.AutoSize = true;
            this.lblTDepth.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblTDepth.Location = new System.Drawing.Point(90, 0);
            this.lblTDepth.Name = "lblTDepth";
            this.lblTDepth.Size = new System.Drawing.Size(56, 26);
            this.lblTDepth.TabIndex = 0;
            this.lblTDepth.Text = "Depth (in):";
            this.lblTDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTDepth
            // 
            this.txtTDepth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTDepth.Location = new System.Drawing.Point(152, 3);
            this.txtTDepth.Name = "txtTDepth";
            this.txtTDepth.Size = new System.Drawing.Size(54, 20);
            this.txtTDepth.TabIndex = 1;
            this.txtTDepth.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
            // 
            // lblFlangeWidth
            // 
            this.lblFlangeWidth.AutoSize = true;
            this.lblFlangeWidth.Location = new System.Drawing.Point(3, 26);
            this.lblFlangeWidth.Name = "lblFlangeWidth";
            this.lblFlangeWidth.Size = new System.Drawing.Size(73, 13);
            this.lblFlangeWidth.TabIndex = 4;
            this.lblFlangeWidth.Text = "Flange Width:";
            this.lblFlangeWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkUseCalculated
            // 
            this.chkUseCalculated.AutoSize = true;
            this.chkUseCalculated.Location = new System.Drawing.Point(3, 42);
            this.chkUseCalculated.Name = "chkUseCalculated";
            this.chkUseCalculated.Size = new System.Drawing.Size(98, 17);
            this.chkUseCalculated.TabIndex = 5;
            this.chkUseCalculated.Text = "Use Calculated";
            this.chkUseCalculated.UseVisualStyleBackColor = true;
            this.chkUseCalculated.CheckedChanged += new System.EventHandler(this.chkUseCalculated_CheckedChanged);
            // 
            // lblLeftOverhang
            // 
            this.lblLeftOverhang.AutoSize = true;
            this.lblLeftOverhang.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblLeftOverhang.Location = new System.Drawing.Point(51, 62);
            this.lblLeftOverhang.Name = "lblLeftOverhang";
            this.lblLeftOverhang.Size = new System.Drawing.Size(95, 26);
            this.lblLeftOverhang.TabIndex = 6;
            this.lblLeftOverhang.Text = "Left Overhang (in):";
            this.lblLeftOverhang.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRightOverhang
            // 
            this.lblRightOverhang.AutoSize = true;
            this.lblRightOverhang.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblRightOverhang.Location = new System.Drawing.Point(44, 88);
            this.lblRightOverhang.Name = "lblRightOverhang";
            this.lblRightOverhang.Size = new System.Drawing.Size(102, 26);
            this.lblRightOverhang.TabIndex = 8;
            this.lblRightOverhang.Text = "Right Overhang (in):";
            this.lblRightOverhang.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFlangeThickness
            // 
            this.lblFlangeThickness.AutoSize = true;
            this.lblFlangeThickness.Location = new System.Drawing.Point(3, 114);
            this.lblFlangeThickness.Name = "lblFlangeThickness";
            this.lblFlangeThickness.Size = new System.Drawing.Size(94, 13);
            this.lblFlangeThickness.TabIndex = 10;
            this.lblFlangeThickness.Text = "Flange Thickness:";
            this.lblFlangeThickness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSlabThickness
            // 
            this.lblSlabThickness.AutoSize = true;
            this.lblSlabThickness.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSlabThickness.Location = new System.Drawing.Point(35, 150);
            this.lblSlabThickness.Name = "lblSlabThickness";
            this.lblSlabThickness.Size = new System.Drawing.Size(111, 26);
            this.lblSlabThickness.TabIndex = 12;
            this.lblSlabThickness.Text = "Flange Thickness (in):";
            this.lblSlabThickness.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWebThickness
            // 
            this.lblWebThickness.AutoSize = true;
            this.lblWebThickness.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblWebThickness.Location = new System.Drawing.Point(44, 176);
            this.lblWebThickness.Name = "lblWebThickness";
            this.lblWebThickness.Size = new System.Drawing.Size(102, 33);
            this.lblWebThickness.TabIndex = 14;
            this.lblWebThickness.Text = "Web Thickness (in):";
            this.lblWebThickness.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWebThickness
            // 
            this.txtWebThickness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWebThickness.Location = new System.Drawing.Point(152, 179);
            this.txtWebThickness.Name = "txtWebThickness";
            this.txtWebThickness.Size = new System.Drawing.Size(54, 20);
            this.txtWebThickness.TabIndex = 15;
            // 
            // lblSectionLabel
            // 
            this.lblSectionLabel.AutoSize = true;
            this.lblSectionLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSectionLabel.Location = new System.Drawing.Point(3, 0);
            this.lblSectionLabel.Name = "lblSectionLabel";
            this.lblSectionLabel.Size = new System.Drawing.Size(75, 26);
            this.lblSectionLabel.TabIndex = 0;
            this.lblSectionLabel.Text = "Section Label:";
            this.lblSectionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSectionLabel
            // 
            this.txtSectionLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtSectionLabel.Location = new System.Drawing.Point(84, 3);
            this.txtSectionLabel.Name = "txtSectionLabel";
            this.txtSectionLabel.Size = new System.Drawing.Size(103, 20);
            this.txtSectionLabel.TabIndex = 1;
            this.txtSectionLabel.TextChanged += new System.EventHandler(this.txtSectionLabel_TextChanged);
            // 
            // tableLayoutPanelCommon
            // 
            this.tableLayoutPanelCommon.ColumnCount = 2;
            this.tableLayoutPanelCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCommon.Controls.Add(this.cmbShape, 1, 1);
            this.tableLayoutPanelCommon.Controls.Add(this.lblShape, 0, 1);
            this.tableLayoutPanelCommon.Controls.Add(this.lblSectionLabel, 0, 0);
            this.tableLayoutPanelCommon.Controls.Add(this.txtSectionLabel, 1, 0);
            this.tableLayoutPanelCommon.Location = new System.Drawing.Point(9, 25);
            this.tableLayoutPanelCommon.Name = "tableLayoutPanelCommon";
            this.tableLayoutPanelCommon.RowCount = 2;
            this.tableLayoutPanelCommon.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCommon.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCommon.Size = new System.Drawing.Size(190, 52);
            this.tableLayoutPanelCommon.TabIndex = 14;
            // 
            // grpCrackedSectionFactor
            // 
            this.grpCrackedSectionFactor.Controls.Add(this.tableLayoutPanelCracked);
            this.grpCrackedSectionFactor.Location = new System.Drawing.Point(9, 175);
            this.grpCrackedSectionFactor.Name = "grpCrackedSectionFactor";
            this.grpCrackedSectionFactor.Size = new System.Drawing.Size(190, 97);
            this.grpCrackedSectionFactor.TabIndex = 0;
            this.grpCrackedSectionFactor.TabStop = false;
            this.grpCrackedSectionFactor.Text = "Cracked Section Factor";
            // 
            // tableLayoutPanelCracked
            // 
            this.tableLayoutPanelCracked.ColumnCount = 2;
            this.tableLayoutPanelCracked.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCracked.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCracked.Controls.Add(this.lblAxial, 0, 0);
            this.tableLayoutPanelCracked.Controls.Add(this.lblFlexural, 0, 1);
            this.tableLayoutPanelCracked.Controls.Add(this.lblTorsion, 0, 2);
            this.tableLayoutPanelCracked.Controls.Add(this.txtAxial, 1, 0);
            this.tableLayoutPanelCracked.Controls.Add(this.txtFlexural, 1, 1);
            this.tableLayoutPanelCracked.Controls.Add(this.txtTorsion, 1, 2);
            this.tableLayoutPanelCracked.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCracked.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelCracked.Name = "tableLayoutPanelCracked";
            this.tableLayoutPanelCracked.RowCount = 3;
            this.tableLayoutPanelCracked.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCracked.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCracked.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCracked.Size = new System.Drawing.Size(184, 78);
            this.tableLayoutPanelCracked.TabIndex = 0;
            // 
            // lblAxial
            // 
            this.lblAxial.AutoSize = true;
            this.lblAxial.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblAxial.Location = new System.Drawing.Point(81, 0);
            this.lblAxial.Name = "lblAxial";
            this.lblAxial.Size = new System.Drawing.Size(32, 26);
            this.lblAxial.TabIndex = 0;
            this.lblAxial.Text = "Axial:";
            this.lblAxial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFlexural
            // 
            this.lblFlexural.AutoSize = true;
            this.lblFlexural.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblFlexural.Location = new System.Drawing.Point(67, 26);
            this.lblFlexural.Name = "lblFlexural";
            this.lblFlexural.Size = new System.Drawing.Size(46, 26);
            this.lblFlexural.TabIndex = 1;
            this.lblFlexural.Text = "Flexural:";
            this.lblFlexural.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTorsion
            // 
            this.lblTorsion.AutoSize = true;
            this.lblTorsion.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblTorsion.Location = new System.Drawing.Point(68, 52);
            this.lblTorsion.Name = "lblTorsion";
            this.lblTorsion.Size = new System.Drawing.Size(45, 26);
            this.lblTorsion.TabIndex = 3;
            this.lblTorsion.Text = "Torsion:";
            this.lblTorsion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAxial
            // 
            this.txtAxial.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtAxial.Location = new System.Drawing.Point(119, 3);
            this.txtAxial.Name = "txtAxial";
            this.txtAxial.Size = new System.Drawing.Size(62, 20);
            this.txtAxial.TabIndex = 0;
            // 
            // txtFlexural
            // 
            this.txtFlexural.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtFlexural.Location = new System.Drawing.Point(119, 29);
            this.txtFlexural.Name = "txtFlexural";
            this.txtFlexural.Size = new System.Drawing.Size(62, 20);
            this.txtFlexural.TabIndex = 2;
            // 
            // txtTorsion
            // 
            this.txtTorsion.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtTorsion.Location = new System.Drawing.Point(119, 55);
            this.txtTorsion.Name = "txtTorsion";
            this.txtTorsion.Size = new System.Drawing.Size(62, 20);
            this.txtTorsion.TabIndex = 4;
            // 
            // pbShape
            // 
            this.pbShape.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbShape.Location = new System.Drawing.Point(9, 89);
            this.pbShape.Name = "pbShape";
            this.pbShape.Size = new System.Drawing.Size(187, 80);
            this.pbShape.TabIndex = 16;
            this.pbShape.TabStop = false;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelButtons.ColumnCount = 3;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanelButtons.Controls.Add(this.btnCancel, 2, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.btnOk, 1, 0);
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(9, 276);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 1;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(409, 33);
            this.tableLayoutPanelButtons.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(332, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(252, 5);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(74, 25);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // imageListDimensions
            // 
            this.imageListDimensions.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListDimensions.Images.Add("circcol.PNG", new System.Drawing.Bitmap(16, 16));
            this.imageListDimensions.Images.Add("rectbeam.PNG", new System.Drawing.Bitmap(16, 16));
            this.imageListDimensions.Images.Add("rectcol.PNG", new System.Drawing.Bitmap(16, 16));
            this.imageListDimensions.Images.Add("teebeam.PNG", new System.Drawing.Bitmap(16, 16));
            // 
            // AddNewConcSectionForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(426, 312);
            this.Controls.Add(this.tableLayoutPanelButtons);
            this.Controls.Add(this.pbShape);
            this.Controls.Add(this.grpCrackedSectionFactor);
            this.Controls.Add(this.tableLayoutPanelCommon);
            this.Controls.Add(this.grpGeometryT);
            this.Controls.Add(this.grpGeometryR);
            this.Controls.Add(this.grpGeometryC);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "AddNewConcSectionForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Concrete Section";
            this.grpGeometryC.ResumeLayout(false);
            this.tableLayoutPanelCirc.ResumeLayout(false);
            this.tableLayoutPanelCirc.PerformLayout();
            this.grpGeometryR.ResumeLayout(false);
            this.tableLayoutPanelRect.ResumeLayout(false);
            this.tableLayoutPanelRect.PerformLayout();
            this.grpGeometryT.ResumeLayout(false);
            this.tableLayoutPanelT.ResumeLayout(false);
            this.tableLayoutPanelT.PerformLayout();
            this.tableLayoutPanelCommon.ResumeLayout(false);
            this.tableLayoutPanelCommon.PerformLayout();
            this.grpCrackedSectionFactor.ResumeLayout(false);
            this.tableLayoutPanelCracked.ResumeLayout(false);
            this.tableLayoutPanelCracked.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbShape)).EndInit();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Owns designer components such as the image list and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cmbShape;
        private System.Windows.Forms.Label lblShape;
        private System.Windows.Forms.Label lblDiameter;
        private System.Windows.Forms.TextBox txtDiameter;
        /// <summary>
        /// Geometry group for circular sections, moved onto the T group's position by the
        /// constructor.
        /// </summary>
        private System.Windows.Forms.GroupBox grpGeometryC;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCirc;
        private System.Windows.Forms.GroupBox grpGeometryR;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRect;
        private System.Windows.Forms.Label lblHRect;
        private System.Windows.Forms.TextBox txtHRect;
        private System.Windows.Forms.TextBox txtBRect;
        private System.Windows.Forms.Label lblBRect;
        private System.Windows.Forms.GroupBox grpGeometryT;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelT;
        private System.Windows.Forms.Label lblTDepth;
        private System.Windows.Forms.TextBox txtTDepth;
        private System.Windows.Forms.Label lblFlangeWidth;
        /// <summary>
        /// When checked, overhangs are stored as -1.0 and their boxes are disabled.
        /// </summary>
        private System.Windows.Forms.CheckBox chkUseCalculated;
        private System.Windows.Forms.Label lblLeftOverhang;
        private System.Windows.Forms.Label lblRightOverhang;
        private System.Windows.Forms.TextBox txtRightOverhang;
        private System.Windows.Forms.TextBox txtFlangeThickness;
        /// <summary>
        /// When checked, flange thickness is stored as -1.0 and its box is disabled.
        /// </summary>
        private System.Windows.Forms.CheckBox chkUseSlabThickness;
        private System.Windows.Forms.TextBox txtLeftOverhang;
        private System.Windows.Forms.Label lblFlangeThickness;
        private System.Windows.Forms.Label lblSlabThickness;
        private System.Windows.Forms.Label lblWebThickness;
        private System.Windows.Forms.TextBox txtWebThickness;
        private System.Windows.Forms.Label lblSectionLabel;
        private System.Windows.Forms.TextBox txtSectionLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCommon;
        private System.Windows.Forms.GroupBox grpCrackedSectionFactor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCracked;
        private System.Windows.Forms.Label lblAxial;
        private System.Windows.Forms.Label lblFlexural;
        private System.Windows.Forms.Label lblTorsion;
        private System.Windows.Forms.TextBox txtAxial;
        private System.Windows.Forms.TextBox txtFlexural;
        private System.Windows.Forms.TextBox txtTorsion;
        private System.Windows.Forms.PictureBox pbShape;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        /// <summary>
        /// Shape pictures, indexed by the order added in the designer; the shape handler relies on
        /// that order.
        /// </summary>
        private System.Windows.Forms.ImageList imageListDimensions;
    }
}
