namespace Bentley.IsmRssLink.UI
{
    partial class ManualConcBeamMappingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualConcBeamMappingForm));
            this.cTorsionFactor = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnAdd = new System.Windows.Forms.Button();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cFlexFactor = new System.Windows.Forms.ColumnHeader();
            this.grpIsm = new System.Windows.Forms.GroupBox();
            this.ismParametricShapeView = new Bentley.IsmRssLink.UI.IsmParametricShapeView();
            this.cAxialFactor = new System.Windows.Forms.ColumnHeader();
            this.grpRss = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lstRssSections = new System.Windows.Forms.ListView();
            this.cLabel = new System.Windows.Forms.ColumnHeader();
            this.cH = new System.Windows.Forms.ColumnHeader();
            this.cB = new System.Windows.Forms.ColumnHeader();
            this.chTorsionFactor = new System.Windows.Forms.ColumnHeader();
            this.btnAddBeamHBrace = new System.Windows.Forms.Button();
            this.tableLayoutPanelButtonsBeams = new System.Windows.Forms.TableLayoutPanel();
            this.chkNoMapping = new System.Windows.Forms.CheckBox();
            this.btnOkBeamsHBraces = new System.Windows.Forms.Button();
            this.btnCancelBeamsHBraces = new System.Windows.Forms.Button();
            this.chFlexFactor = new System.Windows.Forms.ColumnHeader();
            this.grpIsmBeamsHBraces = new System.Windows.Forms.GroupBox();
            this.ismParametricShapeViewBeamsHBraces = new Bentley.IsmRssLink.UI.IsmParametricShapeView();
            this.chAxialFactor = new System.Windows.Forms.ColumnHeader();
            this.grpRssBeams = new System.Windows.Forms.GroupBox();
            this.lstRssSectionsBeamsHBraces = new System.Windows.Forms.ListView();
            this.chSection = new System.Windows.Forms.ColumnHeader();
            this.chDepth = new System.Windows.Forms.ColumnHeader();
            this.chWidth = new System.Windows.Forms.ColumnHeader();
            this.chFThick = new System.Windows.Forms.ColumnHeader();
            this.chWThick = new System.Windows.Forms.ColumnHeader();
            this.lblMessage = new System.Windows.Forms.Label();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.grpIsm.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanelButtonsBeams.SuspendLayout();
            this.grpIsmBeamsHBraces.SuspendLayout();
            this.grpRssBeams.SuspendLayout();
            this.SuspendLayout();
            // 
            // cTorsionFactor
            // 
            resources.ApplyResources(this.cTorsionFactor, "cTorsionFactor");
            // 
            // imageList
            // 
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.Add("circle.png", new System.Drawing.Bitmap(16, 16));
            this.imageList.Images.Add("rec.PNG", new System.Drawing.Bitmap(16, 16));
            this.imageList.Images.Add("tee.PNG", new System.Drawing.Bitmap(16, 16));
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelButtons
            // 
            resources.ApplyResources(this.tableLayoutPanelButtons, "tableLayoutPanelButtons");
            this.tableLayoutPanelButtons.Controls.Add(this.btnOk, 1, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.btnCancel, 2, 0);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cFlexFactor
            // 
            resources.ApplyResources(this.cFlexFactor, "cFlexFactor");
            // 
            // grpIsm
            // 
            resources.ApplyResources(this.grpIsm, "grpIsm");
            this.grpIsm.Controls.Add(this.ismParametricShapeView);
            this.grpIsm.Name = "grpIsm";
            this.grpIsm.TabStop = false;
            // 
            // ismParametricShapeView
            // 
            resources.ApplyResources(this.ismParametricShapeView, "ismParametricShapeView");
            this.ismParametricShapeView.Name = "ismParametricShapeView";
            // 
            // cAxialFactor
            // 
            resources.ApplyResources(this.cAxialFactor, "cAxialFactor");
            // 
            // grpRss
            // 
            resources.ApplyResources(this.grpRss, "grpRss");
            this.grpRss.Name = "grpRss";
            this.grpRss.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lstRssSections, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lstRssSections
            // 
            this.lstRssSections.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cLabel,
            this.cH,
            this.cB,
            this.cAxialFactor,
            this.cFlexFactor,
            this.cTorsionFactor});
            resources.ApplyResources(this.lstRssSections, "lstRssSections");
            this.lstRssSections.FullRowSelect = true;
            this.lstRssSections.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstRssSections.MultiSelect = false;
            this.lstRssSections.Name = "lstRssSections";
            this.lstRssSections.SmallImageList = this.imageList;
            this.lstRssSections.UseCompatibleStateImageBehavior = false;
            this.lstRssSections.View = System.Windows.Forms.View.Details;
            // 
            // cLabel
            // 
            resources.ApplyResources(this.cLabel, "cLabel");
            // 
            // cH
            // 
            resources.ApplyResources(this.cH, "cH");
            // 
            // cB
            // 
            resources.ApplyResources(this.cB, "cB");
            // 
            // chTorsionFactor
            // 
            resources.ApplyResources(this.chTorsionFactor, "chTorsionFactor");
            // 
            // btnAddBeamHBrace
            // 
            resources.ApplyResources(this.btnAddBeamHBrace, "btnAddBeamHBrace");
            this.btnAddBeamHBrace.Name = "btnAddBeamHBrace";
            this.btnAddBeamHBrace.UseVisualStyleBackColor = true;
            this.btnAddBeamHBrace.Click += new System.EventHandler(this.btnAddB_Click);
            // 
            // tableLayoutPanelButtonsBeams
            // 
            resources.ApplyResources(this.tableLayoutPanelButtonsBeams, "tableLayoutPanelButtonsBeams");
            this.tableLayoutPanelButtonsBeams.Controls.Add(this.chkNoMapping, 0, 0);
            this.tableLayoutPanelButtonsBeams.Controls.Add(this.btnOkBeamsHBraces, 1, 0);
            this.tableLayoutPanelButtonsBeams.Controls.Add(this.btnCancelBeamsHBraces, 2, 0);
            this.tableLayoutPanelButtonsBeams.Name = "tableLayoutPanelButtonsBeams";
            // 
            // chkNoMapping
            // 
            resources.ApplyResources(this.chkNoMapping, "chkNoMapping");
            this.chkNoMapping.Name = "chkNoMapping";
            this.chkNoMapping.UseVisualStyleBackColor = true;
            this.chkNoMapping.CheckedChanged += new System.EventHandler(this.chkNoMapping_CheckedChanged);
            // 
            // btnOkBeamsHBraces
            // 
            resources.ApplyResources(this.btnOkBeamsHBraces, "btnOkBeamsHBraces");
            this.btnOkBeamsHBraces.Name = "btnOkBeamsHBraces";
            this.btnOkBeamsHBraces.UseVisualStyleBackColor = true;
            this.btnOkBeamsHBraces.Click += new System.EventHandler(this.btnOkBeams_Click);
            // 
            // btnCancelBeamsHBraces
            // 
            resources.ApplyResources(this.btnCancelBeamsHBraces, "btnCancelBeamsHBraces");
            this.btnCancelBeamsHBraces.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelBeamsHBraces.Name = "btnCancelBeamsHBraces";
            this.btnCancelBeamsHBraces.UseVisualStyleBackColor = true;
            this.btnCancelBeamsHBraces.Click += new System.EventHandler(this.btnCancelBeams_Click);
            // 
            // chFlexFactor
            // 
            resources.ApplyResources(this.chFlexFactor, "chFlexFactor");
            // 
            // grpIsmBeamsHBraces
            // 
            resources.ApplyResources(this.grpIsmBeamsHBraces, "grpIsmBeamsHBraces");
            this.grpIsmBeamsHBraces.Controls.Add(this.ismParametricShapeViewBeamsHBraces);
            this.grpIsmBeamsHBraces.Name = "grpIsmBeamsHBraces";
            this.grpIsmBeamsHBraces.TabStop = false;
            // 
            // ismParametricShapeViewBeamsHBraces
            // 
            resources.ApplyResources(this.ismParametricShapeViewBeamsHBraces, "ismParametricShapeViewBeamsHBraces");
            this.ismParametricShapeViewBeamsHBraces.Name = "ismParametricShapeViewBeamsHBraces";
            // 
            // chAxialFactor
            // 
            resources.ApplyResources(this.chAxialFactor, "chAxialFactor");
            // 
            // grpRssBeams
            // 
            resources.ApplyResources(this.grpRssBeams, "grpRssBeams");
            this.grpRssBeams.Controls.Add(this.lstRssSectionsBeamsHBraces);
            this.grpRssBeams.Controls.Add(this.btnAddBeamHBrace);
            this.grpRssBeams.Name = "grpRssBeams";
            this.grpRssBeams.TabStop = false;
            // 
            // lstRssSectionsBeamsHBraces
            // 
            resources.ApplyResources(this.lstRssSectionsBeamsHBraces, "lstRssSectionsBeamsHBraces");
            this.lstRssSectionsBeamsHBraces.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSection,
            this.chDepth,
            this.chWidth,
            this.chFThick,
            this.chWThick,
            this.chAxialFactor,
            this.chFlexFactor,
            this.chTorsionFactor});
            this.lstRssSectionsBeamsHBraces.FullRowSelect = true;
            this.lstRssSectionsBeamsHBraces.GridLines = true;
            this.lstRssSectionsBeamsHBraces.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstRssSectionsBeamsHBraces.MultiSelect = false;
            this.lstRssSectionsBeamsHBraces.Name = "lstRssSectionsBeamsHBraces";
            this.lstRssSectionsBeamsHBraces.SmallImageList = this.imageList;
            this.lstRssSectionsBeamsHBraces.UseCompatibleStateImageBehavior = false;
            this.lstRssSectionsBeamsHBraces.View = System.Windows.Forms.View.Details;
            this.lstRssSectionsBeamsHBraces.SelectedIndexChanged += new System.EventHandler(this.lstRssSectionsBeams_SelectedIndexChanged);
            this.lstRssSectionsBeamsHBraces.DoubleClick += new System.EventHandler(this.lstRssSectionsB_DoubleClick);
            // 
            // chSection
            // 
            resources.ApplyResources(this.chSection, "chSection");
            // 
            // chDepth
            // 
            resources.ApplyResources(this.chDepth, "chDepth");
            // 
            // chWidth
            // 
            resources.ApplyResources(this.chWidth, "chWidth");
            // 
            // chFThick
            // 
            resources.ApplyResources(this.chFThick, "chFThick");
            // 
            // chWThick
            // 
            resources.ApplyResources(this.chWThick, "chWThick");
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // ManualConcBeamMappingForm
            // 
            this.AcceptButton = this.btnOkBeamsHBraces;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelBeamsHBraces;
            this.Controls.Add(this.tableLayoutPanelButtonsBeams);
            this.Controls.Add(this.grpIsmBeamsHBraces);
            this.Controls.Add(this.grpRssBeams);
            this.Controls.Add(this.lblMessage);
            this.Name = "ManualConcBeamMappingForm";
            this.ShowIcon = false;
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.grpIsm.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanelButtonsBeams.ResumeLayout(false);
            this.tableLayoutPanelButtonsBeams.PerformLayout();
            this.grpIsmBeamsHBraces.ResumeLayout(false);
            this.grpRssBeams.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ColumnHeader cTorsionFactor;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ColumnHeader cFlexFactor;
        private System.Windows.Forms.GroupBox grpIsm;
        private IsmParametricShapeView ismParametricShapeView;
        private System.Windows.Forms.ColumnHeader cAxialFactor;
        private System.Windows.Forms.GroupBox grpRss;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListView lstRssSections;
        private System.Windows.Forms.ColumnHeader cLabel;
        private System.Windows.Forms.ColumnHeader cH;
        private System.Windows.Forms.ColumnHeader cB;
        private System.Windows.Forms.ColumnHeader chTorsionFactor;
        private System.Windows.Forms.Button btnAddBeamHBrace;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtonsBeams;
        private System.Windows.Forms.Button btnOkBeamsHBraces;
        private System.Windows.Forms.Button btnCancelBeamsHBraces;
        private System.Windows.Forms.ColumnHeader chFlexFactor;
        private System.Windows.Forms.GroupBox grpIsmBeamsHBraces;
        private IsmParametricShapeView ismParametricShapeViewBeamsHBraces;
        private System.Windows.Forms.ColumnHeader chAxialFactor;
        private System.Windows.Forms.GroupBox grpRssBeams;
        private System.Windows.Forms.ListView lstRssSectionsBeamsHBraces;
        private System.Windows.Forms.ColumnHeader chSection;
        private System.Windows.Forms.ColumnHeader chDepth;
        private System.Windows.Forms.ColumnHeader chWidth;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ColumnHeader chFThick;
        private System.Windows.Forms.ColumnHeader chWThick;
        private System.Windows.Forms.CheckBox chkNoMapping;
    }
}
