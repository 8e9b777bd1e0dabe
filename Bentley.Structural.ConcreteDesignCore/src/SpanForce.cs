/*
 * Holds a named series of section forces sampled at span ratios and interpolates between them. The
 * constructor pairs forces with ratios by index and snaps each ratio. SectionForceAtSpanRatio
 * finds the bracketing samples through SpanRatioTools.CalcBoundingIndexesForRatio and blends them
 * linearly with the force type's Scaled and WithForceAddedIn. If the forces are not flagged as
 * consistent along the span, a value can be read only where the lookup lands on a single sample.
 * InflectionPointRatios reports where Mx or My changes sign between neighbouring samples.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public class SpanForce<SectForce> : ISpanForce<SectForce>
        where SectForce : ICrossSectionForce<SectForce>

    {
        /// This class represents the  forces at all extreme points while designing a girder
        /// This class is basically a list of CrossSectionForce<SectForce> at different distance of the span
        /// such that 0 <= ratio <= 1
        /// note that the surface has no knowledge of the span length in feet or mm, only 0<=ratio<=1
        private readonly List<SectForce> m_forces;
        private readonly List<double> m_spanRatios;
        private readonly bool m_areConsistentAlongSpan;
        private readonly string m_name;

        protected SpanForce()
        {
        }

        public SpanForce(string name, bool areConsistentAlongSpan, IEnumerable<SectForce> forces,
            IEnumerable<double> spanRatios)
        {
            // Forces and ratios are matched purely by position, so the two sequences must have the
            // same length.
            if (forces.Count() != spanRatios.Count())
            {
                throw new Exception("Span Ratio count must match forces count in SpanForce constructor");
            }
            m_forces = forces.ToList();
            m_spanRatios = spanRatios.ToList();
            // Each stored ratio is snapped in place, the same way the query ratios are, so a
            // sample and a query at the same point compare equal.
            for (int i = 0; i < m_spanRatios.Count; i++ )
            {
                m_spanRatios[i] = SpanRatioTools.SnapSpanRatio(m_spanRatios[i]);
            }
            m_areConsistentAlongSpan = areConsistentAlongSpan;
            m_name = name;
        }


        public bool AreConsistentForces
        {
            get { return m_areConsistentAlongSpan; }
        }

        public string Name
        {
            get { return m_name; }
        }

        public IReadOnlyList<SectForce> SectionForces
        {
            get {return m_forces;}
        }

        public IReadOnlyList<double> SpanRatios
        {
            get { return m_spanRatios; }
        }

        public SectForce SectionForceAtSpanRatio(double spanRatio)
        {
            spanRatio = SpanRatioTools.SnapSpanRatio(spanRatio);
            int qlft;
            int qrgt;
            SpanRatioTools.CalcBoundingIndexesForRatio(m_spanRatios, spanRatio, 0.001, out qlft, out qrgt);
            // Interpolating between samples that are not flagged consistent is refused. Reading
            // exactly at a sample still works, because the lookup then returns equal indexes.
            if ( !m_areConsistentAlongSpan && (qlft != qrgt))
            {
                throw new Exception("cannot interpolate between inconsistent forces in SpanForce::Force()");
            }
            double lratio = m_spanRatios[qlft];
            double rratio = m_spanRatios[qrgt];

            // When both indexes match, the stored force is returned as it is, with no scaling.
            if (qlft == qrgt)
            {
                return m_forces[qlft];
            }
            // Linear weight of the right sample. For example, with samples at 0.2 and 0.6 and a
            // query at 0.3, fact is 0.25, giving 0.75 of the left force plus 0.25 of the right.
            double fact = (spanRatio - lratio) / (rratio - lratio);
            SectForce lf = m_forces[qlft];
            SectForce rf = m_forces[qrgt];
            SectForce retval = lf.Scaled(( 1 - fact));
            SectForce tempSect = rf.Scaled(fact);
            return retval.WithForceAddedIn(tempSect);
        }

        public IReadOnlyList<double> InflectionPointRatios()
        {
            // estimate all points that have zeros in the forces.  Assume that the forces change linearly
            // between the specified points - then search for zero crossings at those specific points
            List<double> retval = new List<double>();
            // Each pass looks at one adjacent pair of samples (i−1, i), with s the earlier ratio
            // and p the later one.
            for (int i = 1; i < m_forces.Count; i++)
            {
                double xi, yi, xj, yj, xit, yit, p, s, t;
                xi = m_forces[i].Mx;
                yi = m_forces[i - 1].Mx;
                xit = m_forces[i].My;
                yit = m_forces[i-1].My;
                p = m_spanRatios[i];
                s = m_spanRatios[i-1];
                // A product of zero or less means a sign change, or a zero at one end. Both ends
                // being zero is skipped, because the division below would then be zero by zero.
                if (xi*yi <= 0)
                {
                    if (xi != 0 || yi != 0)
                    {
                        // Fraction of the way from s to p at which a straight line between the two
                        // Mx values crosses zero. For example, Mx of 10 at 0.2 and −30 at 0.6
                        // gives t = 0.25 and a crossing at 0.3. A zero at the earlier sample gives
                        // s, and a zero at the later sample gives p.
                        t = Math.Abs(yi / (xi - yi));
                        xj = s + t*(p - s);
                        xj = SpanRatioTools.SnapSpanRatio(xj);
                        retval.Add(xj);
                    }
                }
                if (xit*yit <= 0)
                {
                    if (xit != 0 || yit != 0)
                    {
                        // Same crossing estimate as for Mx, applied to the My values of the pair.
                        t = Math.Abs(yit / (xit - yit));
                        yj = s + t * (p - s);
                        yj = SpanRatioTools.SnapSpanRatio(yj);
                        retval.Add(yj);
                    }
                }
            }
            // Sorting before Distinct keeps the result ascending. Distinct drops exact repeats,
            // such as a sample where Mx is zero being found from both neighbouring pairs, or Mx
            // and My crossing at the same snapped ratio.
            retval.Sort();
            retval = retval.Distinct().ToList();
            return retval;
        }
    }
}
