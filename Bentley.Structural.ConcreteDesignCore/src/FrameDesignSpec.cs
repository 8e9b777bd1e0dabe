/*
 * Builds a frame's design spec by appending span specs in order; SpanCount and SpanDesignSpecAt
 * read them back by position.
 */
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    public class FrameDesignSpec<SpDesSpec, SectDesSpec> : IFrameDesignSpec<SpDesSpec>
        where SpDesSpec : ISpanDesignSpec<SectDesSpec>
    {
        private List<SpDesSpec> m_spanDesignSpecs = new List<SpDesSpec>();
        private bool m_fullyBuilt;

        public void AddSpanDesignSpec(SpDesSpec designSpec)
        {
            m_spanDesignSpecs.Add(designSpec);
        }

        public void FinishedBuilding()
        {
            m_fullyBuilt = true;
        }

        public int SpanCount
        {
            get { return m_spanDesignSpecs.Count; }
        }

        /// <summary>
        /// Valid indexes run from 0 to SpanCount - 1; outside that range the list indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public SpDesSpec SpanDesignSpecAt(int index)
        {
            return m_spanDesignSpecs[index];
        }
    }
}
