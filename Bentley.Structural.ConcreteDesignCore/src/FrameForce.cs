/*
 * Stores one named frame force as a list of per-span forces copied from the given sequence, plus a
 * flag saying whether those forces are consistent along the frame; all values are exposed through
 * getters only.
 */
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public class FrameForce<SpForce, SectForce> : IFrameForce<SpForce>
    {
        private List<SpForce> m_spanForces;
        private readonly bool m_areConsistentAlongFrame;
        private readonly string m_name;

        protected FrameForce()
        { 
        }

        /// <summary>
        /// The flag is stored as given and is not checked against the span forces.
        /// </summary>
        public FrameForce(string name, IEnumerable<SpForce> spanForces, bool areConsistentAlongFrame)
        {
            m_spanForces = spanForces.ToList();
            m_areConsistentAlongFrame = areConsistentAlongFrame;
            m_name = name;
        }
        public IReadOnlyList<SpForce> SpanForces
        {
            get { return m_spanForces; }
        }

        public bool AreConsistentForces
        {
            get { return m_areConsistentAlongFrame; }
        }

        public string Name
        {
            get { return m_name; }
        }
    }
}
