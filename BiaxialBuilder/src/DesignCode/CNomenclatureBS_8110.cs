/*
 * Supplies BS 8110 nomenclature: the phi symbol is an empty string and the axial force label is N.
 */
namespace BiaxialInteraction.DesignCode
{
    internal class CNomenclatureBS_8110 : CNomenclature
    {
        protected override string GetPhi()
        {
            return "";
        }

        public override string Axial
        {
            get
            {
                return "N";
            }
        }
    }
}
