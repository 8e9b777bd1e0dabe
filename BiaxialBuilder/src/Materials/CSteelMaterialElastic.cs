/*
 * Linear elastic steel: the override gives stress as E times strain for both tension and
 * compression. With E = 200000 and strain 0.001 the stress is 200 in the same stress units. The GB
 * subclass only forwards its arguments to this constructor.
 */
namespace BiaxialInteraction.Materials
{
  /// <summary>
  /// Linear elastic steel.
  /// </summary>
  internal class CSteelMaterialElastic : CSteelMaterial
  {
    public CSteelMaterialElastic(double E, double fy, ETransverseReinforcement TransverseReinforcement) : base(E, fy, TransverseReinforcement)
    {
    }

    protected override double GetTensionAndCompressionStress(double Strain)
    {
      return E * Strain;
    }
  }

  /// <summary>
  /// Linear elastic steel of GB 50010.
  /// </summary>
  internal class CSteelMaterialGBElastic : CSteelMaterialElastic
  {
    public CSteelMaterialGBElastic(double e, double fy, ETransverseReinforcement TransverseReinforcement) : base(e, fy, TransverseReinforcement)
    {
    }
  }
}
