/*
 * Nomenclature that overrides GetPhi to add nothing and labels the axial quantity as a plain N.
 */
namespace BiaxialInteraction.DesignCode
{
  /// <summary>
  /// EN 1992-04 nomenclature.
  /// </summary>
  internal class CNomenclatureEN_1992_04 : CNomenclature
  {
    protected override string GetPhi()
    {
      return "";
    }

    public override string Axial
    {
      get { return "N"; }
    }
  }
}
