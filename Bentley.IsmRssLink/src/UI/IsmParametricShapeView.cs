/*
 * Keeps the kind and dimensions of one repository section, set by SetShape, and paints them on
 * demand. The section name goes in the top left corner; a solid rectangle, solid circle or T also
 * gets an outline scaled to fit the control, with labelled dimensions. SetShape resets all state
 * before reading a new section and ends with Invalidate, so OnPaint only reads the fields and
 * never queries the section. A null kind is the single signal to show the name only.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Bentley.Structural.Ism.Api_3_0;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink.UI
{
    /// <summary>
    /// Draws the outline of a repository parametric section (solid rectangle, solid circle or T)
    /// scaled into the control, with its dimensions in the model's units (in or mm).
    /// </summary>
    internal class IsmParametricShapeView : UserControl
    {
        /// <summary>
        /// Null whenever the last section was not one of the three drawable kinds; the dimensions
        /// are kept in metres, as the repository gives them.
        /// </summary>
        private IsmParametricShapeKind? m_Kind;
        private double m_Depth, m_Width, m_FlangeThickness, m_WebThickness;
        private EUnits m_Units;

        public IsmParametricShapeView()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Shows the section; a section that is not parametric, or of another kind, shows its name only.
        /// </summary>
        public void SetShape(IIsmSection section, EUnits units)
        {
            m_Units = units;
            m_Kind = null;
            // Resetting first means a circle leaves no stale width or thicknesses behind, since it
            // reads only the depth.
            m_Depth = m_Width = m_FlangeThickness = m_WebThickness = 0;
            Text = section == null ? "" : section.Name;
            var parametric = section as IIsmFixedParametricSection;
            if (parametric != null)
            {
                m_Kind = parametric.ParametricShapeKind();
                if (m_Kind == IsmParametricShapeKind.ISM_SOLID_RECTANGLE)
                    parametric.GetSolidRectangleDimensions(out m_Depth, out m_Width);
                else if (m_Kind == IsmParametricShapeKind.ISM_SOLID_CIRCLE)
                    parametric.GetSolidCircleDimensions(out m_Depth);
                else if (m_Kind == IsmParametricShapeKind.ISM_T_SHAPE)
                    parametric.GetTShapeDimensions(out m_Depth, out m_FlangeThickness, out m_Width, out m_WebThickness);
                else
                    m_Kind = null;
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            using (var textBrush = new SolidBrush(ForeColor))
            {
                g.DrawString(Text ?? "", Font, textBrush, 2, 2);
                // A circle keeps its diameter in m_Depth, so its width is that same value.
                double width = m_Kind == IsmParametricShapeKind.ISM_SOLID_CIRCLE ? m_Depth : m_Width;
                if (m_Kind == null || m_Depth <= 0 || width <= 0)
                    return;

                // The drawing keeps the proportions of the section and leaves room for the labels.
                int margin = Font.Height * 2 + 4;
                // Worked example: a 200 by 150 pixel control with Font.Height 13 has a margin of
                // 30. A section 0.3 wide and 0.6 deep gives min(140/0.3, 90/0.6) = 150 pixels per
                // metre, so it is drawn 45 by 90 pixels at left 77.5, top 30.
                double scale = Math.Min((Width - 2 * margin) / width, (Height - 2 * margin) / m_Depth);
                // The scale is zero or less when the control is no larger than two margins, and
                // then only the name shows.
                if (scale <= 0)
                    return;
                float w = (float)(width * scale), d = (float)(m_Depth * scale);
                float left = (Width - w) / 2, top = (Height - d) / 2;
                using (var fill = new SolidBrush(Color.LightGray))
                using (var pen = new Pen(ForeColor))
                {
                    if (m_Kind == IsmParametricShapeKind.ISM_SOLID_CIRCLE)
                    {
                        g.FillEllipse(fill, left, top, w, d);
                        g.DrawEllipse(pen, left, top, w, d);
                        // Circle labelling ends here; only the diameter is shown, below the shape.
                        DrawDimension(g, textBrush, "D = " + Length(m_Depth), left, top + d + 2);
                        return;
                    }
                    var outline = new List<PointF>();
                    if (m_Kind == IsmParametricShapeKind.ISM_T_SHAPE)
                    {
                        // The flange spans the full width at the top and the web is centred below
                        // it; the eight points run clockwise from the top left corner.
                        float tf = (float)(m_FlangeThickness * scale), tw = (float)(m_WebThickness * scale);
                        float webLeft = left + (w - tw) / 2;
                        outline.AddRange(new[] { new PointF(left, top), new PointF(left + w, top), new PointF(left + w, top + tf), new PointF(webLeft + tw, top + tf),
                            new PointF(webLeft + tw, top + d), new PointF(webLeft, top + d), new PointF(webLeft, top + tf), new PointF(left, top + tf) });
                        DrawDimension(g, textBrush, "tf = " + Length(m_FlangeThickness), left + w + 2, top);
                        // This label sits one text line below where the B label is drawn next, so
                        // the two do not overlap.
                        DrawDimension(g, textBrush, "tw = " + Length(m_WebThickness), left, top + d + 2 + Font.Height);
                    }
                    else
                    {
                        outline.AddRange(new[] { new PointF(left, top), new PointF(left + w, top), new PointF(left + w, top + d), new PointF(left, top + d) });
                    }
                    g.FillPolygon(fill, outline.ToArray());
                    g.DrawPolygon(pen, outline.ToArray());
                    DrawDimension(g, textBrush, "B = " + Length(width), left, top + d + 2);
                    DrawDimension(g, textBrush, "H = " + Length(m_Depth), left + w + 2, top + d / 2);
                }
            }
        }

        private void DrawDimension(Graphics g, Brush brush, string text, float x, float y)
        {
            g.DrawString(text, Font, brush, x, y);
        }

        /// <summary>
        /// Repository lengths are in metres; the label is in inches or millimetres.
        /// </summary>
        private string Length(double metres)
        {
            // Format 0.# keeps at most one decimal and 0.## at most two, dropping trailing zeros;
            // for example, 254.26 mm shows as 254.3 mm.
            return m_Units == EUnits.eUnits_English
                ? (metres / UnitConversion.cInchPerMeter).ToString("0.##", CultureInfo.CurrentCulture) + " in"
                : (metres * UnitConversion.cMillimeterPerMeter).ToString("0.#", CultureInfo.CurrentCulture) + " mm";
        }
    }
}
