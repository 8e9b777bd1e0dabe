/*
 * Pairs one shape with one concrete material, plus three flags that say whether the shape belongs
 * to the X shear core, the Y shear core and the torsion core. ConcreteSection.ConcreteSubSection
 * uses IsInSubsection to pick the components for each subsection.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
    public class ConcreteSectionComponent<ConcMat> : IConcreteSectionComponent<ConcMat>
    {
        private readonly GeometryApi1.IShape2D m_Shape;
        private readonly ConcMat m_concrete;

        private readonly bool m_shearCoreX;
        private readonly bool m_shearCoreY;
        private readonly bool m_torsionCore;

        /// <summary>
        /// The parameterless constructor leaves the shape and material at their defaults and all
        /// three flags false, so such a component belongs only to the Gross subsection.
        /// </summary>
        protected ConcreteSectionComponent()
        {
        }

        public ConcreteSectionComponent(GeometryApi1.IShape2D shape, ConcMat concrete, 
            bool shearCoreX, bool shearCoreY, bool torsionCore)
        {
            m_Shape = shape;
            m_concrete = concrete;
            m_shearCoreX = shearCoreX;
            m_shearCoreY = shearCoreY;
            m_torsionCore = torsionCore;
        }

        public GeometryApi1.IShape2D Shape { get { return m_Shape; } }
        public ConcMat Concrete { get { return m_concrete; } }

        public bool ShearCoreX {get { return m_shearCoreX; }}
        public bool ShearCoreY { get { return m_shearCoreY; } }
        public bool TorsionCore { get { return m_torsionCore; } }

        /// <summary>
        /// Gross always includes the component, the three core types return their matching flag,
        /// and any other value returns false.
        /// </summary>
        public bool IsInSubsection(SubsectionType type)
        {
            switch (type)
            {
                case SubsectionType.Gross:
                    return true;
                case SubsectionType.ShearCoreX:
                    return m_shearCoreX;
                case SubsectionType.ShearCoreY:
                    return m_shearCoreY;
                case SubsectionType.TorsionCore:
                    return m_torsionCore;
            }
            return false;
        }
    }

}
