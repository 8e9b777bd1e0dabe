/*
 * Computes the force and moment resultants of a section's bars for one strain distribution,
 * keeping two stress sources separate. GetStresses reads the strain at each bar from its depth
 * below the global top fiber. GetForces scales each stress by the bar area. CalculateLimitState
 * then sums the forces and their moments about the global gravity center.
 */
using BiaxialInteraction.Materials;
using BiaxialInteraction.Sections;
using MathExtensions.XYZ;

namespace BiaxialInteraction.Calculator
{
    class RebarsCalculator
    {
        private readonly IStrainDistribution m_strainDistribution;
        private readonly Section m_section;
        private readonly IGlobalSections m_globalSection;

        private double[,] GetStresses()
        {
            var concreteMaterial = m_section.Material;
            // Strain is evaluated at rebar.Point.y - MaxY, so a bar below the top fiber of all
            // sections gets a negative depth argument.
            var y = m_globalSection.MaxY;

            var rebars = m_section.Rebars;
            var n = rebars.Length;
            // Row i is bar i. Column 0 holds the section's concrete stress at the bar, negated,
            // and column 1 holds the bar's own steel stress, which stays 0 when the bar has no
            // material.
            var result = new double[n,2];
            for (int i = 0; i < n; i++)
            {
                Rebar rebar = rebars[i];
                var strain = m_strainDistribution.Strain(rebar.Point.y-y);

                //Invierto el xq es un esfuerzo que trabaja a contramano de su deformación
                result[i, 0] = -concreteMaterial.GetStress(strain);
                IMaterial steelMaterial = rebar.Material;
                if (steelMaterial != null)
                {
                    result[i, 1] = steelMaterial.GetStress(strain);
                }
            }
            return result;
        }

        private double[,] GetForces(double[,] stresses)
        {
            var rebars = m_section.Rebars;
            var n = rebars.Length;
            var result = new double[n, 2];
            for (int i = 0; i < n; i++)
            {
                var area = rebars[i].Bar.Area;
                for (int j = 0; j < 2; j++)
                {
                    result[i, j] = stresses[i, j]*area;
                }
            }
            return result;
        }

        public RebarsCalculator(IStrainDistribution strainDistribution, Section section, IGlobalSections globalSection)
        {
            m_strainDistribution = strainDistribution;
            m_section = section;
            m_globalSection = globalSection;
        }

        public xyz[] CalculateLimitState()
        {
            var rebars = m_section.Rebars;
            if (rebars==null)
            {
                // A section without bars contributes two zero resultants, which keeps the
                // two-element shape that CombinedCalculator sums.
                return new[]{xyz.ZERO,xyz.ZERO};
            }

            var gravityCenter = m_globalSection.GravityCenter;
            var sumN = new double[2];
            var sumNy = new double[2];
            var sumNx = new double[2];

            var stress = GetStresses();
            var forces = GetForces(stress);
                
            for (int i = 0; i < rebars.Length; i++)
            {
                xyz point = rebars[i].Point;

                // Lever arms are taken from the global gravity center: a grows the lower the bar
                // lies, and b grows the further right it lies.
                var a = -point.y+gravityCenter.y;
                var b = point.x - gravityCenter.x;

                for (int j = 0; j < 2; j++)
                {
                    var force = forces[i, j];
                    sumN[j] = sumN[j] + force;
                    sumNy[j] = sumNy[j] + force*a;
                    sumNx[j] = sumNx[j] + force*b;
                }
            }

            // Each vector is (ΣN·a, ΣN·b, ΣN) for one column. A bar force of 1000 at (0.1, -0.2)
            // with the center at (0,0) gives a = 0.2 and b = 0.1, and adds (200, 100, 1000).
            return new[]
            {
                new xyz(sumNy[0], sumNx[0], sumN[0]),
                new xyz(sumNy[1], sumNx[1], sumN[1])
            };
        }
    }
}
