/*
 * Labels the axial quantity as the inherited GetPhi result followed by N, the same as the AS 3600
 * nomenclature.
 */
namespace BiaxialInteraction.DesignCode
{
  /// <summary>
  /// GB 50010-02 nomenclature.
  /// </summary>
  internal class CNomenclatureGB_50010_02 : CNomenclature
  {
    public override string Axial
    {
      get { return GetPhi() + "N"; }
    }
  }
}
