/*
 * Paints a dark line across the control's vertical middle and a light one just below it, giving an
 * etched separator that takes no tab stop.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Bentley.IsmRssLink.UI
{
    /// <summary>
    /// An etched horizontal separator across the control's width.
    /// </summary>
    internal class HorizontalLine : Control
    {
        public HorizontalLine()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            TabStop = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // At height 6 the lines fall on rows 3 and 4; at height 1 or 2 the light line falls
            // outside the control.
            int y = Height / 2;
            using (var dark = new Pen(SystemColors.ControlDark))
                e.Graphics.DrawLine(dark, 0, y, Width, y);
            using (var light = new Pen(SystemColors.ControlLightLight))
                e.Graphics.DrawLine(light, 0, y + 1, Width, y + 1);
        }
    }
}
