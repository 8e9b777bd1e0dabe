namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
   /// <summary>
   /// End Conditions of Compression Member
   /// </summary>
   public enum ECompressionEndConditions { Fixed_Fixed, Fixed_Pin, Pin_Pin, Fixed_Free};
}
