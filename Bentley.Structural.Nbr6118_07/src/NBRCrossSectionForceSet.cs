/*
 * Holds a named set of NBR section forces together with the design rules that apply to them.
 * Construction is handled entirely by the generic base. The explicit interface property exposes
 * the base's SectionForces through the INbrCrossSectionForce element type.
 */
using System;
using System.Collections.Generic;
using Bentley.Structural.ConcreteDesignCore;
using System.ComponentModel;

namespace Bentley.Structural.Nbr6118_07
{
    [Category("DC for Code Criterion")]
    [Serializable]
    internal class NbrCrossSectionForceSet : CrossSectionForceSet<NbrCrossSectionForce, DesignRule>,
                                             INbrCrossSectionForceSet
    {
        public NbrCrossSectionForceSet(string name, IEnumerable<NbrCrossSectionForce> forces, IEnumerable<DesignRule> applicableDesignRules)
            : base(name, forces, applicableDesignRules)
        {
        }

        IReadOnlyList<INbrCrossSectionForce> INbrCrossSectionForceSet.SectionForces
        {
            get { return SectionForces; }
        }
    }
}
