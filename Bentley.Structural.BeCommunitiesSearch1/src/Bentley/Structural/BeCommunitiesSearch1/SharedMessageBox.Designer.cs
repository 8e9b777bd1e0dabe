namespace Bentley.Structural.BeCommunitiesSearch1
{
    partial class SharedMessageBox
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SharedMessageBox));
            this.buttonClose = new System.Windows.Forms.Button();
            this.textBoxMsgToUser = new System.Windows.Forms.TextBox();
            this.pictureMsgLevelIcon = new System.Windows.Forms.PictureBox();
            this.buttonSearchCommunities = new System.Windows.Forms.Button();
            this.textBoxSearchString = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureMsgLevelIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(177, 188);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(93, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // textBoxMsgToUser
            // 
            this.textBoxMsgToUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMsgToUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMsgToUser.Location = new System.Drawing.Point(51, 23);
            this.textBoxMsgToUser.Multiline = true;
            this.textBoxMsgToUser.Name = "textBoxMsgToUser";
            this.textBoxMsgToUser.ReadOnly = true;
            this.textBoxMsgToUser.Size = new System.Drawing.Size(467, 149);
            this.textBoxMsgToUser.TabIndex = 2;
            this.textBoxMsgToUser.Text = "Message:";
            // 
            // pictureMsgLevelIcon
            // 
            this.pictureMsgLevelIcon.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureMsgLevelIcon.InitialImage")));
            this.pictureMsgLevelIcon.Location = new System.Drawing.Point(11, 15);
            this.pictureMsgLevelIcon.Name = "pictureMsgLevelIcon";
            this.pictureMsgLevelIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureMsgLevelIcon.TabIndex = 3;
            this.pictureMsgLevelIcon.TabStop = false;
            // 
            // buttonSearchCommunities
            // 
            this.buttonSearchCommunities.BackColor = System.Drawing.Color.FromArgb(80, 160, 73);
            this.buttonSearchCommunities.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSearchCommunities.ForeColor = System.Drawing.Color.White;
            this.buttonSearchCommunities.Location = new System.Drawing.Point(279, 188);
            this.buttonSearchCommunities.Name = "buttonSearchCommunities";
            this.buttonSearchCommunities.Size = new System.Drawing.Size(93, 23);
            this.buttonSearchCommunities.TabIndex = 1;
            this.buttonSearchCommunities.Text = "Communities...";
            this.toolTip1.SetToolTip(this.buttonSearchCommunities, "Search Bentley Communities for Help on this Topic");
            this.buttonSearchCommunities.UseVisualStyleBackColor = false;
            this.buttonSearchCommunities.Click += new System.EventHandler(this.buttonSearchCommunities_Click);
            // 
            // textBoxSearchString
            // 
            this.textBoxSearchString.Location = new System.Drawing.Point(32, 195);
            this.textBoxSearchString.Name = "textBoxSearchString";
            this.textBoxSearchString.Size = new System.Drawing.Size(34, 20);
            this.textBoxSearchString.TabIndex = 4;
            this.textBoxSearchString.TabStop = false;
            this.textBoxSearchString.Visible = false;
            // 
            // SharedMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(551, 224);
            this.Controls.Add(this.textBoxSearchString);
            this.Controls.Add(this.pictureMsgLevelIcon);
            this.Controls.Add(this.buttonSearchCommunities);
            this.Controls.Add(this.textBoxMsgToUser);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SharedMessageBox";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "SharedMessageBox";
            ((System.ComponentModel.ISupportInitialize)(this.pictureMsgLevelIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TextBox textBoxMsgToUser;
        private System.Windows.Forms.PictureBox pictureMsgLevelIcon;
        private System.Windows.Forms.Button buttonSearchCommunities;
        private System.Windows.Forms.TextBox textBoxSearchString;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
