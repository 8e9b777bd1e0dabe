/*
 * A modal Windows Forms dialog for reviewing section and deck mappings between the RSS data and
 * the ISM model, and for setting coordinate offsets, node generation and alignment parameters, and
 * a column splice height. Init must be called before the dialog is shown: it builds the tabs,
 * picks the display unit, and fills the boxes from the RSS model's story property definitions or
 * from defaults. Distances are kept internally in inches and shown in inches or millimetres, with
 * SetTextBoxText and GetTextBoxText converting through m_conversionUnits. On OK the inputs are
 * validated, copied into Offsets and the read-only properties, and written back as story property
 * definitions together with the mapping lists. On a confirmed cancel the stored values are
 * reloaded instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using RAMDATAACCESSLib;
using Api_3_0 = Bentley.Structural.Ism.Api_3_0;

namespace Bentley.IsmRssLink.UI
{
    internal class ManualMappingDialog : Form
    {
        /// <summary>
        /// Null after Init. SetMappingData later sets it to a map with keys "x", "y" and "z"
        /// holding the offsets in internal inches, so callers see values only after OK or a
        /// confirmed cancel.
        /// </summary>
        public IDictionary<string, double> Offsets { get; set; }

        private RssData              m_rssData;
        private IsmData              m_ismData;

        /// <summary>
        /// When set, the Z offset is computed from the ISM model's lowest point instead of read
        /// from the stored ZOffset property.
        /// </summary>
        private bool                 m_isUsingRecomendedElevation;
        /// <summary>
        /// Z offset computed by LowestStoryElevation at load time; btnOk_Click compares the typed Z
        /// with it and can restore it.
        /// </summary>
        private double               m_oldZValue; 

        /// <summary>
        /// Factor from displayed units to internal inches: 1.0 for imperial, one over the
        /// millimetres-per-inch constant for metric. It must be set before any SetTextBoxText call
        /// so the boxes show the right unit.
        /// </summary>
        private double                       m_conversionUnits = 1.0;
        /// <summary>
        /// Every unit caption on the form, relabelled together in Init.
        /// </summary>
        private readonly List<Label>         m_unitLabels;
        /// <summary>
        /// Decides the column splice group's visibility, whether column splice data is loaded,
        /// validated and saved, and the default for removing bad nodes.
        /// </summary>
        private CommandType                  m_currentAction;
        /// <summary>
        /// These read-only values are copied from the controls by SetNodeGenerationData; until OK
        /// or a confirmed cancel they keep their field defaults of zero and false. Distances are in
        /// internal inches; the separation factor has no unit.
        /// </summary>
        public double ConnectionProximity
        {
            get { return m_connectionProximity; }
        }

        public double NodeMemberSeparationFactor
        {
            get { return m_nodeMemberSeparationFactor; }
        }

        public double NodeMergingTolerance
        {
            get { return m_nodeMergingTolerance; }
        }

        public double PlaneTolerance
        {
            get { return m_planeTolerances; }
        }

        public double NodeMergingToleranceAlignment
        {
            get { return m_nodeMergingToleranceAlignment; }
        }

        public double ColumnSpliceOffset
        {
            get { return m_columnSpliceOffset; }
        }

        public bool IsNodesAdded
        {
            get { return m_isNodesAdded; }
        }

        public bool IsNodesRemoved
        {
            get { return m_isNodesRemoved; }
        }

        public bool IsMoveNodesIntoPlanes
        {
            get { return m_isMoveNodes; }
        }

        public bool IsAlignCurveMembers
        {
            get { return m_isAlignCurveMembers; }
        }

        public bool IsAlignSurfaceMembers
        {
            get { return m_isAlignSurfaceMembers; }
        }

        private double               m_connectionProximity;
        private double               m_nodeMergingTolerance;
        private double               m_nodeMemberSeparationFactor;
        private double               m_planeTolerances;
        private double               m_nodeMergingToleranceAlignment;
        private double               m_columnSpliceOffset;
        private bool                 m_isNodesAdded;
        private bool                 m_isNodesRemoved;
        private bool                 m_isMoveNodes;
        private bool                 m_isAlignCurveMembers;
        private bool                 m_isAlignSurfaceMembers;

        /// <summary>
        /// m_unitLabels is built after InitializeComponent because the labels exist only once the
        /// designer code has run.
        /// </summary>
        public ManualMappingDialog()
        {
            InitializeComponent();
            m_unitLabels = new List<Label> { labelUnit1, labelUnit2, labelUnit3, labelUnit4, labelUnit5, labelUnit6, labelUnit7, labelUnit8 };
        }

        /// <summary>
        /// Tabs are rebuilt from scratch: sections and decks appear only when their list views have
        /// items, and the settings tab always comes last. The unit factor and m_currentAction are
        /// set before InitNodes and LoadMappings, because both format text through the factor and
        /// InitNodes reads the action.
        /// </summary>
        public void Init(IsmData ismData, RssData rssData, bool useShadowModel, bool decksOnImport, bool isUsingRecomendedElevation, CommandType inAction)
        {
            tabMappings.TabPages.Clear();

            var mappingList = new ManualMappingList(rssData, ismData, useShadowModel);
            sectionMappingListView.InitData(rssData, ismData, mappingList);
            if (sectionMappingListView.HasItems())
            {
                tabMappings.TabPages.Add(tabPageSections);
            }

            var deckMappingList = new ManualDeckMappingList(rssData, ismData, decksOnImport);
            deckMappingListView.InitData(rssData, ismData, deckMappingList);
            if (deckMappingListView.HasItems())
            {
                tabMappings.TabPages.Add(tabPageDecks);
            }

            tabMappings.TabPages.Add(operationSettingsView);

            m_rssData = rssData;
            m_ismData = ismData;
            Offsets = null;
            m_isUsingRecomendedElevation = isUsingRecomendedElevation;

            labelCoordinateExplanation.Text = StringTable.ids_CoordinateMappingExplanation;

            // Any unit system other than imperial is treated as metric; only this branch changes
            // the factor, and the imperial branch leaves it as it is.
            if (rssData.Units != EUnits.eImperial)
            {
                m_conversionUnits = 1.0 / UnitConversion.cMillimeterPerInch;
                foreach (var unitLabel in m_unitLabels)
                {
                    unitLabel.Text = @"mm";
                }
            }
            else
            {
                foreach (var unitLabel in m_unitLabels)
                {
                    unitLabel.Text = @"inch";
                }
            }

            m_currentAction = inAction;
            if (m_currentAction == CommandType.CreateFromRepository)
            {
                // Column splice not included in "Create from Repository" data
                groupBoxColumnSplice.Visible = false;
            }

            InitNodes();

            LoadMappings();
            LoadColumnSpliceOffset();
        }

        /// <summary>
        /// Resets the node boxes to defaults: 0.5 inch for the four distances, shown as 12.7 in
        /// millimetres when the constant is 25.4, and a separation factor of 1 that is never
        /// converted. Removing bad nodes starts checked only for Export and UpdateRepository; when
        /// this changes Checked, checkBoxNodesRemoved_CheckedChanged refreshes the separation
        /// factor box's Enabled state.
        /// </summary>
        public void InitNodes()
        {
            // in current UnitConversion mode by default
            SetTextBoxText(textBoxGenerationConectionProximity, 0.5);
            SetTextBoxText(textBoxGenerationNodeMergingTolerance, 0.5);
            SetTextBoxText(textBoxGenerationNodeMemberSeparationFactor, 1, false);

            SetTextBoxText(textBoxAlignmentPlaneTolerances, 0.5);
            SetTextBoxText(textBoxAlignmentNodeMergingTolerances, 0.5);

            checkBoxNodesRemoved.Checked = m_currentAction == CommandType.Export || m_currentAction == CommandType.UpdateRepository;
        }

        /// <summary>
        /// Fills X, Y and Z from the default values of the XOffset, YOffset and ZOffset story
        /// property definitions, parsed with invariant culture; any offset not found shows as 0.
        /// With recommended elevation the stored ZOffset is ignored and Z is computed instead. The
        /// trailing InitNodes call also resets the node settings, so the cancel path in
        /// ManualMappingDialog_FormClosing gets default node values.
        /// </summary>
        private void LoadMappings()
        {
            bool xInitialized = false;
            bool yInitialized = false;
            bool zInitialized = false;

            // first try to find them
            IPropertyDefinitions propertyDefs = m_rssData.Model.GetStories().GetPropertyDefinitions();
            for (int i = 0; i < propertyDefs.GetCount(); ++i)
            {
                if (propertyDefs.GetAt(i).strPropName == @"XOffset")
                {
                    string valueAsString;
                    propertyDefs.GetAt(i).GetDefaultAsString(out valueAsString);

                    SetTextBoxText(textBoxCoordinateX, StringToDouble(valueAsString));
                    xInitialized = true;
                }
                else if (propertyDefs.GetAt(i).strPropName == @"YOffset")
                {
                    string valueAsString;
                    propertyDefs.GetAt(i).GetDefaultAsString(out valueAsString);

                    SetTextBoxText(textBoxCoordinateY, StringToDouble(valueAsString));
                    yInitialized = true;
                }
                else if (!m_isUsingRecomendedElevation && propertyDefs.GetAt(i).strPropName == @"ZOffset")
                {
                    string valueAsString;
                    propertyDefs.GetAt(i).GetDefaultAsString(out valueAsString);

                    SetTextBoxText(textBoxCoordinateZ, StringToDouble(valueAsString));
                    zInitialized = true;
                }
            }

            // Any exception from LowestStoryElevation falls back to 0.0; the value is kept in
            // m_oldZValue for the change check on OK.
            if (m_isUsingRecomendedElevation)
            {
                try
                {
                    m_oldZValue = LowestStoryElevation();
                }
                catch
                {
                    m_oldZValue = 0.0;
                }
                SetTextBoxText(textBoxCoordinateZ, m_oldZValue);
            }

            if (!xInitialized)
            {
                textBoxCoordinateX.Text = @"0";
            }

            if (!yInitialized)
            {
                textBoxCoordinateY.Text = @"0";
            }

            if (!zInitialized && !m_isUsingRecomendedElevation)
            {
                textBoxCoordinateZ.Text = @"0";
            }

            //Load nodes
            InitNodes();
        }

        /// <summary>
        /// Uses the first ColumnSplice definition's default. With none, the default is 4 feet in
        /// inches (48 when cInchPerFoot is 12), which shows as 1219.2 in millimetres when the
        /// constant is 25.4.
        /// </summary>
        private void LoadColumnSpliceOffset()
        {
            if (m_currentAction == CommandType.CreateFromRepository)
            {
                // Column splice not included in "Create from Repository" data
                return;
            }

            IPropertyDefinitions propertyDefs = m_rssData.Model.GetStories().GetPropertyDefinitions();
            for (int i = 0; i < propertyDefs.GetCount(); ++i)
            {
                if (propertyDefs.GetAt(i).strPropName == @"ColumnSplice")
                {
                    string valueAsString;
                    propertyDefs.GetAt(i).GetDefaultAsString(out valueAsString);

                    SetTextBoxText(textBoxColumnSplice, StringToDouble(valueAsString));
                    return;
                }
            }
            SetTextBoxText(textBoxColumnSplice, 4 * UnitConversion.cInchPerFoot);
        }

        /// <summary>
        /// Finds the lowest Z among story reference elevations, beam control points and decking
        /// boundary control points, and returns its negation so that this point becomes elevation
        /// zero. Each of the three lists falls back to the shadow model only when the main model's
        /// list is empty and a shadow model exists. Example: lowest beam point -120 and lowest
        /// story 0 gives 120; nothing found gives 0.0.
        /// </summary>
        private double LowestStoryElevation()
        {
            var ismStories = m_ismData.Model.GetStories();
            if (ismStories.Count == 0 && (m_ismData.Model.ShadowModel != null))
            {
                ismStories = m_ismData.Model.ShadowModel.GetStories();
            }

            var ismCurveMembers = m_ismData.Model.GetCurveMembers()
                .Where(x => x.Use != null && x.Use.Value == Api_3_0.IsmCurveMemberUse.Beam).ToList();

            if (!ismCurveMembers.Any() && (m_ismData.Model.ShadowModel != null))
            {
                ismCurveMembers = m_ismData.Model.ShadowModel.GetCurveMembers()
                    .Where(x => x.Use != null && x.Use.Value == Api_3_0.IsmCurveMemberUse.Beam).ToList();
            }

            var ismSurfaceMembers = m_ismData.Model.GetSurfaceMembers()
                .Where(x => x.Use != null && x.Use.Value == Api_3_0.IsmSurfaceMemberUse.Decking).ToList();
            
            if (!ismSurfaceMembers.Any() && (m_ismData.Model.ShadowModel != null))
            {
                ismSurfaceMembers = m_ismData.Model.ShadowModel.GetSurfaceMembers()
                    .Where(x => x.Use != null && x.Use.Value == Api_3_0.IsmSurfaceMemberUse.Decking).ToList();
            }
            double? minElevation = null;

            if (ismStories.Count != 0)
            {
                var minStory = ismStories.Min(x => x.ReferenceElevation);
                // A null minimum leaves minElevation unset, so stories then add nothing to the
                // result.
                if (minStory != null)
                {
                    minElevation = minStory.Value;
                }
            }

            if (ismCurveMembers.Any())
            {
                var minCurve = ismCurveMembers.Min(x => x.Location.ControlPoints().Min(y => y.Z));
                if (minElevation == null || minCurve < minElevation)
                {
                    minElevation = minCurve;
                }
            }

            if (ismSurfaceMembers.Any())
            {
                // Deck members without a boundary are skipped.
                var minSurface = ismSurfaceMembers.Where(x => x.Boundary != null).Min(x => x.Boundary.ControlPoints().Min(y => y.Z));
                if (minElevation == null || minSurface < minElevation)
                {
                    minElevation =  minSurface;
                }
            }
            
            if (minElevation == null)
            {
                return 0.0;
            }
            return -minElevation.Value;
        }

        private static bool TryParseText(string inString, out double outValue)
        {
            // Reads the text as StringToDouble does. Where the user's decimal separator is a comma,
            // a comma is refused rather than read as a group separator.
            NumberStyles styles = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ","
                ? NumberStyles.Float
                : NumberStyles.Float | NumberStyles.AllowThousands;
            // Example: with a comma decimal separator, "1,5" and "1,500" are both refused.
            // Otherwise "1,500" parses as 1500. "1.5" parses as 1.5 in every culture.
            return double.TryParse(inString, styles, CultureInfo.InvariantCulture, out outValue);
        }

        /// <summary>
        /// True only when all three coordinate boxes parse; evaluation stops at the first failure.
        /// </summary>
        private bool ValidateCoordinateInputs()
        {
            double outValue;
            return TryParseText(textBoxCoordinateX.Text, out outValue) &&
                   TryParseText(textBoxCoordinateY.Text, out outValue) &&
                   TryParseText(textBoxCoordinateZ.Text, out outValue);
        }

        // 0 - pass
        // 1 - basic validation failed
        // 2 - separation factor setup failed
        private int ValidateNodeInputs()
        {
            double outValue;
            // Disabled boxes are skipped, so their text may be anything. SetNodeGenerationData
            // keeps the previous value for a disabled box whose text does not parse.
            if ((textBoxGenerationConectionProximity.Enabled) && (!TryParseText(textBoxGenerationConectionProximity.Text, out outValue)))
            {
                return 1;
            }

            if ((textBoxGenerationNodeMergingTolerance.Enabled) && (!TryParseText(textBoxGenerationNodeMergingTolerance.Text, out outValue)))
            {
               return 1;
            }
            
            if (textBoxGenerationNodeMemberSeparationFactor.Enabled)
            {
                if (!TryParseText(textBoxGenerationNodeMemberSeparationFactor.Text, out outValue))
                {
                    return 1;
                }
                
                // The range is inclusive: 1 and 100 pass, while 0.5 or 150 returns 2. A parse
                // failure is reported before the range is checked.
                if (outValue < 1 || outValue > 100.0)
                {
                    return 2;
                }
            }

            if ((textBoxAlignmentPlaneTolerances.Enabled) && (!TryParseText(textBoxAlignmentPlaneTolerances.Text, out outValue)))
            {
                return 1;
            }

            if ((textBoxAlignmentNodeMergingTolerances.Enabled) && (!TryParseText(textBoxAlignmentNodeMergingTolerances.Text, out outValue)))
            {
                return 1;
            }

            return 0;
        }

        private bool ValidateColumnSpliceInput()
        {
            double outValue;
            return TryParseText(textBoxColumnSplice.Text, out outValue);
        }

        /// <summary>
        /// Removes any existing XOffset, YOffset and ZOffset definitions, then re-adds all three as
        /// strings holding the box values in internal inches, written with invariant culture in the
        /// form LoadMappings reads back. Example: 12.7 shown in millimetres is stored as 0.5 when
        /// the constant is 25.4. The boxes must already have passed ValidateCoordinateInputs, since
        /// GetTextBoxText throws on text it cannot parse.
        /// </summary>
        private void SaveMappingData()
        {
            IPropertyDefinitions propertyDefs = m_rssData.Model.GetStories().GetPropertyDefinitions();
            bool xPropertyExisted = false;
            bool yPropertyExisted = false;
            bool zPropertyExisted = false;

            for (int i = 0; i < propertyDefs.GetCount(); ++i)
            {
                if (propertyDefs.GetAt(i).strPropName == @"XOffset")
                {
                    xPropertyExisted = true;
                }

                if (propertyDefs.GetAt(i).strPropName == @"YOffset")
                {
                    yPropertyExisted = true;
                }

                if (propertyDefs.GetAt(i).strPropName == @"ZOffset")
                {
                    zPropertyExisted = true;
                }
            }

            if (xPropertyExisted)
            {
                propertyDefs.Delete(@"XOffset");
            }

            if (yPropertyExisted)
            {
                propertyDefs.Delete(@"YOffset"); 
            }

            if (zPropertyExisted)
            {
                propertyDefs.Delete(@"ZOffset");
            }

            propertyDefs.AddPropString(@"XOffset", @"Model Offset X", DoubleToString(GetTextBoxText(textBoxCoordinateX)));
            propertyDefs.AddPropString(@"YOffset", @"Model Offset Y", DoubleToString(GetTextBoxText(textBoxCoordinateY)));
            propertyDefs.AddPropString(@"ZOffset", @"Model Offset Z", DoubleToString(GetTextBoxText(textBoxCoordinateZ)));
        }

        /// <summary>
        /// Same delete-then-add pattern as SaveMappingData, for ColumnSplice; the search loop stops
        /// at the first matching name.
        /// </summary>
        private void SaveColumnSpliceData()
        {
            IPropertyDefinitions propertyDefs = m_rssData.Model.GetStories().GetPropertyDefinitions();
            for (int i = 0; i < propertyDefs.GetCount(); ++i)
            {
                if (propertyDefs.GetAt(i).strPropName == @"ColumnSplice")
                {
                    propertyDefs.Delete(@"ColumnSplice");
                    break;
                }
            }

            propertyDefs.AddPropString(@"ColumnSplice", @"Model column splice heigth", DoubleToString(GetTextBoxText(textBoxColumnSplice)));
        }

        /// <summary>
        /// A new dictionary is built on each call, so a reference to an earlier Offsets map is not
        /// updated.
        /// </summary>
        private void SetMappingData()
        {
            Offsets = new Dictionary<string, double>
                          {
                              {"x", GetTextBoxText(textBoxCoordinateX)},
                              {"y", GetTextBoxText(textBoxCoordinateY)},
                              {"z", GetTextBoxText(textBoxCoordinateZ)}
                          };
        }

        /// <summary>
        /// Copies checkbox states and the five numbers into the fields behind the public
        /// properties. Distances are converted to internal inches; the separation factor is taken
        /// as typed.
        /// </summary>
        private void SetNodeGenerationData()
        {
            m_isNodesAdded = checkBoxNodesAdded.Checked;
            m_isNodesRemoved = checkBoxNodesRemoved.Checked;
            m_isMoveNodes = checkBoxNodesMoved.Checked;
            m_isAlignCurveMembers = checkBoxCurveMembersAligned.Checked;
            m_isAlignSurfaceMembers = checkBoxSurfaceMembersAligned.Checked;
            m_connectionProximity = GetTextBoxTextOrDefault(textBoxGenerationConectionProximity, m_connectionProximity);
            m_nodeMergingTolerance = GetTextBoxTextOrDefault(textBoxGenerationNodeMergingTolerance, m_nodeMergingTolerance);
            m_nodeMemberSeparationFactor = GetTextBoxTextOrDefault(textBoxGenerationNodeMemberSeparationFactor, m_nodeMemberSeparationFactor, false); // without conversion
            m_planeTolerances = GetTextBoxTextOrDefault(textBoxAlignmentPlaneTolerances, m_planeTolerances);
            m_nodeMergingToleranceAlignment = GetTextBoxTextOrDefault(textBoxAlignmentNodeMergingTolerances, m_nodeMergingToleranceAlignment);
        }

        /// <summary>
        /// Returns inDefault only for a disabled box whose text does not parse. An enabled box, or
        /// a disabled one with valid text, is read through GetTextBoxText, which throws on invalid
        /// text, so enabled boxes must be validated first.
        /// </summary>
        private double GetTextBoxTextOrDefault(TextBox inTextBox, double inDefault, bool isConverted = true)
        {
            double outValue;
            if (!inTextBox.Enabled &&
                !TryParseText(inTextBox.Text, out outValue))
            {
                return inDefault;
            }

            return GetTextBoxText(inTextBox, isConverted);
        }

        private void SetColumnSpliceOffsetData()
        {
           m_columnSpliceOffset = GetTextBoxText(textBoxColumnSplice);
        }

        /// <summary>
        /// Checks run in a fixed order, and any refusal returns with the dialog still open:
        /// unmapped items (the user may continue), coordinates, node parameters only when adding
        /// nodes, column splice unless CreateFromRepository, then the elevation prompt. Nothing is
        /// copied or saved until every check passes. DialogResult is set to OK before Close so
        /// ManualMappingDialog_FormClosing skips its discard prompt.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            bool sectionsUsed = tabMappings.TabPages.Contains(tabPageSections);
            bool decksUsed = tabMappings.TabPages.Contains(tabPageDecks);

            // && binds tighter than ||, so each list is checked only when its tab was added in
            // Init.
            if (sectionsUsed && sectionMappingListView.MappingList.HasUnmapped() ||
                decksUsed && deckMappingListView.MappingList.HasUnmapped())
            {
                if (MessageBox.Show(StringTable.ids_WrnNotMappedItemsLeft, StringTable.ids_IsmLink,
                                MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }


            if (!ValidateCoordinateInputs())
            {
                MessageBox.Show(this, StringTable.ids_WrnCoordinateMappingFieldData, StringTable.ids_IsmLink, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (checkBoxNodesAdded.Checked)
            {
                int validationResult = ValidateNodeInputs();
                if (validationResult != 0)
                {
                    if (validationResult == 1)
                        MessageBox.Show(this, StringTable.ids_WrnNodeGenerationParameterFieldData, StringTable.ids_IsmLink, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    if (validationResult == 2)
                        MessageBox.Show(this, StringTable.ids_WrnNodeGenerationSeparationFactor, StringTable.ids_IsmLink, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }
            }

            if (m_currentAction != CommandType.CreateFromRepository && !ValidateColumnSpliceInput())
            {
                MessageBox.Show(this, StringTable.ids_WrnColumnSpliceMappingFieldData, StringTable.ids_IsmLink, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
            }

            // Both values are in internal inches, so a change larger than 0.0001 inch triggers the
            // prompt. Yes keeps the typed Z, No restores the computed one, and Cancel stays in the
            // dialog.
            if (m_isUsingRecomendedElevation && Math.Abs(GetTextBoxText(textBoxCoordinateZ) - m_oldZValue) > 0.0001)
            {
                var result = MessageBox.Show(this, StringTable.ids_ElevationChanged, StringTable.ids_IsmLink,
                                             MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                switch (result)
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        SetTextBoxText(textBoxCoordinateZ, m_oldZValue);
                        break;
                    case DialogResult.Cancel:
                        return;
                }
            }

            // Values are copied into Offsets and the properties first; the column splice is then
            // saved unless CreateFromRepository, followed by the offsets and the mapping lists.
            SetMappingData();
            SetNodeGenerationData();
            if (m_currentAction != CommandType.CreateFromRepository)
            {
                SetColumnSpliceOffsetData();
                SaveColumnSpliceData();
            }
            SaveMappingData();

            if (sectionsUsed)
            {
                sectionMappingListView.MappingList.SaveMappings();
            }

            if (decksUsed)
            {
                deckMappingListView.MappingList.SaveMappings();
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Runs on every close, but only a Cancel result prompts. Answering No keeps the dialog
        /// open. Answering Yes reloads offsets, node defaults and the column splice from the stored
        /// definitions and copies them into Offsets and the properties, so these reflect stored
        /// values rather than unsaved edits; the section and deck lists are not saved.
        /// </summary>
        private void ManualMappingDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.Cancel)
            {
                if (MessageBox.Show(StringTable.ids_ChangesNotSaved, StringTable.ids_IsmLink,
                                MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                }
                else
                {
                    LoadMappings();
                    SetMappingData();
                    SetNodeGenerationData();
                    if (m_currentAction != CommandType.CreateFromRepository)
                    {
                        LoadColumnSpliceOffset();
                        SetColumnSpliceOffsetData();
                    }
                }
            }
        }

        /// <summary>
        /// Parses with invariant culture, so "." is always the decimal point; text that cannot be
        /// parsed throws FormatException.
        /// </summary>
        private double StringToDouble(string inString)
        {
            return Convert.ToDouble(inString, CultureInfo.InvariantCulture.NumberFormat);
        }

        /// <summary>
        /// Invariant culture keeps stored strings readable by StringToDouble whatever the user's
        /// locale.
        /// </summary>
        private string DoubleToString(double inDouble)
        {
            return Convert.ToString(inDouble, CultureInfo.InvariantCulture.NumberFormat);
        }


        /// <summary>
        /// Shows inValue in display units by dividing it by the factor, with at most six decimals
        /// and no trailing zeros. For example, 0.5 inch shows as 12.7 in millimetres when the
        /// constant is 25.4, and 1/3 unconverted shows as 0.333333.
        /// </summary>
        private void SetTextBoxText(TextBox inTextBox, double inValue, bool isConverted = true)
        {
            inTextBox.Text = isConverted ? (inValue / m_conversionUnits).ToString("0.######", CultureInfo.InvariantCulture.NumberFormat) : 
                                           inValue.ToString("0.######", CultureInfo.InvariantCulture.NumberFormat);
        }

        /// <summary>
        /// Inverse of SetTextBoxText: the parsed number is multiplied by the factor, so 12.7 in
        /// millimetres returns 0.5 inch when the constant is 25.4.
        /// </summary>
        private double GetTextBoxText(TextBox inTextBox, bool isConverted = true)
        {
            if (isConverted)
            {
                return StringToDouble(inTextBox.Text) * m_conversionUnits;
            }

            return StringToDouble(inTextBox.Text);
        }

        /// <summary>
        /// Unchecking disables every generation and alignment control. The separation factor box
        /// also needs bad-node removal checked, and the two alignment tolerance boxes also need
        /// Move Nodes checked; the two handlers below apply the same rules when their own checkbox
        /// changes.
        /// </summary>
        private void checkBoxNodesAdded_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxNodesRemoved.Enabled = checkBoxNodesAdded.Checked;

            textBoxGenerationConectionProximity.Enabled = checkBoxNodesAdded.Checked;
            textBoxGenerationNodeMergingTolerance.Enabled = checkBoxNodesAdded.Checked;
            textBoxGenerationNodeMemberSeparationFactor.Enabled = checkBoxNodesAdded.Checked && checkBoxNodesRemoved.Checked;

            textBoxAlignmentPlaneTolerances.Enabled = checkBoxNodesAdded.Checked && checkBoxNodesMoved.Checked;
            textBoxAlignmentNodeMergingTolerances.Enabled = checkBoxNodesAdded.Checked && checkBoxNodesMoved.Checked;
            
            checkBoxNodesMoved.Enabled = checkBoxNodesAdded.Checked;
            checkBoxCurveMembersAligned.Enabled = checkBoxNodesAdded.Checked;
            checkBoxSurfaceMembersAligned.Enabled = checkBoxNodesAdded.Checked;
        }

        private void checkBoxNodesRemoved_CheckedChanged(object sender, EventArgs e)
        {
            textBoxGenerationNodeMemberSeparationFactor.Enabled = checkBoxNodesAdded.Checked && checkBoxNodesRemoved.Checked;
        }

        private void checkBoxNodesMoved_CheckedChanged(object sender, EventArgs e)
        {
            textBoxAlignmentPlaneTolerances.Enabled = checkBoxNodesAdded.Checked && checkBoxNodesMoved.Checked;
            textBoxAlignmentNodeMergingTolerances.Enabled = checkBoxNodesAdded.Checked && checkBoxNodesMoved.Checked;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components only on explicit disposal, then lets the base form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Cancel carries DialogResult.Cancel and is the form's CancelButton, so
        /// Escape follows the same close path. OK is the AcceptButton but sets no DialogResult,
        /// which leaves the result to btnOk_Click. Adding nodes, moving nodes and both align
        /// options start checked; removing bad nodes starts unchecked and the separation factor box
        /// starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.tabMappings = new TabControl();
            this.tabPageSections = new TabPage();
            this.sectionMappingListView = new ManualMappingsListView();
            this.tabPageDecks = new TabPage();
            this.deckMappingListView = new ManualDeckMappingListView();
            this.operationSettingsView = new TabPage();
            this.groupBoxColumnSplice = new GroupBox();
            this.labelUnit8 = new Label();
            this.textBoxColumnSplice = new TextBox();
            this.labelColumnSpliceExplanation = new Label();
            this.groupBoxNodes = new GroupBox();
            this.groupBoxNodesGeneration = new GroupBox();
            this.checkBoxNodesRemoved = new CheckBox();
            this.labelUnit5 = new Label();
            this.labelUnit4 = new Label();
            this.textBoxGenerationNodeMemberSeparationFactor = new TextBox();
            this.labelNode3 = new Label();
            this.textBoxGenerationConectionProximity = new TextBox();
            this.textBoxGenerationNodeMergingTolerance = new TextBox();
            this.labelNode2 = new Label();
            this.labelNode1 = new Label();
            this.labelNodesGeneration = new Label();
            this.checkBoxNodesAdded = new CheckBox();
            this.groupBoxNodesAlignment = new GroupBox();
            this.checkBoxNodesMoved = new CheckBox();
            this.labelUnit7 = new Label();
            this.labelUnit6 = new Label();
            this.checkBoxSurfaceMembersAligned = new CheckBox();
            this.checkBoxCurveMembersAligned = new CheckBox();
            this.labelNodesAlignment = new Label();
            this.textBoxAlignmentNodeMergingTolerances = new TextBox();
            this.labelNode5 = new Label();
            this.textBoxAlignmentPlaneTolerances = new TextBox();
            this.labelNode4 = new Label();
            this.labelNodesMovement = new Label();
            this.groupBoxCoordinates = new GroupBox();
            this.labelUnit3 = new Label();
            this.labelUnit2 = new Label();
            this.labelUnit1 = new Label();
            this.labelCoordinateExplanation = new Label();
            this.textBoxCoordinateZ = new TextBox();
            this.textBoxCoordinateY = new TextBox();
            this.textBoxCoordinateX = new TextBox();
            this.labelCoordinatesZ = new Label();
            this.labelCoordinatesY = new Label();
            this.labelCoordinatesX = new Label();
            this.tabMappings.SuspendLayout();
            this.tabPageSections.SuspendLayout();
            this.tabPageDecks.SuspendLayout();
            this.operationSettingsView.SuspendLayout();
            this.groupBoxColumnSplice.SuspendLayout();
            this.groupBoxNodes.SuspendLayout();
            this.groupBoxNodesGeneration.SuspendLayout();
            this.groupBoxNodesAlignment.SuspendLayout();
            this.groupBoxCoordinates.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(646, 545);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(78, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new Point(565, 545);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(78, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // tabMappings
            // 
            this.tabMappings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabMappings.Controls.Add(this.tabPageSections);
            this.tabMappings.Controls.Add(this.tabPageDecks);
            this.tabMappings.Controls.Add(this.operationSettingsView);
            this.tabMappings.Location = new Point(9, 12);
            this.tabMappings.Name = "tabMappings";
            this.tabMappings.SelectedIndex = 0;
            this.tabMappings.Size = new Size(715, 527);
            this.tabMappings.TabIndex = 6;
            // 
            // tabPageSections
            // 
            this.tabPageSections.Controls.Add(this.sectionMappingListView);
            this.tabPageSections.Location = new Point(4, 22);
            this.tabPageSections.Name = "tabPageSections";
            this.tabPageSections.Padding = new Padding(3);
            this.tabPageSections.Size = new Size(707, 501);
            this.tabPageSections.TabIndex = 0;
            this.tabPageSections.Text = "Sections";
            this.tabPageSections.UseVisualStyleBackColor = true;
            // 
            // sectionMappingListView
            // 
            this.sectionMappingListView.Dock = DockStyle.Fill;
            this.sectionMappingListView.Location = new Point(3, 3);
            this.sectionMappingListView.Name = "sectionMappingListView";
            this.sectionMappingListView.Size = new Size(701, 495);
            this.sectionMappingListView.TabIndex = 5;
            // 
            // tabPageDecks
            // 
            this.tabPageDecks.Controls.Add(this.deckMappingListView);
            this.tabPageDecks.Location = new Point(4, 22);
            this.tabPageDecks.Name = "tabPageDecks";
            this.tabPageDecks.Padding = new Padding(3);
            this.tabPageDecks.Size = new Size(707, 501);
            this.tabPageDecks.TabIndex = 1;
            this.tabPageDecks.Text = "Slabs/Decks";
            this.tabPageDecks.UseVisualStyleBackColor = true;
            // 
            // deckMappingListView
            // 
            this.deckMappingListView.Dock = DockStyle.Fill;
            this.deckMappingListView.Location = new Point(3, 3);
            this.deckMappingListView.Name = "deckMappingListView";
            this.deckMappingListView.Size = new Size(701, 495);
            this.deckMappingListView.TabIndex = 0;
            // 
            // operationSettingsView
            // 
            this.operationSettingsView.Controls.Add(this.groupBoxColumnSplice);
            this.operationSettingsView.Controls.Add(this.groupBoxNodes);
            this.operationSettingsView.Controls.Add(this.groupBoxCoordinates);
            this.operationSettingsView.Location = new Point(4, 22);
            this.operationSettingsView.Name = "operationSettingsView";
            this.operationSettingsView.Padding = new Padding(3);
            this.operationSettingsView.Size = new Size(707, 501);
            this.operationSettingsView.TabIndex = 2;
            this.operationSettingsView.Text = "Operation Settings";
            this.operationSettingsView.UseVisualStyleBackColor = true;
            // 
            // groupBoxColumnSplice
            // 
            this.groupBoxColumnSplice.Controls.Add(this.labelUnit8);
            this.groupBoxColumnSplice.Controls.Add(this.textBoxColumnSplice);
            this.groupBoxColumnSplice.Controls.Add(this.labelColumnSpliceExplanation);
            this.groupBoxColumnSplice.Location = new Point(324, 144);
            this.groupBoxColumnSplice.Name = "groupBoxColumnSplice";
            this.groupBoxColumnSplice.Size = new Size(220, 61);
            this.groupBoxColumnSplice.TabIndex = 8;
            this.groupBoxColumnSplice.TabStop = false;
            this.groupBoxColumnSplice.Text = "Column Splice";
            // 
            // labelUnit8
            // 
            this.labelUnit8.AutoSize = true;
            this.labelUnit8.Location = new Point(97, 35);
            this.labelUnit8.Name = "labelUnit8";
            this.labelUnit8.Size = new Size(27, 13);
            this.labelUnit8.TabIndex = 11;
            this.labelUnit8.Text = "inch";
            // 
            // textBoxColumnSplice
            // 
            this.textBoxColumnSplice.Location = new Point(14, 32);
            this.textBoxColumnSplice.Name = "textBoxColumnSplice";
            this.textBoxColumnSplice.Size = new Size(77, 20);
            this.textBoxColumnSplice.TabIndex = 11;
            // 
            // labelColumnSpliceExplanation
            // 
            this.labelColumnSpliceExplanation.AutoSize = true;
            this.labelColumnSpliceExplanation.Location = new Point(6, 16);
            this.labelColumnSpliceExplanation.Name = "labelColumnSpliceExplanation";
            this.labelColumnSpliceExplanation.Size = new Size(200, 13);
            this.labelColumnSpliceExplanation.TabIndex = 0;
            this.labelColumnSpliceExplanation.Text = "Height of column splice above story level";
            // 
            // groupBoxNodes
            // 
            this.groupBoxNodes.Controls.Add(this.groupBoxNodesGeneration);
            this.groupBoxNodes.Controls.Add(this.groupBoxNodesAlignment);
            this.groupBoxNodes.Location = new Point(6, 6);
            this.groupBoxNodes.Name = "groupBoxNodes";
            this.groupBoxNodes.Size = new Size(312, 377);
            this.groupBoxNodes.TabIndex = 7;
            this.groupBoxNodes.TabStop = false;
            this.groupBoxNodes.Text = "ISM Nodes";
            // 
            // groupBoxNodesGeneration
            // 
            this.groupBoxNodesGeneration.Controls.Add(this.checkBoxNodesRemoved);
            this.groupBoxNodesGeneration.Controls.Add(this.labelUnit5);
            this.groupBoxNodesGeneration.Controls.Add(this.labelUnit4);
            this.groupBoxNodesGeneration.Controls.Add(this.textBoxGenerationNodeMemberSeparationFactor);
            this.groupBoxNodesGeneration.Controls.Add(this.labelNode3);
            this.groupBoxNodesGeneration.Controls.Add(this.textBoxGenerationConectionProximity);
            this.groupBoxNodesGeneration.Controls.Add(this.textBoxGenerationNodeMergingTolerance);
            this.groupBoxNodesGeneration.Controls.Add(this.labelNode2);
            this.groupBoxNodesGeneration.Controls.Add(this.labelNode1);
            this.groupBoxNodesGeneration.Controls.Add(this.labelNodesGeneration);
            this.groupBoxNodesGeneration.Controls.Add(this.checkBoxNodesAdded);
            this.groupBoxNodesGeneration.Location = new Point(6, 19);
            this.groupBoxNodesGeneration.Name = "groupBoxNodesGeneration";
            this.groupBoxNodesGeneration.Size = new Size(299, 171);
            this.groupBoxNodesGeneration.TabIndex = 5;
            this.groupBoxNodesGeneration.TabStop = false;
            this.groupBoxNodesGeneration.Text = "Generation";
            // 
            // checkBoxNodesRemoved
            // 
            this.checkBoxNodesRemoved.AutoSize = true;
            this.checkBoxNodesRemoved.Location = new Point(6, 71);
            this.checkBoxNodesRemoved.Name = "checkBoxNodesRemoved";
            this.checkBoxNodesRemoved.Size = new Size(119, 17);
            this.checkBoxNodesRemoved.TabIndex = 10;
            this.checkBoxNodesRemoved.Text = "Remove bad nodes";
            this.checkBoxNodesRemoved.UseVisualStyleBackColor = true;
            this.checkBoxNodesRemoved.CheckedChanged += new EventHandler(this.checkBoxNodesRemoved_CheckedChanged);
            // 
            // labelUnit5
            // 
            this.labelUnit5.AutoSize = true;
            this.labelUnit5.Location = new Point(256, 120);
            this.labelUnit5.Name = "labelUnit5";
            this.labelUnit5.Size = new Size(27, 13);
            this.labelUnit5.TabIndex = 9;
            this.labelUnit5.Text = "inch";
            // 
            // labelUnit4
            // 
            this.labelUnit4.AutoSize = true;
            this.labelUnit4.Location = new Point(256, 94);
            this.labelUnit4.Name = "labelUnit4";
            this.labelUnit4.Size = new Size(27, 13);
            this.labelUnit4.TabIndex = 8;
            this.labelUnit4.Text = "inch";
            // 
            // textBoxGenerationNodeMemberSeparationFactor
            // 
            this.textBoxGenerationNodeMemberSeparationFactor.Enabled = false;
            this.textBoxGenerationNodeMemberSeparationFactor.Location = new Point(176, 143);
            this.textBoxGenerationNodeMemberSeparationFactor.Name = "textBoxGenerationNodeMemberSeparationFactor";
            this.textBoxGenerationNodeMemberSeparationFactor.Size = new Size(74, 20);
            this.textBoxGenerationNodeMemberSeparationFactor.TabIndex = 7;
            // 
            // labelNode3
            // 
            this.labelNode3.AutoSize = true;
            this.labelNode3.Location = new Point(6, 146);
            this.labelNode3.Name = "labelNode3";
            this.labelNode3.Size = new Size(164, 13);
            this.labelNode3.TabIndex = 6;
            this.labelNode3.Text = "Node Member Separation Factor:";
            // 
            // textBoxGenerationConectionProximity
            // 
            this.textBoxGenerationConectionProximity.Location = new Point(176, 91);
            this.textBoxGenerationConectionProximity.Name = "textBoxGenerationConectionProximity";
            this.textBoxGenerationConectionProximity.Size = new Size(74, 20);
            this.textBoxGenerationConectionProximity.TabIndex = 3;
            // 
            // textBoxGenerationNodeMergingTolerance
            // 
            this.textBoxGenerationNodeMergingTolerance.Location = new Point(176, 117);
            this.textBoxGenerationNodeMergingTolerance.Name = "textBoxGenerationNodeMergingTolerance";
            this.textBoxGenerationNodeMergingTolerance.Size = new Size(74, 20);
            this.textBoxGenerationNodeMergingTolerance.TabIndex = 5;
            // 
            // labelNode2
            // 
            this.labelNode2.AutoSize = true;
            this.labelNode2.Location = new Point(6, 120);
            this.labelNode2.Name = "labelNode2";
            this.labelNode2.Size = new Size(128, 13);
            this.labelNode2.TabIndex = 4;
            this.labelNode2.Text = "Node Merging Tolerance:";
            // 
            // labelNode1
            // 
            this.labelNode1.AutoSize = true;
            this.labelNode1.Location = new Point(6, 94);
            this.labelNode1.Margin = new Padding(3, 3, 3, 0);
            this.labelNode1.Name = "labelNode1";
            this.labelNode1.Size = new Size(108, 13);
            this.labelNode1.TabIndex = 2;
            this.labelNode1.Text = "Connection Proximity:";
            // 
            // labelNodesGeneration
            // 
            this.labelNodesGeneration.AutoSize = true;
            this.labelNodesGeneration.Location = new Point(6, 16);
            this.labelNodesGeneration.Name = "labelNodesGeneration";
            this.labelNodesGeneration.Size = new Size(249, 26);
            this.labelNodesGeneration.TabIndex = 0;
            this.labelNodesGeneration.Text = "Uncheck this option only if nodes are present in the\r\nISM model and no extra generation is needed";
            // 
            // checkBoxNodesAdded
            // 
            this.checkBoxNodesAdded.AutoSize = true;
            this.checkBoxNodesAdded.Checked = true;
            this.checkBoxNodesAdded.CheckState = CheckState.Checked;
            this.checkBoxNodesAdded.Location = new Point(6, 48);
            this.checkBoxNodesAdded.Name = "checkBoxNodesAdded";
            this.checkBoxNodesAdded.Size = new Size(114, 17);
            this.checkBoxNodesAdded.TabIndex = 1;
            this.checkBoxNodesAdded.Text = "Add missing nodes";
            this.checkBoxNodesAdded.UseVisualStyleBackColor = true;
            this.checkBoxNodesAdded.CheckedChanged += new EventHandler(this.checkBoxNodesAdded_CheckedChanged);
            // 
            // groupBoxNodesAlignment
            // 
            this.groupBoxNodesAlignment.Controls.Add(this.checkBoxNodesMoved);
            this.groupBoxNodesAlignment.Controls.Add(this.labelUnit7);
            this.groupBoxNodesAlignment.Controls.Add(this.labelUnit6);
            this.groupBoxNodesAlignment.Controls.Add(this.checkBoxSurfaceMembersAligned);
            this.groupBoxNodesAlignment.Controls.Add(this.checkBoxCurveMembersAligned);
            this.groupBoxNodesAlignment.Controls.Add(this.labelNodesAlignment);
            this.groupBoxNodesAlignment.Controls.Add(this.textBoxAlignmentNodeMergingTolerances);
            this.groupBoxNodesAlignment.Controls.Add(this.labelNode5);
            this.groupBoxNodesAlignment.Controls.Add(this.textBoxAlignmentPlaneTolerances);
            this.groupBoxNodesAlignment.Controls.Add(this.labelNode4);
            this.groupBoxNodesAlignment.Controls.Add(this.labelNodesMovement);
            this.groupBoxNodesAlignment.Location = new Point(6, 196);
            this.groupBoxNodesAlignment.Name = "groupBoxNodesAlignment";
            this.groupBoxNodesAlignment.Size = new Size(299, 173);
            this.groupBoxNodesAlignment.TabIndex = 6;
            this.groupBoxNodesAlignment.TabStop = false;
            this.groupBoxNodesAlignment.Text = "Alignment";
            // 
            // checkBoxNodesMoved
            // 
            this.checkBoxNodesMoved.AutoSize = true;
            this.checkBoxNodesMoved.Checked = true;
            this.checkBoxNodesMoved.CheckState = CheckState.Checked;
            this.checkBoxNodesMoved.Location = new Point(14, 35);
            this.checkBoxNodesMoved.Margin = new Padding(3, 6, 3, 6);
            this.checkBoxNodesMoved.Name = "checkBoxNodesMoved";
            this.checkBoxNodesMoved.Size = new Size(87, 17);
            this.checkBoxNodesMoved.TabIndex = 12;
            this.checkBoxNodesMoved.Text = "Move Nodes";
            this.checkBoxNodesMoved.UseVisualStyleBackColor = true;
            this.checkBoxNodesMoved.CheckedChanged += new EventHandler(this.checkBoxNodesMoved_CheckedChanged);
            // 
            // labelUnit7
            // 
            this.labelUnit7.AutoSize = true;
            this.labelUnit7.Location = new Point(256, 86);
            this.labelUnit7.Name = "labelUnit7";
            this.labelUnit7.Size = new Size(27, 13);
            this.labelUnit7.TabIndex = 11;
            this.labelUnit7.Text = "inch";
            // 
            // labelUnit6
            // 
            this.labelUnit6.AutoSize = true;
            this.labelUnit6.Location = new Point(256, 58);
            this.labelUnit6.Name = "labelUnit6";
            this.labelUnit6.Size = new Size(27, 13);
            this.labelUnit6.TabIndex = 10;
            this.labelUnit6.Text = "inch";
            // 
            // checkBoxSurfaceMembersAligned
            // 
            this.checkBoxSurfaceMembersAligned.AutoSize = true;
            this.checkBoxSurfaceMembersAligned.Checked = true;
            this.checkBoxSurfaceMembersAligned.CheckState = CheckState.Checked;
            this.checkBoxSurfaceMembersAligned.Location = new Point(14, 150);
            this.checkBoxSurfaceMembersAligned.Name = "checkBoxSurfaceMembersAligned";
            this.checkBoxSurfaceMembersAligned.Size = new Size(185, 17);
            this.checkBoxSurfaceMembersAligned.TabIndex = 7;
            this.checkBoxSurfaceMembersAligned.Text = "Align surface member to node line";
            this.checkBoxSurfaceMembersAligned.UseVisualStyleBackColor = true;
            // 
            // checkBoxCurveMembersAligned
            // 
            this.checkBoxCurveMembersAligned.AutoSize = true;
            this.checkBoxCurveMembersAligned.Checked = true;
            this.checkBoxCurveMembersAligned.CheckState = CheckState.Checked;
            this.checkBoxCurveMembersAligned.Location = new Point(14, 127);
            this.checkBoxCurveMembersAligned.Margin = new Padding(3, 6, 3, 3);
            this.checkBoxCurveMembersAligned.Name = "checkBoxCurveMembersAligned";
            this.checkBoxCurveMembersAligned.Size = new Size(177, 17);
            this.checkBoxCurveMembersAligned.TabIndex = 6;
            this.checkBoxCurveMembersAligned.Text = "Align curve member to node line";
            this.checkBoxCurveMembersAligned.UseVisualStyleBackColor = true;
            // 
            // labelNodesAlignment
            // 
            this.labelNodesAlignment.AutoSize = true;
            this.labelNodesAlignment.Location = new Point(6, 108);
            this.labelNodesAlignment.Margin = new Padding(3, 9, 3, 0);
            this.labelNodesAlignment.Name = "labelNodesAlignment";
            this.labelNodesAlignment.Size = new Size(121, 13);
            this.labelNodesAlignment.TabIndex = 5;
            this.labelNodesAlignment.Text = "Align Nodes to members";
            // 
            // textBoxAlignmentNodeMergingTolerances
            // 
            this.textBoxAlignmentNodeMergingTolerances.Location = new Point(150, 83);
            this.textBoxAlignmentNodeMergingTolerances.Name = "textBoxAlignmentNodeMergingTolerances";
            this.textBoxAlignmentNodeMergingTolerances.Size = new Size(100, 20);
            this.textBoxAlignmentNodeMergingTolerances.TabIndex = 4;
            // 
            // labelNode5
            // 
            this.labelNode5.AutoSize = true;
            this.labelNode5.Location = new Point(11, 86);
            this.labelNode5.Name = "labelNode5";
            this.labelNode5.Size = new Size(133, 13);
            this.labelNode5.TabIndex = 3;
            this.labelNode5.Text = "Node Merging Tolerances:";
            // 
            // textBoxAlignmentPlaneTolerances
            // 
            this.textBoxAlignmentPlaneTolerances.Location = new Point(150, 55);
            this.textBoxAlignmentPlaneTolerances.Name = "textBoxAlignmentPlaneTolerances";
            this.textBoxAlignmentPlaneTolerances.Size = new Size(100, 20);
            this.textBoxAlignmentPlaneTolerances.TabIndex = 2;
            // 
            // labelNode4
            // 
            this.labelNode4.AutoSize = true;
            this.labelNode4.Location = new Point(11, 58);
            this.labelNode4.Name = "labelNode4";
            this.labelNode4.Size = new Size(93, 13);
            this.labelNode4.TabIndex = 1;
            this.labelNode4.Text = "Plane Tolerances:";
            // 
            // labelNodesMovement
            // 
            this.labelNodesMovement.AutoSize = true;
            this.labelNodesMovement.Location = new Point(6, 16);
            this.labelNodesMovement.Name = "labelNodesMovement";
            this.labelNodesMovement.Size = new Size(162, 13);
            this.labelNodesMovement.TabIndex = 0;
            this.labelNodesMovement.Text = "Move Nodes into member planes";
            // 
            // groupBoxCoordinates
            // 
            this.groupBoxCoordinates.Controls.Add(this.labelUnit3);
            this.groupBoxCoordinates.Controls.Add(this.labelUnit2);
            this.groupBoxCoordinates.Controls.Add(this.labelUnit1);
            this.groupBoxCoordinates.Controls.Add(this.labelCoordinateExplanation);
            this.groupBoxCoordinates.Controls.Add(this.textBoxCoordinateZ);
            this.groupBoxCoordinates.Controls.Add(this.textBoxCoordinateY);
            this.groupBoxCoordinates.Controls.Add(this.textBoxCoordinateX);
            this.groupBoxCoordinates.Controls.Add(this.labelCoordinatesZ);
            this.groupBoxCoordinates.Controls.Add(this.labelCoordinatesY);
            this.groupBoxCoordinates.Controls.Add(this.labelCoordinatesX);
            this.groupBoxCoordinates.Location = new Point(324, 6);
            this.groupBoxCoordinates.Name = "groupBoxCoordinates";
            this.groupBoxCoordinates.Size = new Size(220, 132);
            this.groupBoxCoordinates.TabIndex = 4;
            this.groupBoxCoordinates.TabStop = false;
            this.groupBoxCoordinates.Text = "Coordinates";
            // 
            // labelUnit3
            // 
            this.labelUnit3.AutoSize = true;
            this.labelUnit3.Location = new Point(115, 103);
            this.labelUnit3.Name = "labelUnit3";
            this.labelUnit3.Size = new Size(27, 13);
            this.labelUnit3.TabIndex = 10;
            this.labelUnit3.Text = "inch";
            // 
            // labelUnit2
            // 
            this.labelUnit2.AutoSize = true;
            this.labelUnit2.Location = new Point(115, 77);
            this.labelUnit2.Name = "labelUnit2";
            this.labelUnit2.Size = new Size(27, 13);
            this.labelUnit2.TabIndex = 9;
            this.labelUnit2.Text = "inch";
            // 
            // labelUnit1
            // 
            this.labelUnit1.AutoSize = true;
            this.labelUnit1.Location = new Point(115, 51);
            this.labelUnit1.Name = "labelUnit1";
            this.labelUnit1.Size = new Size(27, 13);
            this.labelUnit1.TabIndex = 8;
            this.labelUnit1.Text = "inch";
            // 
            // labelCoordinateExplanation
            // 
            this.labelCoordinateExplanation.AutoSize = true;
            this.labelCoordinateExplanation.Location = new Point(6, 16);
            this.labelCoordinateExplanation.Name = "labelCoordinateExplanation";
            this.labelCoordinateExplanation.Size = new Size(194, 26);
            this.labelCoordinateExplanation.TabIndex = 7;
            this.labelCoordinateExplanation.Text = "Select RAM coordinate point which will \r\nrepresent ISM (0, 0, 0) point";
            // 
            // textBoxCoordinateZ
            // 
            this.textBoxCoordinateZ.Location = new Point(32, 100);
            this.textBoxCoordinateZ.Name = "textBoxCoordinateZ";
            this.textBoxCoordinateZ.Size = new Size(77, 20);
            this.textBoxCoordinateZ.TabIndex = 5;
            // 
            // textBoxCoordinateY
            // 
            this.textBoxCoordinateY.Location = new Point(32, 74);
            this.textBoxCoordinateY.Name = "textBoxCoordinateY";
            this.textBoxCoordinateY.Size = new Size(77, 20);
            this.textBoxCoordinateY.TabIndex = 3;
            // 
            // textBoxCoordinateX
            // 
            this.textBoxCoordinateX.Location = new Point(32, 48);
            this.textBoxCoordinateX.Name = "textBoxCoordinateX";
            this.textBoxCoordinateX.Size = new Size(77, 20);
            this.textBoxCoordinateX.TabIndex = 1;
            // 
            // labelCoordinatesZ
            // 
            this.labelCoordinatesZ.AutoSize = true;
            this.labelCoordinatesZ.Location = new Point(11, 103);
            this.labelCoordinatesZ.Name = "labelCoordinatesZ";
            this.labelCoordinatesZ.Size = new Size(17, 13);
            this.labelCoordinatesZ.TabIndex = 4;
            this.labelCoordinatesZ.Text = "Z:";
            // 
            // labelCoordinatesY
            // 
            this.labelCoordinatesY.AutoSize = true;
            this.labelCoordinatesY.Location = new Point(11, 77);
            this.labelCoordinatesY.Name = "labelCoordinatesY";
            this.labelCoordinatesY.Size = new Size(17, 13);
            this.labelCoordinatesY.TabIndex = 2;
            this.labelCoordinatesY.Text = "Y:";
            // 
            // labelCoordinatesX
            // 
            this.labelCoordinatesX.AutoSize = true;
            this.labelCoordinatesX.Location = new Point(11, 51);
            this.labelCoordinatesX.Name = "labelCoordinatesX";
            this.labelCoordinatesX.Size = new Size(17, 13);
            this.labelCoordinatesX.TabIndex = 0;
            this.labelCoordinatesX.Text = "X:";
            // 
            // ManualMappingDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(732, 578);
            this.Controls.Add(this.tabMappings);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "ManualMappingDialog";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Mappings";
            this.FormClosing += new FormClosingEventHandler(this.ManualMappingDialog_FormClosing);
            this.tabMappings.ResumeLayout(false);
            this.tabPageSections.ResumeLayout(false);
            this.tabPageDecks.ResumeLayout(false);
            this.operationSettingsView.ResumeLayout(false);
            this.groupBoxColumnSplice.ResumeLayout(false);
            this.groupBoxColumnSplice.PerformLayout();
            this.groupBoxNodes.ResumeLayout(false);
            this.groupBoxNodesGeneration.ResumeLayout(false);
            this.groupBoxNodesGeneration.PerformLayout();
            this.groupBoxNodesAlignment.ResumeLayout(false);
            this.groupBoxNodesAlignment.PerformLayout();
            this.groupBoxCoordinates.ResumeLayout(false);
            this.groupBoxCoordinates.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Controls created in InitializeComponent; the eight unit labels are also gathered in
        /// m_unitLabels for relabelling.
        /// </summary>
        private Button btnCancel;
        private Button btnOk;
        private ManualMappingsListView sectionMappingListView;
        private TabControl tabMappings;
        private TabPage tabPageSections;
        private TabPage tabPageDecks;
        private ManualDeckMappingListView deckMappingListView;
        private TabPage operationSettingsView;
        private Label labelCoordinateExplanation;
        private GroupBox groupBoxCoordinates;
        private TextBox textBoxCoordinateZ;
        private TextBox textBoxCoordinateY;
        private TextBox textBoxCoordinateX;
        private Label labelCoordinatesZ;
        private Label labelCoordinatesY;
        private Label labelCoordinatesX;
        private GroupBox groupBoxNodesGeneration;
        private Label labelNodesGeneration;
        private CheckBox checkBoxNodesAdded;
        private TextBox textBoxGenerationConectionProximity;
        private TextBox textBoxGenerationNodeMergingTolerance;
        private Label labelNode2;
        private Label labelNode1;
        private Label labelNode3;
        private TextBox textBoxGenerationNodeMemberSeparationFactor;
        private Label labelUnit5;
        private Label labelUnit4;
        private Label labelUnit3;
        private Label labelUnit2;
        private Label labelUnit1;
        private GroupBox groupBoxNodes;
        private GroupBox groupBoxNodesAlignment;
        private CheckBox checkBoxNodesMoved;
        private Label labelUnit7;
        private Label labelUnit6;
        private CheckBox checkBoxSurfaceMembersAligned;
        private CheckBox checkBoxCurveMembersAligned;
        private Label labelNodesAlignment;
        private TextBox textBoxAlignmentNodeMergingTolerances;
        private Label labelNode5;
        private TextBox textBoxAlignmentPlaneTolerances;
        private Label labelNode4;
        private Label labelNodesMovement;
        private GroupBox groupBoxColumnSplice;
        private Label labelUnit8;
        private TextBox textBoxColumnSplice;
        private Label labelColumnSpliceExplanation;
        private CheckBox checkBoxNodesRemoved;
    }
}
