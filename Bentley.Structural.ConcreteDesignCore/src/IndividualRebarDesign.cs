/*
 * Holds a design's longitudinal rebar groups and its transverse rebar zones, and picks the zone
 * that applies at a point along the frame. The constructor copies the groups and sorts the zones
 * by StartRatio. TransverseZoneAtFrameRatio snaps the query ratio, scans every zone whose
 * inclusive range covers it, and keeps the one whose AsvDensityX and AsvDensityY entries have the
 * smallest combined sum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract partial class IndividualRebarDesign<IndRebDes, IndRebGrp, TransRebZone, IndRebSect> : IIndividualRebarDesign<IndRebDes, IndRebGrp, TransRebZone>
        where TransRebZone : ITransverseRebarZone<TransRebZone, IndRebSect>
    {
        private readonly List<IndRebGrp> m_individualRebarGroups;
        private readonly List<TransRebZone> m_transverseRebarZones;

        /// <summary>
        /// Leaves both lists null, so the properties and TransverseZoneAtFrameRatio depend on the
        /// list-taking constructor having run.
        /// </summary>
        protected IndividualRebarDesign()
        {
        }

        public IndividualRebarDesign(IEnumerable<IndRebGrp> rebarGroups, IEnumerable<TransRebZone> transverseZones)
        {
            m_individualRebarGroups = rebarGroups.ToList();
            m_transverseRebarZones = SortedTransverseZones(transverseZones);
        }

        private static List<TransRebZone> SortedTransverseZones(IEnumerable<TransRebZone> transverseZones)
        {
            // OrderBy is a stable sort, so zones with equal start ratios keep the order in which
            // they were passed.
            return transverseZones.OrderBy(zone => zone.StartRatio).ToList();
        }

        public IReadOnlyList<IndRebGrp> RebarGroups
        {
            get { return m_individualRebarGroups; }
        }

        public IReadOnlyList<TransRebZone> TransverseRebarZones
        {
            get { return m_transverseRebarZones; }
        }

        public TransRebZone TransverseZoneAtFrameRatio(double frameRatio)
        {
            frameRatio = SpanRatioTools.SnapSpanRatio(frameRatio);
            var retval = default(TransRebZone);
            // Starting at positive infinity lets the first covering zone win. The strict less-than
            // test keeps the earlier zone on a tie. For example, at 0.45, zones [0,0.5] summing 3
            // and [0.4,1] summing 2 both cover the point, and the second is chosen.
            double lastSum = Double.PositiveInfinity;
            foreach (TransRebZone zone in m_transverseRebarZones)
            {
                // Both bounds are inclusive, so at a ratio where one zone ends and the next
                // starts, both zones compete.
                if ((zone.StartRatio <= frameRatio) && (zone.EndRatio >= frameRatio))
                {
                    double sum = 0;
                    var ax = zone.AsvDensityX.ToList();
                    var ay = zone.AsvDensityY.ToList();
                    if (ax.Count > 0) sum += ax.Sum();
                    if (ay.Count > 0) sum += ay.Sum();
                    if (sum < lastSum)
                    {
                        retval = zone;
                        lastSum = sum;
                    }
                }
            }
            // If no zone covers the ratio, this is default(TransRebZone), which is null for
            // reference types.
            return retval;
        }
    }
}
