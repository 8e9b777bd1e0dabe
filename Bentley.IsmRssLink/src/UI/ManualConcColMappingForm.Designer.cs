namespace Bentley.IsmRssLink.UI
{
  partial class ManualConcColMappingForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualConcColMappingForm));
      this.grpIsmColumnsVBraces = new System.Windows.Forms.GroupBox();
      this.ismParametricShapeViewColumnsVBrace = new IsmParametricShapeView();
      this.grpRss = new System.Windows.Forms.GroupBox();
      this.lstRssSectionsColumnsVBraces = new System.Windows.Forms.ListView();
      this.chLabel = new System.Windows.Forms.ColumnHeader();
      this.chH = new System.Windows.Forms.ColumnHeader();
      this.chB = new System.Windows.Forms.ColumnHeader();
      this.chAxialFactor = new System.Windows.Forms.ColumnHeader();
      this.chFlexFactor = new System.Windows.Forms.ColumnHeader();
      this.chTorsionFactor = new System.Windows.Forms.ColumnHeader();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.btnAddColumnVBrace = new System.Windows.Forms.Button();
      this.tableLayoutPanelButtonsColumns = new System.Windows.Forms.TableLayoutPanel();
      this.chkNoMapping = new System.Windows.Forms.CheckBox();
      this.btnOkColumnVBrace = new System.Windows.Forms.Button();
      this.btnCancelColumnVBrace = new System.Windows.Forms.Button();
      this.lblMessage = new System.Windows.Forms.Label();
      this.grpIsmColumnsVBraces.SuspendLayout();
      this.grpRss.SuspendLayout();
      this.tableLayoutPanelButtonsColumns.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpIsmColumnsVBraces
      // 
      this.grpIsmColumnsVBraces.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.grpIsmColumnsVBraces.Controls.Add(this.ismParametricShapeViewColumnsVBrace);
      this.grpIsmColumnsVBraces.Location = new System.Drawing.Point(8, 26);
      this.grpIsmColumnsVBraces.Name = "grpIsmColumnsVBraces";
      this.grpIsmColumnsVBraces.Size = new System.Drawing.Size(550, 109);
      this.grpIsmColumnsVBraces.TabIndex = 2;
      this.grpIsmColumnsVBraces.TabStop = false;
      this.grpIsmColumnsVBraces.Text = "ISM";
      // 
      // ismParametricShapeViewColumnsVBrace
      // 
      this.ismParametricShapeViewColumnsVBrace.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ismParametricShapeViewColumnsVBrace.Location = new System.Drawing.Point(3, 16);
      this.ismParametricShapeViewColumnsVBrace.Name = "ismParametricShapeViewColumnsVBrace";
      this.ismParametricShapeViewColumnsVBrace.Size = new System.Drawing.Size(544, 90);
      this.ismParametricShapeViewColumnsVBrace.TabIndex = 0;
      // 
      // grpRss
      // 
      this.grpRss.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.grpRss.Controls.Add(this.lstRssSectionsColumnsVBraces);
      this.grpRss.Controls.Add(this.btnAddColumnVBrace);
      this.grpRss.Location = new System.Drawing.Point(8, 141);
      this.grpRss.Name = "grpRss";
      this.grpRss.Size = new System.Drawing.Size(550, 275);
      this.grpRss.TabIndex = 3;
      this.grpRss.TabStop = false;
      this.grpRss.Text = "RSS";
      // 
      // lstRssSectionsColumnsVBraces
      // 
      this.lstRssSectionsColumnsVBraces.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.lstRssSectionsColumnsVBraces.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chLabel,
            this.chH,
            this.chB,
            this.chAxialFactor,
            this.chFlexFactor,
            this.chTorsionFactor});
      this.lstRssSectionsColumnsVBraces.FullRowSelect = true;
      this.lstRssSectionsColumnsVBraces.GridLines = true;
      this.lstRssSectionsColumnsVBraces.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.lstRssSectionsColumnsVBraces.Location = new System.Drawing.Point(9, 16);
      this.lstRssSectionsColumnsVBraces.Margin = new System.Windows.Forms.Padding(6);
      this.lstRssSectionsColumnsVBraces.MultiSelect = false;
      this.lstRssSectionsColumnsVBraces.Name = "lstRssSectionsColumnsVBraces";
      this.lstRssSectionsColumnsVBraces.Size = new System.Drawing.Size(532, 225);
      this.lstRssSectionsColumnsVBraces.SmallImageList = this.imageList;
      this.lstRssSectionsColumnsVBraces.TabIndex = 0;
      this.lstRssSectionsColumnsVBraces.UseCompatibleStateImageBehavior = false;
      this.lstRssSectionsColumnsVBraces.View = System.Windows.Forms.View.Details;
      this.lstRssSectionsColumnsVBraces.SelectedIndexChanged += new System.EventHandler(this.lstRssSectionsColumns_SelectedIndexChanged);
      this.lstRssSectionsColumnsVBraces.DoubleClick += new System.EventHandler(this.lstRssSections_DoubleClick);
      // 
      // chLabel
      // 
      this.chLabel.Text = "Section";
      this.chLabel.Width = 70;
      // 
      // chH
      // 
      this.chH.Text = "Height/Diameter";
      this.chH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.chH.Width = 86;
      // 
      // chB
      // 
      this.chB.Text = "Width";
      this.chB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // chAxialFactor
      // 
      this.chAxialFactor.Text = "Axial Factor";
      this.chAxialFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // chFlexFactor
      // 
      this.chFlexFactor.Text = "Flex Factor";
      this.chFlexFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.chFlexFactor.Width = 32;
      // 
      // chTorsionFactor
      // 
      this.chTorsionFactor.Text = "TorsionFactor";
      this.chTorsionFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.chTorsionFactor.Width = 84;
      // 
      // imageList
      // 
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList.Images.Add("circle.png", new System.Drawing.Bitmap(16, 16));
      this.imageList.Images.Add("rec.PNG", new System.Drawing.Bitmap(16, 16));
      // 
      // btnAddColumnVBrace
      // 
      this.btnAddColumnVBrace.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.btnAddColumnVBrace.Location = new System.Drawing.Point(9, 244);
      this.btnAddColumnVBrace.Name = "btnAddColumnVBrace";
      this.btnAddColumnVBrace.Size = new System.Drawing.Size(78, 25);
      this.btnAddColumnVBrace.TabIndex = 1;
      this.btnAddColumnVBrace.Text = "Add New";
      this.btnAddColumnVBrace.UseVisualStyleBackColor = true;
      this.btnAddColumnVBrace.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // tableLayoutPanelButtonsColumns
      // 
      this.tableLayoutPanelButtonsColumns.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.tableLayoutPanelButtonsColumns.ColumnCount = 3;
      this.tableLayoutPanelButtonsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelButtonsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
      this.tableLayoutPanelButtonsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
      this.tableLayoutPanelButtonsColumns.Controls.Add(this.chkNoMapping, 0, 0);
      this.tableLayoutPanelButtonsColumns.Controls.Add(this.btnOkColumnVBrace, 1, 0);
      this.tableLayoutPanelButtonsColumns.Controls.Add(this.btnCancelColumnVBrace, 2, 0);
      this.tableLayoutPanelButtonsColumns.Location = new System.Drawing.Point(8, 429);
      this.tableLayoutPanelButtonsColumns.Name = "tableLayoutPanelButtonsColumns";
      this.tableLayoutPanelButtonsColumns.RowCount = 1;
      this.tableLayoutPanelButtonsColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelButtonsColumns.Size = new System.Drawing.Size(550, 33);
      this.tableLayoutPanelButtonsColumns.TabIndex = 11;
      // 
      // chkNoMapping
      // 
      this.chkNoMapping.AutoSize = true;
      this.chkNoMapping.Dock = System.Windows.Forms.DockStyle.Left;
      this.chkNoMapping.Location = new System.Drawing.Point(3, 3);
      this.chkNoMapping.Name = "chkNoMapping";
      this.chkNoMapping.Size = new System.Drawing.Size(84, 27);
      this.chkNoMapping.TabIndex = 4;
      this.chkNoMapping.Text = "No Mapping";
      this.chkNoMapping.UseVisualStyleBackColor = true;
      this.chkNoMapping.CheckedChanged += new System.EventHandler(this.chkNoMapping_CheckedChanged);
      // 
      // btnOkColumnVBrace
      // 
      this.btnOkColumnVBrace.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnOkColumnVBrace.Location = new System.Drawing.Point(393, 5);
      this.btnOkColumnVBrace.Name = "btnOkColumnVBrace";
      this.btnOkColumnVBrace.Size = new System.Drawing.Size(74, 25);
      this.btnOkColumnVBrace.TabIndex = 0;
      this.btnOkColumnVBrace.Text = "OK";
      this.btnOkColumnVBrace.UseVisualStyleBackColor = true;
      this.btnOkColumnVBrace.Click += new System.EventHandler(this.btnOkColumn_Click);
      // 
      // btnCancelColumnVBrace
      // 
      this.btnCancelColumnVBrace.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnCancelColumnVBrace.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancelColumnVBrace.Location = new System.Drawing.Point(473, 5);
      this.btnCancelColumnVBrace.Name = "btnCancelColumnVBrace";
      this.btnCancelColumnVBrace.Size = new System.Drawing.Size(74, 25);
      this.btnCancelColumnVBrace.TabIndex = 1;
      this.btnCancelColumnVBrace.Text = "Cancel";
      this.btnCancelColumnVBrace.UseVisualStyleBackColor = true;
      this.btnCancelColumnVBrace.Click += new System.EventHandler(this.btnCancelColumn_Click);
      // 
      // lblMessage
      // 
      this.lblMessage.AutoSize = true;
      this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
      this.lblMessage.Location = new System.Drawing.Point(8, 9);
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.Size = new System.Drawing.Size(0, 13);
      this.lblMessage.TabIndex = 12;
      // 
      // ManualConcColMappingForm
      // 
      this.AcceptButton = this.btnOkColumnVBrace;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.btnCancelColumnVBrace;
      this.ClientSize = new System.Drawing.Size(567, 467);
      this.Controls.Add(this.lblMessage);
      this.Controls.Add(this.tableLayoutPanelButtonsColumns);
      this.Controls.Add(this.grpRss);
      this.Controls.Add(this.grpIsmColumnsVBraces);
      this.MinimumSize = new System.Drawing.Size(583, 505);
      this.Name = "ManualConcColMappingForm";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Concrete Section Mapping (Columns)";
      this.grpIsmColumnsVBraces.ResumeLayout(false);
      this.grpRss.ResumeLayout(false);
      this.tableLayoutPanelButtonsColumns.ResumeLayout(false);
      this.tableLayoutPanelButtonsColumns.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.GroupBox grpIsmColumnsVBraces;
    private System.Windows.Forms.GroupBox grpRss;
    private System.Windows.Forms.ListView lstRssSectionsColumnsVBraces;
    private System.Windows.Forms.Button btnAddColumnVBrace;
    private System.Windows.Forms.ColumnHeader chLabel;
    private System.Windows.Forms.ColumnHeader chH;
    private System.Windows.Forms.ColumnHeader chB;
    private System.Windows.Forms.ColumnHeader chAxialFactor;
    private System.Windows.Forms.ColumnHeader chFlexFactor;
    private System.Windows.Forms.ColumnHeader chTorsionFactor;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtonsColumns;
    private System.Windows.Forms.Button btnOkColumnVBrace;
    private System.Windows.Forms.Button btnCancelColumnVBrace;
    private System.Windows.Forms.Label lblMessage;
    private IsmParametricShapeView ismParametricShapeViewColumnsVBrace;
    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.CheckBox chkNoMapping;
  }
}
