/*
 * Adds the limit-state resultant of a section's concrete curves, computed by CurvesCalculator, to
 * the resultant of its bars, computed by RebarsCalculator, for one strain distribution measured
 * against the global sections' geometry.
 */
using BiaxialInteraction.Sections;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Calculator { 

    class CombinedCalculator
    {
        private readonly Section m_section;
        private readonly IGlobalSections m_globalSection;
        private readonly IStrainDistribution m_strainDistribution;

        private xyz CurvesLimitState()
        {
            var curvesCalc = new CurvesCalculator(m_strainDistribution, m_section.Curves, m_section.Material, m_globalSection);
            return curvesCalc.CalculateLimitState();
        }

        private xyz RebarsLimitState()
        {
            var rebarsCalc = new RebarsCalculator(m_strainDistribution, m_section, m_globalSection);
            var result = rebarsCalc.CalculateLimitState();
            // RebarsCalculator returns two resultants: one from the concrete stress taken at the
            // bar positions and negated, and one from the bar steel. Both are folded into a single
            // vector here.
            return result[0] + result[1];
        }

        public CombinedCalculator(Section section, IGlobalSections globalSection, IStrainDistribution strainDistribution)
        {
            m_section = section;
            m_globalSection = globalSection;
            m_strainDistribution = strainDistribution;
        }

        public xyz CalculateLimitState()
        {
            return CurvesLimitState() + RebarsLimitState();
        }
    }
}
