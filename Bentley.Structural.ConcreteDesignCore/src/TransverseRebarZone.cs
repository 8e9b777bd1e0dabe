/*
 * Describes a stretch of the frame, between snapped start and end ratios, that carries transverse
 * reinforcement. It holds parallel lists of Asv densities in X and Y, an integer type per entry, a
 * maximum spacing and a bar section. The constructor requires the three lists to have the same
 * length and the start ratio to lie strictly below the end. IndividualRebarDesign sorts zones by
 * StartRatio and sums both density lists to pick a zone at a point.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public class TransverseRebarZone<TransRebZone, IndRebSect> : ITransverseRebarZone<TransRebZone, IndRebSect>
        where TransRebZone : ITransverseRebarZone<TransRebZone, IndRebSect>
    {
        // normally, there is another axis that is very similar to a Span Ratio, and this axis has a 
        // 0 <= r <= 1 range.

        private readonly double m_startRatio;
        private readonly double m_endRatio;
        /// <summary>
        /// Entries in this list, AsvDensityY and TransverseType correspond by index; the
        /// constructor guarantees that all three have the same count.
        /// </summary>
        private readonly List<double> m_AsvDensityX;
        private readonly List<double> m_AsvDensityY;
        private readonly List<int> m_transverseType;
        private readonly double m_maxSpacing;
        private readonly IndRebSect m_rebarMaterial;

        protected TransverseRebarZone()
        {
        }

        public TransverseRebarZone(double startRatio, double endRatio, IEnumerable<double> AsvDensityX, IEnumerable<double> AsvDensityY, IEnumerable<int> transverseType, double maxSpacing, IndRebSect rebarMaterial)
            
        {
            // Only the lengths have to agree, so three empty lists are accepted; such a zone sums
            // to zero when zones are compared.
            if (AsvDensityX.Count() != AsvDensityY.Count() ||
                AsvDensityX.Count() != transverseType.Count()) {
                throw new Exception("Inconsistent list sizes in TransverseRebarZone constructor");
            }
            // Equal ratios are rejected as well, and the check uses the values as passed, before
            // snapping.
            if (startRatio >= endRatio) {
                throw new Exception("invalid frame ratios in TransverseRebarZone constructor");
            }
            m_startRatio = SpanRatioTools.SnapSpanRatio(startRatio);
            m_endRatio = SpanRatioTools.SnapSpanRatio(endRatio);
            m_AsvDensityX = AsvDensityX.ToList();
            m_AsvDensityY = AsvDensityY.ToList();
            m_transverseType = transverseType.ToList();
            m_maxSpacing = maxSpacing;
            m_rebarMaterial = rebarMaterial;
        }

        public double StartRatio
        {
            get { return m_startRatio; }
        }

        public double EndRatio
        {
            get { return m_endRatio; }
        }

        public double MaxSpacing
        {
            get { return m_maxSpacing; }
        }

        public IndRebSect Rebar
        {
            get { return m_rebarMaterial; }
        }

        public IReadOnlyList<double> AsvDensityX
        {
            get { return m_AsvDensityX; }
        }

        public IReadOnlyList<double> AsvDensityY
        {
            get { return m_AsvDensityY; }
        }

        public IReadOnlyList<int> TransverseType
        {
            get { return m_transverseType; }
        }

        /// <summary>
        /// Orders zones by StartRatio alone; for example, 0.2 against 0.5 gives −1. Zones with the
        /// same start compare as 0 whatever their end ratios.
        /// </summary>
        public int Compare(TransRebZone zone1, TransRebZone zone2)
        {
            return zone1.StartRatio < zone2.StartRatio ? -1 : (zone1.StartRatio == zone2.StartRatio ? 0 : 1); 
        }


    }

}
