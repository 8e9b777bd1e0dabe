/*
 * Implements IGlobalSections over several sections at once. It provides the bounding limits of all
 * their curves, the lowest bar y, and the combined curve area and area-weighted gravity center.
 * Each of these is computed on first access and cached in nullable fields. Depth and DepthToRebar
 * are derived from those limits. Rotated returns new sections with every curve vertex and bar
 * point rotated about Z. Sections with null Curves or Rebars are skipped throughout. The caches
 * are never reset, so values reflect the sections as they were at the first query.
 */
using System;            
using System.Linq;
using BiaxialInteraction.Sections;
using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Calculator
{
    public class SectionsGeometry : IGlobalSections
    {
        private readonly Section[] m_sections;

        //Limits Curves 
        private double? m_minY;
        private double? m_maxY;
        private double? m_minX;
        private double? m_maxX;

        //Limits Rebars
        private double? m_minRebarY;


        private xyz? m_gravityCenter;
        private double? m_area;

        private void UpdateCurvesLimits()
        {
            // All four limits are assigned together, so one check covers the cache.
            if (m_minY.HasValue && m_maxY.HasValue && m_minX.HasValue && m_maxX.HasValue)
            {
                return;
            }
            double minX = 0.0;
            double maxX = 0.0;
            double minY = 0.0;
            double maxY = 0.0;
            foreach (Section section in m_sections)
            {
                if (section.Curves == null)
                {
                    continue;
                }
                // The out locals are overwritten for each section. The first section with curves
                // seeds the limits, and later ones only widen them.
                MathXYZ.LimitsXY(section.Curves, out minX, out maxX, out minY, out maxY);
                if (m_minY.HasValue && m_maxY.HasValue && m_minX.HasValue && m_maxX.HasValue)
                {
                    m_minY = Math.Min(m_minY.Value, minY);
                    m_maxY = Math.Max(m_maxY.Value, maxY);
                    m_minX = Math.Min(m_minX.Value, minX);
                    m_maxX = Math.Max(m_maxX.Value, maxX);
                }
                else
                {
                    m_minY = minY;
                    m_maxY = maxY;
                    m_minX = minX;
                    m_maxX = maxX;
                }
            }
        }

        /// <summary>
        /// Leaves m_minRebarY null when no section has bars; MinRebarY then reports 0.0 and
        /// DepthToRebar returns 0.0.
        /// </summary>
        private void UpdateRebersLimits()
        {
            if (m_minRebarY.HasValue)
            {
                return;
            }

            foreach (Section section in m_sections)
            {
                if (section.Rebars == null)
                {
                    continue;
                }

                foreach (Rebar rebar in section.Rebars)
                {
                    if (m_minRebarY.HasValue)
                    {
                        m_minRebarY = Math.Min(m_minRebarY.Value, rebar.Point.y);
                    }
                    else
                    {
                        m_minRebarY = rebar.Point.y;
                    }
                }
            }
        }

        /// <summary>
        /// Weights each section's centroid by its curve area: areas 0.2 at y = 0.5 and 0.1 at y =
        /// -0.1 give area 0.3 and center y = 0.3. A zero total area leaves the center at ZERO.
        /// </summary>
        private void UpdateCurvesGravityCenterAndArea()
        {
            if (m_gravityCenter.HasValue && m_area.HasValue)
            {
                return;
            }

            m_area = 0.0;
            m_gravityCenter = xyz.ZERO;

            foreach (Section section in m_sections)
            {
                if (section.Curves == null)
                {
                    continue;
                }

                // CurvesGeometry caches internally, so reading Area twice here computes it only
                // once.
                var currentCurvesGeometry = new CurvesGeometry(section.Curves);
                m_area = m_area + currentCurvesGeometry.Area;
                m_gravityCenter = m_gravityCenter + currentCurvesGeometry.Area * currentCurvesGeometry.GravityCenter;
            }

            if (MathEx.IsZero(m_area.Value))
            {
                m_gravityCenter = xyz.ZERO;
                return;
            }

            m_gravityCenter = m_gravityCenter / m_area;
        }

        public SectionsGeometry(Section[] sections)
        {
            m_sections = sections;
        }

        public double MaxY
        {
            get
            {
                UpdateCurvesLimits();
                // When no section has curves the limits stay null, and each X/Y getter returns
                // 0.0.
                return m_maxY.HasValue ? m_maxY.Value : 0.0;
            }
        }

        public double MinY
        {
            get
            {
                UpdateCurvesLimits();
                return m_minY.HasValue ? m_minY.Value : 0.0;
            }
        }

        public double MaxX
        {
            get
            {
                UpdateCurvesLimits();
                return m_maxX.HasValue ? m_maxX.Value : 0.0;
            }
        }

        public double MinX
        {
            get
            {
                UpdateCurvesLimits();
                return m_minX.HasValue ? m_minX.Value : 0.0;
            }
        }

        public double MinRebarY
        {
            get
            {
                UpdateRebersLimits();
                return m_minRebarY.HasValue ? m_minRebarY.Value : 0.0;
            }
        }

        public xyz GravityCenter
        {
            get
            {
                UpdateCurvesGravityCenterAndArea();
                return m_gravityCenter.Value;
            }
        }

        public double Area
        {
            get
            {
                UpdateCurvesGravityCenterAndArea();
                return m_area.Value;
            }
        }


        /// <summary>
        /// Bar and material objects are reused and only positions are rotated; null curves or bars
        /// stay null. The returned sections are not cached here, and this instance's limits still
        /// describe the unrotated geometry.
        /// </summary>
        public Section[] Rotated(double theta)
        {
            var result = new Section[m_sections.Length];
            for (int sectionIndex = 0; sectionIndex < m_sections.Length; sectionIndex++)
            {
                xyz[][] curves = null;
                Rebar[] rebars = null;
                if (m_sections[sectionIndex].Curves != null)
                {
                    curves = new xyz[m_sections[sectionIndex].Curves.Length][];                    
                    for (int curveIndex = 0; curveIndex < m_sections[sectionIndex].Curves.Length; curveIndex++)
                    {
                        curves[curveIndex] = MathXYZ.RotateAboutZ(theta, m_sections[sectionIndex].Curves[curveIndex]);
                    }
                }

                if (m_sections[sectionIndex].Rebars != null)
                {
                    Rebar[] rs = m_sections[sectionIndex].Rebars;
                    rebars = new Rebar[rs.Length];
                    for (int rIndex = 0; rIndex < rs.Length; rIndex++)
                    {
                        var r = rs[rIndex];
                        rebars[rIndex] = new Rebar(r.Bar, MathXYZ.RotateAboutZ(theta, r.Point), r.Material);
                    }
                }
                result[sectionIndex] = new Section(curves, m_sections[sectionIndex].Material, rebars);
            }
            return result;
        }

        /// <summary>
        /// La altura dentro del elemento
        /// </summary>
        public double Depth
        {
            get
            {
                UpdateCurvesLimits();
                // Vertical extent of all curves: limits of 0.3 and -0.3 give 0.6.
                return m_maxY.Value - m_minY.Value;
            }
        }

        public double DepthToRebar
        {
            get
            {
                UpdateCurvesLimits();
                UpdateRebersLimits();

                // Distance from the top curve fiber to the lowest bar: a top of 0.3 and a lowest
                // bar at -0.25 give 0.55. Returns 0.0 if there are no curves or no bars.
                return m_maxY.HasValue && m_minRebarY.HasValue ? m_maxY.Value - m_minRebarY.Value : 0.0;
            }
        }
    }
}
