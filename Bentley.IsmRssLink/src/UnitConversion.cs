/*
 * Named conversion factors between metric, US customary and gravitational units, several of them
 * stored as reciprocal pairs: cInchPerMillimeter is 1/25.4 and cFootPerInch is 1/12.
 */
namespace Bentley.IsmRssLink
{
    internal static class UnitConversion
    {
        public const double cStandardGravity = 9.80665d;
        public const double cMillimeterPerMeter = 1000.0d;
        public const double cCentimeterPerMeter = 100.0d;
        public const double cMillimeterPerInch = 25.4d;
        public const double cInchPerMeter = 0.0254d;
        public const double cInchPerMillimeter = 0.03937007874015748d;
        public const double cInchPerFoot = 12.0d;
        public const double cFootPerInch = 0.08333333333333333d;
        public const double cNewtonPerKiloNewton = 1000.0d;
        public const double cNewtonPerPoundF = 4.4482216152605d;
        public const double cPoundFPerKip = 1000.0d;
        /// <summary>
        /// Equal to cStandardGravity, 9.80665, since one kilogram-force is the weight of one
        /// kilogram under standard gravity; if either changes, keep both in step.
        /// </summary>
        public const double cNewtonPerKilogramF = 9.80665d;
        public const double cKilogramFPerMetricTonF = 1000.0d;
        public const double cKilogramPerPoundM = 0.45359237d;
        /// <summary>
        /// π/180, so 90 degrees times this gives 1.5708 radians.
        /// </summary>
        public const double cRadianPerDegree = 0.017453292519943295d;
        public const double cRankinePerKelvin = 1.8d;
        /// <summary>
        /// 1/0.3048, since one foot is 0.3048 m, so 10 m is about 32.81 ft.
        /// </summary>
        public const double cFootPerMeter = 3.280839895013124d;
        public const double cPcfPerPci = 1728.0d;
        /// <summary>
        /// 1/1728, since 12³ = 1728 cubic inches make one cubic foot.
        /// </summary>
        public const double cPciPerPcf = 0.0005787037037037037d;
        public const double cMpaPerKsi = 6.89475908677537d;
        public const double cN_per_ft2_m_TO_PoundM_per_ft3 = 0.06852176585679175d;
        public const double cN_per_ft_m_TO_Kipf_per_ft2 = 6.852176585679175E-05d;
    }
}
