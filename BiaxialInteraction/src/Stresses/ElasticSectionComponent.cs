/*
 * Represents one piece of a section, either a concrete mesh element or a rebar, in the iterative
 * elastic solution. It stores the piece's gravity center, area, own inertias, material curve and a
 * secant modulus. The solver reads the modulus to build weighted section properties, then calls
 * AdjustModulusForMaterialNonlinearity with the resulting plane of strain. That call replaces the
 * modulus with the curve's secant at the piece's strain and reports how far the elastic and curve
 * stresses differed.
 */
using System;
using BiaxialInteraction.Materials;
using MathExtensions;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Stresses
{
    internal class ElasticSectionComponent
    {
        private readonly xyz m_gravityCenter;
        private readonly double m_area;
        private readonly double m_Ixx;
        private readonly double m_Iyy;
        private readonly IMaterial m_stressStrainCurve;
        /// <summary>
        /// This is the only mutable field: ResetSecantModulus sets it, and each nonlinearity
        /// adjustment overwrites it.
        /// </summary>
        private double m_secantModulus;

        private double ComponentStrain(double strain0, double curvatureAboutX, double curvatureAboutY)
        {
            // Gives the plane-of-strain value at the gravity center: curvature about X acts
            // through y with a minus sign, and curvature about Y acts through x with a plus sign.
            return strain0 - m_gravityCenter.y * curvatureAboutX + m_gravityCenter.x * curvatureAboutY;
        }

        private double ElasticStress(double strain)
        {
            return strain * m_secantModulus;
        }

        public double ElasticStress(double strain0, double curvatureAboutX, double curvatureAboutY)
        {
            return ElasticStress(ComponentStrain(strain0, curvatureAboutX, curvatureAboutY));
        }

        private double StressStrainCurveStress(double strain)
        {
            return m_stressStrainCurve.GetStress(strain);
        }

        public double StressStrainCurveStress(double strain0, double curvatureAboutX, double curvatureAboutY)
        {
            return StressStrainCurveStress(ComponentStrain(strain0, curvatureAboutX, curvatureAboutY));
        }

        public ElasticSectionComponent(xyz gravityCenter, double area, double Ixx, double Iyy, IMaterial stressStrainCurve)
        {
            m_gravityCenter = gravityCenter;
            m_area = area;
            m_Ixx = Ixx;
            m_Iyy = Iyy;
            m_stressStrainCurve = stressStrainCurve;
            ResetSecantModulus();
        }

        public xyz GravityCenter
        {
            get { return m_gravityCenter; }
        }
        public double Area
        {
            get { return m_area; }
        }
        public double Ixx
        {
            get { return m_Ixx; }
        }
        public double Iyy
        {
            get { return m_Iyy; }
        }
        public double SecantModulus
        {
            get { return m_secantModulus; }
        }

        public void ResetSecantModulus()
        {
            //Secant estimation from a small strain decrease and increase, the larger one is taken.
            var strain0 = 0D;
            // For a curve that is zero at negative strain, the decrease slope is 0, so the
            // increase slope decides the modulus.
            var strainN = -0.001;
            var strainHU = +0.001;
            double stress0 = m_stressStrainCurve.GetStress(strain0);
            double stressN = m_stressStrainCurve.GetStress(strainN);
            double stressHU = m_stressStrainCurve.GetStress(strainHU);
            double modulus1 = (stressN - stress0) / (strainN - strain0);
            double modulus2 = (stressHU - stress0) / (strainHU - strain0);
            m_secantModulus = Math.Max(modulus2, modulus1);
        }

        public void AdjustModulusForMaterialNonlinearity(double strain0, double curvatureAboutX, double curvatureAboutY, out double percentageDifference, out double strain)
        {
            strain = ComponentStrain(strain0, curvatureAboutX, curvatureAboutY);
            var stress = StressStrainCurveStress(strain);

            // The elastic stress uses the modulus from before the update below, so the difference
            // measures the error of the previous estimate.
            var elasticStress = ElasticStress(strain);

            // At near-zero strain the modulus is kept, since no secant can be formed there.
            if (Math.Abs(strain) > 1e-30)
            {
                m_secantModulus = stress / strain;
            }
            if (Math.Abs(elasticStress) < 1e-30)
            {
                if (Math.Abs(stress) < 1e-30)
                    percentageDifference = 0;
                else
                    percentageDifference = 100;
            }
            else
            {
                // E.g. a curve stress of 9 against an elastic stress of 10 gives 10 percent.
                percentageDifference = Math.Abs((stress - elasticStress) / elasticStress) * 100;
            }
        }
    }
}
