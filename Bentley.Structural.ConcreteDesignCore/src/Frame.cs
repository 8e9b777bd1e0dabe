/*
 * Holds a frame as an ordered list of spans, copied from the given sequence when it is built, plus
 * its frame data; only the spans are exposed.
 */
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public class Frame<Sp> : IFrame<Sp>
    {
        private List<Sp> m_spanList;
        private IFrameData m_frameData;

        protected Frame()
        {
        }

        public Frame(IEnumerable<Sp> spans, IFrameData frameData)
        {
            m_spanList = spans.ToList();
            m_frameData = frameData;
        }

        public IReadOnlyList<Sp> Spans
        {
            get { return m_spanList; }
        }
    }
}
