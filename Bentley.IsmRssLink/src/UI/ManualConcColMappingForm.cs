/*
 * Lets the user pick an RSS concrete section to map to an ISM section, for columns or vertical
 * braces depending on the member type. The constructor sets the display units, starts from the
 * given default section, draws the ISM shape and fills the list. Picking a row in the list updates
 * the working section. OK copies the working section into the result that SelectedSection returns,
 * or null when No Mapping is checked. Add New and double-clicking a row open
 * AddNewConcSectionForm, and the list is rebuilt after that form returns OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Bentley.Structural.Ism.Api_3_0;
using Bentley.IsmRssLink.Mappings;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.UI
{
  partial class ManualConcColMappingForm : Form
  {
    #region Private Fields
    /// <summary>
    /// These are indices into imageList, matching the order the designer adds circle.png and
    /// rec.PNG.
    /// </summary>
    private const int CirclePicIndex = 0;
    private const int RectanglePicIndex = 1;
    private EUniqueMemberTypeID m_MemType = EUniqueMemberTypeID.eColumns;
    /// <summary>
    /// Always shows one decimal and up to three, so 12 shows as "12.0" and 12.3456 as "12.346".
    /// </summary>
    private const string DefaultFormatPattern = @"{0:0.0##}";

    /// <summary>
    /// Stored lengths are divided by this before display. At 1.0 they show unchanged; for metric it
    /// becomes 1/cMillimeterPerInch, so dividing multiplies them by cMillimeterPerInch.
    /// </summary>
    private double m_ConvUnits = 1.0;

    private RssData m_rssData = null;

    /// <summary>
    /// This is the dialog's result and changes only on OK. A null value means no mapping.
    /// </summary>
    private IConcSectProp m_SelectedSection = null;
    /// <summary>
    /// Follows the list selection until OK is pressed.
    /// </summary>
    private IConcSectProp m_CurrentSection = null;

    #endregion

    #region Public Properties
    public IConcSectProp SelectedSection
    {
      get
      {
        return m_SelectedSection;
      }
    }
    #endregion

    /// <summary>
    /// Rebuilds the list from the model, with circular sections first and rectangular ones after.
    /// Each row's Tag holds its section so the handlers can recover it.
    /// </summary>
    private void LoadAllConcreteSectionList()
    {
      List<IConcSectProp> listCirSect = new List<IConcSectProp>();
      listCirSect = m_MemType == EUniqueMemberTypeID.eColumns
                          ? ConcreteMappings.GetAllSolidCircleColumnSections(m_rssData.Model)
                          : ConcreteMappings.GetAllSolidCircleVerticalBraceSections(m_rssData.Model);
      lstRssSectionsColumnsVBraces.Items.Clear();
      foreach (IConcSectProp section in listCirSect)
      {
        // Circular rows leave the Width column empty because the diameter goes in the
        // Height/Diameter column.
        ListViewItem itemCirSect = new ListViewItem(new string[] { section.strLabel,
                                                                     String.Format(DefaultFormatPattern, section.dDiameter / m_ConvUnits),
                                                                     "",
                                                                     String.Format(DefaultFormatPattern, section.dCrackedAxialFactor),
                                                                     String.Format(DefaultFormatPattern, section.dCrackedFactor),
                                                                     String.Format(DefaultFormatPattern, section.dCrackedTorsionFactor)
                                                                   }, CirclePicIndex);
        itemCirSect.Tag = section;
        lstRssSectionsColumnsVBraces.Items.Add(itemCirSect);
      }

      List<IConcSectProp> listRecCirSect ;
      if (m_MemType == EUniqueMemberTypeID.eColumns)
      {
        listRecCirSect = ConcreteMappings.GetAllSolidRectangleColumnSections(m_rssData.Model);
      }
      else
      {
        listRecCirSect = ConcreteMappings.GetAllSolidRectangleVerticalBraceSections(m_rssData.Model);
      }
      foreach (IConcSectProp section in listRecCirSect)
      {
        ListViewItem itemRecSect = new ListViewItem(new string[] { section.strLabel,
                                                                     String.Format(DefaultFormatPattern, section.dDepth / m_ConvUnits),
                                                                     String.Format(DefaultFormatPattern, section.dWebWidth / m_ConvUnits),
                                                                     String.Format(DefaultFormatPattern, section.dCrackedAxialFactor),
                                                                     String.Format(DefaultFormatPattern, section.dCrackedFactor),
                                                                     String.Format(DefaultFormatPattern, section.dCrackedTorsionFactor)
                                                                   }, RectanglePicIndex);
        itemRecSect.Tag = section;
        lstRssSectionsColumnsVBraces.Items.Add(itemRecSect);
      }
      foreach (ColumnHeader col in lstRssSectionsColumnsVBraces.Columns)
      {
        // A width of -2 makes the ListView size each column to fit its header and contents.
        col.Width = -2;
      }
    }

    #region Constructor
    public ManualConcColMappingForm(IIsmSection ismSection,
                                    IConcSectProp defaultSection,
                                    RssData rssData,
                                    EUniqueMemberTypeID memType,
                                    string message)
    {
      InitializeComponent();

      chH.Text = @"Height/Diameter (in)";
      chB.Text = @"Width (in)";
      if (ConcreteMappings.Units != EUnits.eEnglish)
      {
        m_ConvUnits = (1.0 / UnitConversion.cMillimeterPerInch);
        chH.Text = @"Height/Diameter (mm)";
        chB.Text = @"Width (mm)";
      }

      m_SelectedSection = defaultSection;
      // The box starts unchecked, so this fires CheckedChanged only for a null default, which
      // disables the RSS group.
      chkNoMapping.Checked = (defaultSection == null);
      // The default section is not highlighted in the list. Pressing OK without touching the list
      // therefore keeps it.
      m_CurrentSection = m_SelectedSection;
      m_rssData = rssData;

      m_MemType = memType;
      this.Text = m_MemType == EUniqueMemberTypeID.eColumns ? StringTable.ids_ConcreteSecMappingColumns : StringTable.ids_ConcreteSecMappingVertBraces;
      ismParametricShapeViewColumnsVBrace.SetShape(ismSection, ConcreteMappings.Units);

      // m_rssData and m_MemType must be set before this call, since the loader reads both.
      LoadAllConcreteSectionList();

      if (!string.IsNullOrEmpty(message))
      {
        lblMessage.Text = message;
      }
    }
    #endregion

    #region Button Handler
    private void lstRssSections_DoubleClick(object sender, EventArgs e)
    {
      if (lstRssSectionsColumnsVBraces.SelectedItems.Count > 0)
      {
        IConcSectProp section = lstRssSectionsColumnsVBraces.SelectedItems[0].Tag as IConcSectProp;
        // Rows whose Tag is not an IConcSectProp are ignored.
        if (section == null) return;

        // Editing uses the section's own member type rather than m_MemType.
        AddNewConcSectionForm form = new AddNewConcSectionForm(m_rssData, section.eMemType, section);
        if (form.ShowDialog(this) == DialogResult.OK)
        {
          LoadAllConcreteSectionList();
        }
      }
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
      AddNewConcSectionForm form = new AddNewConcSectionForm(m_rssData, m_MemType, null);
      if (form.ShowDialog(this) == DialogResult.OK)
      {
        LoadAllConcreteSectionList();
      }
    }

    private void lstRssSectionsColumns_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Clearing the selection resets this to null, so OK then needs a new pick or No Mapping.
      m_CurrentSection =
        lstRssSectionsColumnsVBraces.SelectedItems.Count > 0 ? (lstRssSectionsColumnsVBraces.SelectedItems[0].Tag as IConcSectProp) : null;
    }

    private void btnOkColumn_Click(object sender, EventArgs e)
    {
      // OK is rejected only when there is no section and No Mapping is unchecked. The dialog stays
      // open after the message.
      if(m_CurrentSection == null && !chkNoMapping.Checked)
      {
        string message = StringTable.ids_PleaseSelectSection;
        MessageBox.Show(message, StringTable.ids_IsmLink, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      if(chkNoMapping.Checked)
      {
        m_CurrentSection = null;
      }
      DialogResult = DialogResult.OK;
      // This compares references, not section contents.
      if(m_CurrentSection != m_SelectedSection)
      {
        m_SelectedSection = m_CurrentSection;
      }
      Close();
    }

    private void btnCancelColumn_Click(object sender, EventArgs e)
    {
      // Setting DialogResult on a modal form closes it with Cancel.
      DialogResult = DialogResult.Cancel;
    }
    #endregion

    private void chkNoMapping_CheckedChanged(object sender, EventArgs e)
    {
      // Disabling the group blocks both the section list and Add New while No Mapping is checked.
      grpRss.Enabled = !chkNoMapping.Checked;
    }
  }
}
