namespace BiaxialInteraction.DesignCode.BS_8110
{
    /// <summary>
    /// Material de acero según el código BS_8110
    /// </summary>
    public class SteelMaterialElastoPlasticBS_8110 : Materials.SteelMaterialElastoPlastic
    {
        /// <summary>
        /// Material de acero según el código BS_8110
        /// </summary>
        public SteelMaterialElastoPlasticBS_8110(double E, double fy, double gammam)
            : base(E, fy / gammam)
        {
        }

    }
}
