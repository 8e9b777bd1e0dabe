using System.Collections.Generic;

using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Contains a set of forces. For use as currently concrete designs on frames have to deal with a set of forces.
    /// </summary>  
    internal class CsaFrameForceSet : FrameForceSet<CsaFrameForce, DesignRule>, ICsaFrameForceSet
    {
        private CsaFrameForceSet() {
        }

        public CsaFrameForceSet(string name, IEnumerable<CsaFrameForce> forces, IEnumerable<DesignRule> applicableDesignRules)
            : base(name, forces, applicableDesignRules)
        { }

        /// <summary> Gets the forces.</summary>
        /// <value> The forces.</value>
        public IReadOnlyList<ICsaFrameForce> FrameForces { get { return base.FrameForces; } }
        /// <summary>
        /// Explicit interface forwarding of the name and rules held by the base class.
        /// </summary>
        string ICsaFrameForceSet.Name { get { return base.Name; } }
        IReadOnlyList<DesignRule> ICsaFrameForceSet.DesignRules { get { return base.DesignRules; } }
    }
}
