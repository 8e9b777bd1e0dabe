namespace BiaxialInteraction.Materials
{
    /// <summary>
    /// Elastic plastic steel material for GB
    /// </summary>
    internal class CSteelMaterialGBPlastic : CSteelMaterialPlastic
    {
        public CSteelMaterialGBPlastic(double e, double fy, ETransverseReinforcement TransverseReinforcement)
            : base(e, fy, TransverseReinforcement)
        {
        }

        /// <summary>
        /// Ultimate steel strain
        /// </summary>
        public override double Epsilon
        {
            get
            {
                // This fixed ultimate strain replaces the base value.
                return 0.01;
            }
        }
    }
}
