namespace Bentley.IsmRssLink.UI
{
    internal class MultiProgressBar : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private int m_MaxValue = 100;
        private int m_Value = 0;
        private string m_MiddleText = "Middle";
        private string m_LeftText = "Left";
        private string m_RightText = "Right";
        private System.Drawing.Color m_Color = System.Drawing.SystemColors.Highlight;
        private System.Drawing.Color m_BackgroundColor = System.Drawing.SystemColors.Window;

        #region Public members //
        public MultiProgressBar()
        {
            InitializeComponent();
            this.ResizeRedraw = true;            // Resize means OnPaint
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Gets or sets the maximum value for the progress bar (default: 100)
        /// </summary>
        public int Maximum
        {
            get { return m_MaxValue; }
            set { if(value > 0) m_MaxValue = value; this.Refresh(); }
        }

        /// <summary>
        /// Gets or sets the progress current value
        /// </summary>
        public int Value
        {
            get { return m_Value; }
            set { if (value <= this.Maximum) m_Value = value; this.Refresh(); }
        }

        /// <summary>
        /// Returns the progress amount as a number 0-1
        /// </summary>
        public float Percents { get { return (float)((double)this.Value / (double)this.Maximum); } }

        /// <summary>
        /// Returns the progress amount as a string percent (97%)
        /// </summary>
        public string PercentsAsString { get { return ((int)(this.Percents * 100d)).ToString(System.Globalization.CultureInfo.InvariantCulture) + "%"; } }

        /// <summary>
        /// Gets or sets the text displayed at the centre of the progress bar
        /// </summary>
        public string MiddleText { get { return m_MiddleText; } set { m_MiddleText = value; this.Refresh(); } }

        /// <summary>
        /// Gets or sets the text displayed at the left of the progress bar
        /// </summary>
        public string LeftText { get { return m_LeftText; } set { m_LeftText = value; this.Refresh(); } }

        /// <summary>
        /// Gets or sets the text displayed at the right of the progress bar
        /// </summary>
        public string RightText { get { return m_RightText; } set { m_RightText = value; this.Refresh(); } }

        /// <summary>
        /// Gets or sets the progress bar background color
        /// </summary>
        public System.Drawing.Color BackgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; this.Refresh(); } }

        /// <summary>
        /// Gets or sets the progress bar colour
        /// </summary>
        public System.Drawing.Color ProgressBarColor { get { return m_Color; } set { m_Color = value; this.Refresh(); } }

        private void MultiProgressBar_Paint_1(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.SolidBrush colorBrush = new System.Drawing.SolidBrush(this.ProgressBarColor);

            // Paint the background color
            e.Graphics.FillRectangle(new System.Drawing.SolidBrush(this.BackgroundColor), 0, 0, this.Width, this.Height);

            // Get the percentage to draw
            float percentSize = this.Percents * this.Width;

            System.Drawing.RectangleF myClippingRect = new System.Drawing.RectangleF(0, 0,
                this.Width - 1, this.Height - 1);               // normal rectangle

            // Draw the border outline
            e.Graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.Black), 0, 0, this.Width - 1, this.Height - 1);

            // Create a left side clipping rectangle
            myClippingRect = new System.Drawing.RectangleF(0, 0,
                percentSize, this.Height);

            // Fill the front part with the colour
            e.Graphics.FillRectangle(colorBrush, 1, 1, percentSize - 2, this.Height - 2);

            // Centre the middle text
            System.Drawing.SizeF textSize = e.Graphics.MeasureString(this.MiddleText, this.Font);
            double textX = (((double)this.Width / 2d) - ((double)textSize.Width / 2d));
            double textY = (((double)this.Height / 2d) - ((double)textSize.Height / 2d));

            textSize = e.Graphics.MeasureString(this.RightText, this.Font);

            // Paint the text that shows in the coloured zone
            e.Graphics.Clip = new System.Drawing.Region(myClippingRect);
            colorBrush = new System.Drawing.SolidBrush(this.BackgroundColor);
            e.Graphics.DrawString(this.MiddleText, this.Font, colorBrush, new System.Drawing.PointF((float)textX, (float)textY));
            e.Graphics.DrawString(this.LeftText, this.Font, colorBrush, new System.Drawing.PointF(1, (float)textY));
            e.Graphics.DrawString(this.RightText, this.Font, colorBrush, new System.Drawing.PointF(this.Width - e.Graphics.MeasureString(this.RightText, this.Font).Width, (float)textY));

            // Paint the text that shows in the clear zone
            e.Graphics.Clip = new System.Drawing.Region(new System.Drawing.RectangleF(percentSize, 0,
                this.Width - percentSize, this.Height - 1));             // normal rectangle

            colorBrush = new System.Drawing.SolidBrush(this.ForeColor);
            e.Graphics.DrawString(this.MiddleText, this.Font, colorBrush, new System.Drawing.PointF((float)textX, (float)textY));
            e.Graphics.DrawString(this.LeftText, this.Font, colorBrush, new System.Drawing.PointF(1, (float)textY));
            e.Graphics.DrawString(this.RightText, this.Font, colorBrush, new System.Drawing.PointF(this.Width - e.Graphics.MeasureString(this.RightText, this.Font).Width, (float)textY));
        }
        #endregion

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MultiProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MultiProgressBar";
            this.Size = new System.Drawing.Size(136, 26);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MultiProgressBar_Paint_1);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
