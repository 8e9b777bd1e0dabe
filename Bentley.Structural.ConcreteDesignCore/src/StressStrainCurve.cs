/*
 * Maps strain to stress for concrete and steel models, with compressive strain and stress taken as
 * negative. The linear-parabolic concrete curve uses a·ε² + b·ε between its compression transition
 * strain and zero, holds a constant stress beyond that strain, and is linear in tension up to a
 * cut-off. The PCA curve derives a and b from fc, Ec and a stress factor. The parabola-rectangle
 * curve uses fcd·(1 − (1 − ε/εc2)^n), and the NBR curve fixes εc2 and n. The elasto-plastic curve
 * is linear up to ±fy/E and then flat.
 */
using System;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// This class represents a general Concrete or Steel Stress Strain Curve
    /// examples include PCA, Parabola-Rectangle, and Sectoral   
    /// In addition, Linear Elastic-Plastic curves could be represented here
    /// </summary>
    public abstract class StressStrainCurve
    {
        public abstract double Stress(double strain);
    }

    public class LinearParabolicConcreteStressStrainCurve : StressStrainCurve
    {
        private readonly double m_a;
        private readonly double m_b;
        private readonly double m_compressionStressLimit;
        private readonly double m_tensionStressLimit;
        private readonly double m_compressionTransitionStrain;
        private readonly double m_tensionTransitionStrain;

        protected LinearParabolicConcreteStressStrainCurve()
        {
        }

        public LinearParabolicConcreteStressStrainCurve(double parabolicFactor, double linearFactor, double compressionStressLimit,
            double tensionStressLimit, double compressionTransitionStrain, double tensionTransitionStrain)
        {
            m_a = parabolicFactor;
            m_b = linearFactor;
            m_compressionStressLimit = compressionStressLimit;
            m_tensionStressLimit = tensionStressLimit;
            m_compressionTransitionStrain = compressionTransitionStrain;
            m_tensionTransitionStrain = tensionTransitionStrain;
        }

        /// <summary>
        /// The tests run from most compressive to most tensile, so each later branch only sees
        /// strains above the previous limits. Compressive strain beyond the transition returns the
        /// stored stress limit unchanged.
        /// </summary>
        public override double Stress(double strain)
        {
            if (strain <= m_compressionTransitionStrain) return m_compressionStressLimit;
            if (strain <= 0) return (m_a*strain*strain + m_b*strain);
            // Tensile strain below the tension transition is linear with slope b, and anything at
            // or above that strain gives zero stress. With both tension arguments zero, as the PCA
            // curve passes them, every positive strain gives zero.
            if (strain < m_tensionTransitionStrain) return (m_b*strain);
            return (0);
        }
    }

    public class PCAConcreteStressStrainCurve : LinearParabolicConcreteStressStrainCurve
    {
        protected PCAConcreteStressStrainCurve()
        {
        }

        /// <summary>
        /// The parabolic factor is negated on the way in, because ParabolicFactor returns a
        /// negative value and the base needs a positive coefficient on ε². For example, fc 30, Ec
        /// 30000 and factor 0.85 give Fmax 25.5, e0 0.0017, b 30000 and a about 8.82e6. At −0.0017
        /// the parabola gives 25.5 − 51 = −25.5, which matches the compression limit.
        /// </summary>
        public PCAConcreteStressStrainCurve(double fc, double Ec, double maxStressFactor) :
            base(-ParabolicFactor(fc, Ec, maxStressFactor),
            LinearFactor(fc, Ec, maxStressFactor),
            CompressionStressLimit(fc, maxStressFactor),
            0,
            CompressionTransitionStrain(fc, Ec, maxStressFactor),
            0)
        {
        }

        static double Fmax(double fc, double maxStressFactor)
        {
            return maxStressFactor*fc;
        }

        static double e0(double fc, double Ec, double maxStressFactor)
        {
            return (2*Fmax(fc, maxStressFactor)/Ec); // section 2.20.2.1 SAA 2006 concrete commentary -Appendix A.13.1.3 (4)
        }

        static double ParabolicFactor(double fc, double Ec, double maxStressFactor)
        {
            return -Fmax(fc, maxStressFactor)/Math.Pow(e0(fc, Ec, maxStressFactor), 2);
        }

        static double LinearFactor(double fc, double Ec, double maxStressFactor)
        {
            // This simplifies to Ec, because e0 is 2·Fmax/Ec, so the curve's initial slope equals
            // the elastic modulus.
            return (2*Fmax(fc, maxStressFactor))/(e0(fc, Ec, maxStressFactor));
        }

        static double CompressionStressLimit(double fc, double maxStressFactor)
        {
            return (-Fmax(fc, maxStressFactor));
        }

        static double CompressionTransitionStrain(double fc, double Ec, double maxStressFactor)
        {
            return (-e0(fc, Ec, maxStressFactor));
        }
    }

    public class ParabolaRectangleConcreteStressStrainCurve : StressStrainCurve
    {
        private readonly double m_ec2;
        private readonly double m_fcd;
        private readonly double m_n;

        public ParabolaRectangleConcreteStressStrainCurve(double transitionStrain, double concreteDesignStrength,
            double exponentFactor)
        {
            m_ec2 = transitionStrain;
            m_fcd = concreteDesignStrength;
            m_n = exponentFactor;
        }

        /// <summary>
        /// Written for a negative transition strain and a negative design strength. Strains at or
        /// beyond ec2 return the plateau fcd, and tensile strains return zero.
        /// </summary>
        public override double Stress(double strain)
        {
            if (strain <= m_ec2) { return m_fcd; }
            // For example, NBR with fck 30 and γc 1.4 gives fcd ≈ −18.21. At −0.001, 1 − 0.5² =
            // 0.75, so the stress is about −13.66. At −0.002 it reaches the plateau.
            if (strain <= 0) { return m_fcd * (1-Math.Pow(1-strain/m_ec2, m_n)); }
            return 0;
        }
    }

    // per NBR concrete code
    public class NBRConcreteStressStrainCurve : ParabolaRectangleConcreteStressStrainCurve
    {
        public NBRConcreteStressStrainCurve(double fck, double GammaC)
            : base(ec2(), Fmax(fck, GammaC), Exponent())
        {
        }

        private static double Fmax(double fck, double gammaC)
        {
            // The sign is flipped here so the plateau stress is negative, matching the negative
            // compressive strains.
            return (0.85 * -fck / gammaC);
        }

        private static double ec2()
        {
            return -0.002;
        }

        private static double Exponent()
        {
            return 2;
        }
    }

    public class ElastoPlasticStressStrainCurve : StressStrainCurve
    {
        double m_fy;
        double m_E;
        double m_transitionStrain;

        protected ElastoPlasticStressStrainCurve()
        {
        }

        public ElastoPlasticStressStrainCurve (double fy, double E)
        {
            m_fy = fy;
            m_E = E;
            m_transitionStrain = fy / E;
        }

        /// <summary>
        /// Symmetric about zero. For example, fy 500 and E 200000 give a transition of 0.0025, so a
        /// strain of 0.001 gives 200, 0.003 gives 500 and −0.003 gives −500.
        /// </summary>
        public override double Stress(double strain)
        {
            if (strain > m_transitionStrain) return m_fy;
            if (strain < -m_transitionStrain) return -m_fy;
            return (strain * m_E);
        }
    }
}
