/*
 * Elastic steel whose base strength is fy divided by the partial factor Gammam. For example,
 * 460/1.15 gives 400.
 */
namespace BiaxialInteraction.Materials
{
    /// <summary>
    /// Elastic steel material for BS_8110
    /// </summary>
    internal class CSteelMaterialBSElastic : CSteelMaterialElastic
    {
        public CSteelMaterialBSElastic(double e, double fy, ETransverseReinforcement TransverseReinforcement, double Gammam)
            :base(e, fy / Gammam, TransverseReinforcement)
        {
        }
    }
}
