namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   /// <summary>
   /// Axial Condition of the Member
   /// </summary>
   public enum EMemberAxialCondition { None, TensionOnly, CompressionOnly };
}
