/*
 * Supplies fixed resistance factors: 0.90 for structural steel and 0.75 for the ultimate case.
 */
namespace CSASteelDesignLibrary.CSA_S16_09.DesignCode
{
    internal class CFactors09 : CFactors
    {
        public override double GetPhiStructuralSteel()
        {
            return 0.90;
        }

        public override double GetUltimatePhiStructuralSteel()
        {
            return 0.75;
        }
    }
}
