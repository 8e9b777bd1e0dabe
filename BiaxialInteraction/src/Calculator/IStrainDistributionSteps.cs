/*
 * Builds strain distribution arrays for a depth, either compression-only or with tension to a
 * rebar depth.
 */
namespace BiaxialInteraction.Calculator
{
    public interface IStrainDistributionSteps
    {
        IStrainDistribution[] CalculateStepsCompressionOnly(double depth);

        IStrainDistribution[] CalculateStepsCompressionAndTension(double depth, double depthToRebar);

        int BalancedStrainIndex { get; }
    }
}
