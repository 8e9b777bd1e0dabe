/*
 * Elastic–plastic steel that passes the base class a strength of fy divided by Gammam.
 */
namespace BiaxialInteraction.Materials
{
    internal class CSteelMaterialBSPlastic : CSteelMaterialPlastic
    {
        public CSteelMaterialBSPlastic(double e, double fy, ETransverseReinforcement TransverseReinforcement, double Gammam)
            :base(e, fy / Gammam, TransverseReinforcement)
        {
        }
    }
}
