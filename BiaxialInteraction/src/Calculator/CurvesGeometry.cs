/*
 * Computes properties of a set of closed polygons in the XY plane. Their summed area and
 * area-weighted gravity center are computed once on first access and cached. A clipped copy keeps
 * only the part of each polygon that lies above a given y. Each polygon's own area and centroid
 * come from MathXYZ.GravityCenterAndAreaXY.
 */
using System;
using System.Collections.Generic;
using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Calculator
{
    class CurvesGeometry
    {
        private readonly xyz[][] m_curves;

        private double? m_area;
        private xyz? m_gravityCenter;

        /// <summary>
        /// Accumulates area times centroid for each polygon, then divides by the total. Polygons of
        /// area 2 at (0,1) and area 1 at (3,1) give area 3 and center (1,1). A total area within
        /// MathEx tolerance of zero yields center ZERO instead of dividing.
        /// </summary>
        private void CalculateGravityCenterAndArea()
        {                         
            if (m_area.HasValue && m_gravityCenter.HasValue)
            {
                return;
            }
            m_area = 0;
            m_gravityCenter = xyz.ZERO;
            foreach (var curve in m_curves)
            {
                xyz gravityCenter;
                double area;
                MathXYZ.GravityCenterAndAreaXY(curve, out gravityCenter, out area);
                m_area = m_area + area;
                m_gravityCenter = m_gravityCenter + (area * gravityCenter);
            }

            if (MathEx.IsZero(m_area.Value))
            {
                m_gravityCenter = xyz.ZERO;
                return;
            }
            m_gravityCenter = m_gravityCenter/m_area;
        }

        public CurvesGeometry(xyz[][] curves)
        {
            m_curves = curves;
        }

        public xyz[][] TopCurves(double y)
        {
            var newCurves = new xyz[m_curves.Length][];

            for (int curveIndex = 0; curveIndex<m_curves.Length; curveIndex++)
            {
                var result = new List<xyz>();

                for (int vertexIndex = 0; vertexIndex < m_curves[curveIndex].Length; vertexIndex++)
                {
                    var v1 = m_curves[curveIndex][vertexIndex];
                    // The last vertex pairs with the first, so each polygon is treated as closed.
                    var v2 = vertexIndex == m_curves[curveIndex].Length - 1 ? m_curves[curveIndex][0] : m_curves[curveIndex][vertexIndex + 1];

                    // For each edge v1→v2: keep v1 when both ends are above y, within tolerance.
                    // Add only the crossing point when the edge rises through y. Add v1 and the
                    // crossing point when it falls through y. Edges wholly below y add nothing, so
                    // a polygon entirely below y becomes an empty array rather than being dropped.
                    if (y - MathEx.ZERO < v1.y && y - MathEx.ZERO < v2.y)
                    {
                        result.Add(new xyz(v1.x, v1.y));
                    }
                    else if (y - MathEx.ZERO > v1.y && y - MathEx.ZERO < v2.y && Math.Abs(v1.y - v2.y) > MathEx.ZERO)
                    {
                        // Crossing x on the edge line: v1 (0,0), v2 (2,4) and y = 1 give x = 0.5.
                        result.Add(new xyz(((v2.x - v1.x) / (v2.y - v1.y) * (y - v1.y) + v1.x), y));
                    }
                    else if (y - MathEx.ZERO < v1.y && y - MathEx.ZERO > v2.y && Math.Abs(v1.y - v2.y) > MathEx.ZERO)
                    {
                        result.Add(new xyz(v1.x, v1.y));
                        result.Add(new xyz(((v2.x - v1.x) / (v2.y - v1.y) * (y - v1.y) + v1.x), y));
                    }
                }
                newCurves[curveIndex] = result.ToArray();
            }

            return newCurves;
        }

        public double Area
        {
            get
            {
                CalculateGravityCenterAndArea();
                return m_area.Value;
            }
        }

        public xyz GravityCenter
        {
            get
            {
                CalculateGravityCenterAndArea();
                return m_gravityCenter.Value;
            }
        }
    }
}
