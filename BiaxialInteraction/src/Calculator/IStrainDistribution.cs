/*
 * Gives strain at a depth Y, with tension and compression strain limits and depth values.
 */
namespace BiaxialInteraction.Calculator
{
    public interface IStrainDistribution
    {
        double Strain(double depthY);

        double TensionStrainLimit { get; }

        double CompressionStrainLimit { get; }

        double Depth { get; }

        double NeutralAxisDepth { get; }
    }
}
