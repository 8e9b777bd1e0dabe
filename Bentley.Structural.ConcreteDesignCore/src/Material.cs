using System;
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// A simple (generic) material class base
    /// </summary>
    /// <typeparam name="SSCType">Generic type for choice of specific stress/strain curve</typeparam>
    public class Material<SSCType> : IMaterial<SSCType>
    {
        private Dictionary<SSCType, StressStrainCurve> m_stressStrainCurves;
        private bool m_fullyBuilt;

        /// <summary>
        /// Construct default empty
        /// </summary>
        public Material()
        {
            m_stressStrainCurves = new Dictionary<SSCType, StressStrainCurve>();
            m_fullyBuilt = false;
        }

        /// <summary>
        /// Create stress/strain curve curve
        /// </summary>
        /// <param name="curveType"></param>
        /// <returns></returns>
        public StressStrainCurve GetStressStrainCurve(SSCType curveType)
        {
            // Asking for a curve type that was never added throws an exception with no message
            // rather than returning null.
            if (!m_stressStrainCurves.ContainsKey(curveType))
            {
                throw new Exception();
            }
            return m_stressStrainCurves[curveType];
        }

        /// <summary>
        /// Add stress/strain curve to the curve library (some design standards define several curves)
        /// </summary>
        /// <param name="type"></param>
        /// <param name="curve"></param>
        protected void AddStressStrainCurve(SSCType type, StressStrainCurve curve)
        {
            // Adding the same curve type twice throws, because Dictionary.Add rejects duplicate
            // keys.
            m_stressStrainCurves.Add(type, curve);
        }

        /// <summary>
        /// Indicates construction of stress/strain curve library is complete
        /// </summary>
        protected void FinishedBuilding() 
        {
            // The flag is set here but never read by the code shown, so it does not block later
            // additions.
            m_fullyBuilt = true;
        }
    }
}
