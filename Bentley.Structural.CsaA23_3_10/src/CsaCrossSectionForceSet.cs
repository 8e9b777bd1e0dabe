/*
 * Passes a named set of forces and its design rules to the generic base, and exposes the forces
 * through the CSA interface.
 */
using System.Collections.Generic;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Cross-section forces with the design rules that apply to them.
    /// </summary>
    internal class CsaCrossSectionForceSet : CrossSectionForceSet<CsaCrossSectionForce, DesignRule>, ICsaCrossSectionForceSet
    {
        public CsaCrossSectionForceSet(string name, IEnumerable<CsaCrossSectionForce> forces, IEnumerable<DesignRule> applicableDesignRules)
            : base(name, forces, applicableDesignRules)
        {
        }

        /// <summary>
        /// An explicit implementation, so the interface sees ICsaCrossSectionForce items while the
        /// class keeps the base's own SectionForces.
        /// </summary>
        IReadOnlyList<ICsaCrossSectionForce> ICsaCrossSectionForceSet.SectionForces { get { return base.SectionForces; } }
    }
}
