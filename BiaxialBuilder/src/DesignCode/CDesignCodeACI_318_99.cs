/*
 * Applies the ACI 318-99 strength reduction to an interaction surface by passing it to a
 * reduction-factor object that the constructor creates once and every call reuses.
 */
using BiaxialInteraction.Surface;

namespace BiaxialInteraction.DesignCode
{
  /// <summary>
  /// ACI 318-99 design code.
  /// </summary>
  internal class CDesignCodeACI_318_99 : CDesignCodeACI
  {
    private readonly CReductionFactorACI_318_99 mReductionFactor;

    public CDesignCodeACI_318_99()
    {
      mReductionFactor = new CReductionFactorACI_318_99();
    }

    public override IInteractionSurface EnforceReductionFactor(IInteractionSurface InteractionSurface)
    {
      return mReductionFactor.EnforceReductionFactor(InteractionSurface);
    }
  }
}
