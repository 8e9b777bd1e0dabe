/*
 * Holds the span designs of a frame and summarises them: errors and warnings from all spans, and
 * whether any span carries longitudinal or transverse rebar. Combining frame designs is left to
 * subclasses.
 */
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract class FrameDesign<FrDes, SpDes, SectDes, ErrType, WarnType> : IFrameDesign<FrDes, SpDes, ErrType, WarnType>
        where FrDes: IFrameDesign<FrDes, SpDes, ErrType, WarnType>
        where SpDes: ISpanDesign<SpDes, SectDes, ErrType, WarnType>
    {
        private readonly List<SpDes> m_spanDesigns;
        private List<ErrType> m_errors = new List<ErrType>();
        private List<WarnType> m_warnings = new List<WarnType>();

        public abstract FrDes WithDesignIncorporated(FrDes otherDesign);

        public abstract FrDes WithDesignAdded(FrDes otherDesign);

        protected FrameDesign()
        {
        }

        /// <summary>
        /// Gathers errors and warnings from each span in order, then Distinct drops repeats by the
        /// types' default equality, keeping first occurrences, so a warning shared by two spans
        /// appears once.
        /// </summary>
        public FrameDesign(IEnumerable<SpDes> spanDesigns)
        {
            m_spanDesigns = spanDesigns.ToList();
            foreach (var spDes in m_spanDesigns)
            {
                m_errors.AddRange(spDes.Errors);
                m_warnings.AddRange(spDes.Warnings);
            }
            m_errors = m_errors.Distinct().ToList();
            m_warnings = m_warnings.Distinct().ToList();
        }

        public IReadOnlyList<SpDes> SpanDesigns
        {
            get { return m_spanDesigns; }
        }

        public IReadOnlyList<ErrType> Errors
        {
            get { return m_errors; }
        }

        public IReadOnlyList<WarnType> Warnings
        {
            get { return m_warnings; }
        }
        /// <summary>
        /// True if at least one span has longitudinal rebar and false when there are no spans;
        /// HasTransverseRebar works the same way.
        /// </summary>
        public bool HasLongitudinalRebar
        {
            get { return m_spanDesigns.Any(sp => sp.HasLongitudinalRebar); }
        }

        public bool HasTransverseRebar
        {
            get { return m_spanDesigns.Any(sp => sp.HasTransverseRebar); }
        }
    }
}
