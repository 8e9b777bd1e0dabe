/*
 * Design code whose compression-limit and reduction-factor steps both return the surface they
 * receive unchanged, so only its nomenclature sets it apart; that nomenclature object is built
 * once in the constructor and returned on every read.
 */
using BiaxialInteraction.Surface;

namespace BiaxialInteraction.DesignCode
{
  /// <summary>
  /// GB 50010-02 design code.
  /// </summary>
  internal class CDesignCodeGB_50010_02 : CDesignCode
  {
    private readonly INomenclature mNomenclature;

    public CDesignCodeGB_50010_02()
    {
      mNomenclature = new CNomenclatureGB_50010_02();
    }

    public override IInteractionSurface EnforceCompressionLimit(IInteractionSurface InteractionSurface)
    {
      return InteractionSurface;
    }

    public override IInteractionSurface EnforceReductionFactor(IInteractionSurface InteractionSurface)
    {
      return InteractionSurface;
    }

    public override INomenclature Nomenclature
    {
      get { return mNomenclature; }
    }
  }
}
