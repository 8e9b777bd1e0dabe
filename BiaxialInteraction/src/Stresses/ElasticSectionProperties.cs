/*
 * Holds modulus-weighted section properties about a weighted centroid (x, y) and solves the
 * elastic plane of strain for a force applied at the coordinate origin. Strain0AndCurvatures moves
 * the force's moments to the centroid and solves the bending stiffness system for the two
 * curvatures. CalculateStrain then gives the strain at the origin.
 */
using MathExtensions;

namespace BiaxialInteraction.Stresses
{
    internal class ElasticSectionProperties
    {
        private readonly double m_x;
        private readonly double m_y;
        private readonly double m_aE;
        private readonly double m_IxxE;
        private readonly double m_IyyE;
        private readonly double m_IxyE;

        public ElasticSectionProperties(double x, double y, double aE, double IxxE, double IyyE, double IxyE)
        {
            m_x = x;
            m_y = y;
            m_aE = aE;
            m_IxxE = IxxE;
            m_IyyE = IyyE;
            m_IxyE = IxyE;
        }

        public void Strain0AndCurvatures(PointForce force, out double strain0, out double curvatureAboutX, out double curvatureAboutY)
        {
            // These are the moments about the centroid: the axial force P at offset (x, y) adds
            // P·y about x and −P·x about y.
            double resAroundx = force.Mxx + force.P * m_y;
            double resAroundy = force.Myy - force.P * m_x;
            double determinant = m_IxxE * m_IyyE - System.Math.Pow(m_IxyE, 2);

            // With no product term the two bending directions are independent. A nonzero moment on
            // a zero stiffness cannot be resisted, so all three outputs are set to INFINITE.
            if (MathEx.IsZero(m_IxyE))
            {
                //Singular
                if ((!MathEx.IsZero(resAroundx) && MathEx.IsZero(m_IxxE)) || (!MathEx.IsZero(resAroundy) && MathEx.IsZero(m_IyyE)))
                {
                    curvatureAboutX = MathEx.INFINITE;
                    curvatureAboutY = MathEx.INFINITE;
                    strain0 = MathEx.INFINITE;
                    return;
                }

                curvatureAboutX = MathEx.IsZero(resAroundx) ? 0 : resAroundx / m_IxxE;
                curvatureAboutY = MathEx.IsZero(resAroundy) ? 0 : resAroundy / m_IyyE;
                strain0 = CalculateStrain(force.P, curvatureAboutX, curvatureAboutY);
                return;
            }

            //Singular
            if (MathEx.IsZero(determinant))
            {
                curvatureAboutX = MathEx.INFINITE;
                curvatureAboutY = MathEx.INFINITE;
                strain0 = MathEx.INFINITE;
                return;
            }

            // Solves the 2×2 stiffness system by Cramer's rule.
            curvatureAboutX = (resAroundx * m_IyyE + resAroundy * m_IxyE) / determinant;
            curvatureAboutY = (resAroundy * m_IxxE + resAroundx * m_IxyE) / determinant;
            strain0 = CalculateStrain(force.P, curvatureAboutX, curvatureAboutY);
        }

        public double CalculateStrain(double p, double curvatureAboutX, double curvatureAboutY)
        {
            // P/aE is the strain at the weighted centroid; adding y·kx − x·ky carries it back to
            // the origin, matching ComponentStrain's sign convention.
            return p / m_aE + m_y * curvatureAboutX - m_x * curvatureAboutY;
        }
    }
}
