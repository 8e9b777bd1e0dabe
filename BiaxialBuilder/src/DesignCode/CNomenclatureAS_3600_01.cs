/*
 * Labels the axial quantity as the inherited GetPhi result followed by N.
 */
namespace BiaxialInteraction.DesignCode
{
  /// <summary>
  /// AS 3600-01 nomenclature.
  /// </summary>
  internal class CNomenclatureAS_3600_01 : CNomenclature
  {
    public override string Axial
    {
      get { return GetPhi() + "N"; }
    }
  }
}
