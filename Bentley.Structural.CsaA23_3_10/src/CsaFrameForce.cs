using System.Collections.Generic;

using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Frame force data for longitudinal and transverse reinforcement calculations
    /// </summary>
    internal class CsaFrameForce : FrameForce<CsaSpanForce, CsaCrossSectionForce>, ICsaFrameForce
    {
        private CsaFrameForce()
        {
        }

        /// <summary>
        /// The consistency flag tells the detailer whether inflection points can be derived from
        /// these forces.
        /// </summary>
        public CsaFrameForce(string name, IEnumerable<CsaSpanForce> spanForces,
            bool areConsistentAlongFrame) : base(name, spanForces, areConsistentAlongFrame)
        {
        }

        /// <summary>
        /// Gets the span forces.
        /// </summary>
        /// <value>
        /// The span forces.
        /// </value>
        public IReadOnlyList<ICsaSpanForce> SpanForces
        {
            get
            {
                return base.SpanForces;
            }
        }

        string ICsaFrameForce.Name
        {
            get
            {
                return base.Name;
            }
        }

        bool ICsaFrameForce.AreConsistentForces
        {
            get
            {
                return base.AreConsistentForces;
            }
        }
    }
}
