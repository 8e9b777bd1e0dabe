/*
 * Holds the four values of a concrete material: Wc, Fc, Ec and the maximum aggregate size. They
 * are set once by the protected constructor and only read afterwards. ConcreteSectionProperties
 * combines them across components into minimums, maximums, area-weighted averages and Ec-weighted
 * sums.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract class ConcreteMaterial <SSCType>
        : Material<SSCType>, IConcreteMaterial<SSCType>
    {
        private readonly double m_Wc;
        private readonly double m_fc;
        private readonly double m_Ec;
        private readonly double m_maxAggregateSize;

        /// <summary>
        /// The parameterless constructor leaves all four values at zero.
        /// </summary>
        protected ConcreteMaterial()
        {
        }

        protected ConcreteMaterial(double Wc, double fc, double Ec, double maxAggregateSize)
        {
            m_Wc = Wc;
            m_fc = fc;
            m_Ec = Ec;
            m_maxAggregateSize = maxAggregateSize;
        }

        public double Wc { get { return m_Wc; } }
        public double Fc { get { return m_fc; } }
        public double Ec { get { return m_Ec; } }
        public double MaxAggregateSize { get { return m_maxAggregateSize; } }

    }

}
