/*
 * Gives the total bar area and the area-weighted centroid of the bar points, computed once and
 * cached, plus the subset of bars lying above a given y. A null bar array yields area 0, center
 * ZERO and a null subset.
 */
using System.Collections.Generic;
using BiaxialInteraction.Sections;
using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Calculator
{
    class RebarsGeometry
    {
        private readonly Rebar[] m_rebars;

        private double? m_area;
        private xyz? m_gravityCenter;

        private void CalculateGravityCenterAndArea()
        {
            if (m_rebars==null)
            {
                return;
            }
            if (m_area.HasValue && m_gravityCenter.HasValue)
            {
                return;
            }

            m_area = 0;
            xyz sum = xyz.ZERO;
            foreach (Rebar rebar in m_rebars)
            {
                m_area = m_area + rebar.Bar.Area;
                sum = sum + rebar.Bar.Area*rebar.Point;
            }

            // Areas 1 and 3 at y = 0 and y = 4 give area 4 and centroid y = 3. A total area within
            // tolerance of zero keeps the unweighted sum instead of dividing by it.
            m_gravityCenter = new xyz(MathEx.IsZero(m_area.Value) ? sum : (1 / m_area.Value * sum));
        }

        public RebarsGeometry(Rebar[] rebars)
        {
            m_rebars = rebars;
        }

        public Rebar[] TopRebars(double y)
        {
            if (m_rebars==null)
            {
                return null;
            }

            var result = new List<Rebar>();

            foreach (Rebar rebar in m_rebars)
            {
                // Bars at y, or within MathEx tolerance below it, count as above.
                if (y - MathEx.ZERO < rebar.Point.y)
                {
                    result.Add(rebar);
                }
            }

            return result.ToArray();
        }

        public double Area
        {
            get
            {
                CalculateGravityCenterAndArea();
                return m_area.HasValue ? m_area.Value : 0;
            }
        }

        public xyz GravityCenter
        {
            get
            {
                CalculateGravityCenterAndArea();
                return m_gravityCenter.HasValue ? m_gravityCenter.Value : xyz.ZERO;
            }
        }
    }
}
