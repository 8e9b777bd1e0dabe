namespace Bentley.IsmRssLink.UI
{
    partial class DesignHistoryForm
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
            this.txtCommitMessage = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.chkMajorChange = new System.Windows.Forms.CheckBox();
            this.lblChangeDescription = new System.Windows.Forms.Label();
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCommitMessage
            // 
            this.layoutPanel.SetColumnSpan(this.txtCommitMessage, 2);
            this.txtCommitMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCommitMessage.Location = new System.Drawing.Point(3, 29);
            this.txtCommitMessage.Multiline = true;
            this.txtCommitMessage.Name = "txtCommitMessage";
            this.txtCommitMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCommitMessage.Size = new System.Drawing.Size(434, 205);
            this.txtCommitMessage.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOk.Location = new System.Drawing.Point(356, 240);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(81, 27);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // chkMajorChange
            // 
            this.chkMajorChange.AutoSize = true;
            this.chkMajorChange.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkMajorChange.Location = new System.Drawing.Point(3, 240);
            this.chkMajorChange.Name = "chkMajorChange";
            this.chkMajorChange.Size = new System.Drawing.Size(92, 27);
            this.chkMajorChange.TabIndex = 1;
            this.chkMajorChange.Text = "Major Change";
            this.chkMajorChange.UseVisualStyleBackColor = true;
            // 
            // lblChangeDescription
            // 
            this.lblChangeDescription.AutoSize = true;
            this.lblChangeDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblChangeDescription.Location = new System.Drawing.Point(3, 13);
            this.lblChangeDescription.Name = "lblChangeDescription";
            this.lblChangeDescription.Size = new System.Drawing.Size(275, 13);
            this.lblChangeDescription.TabIndex = 3;
            this.lblChangeDescription.Text = "Change Description:";
            // 
            // layoutPanel
            // 
            this.layoutPanel.ColumnCount = 2;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 64F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36F));
            this.layoutPanel.Controls.Add(this.lblChangeDescription, 0, 0);
            this.layoutPanel.Controls.Add(this.btnOk, 1, 2);
            this.layoutPanel.Controls.Add(this.chkMajorChange, 0, 2);
            this.layoutPanel.Controls.Add(this.txtCommitMessage, 0, 1);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.RowCount = 3;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.25828F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 88.74172F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.layoutPanel.Size = new System.Drawing.Size(440, 270);
            this.layoutPanel.TabIndex = 4;
            // 
            // DesignHistoryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(440, 270);
            this.Controls.Add(this.layoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(446, 300);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(446, 300);
            this.Name = "DesignHistoryForm";
            this.ShowIcon = false;
            this.Text = "Design History";
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TextBox txtCommitMessage;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.CheckBox chkMajorChange;
        private System.Windows.Forms.Label lblChangeDescription;
        private System.Windows.Forms.TableLayoutPanel layoutPanel;
    }
}
