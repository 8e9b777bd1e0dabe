/*
 * One load case's forces along a span: a name, a flag for consistency along the span, and
 * cross-section forces paired with span ratios. Forces can be looked up by span ratio, or copied
 * with every section force moved to a new reference location.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    using Bentley.Structural.ConcreteDesignCore;
    using Bentley.Structural.GeometryApi1;
    using System.Collections.Generic;
    using System.Linq;

    //! CsaSpanForce implementation class.
    internal class CsaSpanForce
        : SpanForce<CsaCrossSectionForce>,
        ICsaSpanForce
    {
        #region private Constructors

        private CsaSpanForce() { }

        #endregion

        public CsaSpanForce(string name, bool areConsistentAlongSpan, 
                        IEnumerable<CsaCrossSectionForce> forces, IEnumerable<double> spanRatios)
            :base(name, areConsistentAlongSpan, forces, spanRatios)
        {
        }

        #region ICsaSpanForce interface overrides

        public IReadOnlyList<ICsaCrossSectionForce> SectionForces { get { return base.SectionForces; } }

        public ICsaCrossSectionForce SectionForceAtSpanRatio(double spanRatio)
        {
            return
                base.SectionForceAtSpanRatio(spanRatio);
        }

        /// <summary>
        /// Builds a new span force with the same name, consistency flag and span ratios. Each
        /// section force is replaced, in the same order, by its TransformedToLocation result. This
        /// span force's own list is not modified.
        /// </summary>
        public ICsaSpanForce TransformedToLocation(IPoint2D location)
        {
            List<CsaCrossSectionForce> newSectionForces = new List<CsaCrossSectionForce>(SectionForces.Count);
            for (int sectionIndex = 0; sectionIndex < SectionForces.Count; ++sectionIndex)
            {
                CsaCrossSectionForce crossSectionForce = (CsaCrossSectionForce)SectionForces[sectionIndex];
                crossSectionForce = crossSectionForce.TransformedToLocation(location);
                newSectionForces.Add(crossSectionForce);
            }

            return
                new CsaSpanForce(Name, base.AreConsistentForces, newSectionForces, base.SpanRatios);
        }
        #endregion
    }
}
