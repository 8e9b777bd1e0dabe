/*
 * Holds one cross-section design spec per section of a span, indexed like the span's
 * SectionSpanRatios, and the constructor fills every slot with the same default spec.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public class SpanDesignSpec
        <SD, Sp, SpSeg, ConcSect, SectDesSpec, SectDesData, RebDesSpec, RebSect, IndRebSect,
        Crits, BarPos, SSCType>
        : ISpanDesignSpec<SectDesSpec>
        where Sp : ISpan<SD, SpSeg, ConcSect, SSCType>
        where SectDesSpec : ICrossSectionDesignSpec<RebSect, RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
    {
        private List<SectDesSpec> m_designSpecs;
        private List<double> m_spanRatios;
        private readonly SectDesSpec m_defaultDesignSpec;

        protected SpanDesignSpec() { }

        public SpanDesignSpec(Sp span, SectDesSpec defaultDesignSpec)
        {
            // Only the number of ratios matters here: a span with 5 section ratios gets 5
            // references to defaultDesignSpec.
            m_spanRatios = span.SectionSpanRatios.ToList();
            m_designSpecs = new List<SectDesSpec>(m_spanRatios.Count);
            foreach (double ratio in m_spanRatios)
            {
                m_designSpecs.Add(defaultDesignSpec);
            }
            m_defaultDesignSpec = defaultDesignSpec;
        }

        public int SpecCount
        {
            get { return m_designSpecs.Count; }
        }

        /// <summary>
        /// sectionIndex is a position in the span's section list, not a span ratio; any index
        /// outside 0 to SpecCount - 1 throws ArgumentOutOfRangeException.
        /// </summary>
        public SectDesSpec SectionDesignSpec(int sectionIndex)
        {
            return m_designSpecs[sectionIndex];
        }
    }
}
