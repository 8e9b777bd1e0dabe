namespace BiaxialInteraction.DesignCode.BS_8110
{
    /// <summary>
    /// Material de acero según el código BS_8110
    /// </summary>
    public class SteelMaterialElasticBS_8110 : Materials.SteelMaterialElastic
    {
        /// <summary>
        /// Material de acero según el código BS_8110
        /// </summary>
        public SteelMaterialElasticBS_8110(double E, double fy, double gammam) : base(E, fy / gammam)
        {
        }
    }
}
