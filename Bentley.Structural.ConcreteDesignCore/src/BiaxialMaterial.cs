using BiaxialInteraction.Materials;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// A wrapper for our concrete material structure for ETABS code domain
    /// </summary>
    /// <typeparam name="SSCType"></typeparam>
    internal class BiaxialComponentConcreteMaterial<SSCType> : IMaterial
    {
        /// <summary>
        /// Wraps the curve chosen at construction; later changes to the material's curves do not
        /// affect this wrapper.
        /// </summary>
        private IConcreteMaterial<SSCType> m_Concrete;
        private StressStrainCurve m_stressStrainCurve;

        /// <summary>
        /// Construct from base concrete material
        /// </summary>
        /// <param name="internalConcreteMaterial"></param>
        /// <param name="sscType"></param>
        public BiaxialComponentConcreteMaterial(IConcreteMaterial<SSCType> internalConcreteMaterial, SSCType sscType)
        {
            m_Concrete = internalConcreteMaterial;
            m_stressStrainCurve = internalConcreteMaterial.GetStressStrainCurve(sscType);
        }

        /// <summary>
        /// Return a stress value
        /// </summary>
        /// <param name="Strain"></param>
        /// <returns></returns>
        public double GetStress(double Strain)
        {
            // strain cell value is negative for compression, but we want positive compression values for calcs...
            return -m_stressStrainCurve.Stress(-Strain);
        }

        /// <summary>
        /// Return Fc
        /// </summary>
        public double Fc
        {
            get { return m_Concrete.Fc; }
        }

        /// <summary>
        /// Return Ec
        /// </summary>
        public double Ec
        {
            get { return m_Concrete.Ec; }
        }
    }

    /// <summary>
    /// A wrapper for our steel rebar material for ETABS code domain
    /// </summary>
    /// <typeparam name="SSCType"></typeparam>
    public class BiaxialComponentSteelMaterial<SSCType> : IMaterial
    {
        private IRebarMaterial<SSCType> m_rebar;
        private StressStrainCurve m_stressStrainCurve;

        /// <summary>
        /// Construct from internal rebar material
        /// </summary>
        /// <param name="internalRebarMaterial"></param>
        /// <param name="sscType"></param>
        public BiaxialComponentSteelMaterial(IRebarMaterial<SSCType> internalRebarMaterial, SSCType sscType)
        {
            m_rebar = internalRebarMaterial;
            m_stressStrainCurve = internalRebarMaterial.GetStressStrainCurve(sscType);
        }

        /// <summary>
        /// Return stress value
        /// </summary>
        /// <param name="Strain"></param>
        /// <returns></returns>
        public double GetStress(double Strain)
        {
            // strain cell value is negative for compression, but we want positive compression values for calcs...
            return -m_stressStrainCurve.Stress(-Strain);
        }

        /// <summary>
        /// Return Fy value
        /// </summary>
        public double Fy
        {
            get { return m_rebar.Fy; }
        }

        /// <summary>
        /// Return E value
        /// </summary>
        public double E
        {
            get { return m_rebar.Es; }
        }
    }
}
